using UnityEngine;

/// <summary>
/// Scene 0: the main menu. Loads the Hangul table and marks the run as a real one; Start goes to
/// the world map, Daily to the daily lesson screen.
/// </summary>
public static class MainMenuScene
{
    public static void Build()
    {
        MainMenuControllerScript main = Make.Controller<MainMenuControllerScript>("MainMenu");
        main.sceneChanger = main.sceneButton;
        main.hangulParsingAsset = Make.Data("HangulTable");
        Make.MenuButton("Start", main.gameObject, 0, 0, main.gameObject, "onStartButtonPressed");
        Make.MenuButton("Daily", main.gameObject, 0, -1.5f, main.gameObject, "goToMain");
        main.testText = Make.Text("TestText", main.gameObject, 0, -3, "test");
        main.testButton = Make.MenuButton("SaveTest", main.gameObject, 5, -3, main.gameObject, "setSavePopUp");
        main.tester = Make.Add<SaveTestSCript>("SaveTester", main.gameObject, 0, 0);
    }
}
