/// <summary>
/// Pairs a sentence character with its position in the sentence; two instances are equal only when
/// both the character and the position match.
/// </summary>
public class SentenceKoreanCharacter {
    private char korean;
    /// <summary>
    /// The position index given by the creator; it keeps repeated characters apart.
    /// </summary>
    private int id;

    public SentenceKoreanCharacter(char korean, int id)
    {
        this.korean = korean;
        this.id = id;
    }

    public override bool Equals(object o)
    {
        if ((this.korean == (o as SentenceKoreanCharacter).Korean) && (this.id == (o as SentenceKoreanCharacter).id))
        {
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    internal char Korean
    {
        get { return korean; }
    }

    internal int Id
    {
        get { return id; }
    }

}
