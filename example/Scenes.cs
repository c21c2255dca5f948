using System;

/// <summary>
/// The scene table in build order. Scene N is built by the static Build() of the class named
/// after it with "Scene" added (MainMenuScene, GameMapScene, ...), in example/Scenes/.
/// </summary>
public static class Scenes
{
    public static readonly string[] Names = {
        "MainMenu", "GameMap", "WorldMap", "JamoStudy", "WordStudy", "Hangman", "WordGame", "MatchGame",
        "DragGame", "Challenge", "Main", "Sentence", "Menus", "Kpop", "HangulWordStudy" };

    public static int Number(string sceneName)
    {
        int number = Array.IndexOf(Names, sceneName);
        if (number < 0)
        {
            throw new ArgumentException("no scene " + sceneName);
        }
        return number;
    }

    public static void Build(int number)
    {
        Type builder = Type.GetType(Names[number] + "Scene");
        ((Action)Delegate.CreateDelegate(typeof(Action), builder.GetMethod("Build")))();
    }
}
