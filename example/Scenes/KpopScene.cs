using UnityEngine;

/// <summary>
/// Scene 13: K-pop words. A row of word buttons; a pressed word fills the pop-up (hidden at start)
/// with its Korean, pronunciation, English, letters and picture, or the no-image picture.
/// </summary>
public static class KpopScene
{
    public static void Build()
    {
        KpopPopUpScript popUp = Make.Sprite("KpopPopUp", null, 0, 0.5f).gameObject.AddComponent<KpopPopUpScript>();
        Make.Text("KpopKorean", popUp.gameObject, 2, 2);
        Make.Text("KpopPronunciation", popUp.gameObject, 2, 1);
        Make.Text("KpopEnglish", popUp.gameObject, 2, 0);
        Make.Text("KpopJamo", popUp.gameObject, 2, -1);
        Make.Sprite("KpopImage", popUp.gameObject, -2.5f, 0.5f);
        popUp.sprites = new Sprite[] { Make.Art("KpopPicture1"), Make.Art("KpopPicture2") };
        popUp.noImage = Make.Art("NoImage");

        Word("사랑", "sa rang", "love", "ㅅㅏㄹㅏㅇ", 0, -5, popUp.gameObject);
        Word("오빠", "o ppa", "older brother", "ㅇㅗㅃㅏ", 1, 0, popUp.gameObject);
        Word("대박", "dae bak", "awesome", "ㄷㅐㅂㅏㄱ", -1, 5, popUp.gameObject);
    }

    static void Word(string korean, string pronunciation, string english, string jamo, int image, float x, GameObject popUp)
    {
        KpopWordButtonScript word = Make.Button<KpopWordButtonScript>(korean, null, x, -4, 3f, 1f, korean);
        word.mainObject = popUp;
        word.kor = korean;
        word.pronun = pronunciation;
        word.eng = english;
        word.jamo = jamo;
        word.image = image;
    }
}
