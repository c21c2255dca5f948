/// <summary>
/// The 24 letters that the tracing holds, in the order of their writing ids (ㄱ to ㅎ are 0-13,
/// ㅏ to ㅣ are 14-23). Each letter is its strokes in writing order, each stroke its dots in the
/// direction it is written, as x, y pairs in tenths of a unit around the letter's centre. Dots of
/// a stroke stay at least 1.2 units apart, so that the player's feet reach them one at a time.
/// </summary>
public static class JamoShapes
{
    public static readonly string[] Letters = {
        "ㄱ", "ㄴ", "ㄷ", "ㄹ", "ㅁ", "ㅂ", "ㅅ", "ㅇ", "ㅈ", "ㅊ", "ㅋ", "ㅌ", "ㅍ", "ㅎ",
        "ㅏ", "ㅑ", "ㅓ", "ㅕ", "ㅗ", "ㅛ", "ㅜ", "ㅠ", "ㅡ", "ㅣ" };

    public static readonly int[][][] Strokes = {
        Letter(Stroke(-15, 15, 0, 15, 15, 15, 15, 0, 15, -15)),
        Letter(Stroke(-15, 15, -15, 0, -15, -15, 0, -15, 15, -15)),
        Letter(Stroke(-15, 15, 0, 15, 15, 15),
               Stroke(-15, 15, -15, 0, -15, -15, 0, -15, 15, -15)),
        Letter(Stroke(-15, 15, 0, 15, 15, 15, 15, 0),
               Stroke(-15, 0, 0, 0, 15, 0),
               Stroke(-15, 0, -15, -15, 0, -15, 15, -15)),
        Letter(Stroke(-15, 15, -15, 0, -15, -15),
               Stroke(-15, 15, 0, 15, 15, 15, 15, 0, 15, -15),
               Stroke(-15, -15, 0, -15, 15, -15)),
        Letter(Stroke(-15, 15, -15, 0, -15, -15),
               Stroke(15, 15, 15, 0, 15, -15),
               Stroke(-15, 0, 0, 0, 15, 0),
               Stroke(-15, -15, 0, -15, 15, -15)),
        Letter(Stroke(0, 16, -8, 1, -16, -14),
               Stroke(-4, 8, 6, -3, 16, -14)),
        Letter(Stroke(0, 15, -13, 8, -13, -8, 0, -15, 13, -8, 13, 8)),
        Letter(Stroke(-15, 15, 0, 15, 15, 15),
               Stroke(0, 15, -8, 0, -16, -15),
               Stroke(-4, 8, 6, -4, 16, -15)),
        Letter(Stroke(0, 22, 0, 10),
               Stroke(-15, 10, 0, 10, 15, 10),
               Stroke(0, 10, -8, -3, -16, -16),
               Stroke(-4, 4, 6, -6, 16, -16)),
        Letter(Stroke(-15, 15, 0, 15, 15, 15, 15, 0, 15, -15),
               Stroke(-15, 0, 0, 0, 15, 0)),
        Letter(Stroke(-15, 15, 0, 15, 15, 15),
               Stroke(-15, 0, 0, 0, 15, 0),
               Stroke(-15, 15, -15, 0, -15, -15, 0, -15, 15, -15)),
        Letter(Stroke(-16, 15, 0, 15, 16, 15),
               Stroke(-7, 15, -7, 0, -7, -15),
               Stroke(7, 15, 7, 0, 7, -15),
               Stroke(-16, -15, 0, -15, 16, -15)),
        Letter(Stroke(0, 22, 0, 10),
               Stroke(-15, 10, 0, 10, 15, 10),
               Stroke(0, 4, -10, -2, -10, -14, 0, -20, 10, -14, 10, -2)),
        Letter(Stroke(-6, 18, -6, 6, -6, -6, -6, -18),
               Stroke(-6, 0, 8, 0)),
        Letter(Stroke(-6, 18, -6, 6, -6, -6, -6, -18),
               Stroke(-6, 6, 8, 6),
               Stroke(-6, -6, 8, -6)),
        Letter(Stroke(-8, 0, 6, 0),
               Stroke(6, 18, 6, 6, 6, -6, 6, -18)),
        Letter(Stroke(-8, 6, 6, 6),
               Stroke(-8, -6, 6, -6),
               Stroke(6, 18, 6, 6, 6, -6, 6, -18)),
        Letter(Stroke(0, 14, 0, 2),
               Stroke(-18, -4, -6, -4, 6, -4, 18, -4)),
        Letter(Stroke(-6, 14, -6, 2),
               Stroke(6, 14, 6, 2),
               Stroke(-18, -4, -6, -4, 6, -4, 18, -4)),
        Letter(Stroke(-18, 4, -6, 4, 6, 4, 18, 4),
               Stroke(0, 2, 0, -12)),
        Letter(Stroke(-18, 4, -6, 4, 6, 4, 18, 4),
               Stroke(-6, 2, -6, -12),
               Stroke(6, 2, 6, -12)),
        Letter(Stroke(-18, 0, -6, 0, 6, 0, 18, 0)),
        Letter(Stroke(0, 18, 0, 6, 0, -6, 0, -18)) };

    static int[][] Letter(params int[][] strokes)
    {
        return strokes;
    }

    static int[] Stroke(params int[] points)
    {
        return points;
    }
}
