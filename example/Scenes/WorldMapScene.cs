using UnityEngine;

/// <summary>
/// Scene 2: the world map. One island per game map ("Island1".. in map order), each with its lock
/// picture and its reward box ("Reward1"..), the notice and heart texts, the cloud spawner and the
/// button back to the main menu ("MainMenu").
/// </summary>
public static class WorldMapScene
{
    const int ISLANDS = 6;
    const int ISLANDS_IN_ROW = 3;

    public static void Build()
    {
        WorldMapController main = Make.Controller<WorldMapController>("WorldMap");
        main.islands = new GameIslandScript[ISLANDS];
        for (int i = 0; i < ISLANDS; i++)
        {
            main.islands[i] = Island(i + 1, main.gameObject, (i % ISLANDS_IN_ROW - 1) * 5f, i < ISLANDS_IN_ROW ? 1.5f : -2.5f);
        }
        main.noticeText = Make.Text("Notice", main.gameObject, 0, 4.2f).gameObject.AddComponent<TextScript>();
        main.heartText = Make.Text("Hearts", main.gameObject, 7, 4.2f).gameObject.AddComponent<TextScript>();
        Make.SceneButton("MainMenu", main.gameObject, 0, "Menu");

        Clouds();
    }

    /// <summary>
    /// The island's own picture and its lock picture are its first two sprites (the lock is shown
    /// while the map is locked), its title text comes before the reward box's text.
    /// </summary>
    static GameIslandScript Island(int number, GameObject main, float x, float y)
    {
        GameIslandScript island = Make.Button<GameIslandScript>("Island" + number, main, x, y, 3f, 2f);
        island.mainObject = main;
        island.gameObject.AddComponent<SpriteRenderer>().sprite = Make.Art("Island");
        Make.Sprite("Island" + number + "Lock", island.gameObject, 0, 0, Make.Art("IslandLock"));
        Make.Text("Island" + number + "Title", island.gameObject, 0, 1.3f);

        DiaCheckerScript reward = Make.Button<DiaCheckerScript>("Reward" + number, island.gameObject, 0, -1.5f, 1.5f, 0.8f);
        reward.mainObject = main;
        Make.Text("Reward" + number + "Text", reward.gameObject, 0, 0);
        return island;
    }

    /// <summary>
    /// The spawner makes its clouds from the prefab when the scene starts.
    /// </summary>
    static void Clouds()
    {
        GameObject cloud = Make.Object("Cloud");
        cloud.AddComponent<SpriteRenderer>().sprite = Make.Art("Cloud");
        cloud.AddComponent<FloatingObjectScript>();
        Host.Prefab(cloud);
        Make.Add<FloatingObjectControllerScript>("Clouds").cloud = cloud;
    }
}
