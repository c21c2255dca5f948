using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's maps, stages and studies, read from Resources/WorldData, and where the player is in
/// them. Lines of the file: "study,korean,english,writing id", "map,title,hangul|word" and
/// "stage,title,type,korean words of its studies separated by spaces,english script"; a stage
/// belongs to the map above it and names studies listed anywhere in the file.
/// </summary>
public class WorldData
{
    private const string WORLD_DATA_FILE = "WorldData";

    private static WorldData instance;

    private List<Study> studies = new List<Study>();
    private List<GameMap> gameMaps = new List<GameMap>();
    private List<Stage> stages = new List<Stage>();

    private bool isCorrectPlay = false;
    private bool isStageChosen = false;
    private int currentGameMap = 0;
    private int currentStageNumberInGameMap = 0;

    public static WorldData getInstance()
    {
        if (instance == null)
        {
            instance = new WorldData();
            instance.load(Resources.Load<TextAsset>(WORLD_DATA_FILE).text);
        }
        return instance;
    }

    private void load(string worldDataText)
    {
        Dictionary<string, Study> studiesByKorean = new Dictionary<string, Study>();
        List<string[]> lines = CSVReader.SplitCsvToList(worldDataText);
        foreach (string[] line in lines)
        {
            if (line[0] == "study")
            {
                Study study = new Study(line[1], line[2], int.Parse(line[3]));
                studies.Add(study);
                studiesByKorean.Add(study.getKorean(), study);
            }
        }
        foreach (string[] line in lines)
        {
            if (line[0] == "map")
            {
                gameMaps.Add(new GameMap(gameMaps.Count, line[1], line[2] == "hangul"));
            }
            else if (line[0] == "stage")
            {
                List<Study> stageStudies = new List<Study>();
                foreach (string korean in line[3].Split(' '))
                {
                    stageStudies.Add(studiesByKorean[korean]);
                }
                Stage stage = new Stage(stages.Count, line[1], int.Parse(line[2]), stageStudies, line[4]);
                stages.Add(stage);
                gameMaps[gameMaps.Count - 1].Stages.Add(stage);
            }
        }
    }

    /// <summary>
    /// False while a scene is tried on its own; the main menu sets it for a real run.
    /// </summary>
    public bool IsCorrectPlay
    {
        get { return isCorrectPlay; }
    }

    public void setCorrectPlay()
    {
        isCorrectPlay = true;
    }

    public List<GameMap> GameMaps
    {
        get { return gameMaps; }
    }

    public GameMap getCurrentGameMap()
    {
        return gameMaps[currentGameMap];
    }

    /// <summary>
    /// Choosing another map starts it from its first stage.
    /// </summary>
    public void setCurrentGameMap(int gameMapId)
    {
        isStageChosen = true;
        if (gameMapId != currentGameMap)
        {
            currentGameMap = gameMapId;
            currentStageNumberInGameMap = 0;
        }
    }

    public int CurrentStageNumberInGameMap
    {
        get { return currentStageNumberInGameMap; }
    }

    public void setCurrentStage(int stageNumberInGameMap)
    {
        isStageChosen = true;
        currentStageNumberInGameMap = stageNumberInGameMap;
    }

    private Stage getCurrentStage()
    {
        return getCurrentGameMap().Stages[currentStageNumberInGameMap];
    }

    public string getCurrentStageName()
    {
        return getCurrentStage().StageTitle;
    }

    /// <summary>
    /// The current stage, whatever its type. A scene tried on its own has no current stage until a
    /// map or stage is chosen, so it gets the first stage of the type it plays, which then becomes
    /// the current one.
    /// </summary>
    public Stage getCurrentStageForType(int stageType)
    {
        if (!isCorrectPlay && !isStageChosen)
        {
            isStageChosen = true;
            foreach (GameMap gameMap in gameMaps)
            {
                int stageNumber = gameMap.Stages.FindIndex(stage => stage.StageType == stageType);
                if (stageNumber >= 0)
                {
                    currentGameMap = gameMap.GameMapId;
                    currentStageNumberInGameMap = stageNumber;
                    break;
                }
            }
        }
        return getCurrentStage();
    }

    public List<Study> getStudiesForWordGame()
    {
        return getCurrentStageForType(Stage.DEFAULT).Studies;
    }

    /// <summary>
    /// The words of every game stage on the maps from begins to finishes, each once.
    /// </summary>
    public List<Study> getRankStudies(int begins, int finishes)
    {
        List<Study> rankStudies = new List<Study>();
        foreach (GameMap gameMap in gameMaps)
        {
            if (gameMap.GameMapId < begins || gameMap.GameMapId > finishes)
            {
                continue;
            }
            foreach (Stage stage in gameMap.Stages)
            {
                if (!stage.isGame())
                {
                    continue;
                }
                foreach (Study study in stage.Studies)
                {
                    if (!rankStudies.Contains(study))
                    {
                        rankStudies.Add(study);
                    }
                }
            }
        }
        return rankStudies;
    }

    /// <summary>
    /// The study's place in the file; its sound is Audio/Studies/(index + 1) and its picture
    /// WordPictures/(index + 1).
    /// </summary>
    public int getStudyIndex(Study study)
    {
        return studies.IndexOf(study);
    }

    public int getStageIndex(Stage stage)
    {
        return stage.StageId;
    }

    /// <summary>
    /// One lesson a day: every stage of every map, in map order.
    /// </summary>
    public List<Stage> getDailyStages()
    {
        return new List<Stage>(stages);
    }

    /// <summary>
    /// How many letter lessons of the current map come before the current stage.
    /// </summary>
    public int getCurrentKoreanStudyStageNumber()
    {
        int lessonNumber = 0;
        for (int i = 0; i < currentStageNumberInGameMap; i++)
        {
            int stageType = getCurrentGameMap().Stages[i].StageType;
            if (stageType == Stage.TYPE_JAUM || stageType == Stage.TYPE_MOUM || stageType == Stage.TYPE_BATCHIM)
            {
                lessonNumber++;
            }
        }
        return lessonNumber;
    }

    public string getCurrentEnglishScript(Stage stage)
    {
        return stage.EnglishScript;
    }
}
