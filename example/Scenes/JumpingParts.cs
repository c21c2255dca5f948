using UnityEngine;

/// <summary>
/// What the scenes where the player jumps share: the room (floor, side walls) that the feet and the
/// floating things meet, the player's body under gravity with the hit box that meets what it
/// jumps at, and the left, right and jump buttons.
/// </summary>
public static class JumpingParts
{
    public const float FLOOR_TOP = -3.5f;

    /// <summary>
    /// The floor (its top at FLOOR_TOP; the feet refresh the jump on it) and the walls at the
    /// screen's sides.
    /// </summary>
    public static void Room(GameObject parent)
    {
        Solid("Floor", parent, 0, FLOOR_TOP - 0.75f, 18f, 1.5f, GameInfo.TAG_WORD_GAME_FLOOR, true);
        Solid("WallLeft", parent, -9.4f, 0, 1f, 10f, GameInfo.TAG_WORD_GAME_WALL_VERTICAL, false);
        Solid("WallRight", parent, 9.4f, 0, 1f, 10f, GameInfo.TAG_WORD_GAME_WALL_VERTICAL, false);
    }

    /// <summary>
    /// A collider without a body, which stops the bodies that run into it.
    /// </summary>
    public static GameObject Solid(string name, GameObject parent, float x, float y, float width, float height, string tag, bool isShown)
    {
        GameObject solid = isShown ? Make.Sprite(name, parent, x, y).gameObject : Make.Object(name, parent, x, y);
        solid.tag = tag;
        solid.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return solid;
    }

    /// <summary>
    /// The player falls and jumps, and a trigger the size of its body meets the word boxes and
    /// blocks that it hits (its own box collider stays solid to stand on the floor).
    /// </summary>
    public static void Jumper(PangPlayerScript player)
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.isKinematic = false;
        body.gravityScale = 5f;
        BoxCollider2D hitBox = player.gameObject.AddComponent<BoxCollider2D>();
        hitBox.size = player.GetComponent<BoxCollider2D>().size;
        hitBox.isTrigger = true;
    }

    public static void Controls(GameObject parent, PangPlayerScript player)
    {
        LeftButtonScript left = Make.Button<LeftButtonScript>("Left", parent, -7.5f, -4.4f, 1.5f, 1f, "<");
        left.playerObject = player.gameObject;
        left.isDirectionButton = true;
        RightButtonScript right = Make.Button<RightButtonScript>("Right", parent, -5.5f, -4.4f, 1.5f, 1f, ">");
        right.playerObject = player.gameObject;
        right.isDirectionButton = true;
        JumpButtonScript jump = Make.Button<JumpButtonScript>("Jump", parent, 7.5f, -4.4f, 1.5f, 1f, "Jump");
        jump.playerObject = player.gameObject;
    }
}
