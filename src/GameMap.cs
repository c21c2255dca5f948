using System.Collections.Generic;

/// <summary>
/// An island of the world map with its stages in play order.
/// </summary>
public class GameMap
{
    private int gameMapId;
    private string gameMapTitle;
    private bool isHangul;
    private List<Stage> stages = new List<Stage>();

    public GameMap(int gameMapIdInput, string gameMapTitleInput, bool isHangulInput)
    {
        gameMapId = gameMapIdInput;
        gameMapTitle = gameMapTitleInput;
        isHangul = isHangulInput;
    }

    public int GameMapId
    {
        get { return gameMapId; }
    }

    public string GameMapTitle
    {
        get { return gameMapTitle; }
    }

    /// <summary>
    /// A Hangul map teaches letters and plays the drag game; the others are word maps.
    /// </summary>
    public bool IsHangul
    {
        get { return isHangul; }
    }

    public List<Stage> Stages
    {
        get { return stages; }
    }
}
