using System.Collections.Generic;

/// <summary>
/// One stage of a game map: a lesson, a word study or a game on its studies.
/// </summary>
public class Stage
{
    public const int DEFAULT = 0;
    public const int TYPE_JAUM = 1;
    public const int TYPE_MOUM = 2;
    public const int WORD_STUDY_TYPE = 3;
    public const int TYPE_BATCHIM = 4;

    private int stageId;
    private string stageTitle;
    private int stageType;
    private List<Study> studies;
    private string englishScript;

    public Stage(int stageIdInput, string stageTitleInput, int stageTypeInput, List<Study> studiesInput, string englishScriptInput)
    {
        stageId = stageIdInput;
        stageTitle = stageTitleInput;
        stageType = stageTypeInput;
        studies = studiesInput;
        englishScript = englishScriptInput;
    }

    /// <summary>
    /// The stage's index among the stages of every map, in map order.
    /// </summary>
    public int StageId
    {
        get { return stageId; }
    }

    public string StageTitle
    {
        get { return stageTitle; }
    }

    public int StageType
    {
        get { return stageType; }
    }

    public List<Study> Studies
    {
        get { return studies; }
    }

    public string EnglishScript
    {
        get { return englishScript; }
    }

    /// <summary>
    /// Game stages carry the DEFAULT type; every other type is a study.
    /// </summary>
    public bool isGame()
    {
        return stageType == DEFAULT;
    }
}
