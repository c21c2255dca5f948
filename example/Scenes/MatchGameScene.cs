using UnityEngine;

/// <summary>
/// Scene 7: the match game. A row of word cards and a row of picture cards for the same words are
/// shown, then turned down; a word and its picture tapped one after the other leave the table, a
/// wrong pair turns back. Rounds are dealt until the words run out.
/// </summary>
public static class MatchGameScene
{
    public static void Build()
    {
        FlipGameControllerScript game = GameParts.Game<FlipGameControllerScript>("MatchGame");
        game.gameObject.AddComponent<WordImageLoaderScript>();
        game.wrongAnimator = Make.Add<Animator>("WrongMark", game.gameObject);
        game.audioCardGone = Make.Sound("CardGone");
        game.audioFlip = Make.Sound("Flip");
        game.audioWrong = Make.Sound("Wrong");
        game.flippableCardPrefab = Card();
    }

    /// <summary>
    /// The card prefab: its front (background, word text, picture), its back (background) and the
    /// disappear animation, whose renderer shows only when the card is matched.
    /// </summary>
    static GameObject Card()
    {
        FlippableCardScript card = Make.Button<FlippableCardScript>("Card", null, 0, 0, 2.5f, 3f);
        card.cardAnswer = Make.Art("CardAnswer");
        card.cardPictureFront = Make.Art("CardPictureFront");
        card.cardPictureBack = Make.Art("CardPictureBack");

        card.frontSide = Make.Object("Front", card.gameObject);
        card.frontBackground = Make.Add<SpriteRenderer>("FrontBackground", card.frontSide);
        card.answerText = Make.Add<TextScript>("Word", card.frontSide);
        card.answerText.gameObject.AddComponent<MeshRenderer>();
        card.answerText.gameObject.AddComponent<TextMesh>();
        card.picture = Make.Add<SpriteRenderer>("Picture", card.frontSide);

        card.backSide = Make.Object("Back", card.gameObject);
        card.backBackground = Make.Add<SpriteRenderer>("BackBackground", card.backSide);

        card.anim = Make.Add<Animator>("Disappear", card.gameObject);
        SpriteRenderer disappear = card.anim.gameObject.AddComponent<SpriteRenderer>();
        disappear.sprite = Make.Art("CardDisappear");
        disappear.enabled = false;

        Host.Prefab(card.gameObject);
        return card.gameObject;
    }
}
