using UnityEngine;

/// <summary>
/// Scene 6: the jump game. Word boxes float and bounce off the walls, the ceiling and the invisible
/// wall above the player's head; the player runs and jumps at the box of the word it says.
/// </summary>
public static class WordGameScene
{
    public static void Build()
    {
        WordGameMapScript game = GameParts.Game<WordGameMapScript>("WordGame");
        GameObject main = game.gameObject;
        GameParts.PlayerAndSpark(game, PangPlayerScript.MODE_NORMAL);
        JumpingParts.Room(main);
        JumpingParts.Solid("Ceiling", main, 0, 5.5f, 18f, 1f, GameInfo.TAG_WORD_GAME_WALL_HORIZONTAL, true);
        InvisibleWall(main);
        JumpingParts.Jumper(game.player);
        JumpingParts.Controls(main, game.player);
        game.wordBoxObject = WordBox();
    }

    /// <summary>
    /// Keeps the boxes a unit above the head of the player standing on the floor. In the saved
    /// scene a layer lets the player through it; the stand-in has no layers and stops a body only
    /// at colliders without a body, so this wall has a kinematic one.
    /// </summary>
    static void InvisibleWall(GameObject main)
    {
        GameObject wall = JumpingParts.Solid("InvisibleWall", main, 0, -1.25f, 18f, 0.5f, GameInfo.TAG_WORD_GAME_INVISIBLE_WALL, false);
        wall.AddComponent<Rigidbody2D>().isKinematic = true;
    }

    /// <summary>
    /// The word box: its word, a bubble (child 0, scaled for long words) and the string spreader
    /// (child 1) that throws the word's letters when it breaks. Its body has no gravity; the script
    /// moves it.
    /// </summary>
    static GameObject WordBox()
    {
        GameObject box = Make.Object("WordBox");
        box.tag = GameInfo.TAG_WORD_GAME_WORD_BOX;
        box.AddComponent<MeshRenderer>();
        box.AddComponent<TextMesh>();
        box.AddComponent<CircleCollider2D>();
        box.AddComponent<Rigidbody2D>().gravityScale = 0;
        box.AddComponent<WordBoxScript>();
        Make.Sprite("Bubble", box, 0, 0);
        StringSpreaderScript spreader = Make.Add<StringSpreaderScript>("StringSpreader", box);
        spreader.fallingCharacterBlockScriptObject = Letter();
        Host.Prefab(box);
        return box;
    }

    static FallingCharacterBlockScript Letter()
    {
        TextMesh letter = Make.Text("Letter", null, 0, 0);
        letter.gameObject.AddComponent<Rigidbody2D>().mass = 2;
        FallingCharacterBlockScript script = letter.gameObject.AddComponent<FallingCharacterBlockScript>();
        script.colorJaum = Color.red;
        script.colorMoum = new Color(0, 0, 1, 1);
        Host.Prefab(letter.gameObject);
        return script;
    }
}
