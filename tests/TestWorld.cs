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

    static void SetStatic(System.Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }
}
