using UnityEngine;

/// <summary>
/// Scene 5: hangman. The word's jamo hide in boxes under the subject; a key names a jamo, reveals
/// every box with it or bursts one of the player's balloons. Keys carry the parts that the boxes
/// show, as conjoining jamo (initials, medials, finals), and are named by the character they carry.
/// </summary>
public static class HangmanScene
{
    const string INITIAL_KEYS = "\u1100\u1102\u1103\u1105\u1106\u1107\u1109\u110B\u110C\u110E\u110F\u1110\u1111\u1112";
    const string MEDIAL_KEYS = "\u1161\u1162\u1163\u1164\u1165\u1166\u1167\u1168\u1169\u116D\u116E\u1172\u1173\u1175";
    const string FINAL_KEYS = "\u11A8\u11AB\u11AE\u11AF\u11B7\u11B8\u11BA\u11BC\u11BD\u11BE\u11BF\u11C0\u11C1\u11C2";

    const float KEY_GAP = 1.15f;

    public static void Build()
    {
        HangmanTesterScript game = GameParts.Game<HangmanTesterScript>("Hangman");
        GameObject main = game.gameObject;
        GameParts.PlayerAndSpark(game, PangPlayerScript.MODE_HANGMAN);
        game.audioFall = Make.Sound("Fall");

        game.subject = Make.Add<HangmanSubjectScript>("Subject", main, -3f, 3.6f);
        game.subject.jamoBox = JamoBox();

        game.speakNoti = Make.Sprite("SpeakNoti", main, 1f, 1.2f).gameObject;
        game.speakNoti.SetActive(false);

        HangmanFloorScript floor = Make.Button<HangmanFloorScript>("Floor", main, 0, -1.6f, 17.8f, 0.6f);
        floor.gameObject.AddComponent<SpriteRenderer>().sprite = Make.Art("Floor");
        floor.player = game.player;

        game.keyboard = Make.Add<HangmanKeyboardScript>("Keyboard", main, 0, -3.4f);
        KeyRow(game.keyboard.gameObject, INITIAL_KEYS, 1f, main);
        KeyRow(game.keyboard.gameObject, MEDIAL_KEYS, 0f, main);
        KeyRow(game.keyboard.gameObject, FINAL_KEYS, -1f, main);
    }

    /// <summary>
    /// The box prefab: the box script with an image child (scaled by the jamo's shape) and a text
    /// child (hidden until the jamo is guessed).
    /// </summary>
    static GameObject JamoBox()
    {
        JamoBoxScript box = Make.Add<JamoBoxScript>("JamoBox");
        box.jaumBox = Make.Art("JaumBox");
        box.moumBox = Make.Art("MoumBox");
        box.jaumColor = Color.black;
        box.moumColor = Color.red;
        Make.Sprite("JamoBoxImage", box.gameObject, 0, 0);
        Make.Text("JamoBoxText", box.gameObject, 0, 0);
        Host.Prefab(box.gameObject);
        return box.gameObject;
    }

    static void KeyRow(GameObject keyboard, string keys, float y, GameObject main)
    {
        for (int i = 0; i < keys.Length; i++)
        {
            string key = keys[i].ToString();
            HangmanKeyScript button = Make.Button<HangmanKeyScript>(key, keyboard, (i - (keys.Length - 1) / 2f) * KEY_GAP, y, 1.1f, 0.9f, key);
            Make.Sprite(key + " image", button.gameObject, 0, 0, Make.Art("Key"));
            button.mainObject = main;
        }
    }
}
