using UnityEngine;

/// <summary>
/// Parts that several scenes hand their scripts: the player character, and what the game scenes
/// hand GameMainScript (timer, finish and rank pop-ups, combo counter, point text).
/// </summary>
public static class GameParts
{
    /// <summary>
    /// The player with its children in the order PangPlayerScript reads them: image (animator),
    /// speech box, feet (FloorJumpCheckerScript with its circle and edge colliders) and balloon.
    /// The body is kinematic; scenes where the player jumps or falls turn that off.
    /// </summary>
    public static PangPlayerScript Player(GameObject parent, float x, float y, int gameMode, GameObject main)
    {
        GameObject player = Make.Object("Player", parent, x, y);
        player.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1.5f);
        player.AddComponent<Rigidbody2D>().isKinematic = true;
        player.AddComponent<AudioSource>();

        Make.Sprite("PlayerImage", player, 0, 0).gameObject.AddComponent<Animator>();

        TextBox speech = Make.Add<TextBox>("Speech", player, 0, 1.5f);
        Make.Sprite("SpeechBubble", speech.gameObject, 0, 0);
        Make.Text("SpeechText", speech.gameObject, 0, 0);
        speech.gameObject.SetActive(false);

        GameObject feet = Make.Object("Feet", player, 0, -0.8f);
        feet.AddComponent<CircleCollider2D>().isTrigger = true;
        feet.AddComponent<EdgeCollider2D>().isTrigger = true;
        feet.AddComponent<FloorJumpCheckerScript>();

        BaloonScript baloon = Make.Add<BaloonScript>("Baloon", player, 0, 1f);
        baloon.gameObject.AddComponent<SpriteRenderer>();
        baloon.gameObject.AddComponent<AudioSource>().clip = Make.Sound("BaloonBoom");
        baloon.baloons = new Sprite[5];
        for (int i = 0; i < baloon.baloons.Length; i++)
        {
            baloon.baloons[i] = Make.Art("Baloons" + (i + 1));
        }
        baloon.GetComponent<SpriteRenderer>().sprite = baloon.baloons[4];
        GameObject boom = Make.Object("BaloonBoom", baloon.gameObject);
        boom.AddComponent<SpriteRenderer>().sprite = Make.Art("Boom");
        boom.AddComponent<Animator>();
        boom.AddComponent<BaloonBoomScript>();
        if (gameMode != PangPlayerScript.MODE_HANGMAN)
        {
            baloon.gameObject.SetActive(false);
        }

        GameObject dust = Make.Object("Dust");
        dust.AddComponent<SpriteRenderer>().sprite = Make.Art("Dust");
        dust.AddComponent<DustScript>();
        Host.Prefab(dust);

        PangPlayerScript script = player.AddComponent<PangPlayerScript>();
        script.gameMode = gameMode;
        script.mainObject = main;
        script.dustObject = dust;
        script.audioSource = player.GetComponent<AudioSource>();
        script.audioJump = Make.Sound("Jump");
        script.audioBreak = Make.Sound("Break");
        script.audioStun = Make.Sound("Stun");
        script.audioWrong = Make.Sound("Wrong");
        return script;
    }

    /// <summary>
    /// A game scene's controller with what GameMainScript's start and results read: the timer, the
    /// finish pop-up (with its Retry/Next button and close button), the rank pop-up (with its button
    /// back to the challenge), the combo counter, the point text and sounds. Scenes whose game
    /// speaks through the player and flashes add PlayerAndSpark.
    /// </summary>
    public static T Game<T>(string name) where T : GameMainScript
    {
        T game = TimedGame<T>(name);
        GameObject main = game.gameObject;
        game.audioWin = Make.Sound("Win");
        game.audioLose = Make.Sound("Lose");
        game.pointText = Make.Text("Point", main, 6, 4, "0");
        game.combo = ComboCounter(main);
        game.finishPopUp = FinishPopUp(main);
        game.rankFinishPopUp = RankPopUp(main);
        return game;
    }

    /// <summary>
    /// A game scene's controller with its audio and timer only.
    /// </summary>
    public static T TimedGame<T>(string name) where T : GameMainScript
    {
        T game = Make.Controller<T>(name);
        GameObject main = game.gameObject;
        AudioSource audio = main.AddComponent<AudioSource>();
        game.GetComponent<StudyAudioPlayer>().audioSource = audio;

        game.timer = Make.Add<TimerScript>("Timer", main, -6, 4);
        game.timer.gameObject.AddComponent<MeshRenderer>();
        game.timer.gameObject.AddComponent<TextMesh>();
        game.timer.main = game;
        return game;
    }

    /// <summary>
    /// The player that the game speaks through, and the spark it flashes.
    /// </summary>
    public static void PlayerAndSpark(GameMainScript game, int playerMode)
    {
        GameObject main = game.gameObject;
        game.player = Player(main, 0, -2, playerMode, main);
        game.animSpark = Make.Add<Animator>("Spark", main);
    }

    static ComboCounterScript ComboCounter(GameObject main)
    {
        ComboCounterScript combo = Make.Add<ComboCounterScript>("Combo", main, 0, 2);
        combo.comboText = Make.Art("ComboText");
        combo.numbersHolder = Make.Object("ComboNumbers", combo.gameObject);

        ComboNumberScript number = Make.Add<ComboNumberScript>("ComboNumber");
        Make.Sprite("Digit", number.gameObject, 0, 0);
        number.comboNumbers = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            number.comboNumbers[i] = Make.Art("Combo" + i);
        }
        Host.Prefab(number.gameObject);
        combo.comboNumberPrefab = number;
        combo.gameObject.SetActive(false);
        return combo;
    }

    static GameFinishPopUpScript FinishPopUp(GameObject main)
    {
        GameFinishPopUpScript popUp = Make.Button<GameFinishPopUpScript>("FinishPopUp", main, 0, 0, 8f, 6f);
        popUp.transform.position = new Vector3(0, 0, -1);
        popUp.textTitle = Make.Add<TextScript>("FinishTitle", popUp.gameObject, 0, 2.5f);
        Make.Text("FinishTitleText", popUp.textTitle.gameObject, 0, 0);

        popUp.winResults = Make.Object("WinResults", popUp.gameObject);
        popUp.pointNormal = ResultText("NormalPoint", popUp.winResults, 1.5f);
        popUp.pointCombo = ResultText("ComboPoint", popUp.winResults, 1f);
        popUp.pointTime = ResultText("TimePoint", popUp.winResults, 0.5f);
        popUp.pointTotal = ResultText("TotalPoint", popUp.winResults, 0f);
        popUp.starHolder = Make.Add<StarsHolderScript>("Stars", popUp.winResults, 0, -1f);
        popUp.starHolder.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            popUp.starHolder.stars[i] = Make.Sprite("Star" + (i + 1), popUp.starHolder.gameObject, i - 1, 0).gameObject;
        }
        popUp.loseResults = Make.Object("LoseResults", popUp.gameObject);
        Make.Sprite("LoseImage", popUp.loseResults, 0, 0);

        MenuButtonScript next = Make.MenuButton("FinishButton", popUp.gameObject, 0, -2.3f, main, "onPopUpPressed", "");
        popUp.buttonText = next.gameObject.AddComponent<TextScript>();
        Make.MenuButton("FinishClose", popUp.gameObject, 3.5f, 2.5f, main, "onFinishPopUpClosePressed", "X");
        return popUp;
    }

    static TextScript ResultText(string name, GameObject parent, float y)
    {
        TextScript text = Make.Add<TextScript>(name, parent, 1, y);
        Make.Text(name + "Text", text.gameObject, 0, 0);
        return text;
    }

    static RankFinishPopUp RankPopUp(GameObject main)
    {
        RankFinishPopUp popUp = Make.Button<RankFinishPopUp>("RankPopUp", main, 0, 0, 8f, 6f);
        popUp.transform.position = new Vector3(0, 0, -1);
        popUp.normalScoreText = ResultText("RankNormal", popUp.gameObject, 1.5f);
        popUp.comboScoreText = ResultText("RankCombo", popUp.gameObject, 1f);
        popUp.difficultyText = ResultText("RankDifficulty", popUp.gameObject, 0.5f);
        popUp.totalScoreText = ResultText("RankTotal", popUp.gameObject, 0f);
        Make.MenuButton("RankButton", popUp.gameObject, 0, -2.3f, main, "onRankPopUpPressed", "OK");
        return popUp;
    }
}
