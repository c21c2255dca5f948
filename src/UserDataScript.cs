using UnityEngine;

/// <summary>
/// The user's progress, kept in PlayerPrefs: hearts, cleared stages and their best stars, claimed
/// island rewards and the chosen language. A stage opens when the one before it on its map is
/// cleared, and a map when the last stage of the map before it is.
/// </summary>
public class UserDataScript
{
    public const int MAX_HEART = 5;
    private const int STARS_PER_BADGE = 6;

    private const string KEY_HEART = "heart";
    private const string KEY_LANGUAGE = "language";
    private const string KEY_CLEARED = "cleared_";
    private const string KEY_STAR = "star_";
    private const string KEY_DIA_SPENT = "dia_spent_";

    private static UserDataScript userData;

    private MainScript mainScript;

    public static UserDataScript getUserData()
    {
        if (userData == null)
        {
            userData = new UserDataScript();
        }
        return userData;
    }

    /// <summary>
    /// Keeps the scene object that is running now.
    /// </summary>
    public static void setMainScript(MainScript mainScriptInput)
    {
        getUserData().mainScript = mainScriptInput;
    }

    public int getNumberOfHeart()
    {
        return PlayerPrefs.GetInt(KEY_HEART, MAX_HEART);
    }

    public bool canPlayGame()
    {
        return getNumberOfHeart() > 0;
    }

    /// <summary>
    /// Starting a game stage costs a heart.
    /// </summary>
    public void onStartStage()
    {
        spendHeart();
    }

    /// <summary>
    /// A ranked run pays its heart when it ends.
    /// </summary>
    public void onRankFinish()
    {
        spendHeart();
    }

    private void spendHeart()
    {
        if (getNumberOfHeart() > 0)
        {
            PlayerPrefs.SetInt(KEY_HEART, getNumberOfHeart() - 1);
        }
    }

    /// <summary>
    /// One badge level for every STARS_PER_BADGE stars earned.
    /// </summary>
    public int getBadgeLevel()
    {
        int stars = 0;
        foreach (GameMap gameMap in WorldData.getInstance().GameMaps)
        {
            stars += getStarsOfGameMap(gameMap.GameMapId);
        }
        return stars / STARS_PER_BADGE;
    }

    /// <summary>
    /// The country of the chosen dictionary language.
    /// </summary>
    public int getCountryNumber()
    {
        return loadLanguageNumber();
    }

    public int loadLanguageNumber()
    {
        return PlayerPrefs.GetInt(KEY_LANGUAGE, 0);
    }

    public void saveLanguageNumber(int languageNumber)
    {
        PlayerPrefs.SetInt(KEY_LANGUAGE, languageNumber);
    }

    public int getStar(int stageIndex)
    {
        return PlayerPrefs.GetInt(KEY_STAR + stageIndex, 0);
    }

    public bool isStageCleared(int stageId)
    {
        return PlayerPrefs.GetInt(KEY_CLEARED + stageId, 0) == 1;
    }

    public bool isGameMapOpen(int gameMapId)
    {
        if (gameMapId == 0)
        {
            return true;
        }
        GameMap previousMap = WorldData.getInstance().GameMaps[gameMapId - 1];
        return isStageCleared(previousMap.Stages[previousMap.Stages.Count - 1].StageId);
    }

    public bool isStageOpen(int gameMapId, int stageNumber)
    {
        if (stageNumber == 0)
        {
            return isGameMapOpen(gameMapId);
        }
        return isStageCleared(WorldData.getInstance().GameMaps[gameMapId].Stages[stageNumber - 1].StageId);
    }

    /// <summary>
    /// The stars earned on a map's game stages.
    /// </summary>
    public int getStarsOfGameMap(int gameMapId)
    {
        int stars = 0;
        foreach (Stage stage in WorldData.getInstance().GameMaps[gameMapId].Stages)
        {
            stars += getStar(stage.StageId);
        }
        return stars;
    }

    public bool isDiaSpent(int gameMapId)
    {
        return PlayerPrefs.GetInt(KEY_DIA_SPENT + gameMapId, 0) == 1;
    }

    /// <summary>
    /// Claims a map's reward box: the hearts are filled again.
    /// </summary>
    public void spendDia(int gameMapId)
    {
        PlayerPrefs.SetInt(KEY_DIA_SPENT + gameMapId, 1);
        PlayerPrefs.SetInt(KEY_HEART, MAX_HEART);
    }

    /// <summary>
    /// A cleared game stage opens the next one and keeps its best stars.
    /// </summary>
    public void onFinishGameStage(string stageName, int gameMapId, int stageNumber, bool isCleared, int seconds, bool hasRetried, int wordsCleared, int score, int stageId, int star)
    {
        Debug.Log("Game stage " + stageName + " (map " + gameMapId + ", stage " + stageNumber + ") cleared: " + isCleared + " in " + seconds + " s, retried: " + hasRetried + ", words: " + wordsCleared + ", score: " + score + ", stars: " + star);
        if (isCleared)
        {
            PlayerPrefs.SetInt(KEY_CLEARED + stageId, 1);
            if (star > getStar(stageId))
            {
                PlayerPrefs.SetInt(KEY_STAR + stageId, star);
            }
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// A cleared study stage opens the next one.
    /// </summary>
    public void onFinishStudyStage(string stageName, int gameMapId, int stageNumber, bool isCleared, int seconds, int stageId)
    {
        Debug.Log("Study stage " + stageName + " (map " + gameMapId + ", stage " + stageNumber + ") cleared: " + isCleared + " in " + seconds + " s");
        if (isCleared)
        {
            PlayerPrefs.SetInt(KEY_CLEARED + stageId, 1);
            PlayerPrefs.Save();
        }
    }
}
