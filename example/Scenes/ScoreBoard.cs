using UnityEngine;

/// <summary>
/// The lines of a leaderboard list (ScoreHolderScript.scoreLines) as the challenge and daily lesson
/// screens hold them, best rank at the top: rank, badge icon, name, score and badge level.
/// </summary>
public static class ScoreBoard
{
    public const int BADGES = 12;
    const int LINES = 5;
    const float LINE_GAP = 0.8f;

    public static Sprite Badge(int badgeIndex)
    {
        return Make.Art("Badge" + (badgeIndex + 1));
    }

    public static void AddLines(ScoreHolderScript holder)
    {
        Sprite[] badges = new Sprite[BADGES];
        for (int i = 0; i < BADGES; i++)
        {
            badges[i] = Badge(i);
        }
        holder.scoreLines = new ScoreLineScript[LINES];
        for (int i = 0; i < LINES; i++)
        {
            string number = (i + 1).ToString();
            ScoreLineScript line = Make.Add<ScoreLineScript>("ScoreLine" + number, holder.gameObject, 0, 1.5f - LINE_GAP * i);
            line.rankingText = Label("Ranking" + number, line.gameObject, -3f);
            line.iconSpriteRenderer = Make.Add<SpriteRenderer>("Icon" + number, line.gameObject, -2.2f, 0);
            line.nameText = Label("Name" + number, line.gameObject, -1f);
            line.scoreText = Label("Score" + number, line.gameObject, 1.5f);
            line.levelText = Label("Level" + number, line.gameObject, 3f);
            line.rankIcons = badges;
            holder.scoreLines[i] = line;
        }
    }

    /// <summary>
    /// A TextScript with its TextMesh on the same object (the lines read the TextMesh directly).
    /// </summary>
    public static TextScript Label(string name, GameObject parent, float x, float y = 0, string text = "")
    {
        return Make.Text(name, parent, x, y, text).gameObject.AddComponent<TextScript>();
    }
}
