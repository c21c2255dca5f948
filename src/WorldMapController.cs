using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// World map (scene 2): one island per game map, open or locked by the user's progress, each with
/// a reward box that refills the hearts once the map's stars are all earned.
/// The scene hands it:
/// - islands: one GameIslandScript per game map, in map order, each below this object (its reward
///   box, a DiaCheckerScript child, finds this script among its parents), with mainObject this
///   object; the reward boxes' mainObject is this object too.
/// - noticeText: one TextScript for every notice of the map.
/// - heartText: a TextScript showing the number of hearts.
/// - sceneButton (MainScript's).
/// </summary>
public class WorldMapController : MainScript
{
    private const int STARS_PER_GAME_STAGE = 3;

    private const string NOTICE_LOCKED = "Locked";
    private const string NOTICE_DIA_SPENT = "Reward already claimed";
    private const string NOTICE_STARS_MISSING = " more stars to open the reward";
    private const string NOTICE_HEART_REFILLED = "Hearts refilled!";

    public GameIslandScript[] islands;
    public TextScript noticeText;
    public TextScript heartText;

    protected override void init()
    {
        List<GameMap> gameMaps = WorldData.getInstance().GameMaps;
        UserDataScript userData = UserDataScript.getUserData();
        for (int i = 0; i < islands.Length && i < gameMaps.Count; i++)
        {
            GameMap gameMap = gameMaps[i];
            int gameMapId = gameMap.GameMapId;
            islands[i].setIsland(gameMapId, gameMap.GameMapTitle, userData.isGameMapOpen(gameMapId), userData.isDiaSpent(gameMapId), getMaxStar(gameMap), userData.getStarsOfGameMap(gameMapId));
        }

        noticeText.setText("");
        showHearts();
    }

    /// <summary>
    /// Three stars can be earned on each game stage of the map.
    /// </summary>
    private int getMaxStar(GameMap gameMap)
    {
        int gameStages = 0;
        foreach (Stage stage in gameMap.Stages)
        {
            if (stage.isGame())
            {
                gameStages++;
            }
        }
        return gameStages * STARS_PER_GAME_STAGE;
    }

    private void showHearts()
    {
        heartText.setText(UserDataScript.getUserData().getNumberOfHeart().ToString());
    }

    private void showNotice(string notice)
    {
        noticeText.setText(notice);
    }

    /// <summary>
    /// The island already made its map the current one, so its stage map opens.
    /// </summary>
    private void onGameMapStageClickedUnlocked(int gameMapNumber)
    {
        sceneButton.goToGameMap();
    }

    private void onGameMapStageClickedLocked(int gameMapNumber)
    {
        showNotice(NOTICE_LOCKED);
    }

    private void onDiaSpentPressed()
    {
        showNotice(NOTICE_DIA_SPENT);
    }

    /// <summary>
    /// Claims the map's reward box; the box then calls onDiaRefilled.
    /// </summary>
    private void onDiaNotSpentUnlockedPressed(int mapNumber)
    {
        UserDataScript.getUserData().spendDia(mapNumber);
    }

    private void onDiaNotSpentLockedPressed(int starsMissing)
    {
        showNotice(starsMissing + NOTICE_STARS_MISSING);
    }

    public void onDiaRefilled()
    {
        showNotice(NOTICE_HEART_REFILLED);
        showHearts();
    }
}
