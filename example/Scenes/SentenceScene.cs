using UnityEngine;

/// <summary>
/// Scene 11: the sentence game. The syllables of a sentence float; the player jumps at them to
/// fill the sentence bar in order. The controller does not run GameMainScript's start and uses
/// none of its pop-ups, points or combo, so the scene gives the timer its time itself.
/// </summary>
public static class SentenceScene
{
    const float GAME_TIME = 60f;

    public static void Build()
    {
        SentenceGameMapScript game = GameParts.TimedGame<SentenceGameMapScript>("Sentence");
        GameObject main = game.gameObject;
        GameParts.PlayerAndSpark(game, PangPlayerScript.MODE_NORMAL);
        game.timer.gameTime = GAME_TIME;
        game.matchingCSV = Make.Data("HangulTable");
        game.sentenceCSV = Make.Data("Sentences");
        game.floatingBlockObject = FloatingBlock();
        game.finishText = Make.Text("FinishText", main, 0, 0.5f, "Finish").gameObject;
        game.finishText.SetActive(false);
        game.sentenceBar = Make.Add<SentenceBarScript>("SentenceBar", main, -8f, 4.6f);
        game.sentenceBar.sentenceBlockObject = SentenceBlock();
        JumpingParts.Room(main);
        JumpingParts.Jumper(game.player);
        JumpingParts.Controls(main, game.player);
    }

    /// <summary>
    /// A floating syllable: its sprite, text and a body without gravity that the script moves.
    /// </summary>
    static GameObject FloatingBlock()
    {
        GameObject block = Make.Sprite("FloatingBlock", null, 0, 0).gameObject;
        block.tag = GameInfo.TAG_SENTENCE_GAME_FLOATING_BLOCK;
        block.AddComponent<BoxCollider2D>();
        block.AddComponent<Rigidbody2D>().gravityScale = 0;
        block.AddComponent<FloatingBlockScript>();
        Make.Text("FloatingText", block, 0, 0);
        Host.Prefab(block);
        return block;
    }

    /// <summary>
    /// A place in the sentence bar: its sprite (normal, correct, wrong) and its text.
    /// </summary>
    static GameObject SentenceBlock()
    {
        SentenceBlockScript block = Make.Add<SentenceBlockScript>("SentenceBlock");
        block.blockSprites = new[] { Make.Art("SentenceBlock"), Make.Art("SentenceBlockCorrect"), Make.Art("SentenceBlockWrong") };
        block.gameObject.AddComponent<SpriteRenderer>().sprite = block.blockSprites[0];
        Make.Text("SentenceBlockText", block.gameObject, 0, 0);
        Host.Prefab(block.gameObject);
        return block.gameObject;
    }
}
