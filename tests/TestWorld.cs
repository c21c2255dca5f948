using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run for each test: a new engine and the game's static state as at program start.
/// </summary>
static class TestWorld
{
    public static void Reset()
    {
        Host.Reset();
        Host.Quiet = true;
        SetStatic(typeof(WorldData), "instance", null);
        SetStatic(typeof(UserDataScript), "userData", null);
        SetStatic(typeof(GameMainScript), "isRank", false);
        SetStatic(typeof(GameMainScript), "currentLeaderboardId", null);
        SceneChangeButton.hasRetried = false;
        SetStatic(typeof(JamoMatching), "matchings", null);
    }

    /// <summary>
    /// Correct play of a map's stage, started as the stage map starts it (a fresh start, not a
    /// retry), after the change to the map's stages, when one is given.
    /// </summary>
    public static void StartStage(string sceneName, int gameMap, int stage, System.Action<List<Stage>> changeStages = null)
    {
        Reset();
        WorldData worldData = WorldData.getInstance();
        if (changeStages != null)
        {
            changeStages(worldData.GameMaps[gameMap].Stages);
        }
        worldData.setCorrectPlay();
        worldData.setCurrentGameMap(gameMap);
        worldData.setCurrentStage(stage);
        Runner.Start(sceneName);
    }

    static void SetStatic(System.Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }
}
