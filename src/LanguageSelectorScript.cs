using UnityEngine;
using System.Collections.Generic;

public class LanguageSelectorScript : MapVerticalScrollButton {

    //Spawn the Languages
    public GameObject languageBox;
    List<GameObject> languageBoxList;
    public void makeWordList(List<string> wordsInput) {

        // The scroll range comes from the list length minus two, since three options are visible
        // at once, so a list shorter than two gives a negative limit.
        this.setScrollLimit(wordsInput.Count-2, -2); //옵션이 3개 라서 y 축으로 2 이동가능
        languageBoxList = new List<GameObject>();

        int delta = 0;
        foreach (string s in wordsInput) {

            GameObject languageBoxInstance = Instantiate(languageBox);

            //포지션 설정.
            languageBoxInstance.transform.Translate(0, -delta + WORD_STUDY_SELECTOR_Y_ADDER, 0);

            //텍스트와 버튼 설정
            languageBoxInstance.GetComponentInChildren<TextScript>().setText(s);
            // The loop counter serves both as the vertical offset and as the language number, so
            // the list order sets each language's id.
            languageBoxInstance.GetComponentInChildren<LanguageCheckerScript>().setLanguageNumber(delta);

            //맵이라는 이름에 넣으면 됨. 스크롤 버튼과 같이 이동할 수 있어야 하므로.
            languageBoxInstance.transform.SetParent(this.map.transform);
            languageBoxList.Add(languageBoxInstance);
            delta++;
        }

    }

}
