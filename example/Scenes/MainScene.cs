using UnityEngine;

/// <summary>
/// Scene 10: the daily lesson screen. Three panels that the bottom buttons switch: Main with
/// today's lesson (ChapterPanelScript), DailyLesson with the daily lesson's leaderboard
/// (DailyLessonRankScript) and Study with the user's badges (BadgeListHolderScript). Leaderboard
/// goes to the challenge screen, MainMenu back to the main menu.
/// </summary>
public static class MainScene
{
    public static void Build()
    {
        MainSceneControllerScript main = Make.Controller<MainSceneControllerScript>("MainController");
        main.gameObject.AddComponent<DailyLessonRefreshCounterScript>();
        GameObject mainPanel = Make.Object("MainPanel", main.gameObject);
        GameObject dailyLessonPanel = Make.Object("DailyLessonPanel", main.gameObject);
        GameObject studyPanel = Make.Object("StudyPanel", main.gameObject);
        main.scenes = new GameObject[] { mainPanel, dailyLessonPanel, studyPanel };

        main.cps = Make.Add<ChapterPanelScript>("ChapterPanel", mainPanel, 0, 1);
        main.cps.titleText = ScoreBoard.Label("ChapterTitle", main.cps.gameObject, 0, 0.5f);
        main.cps.scriptText = ScoreBoard.Label("ChapterScript", main.cps.gameObject, 0, -0.5f);

        Make.Text("DailyLessonTitle", dailyLessonPanel, 0, 3, "Daily lesson ranking");
        DailyLessonRankScript rank = Make.Add<DailyLessonRankScript>("DailyLessonBoard", dailyLessonPanel);
        ScoreBoard.AddLines(rank.GetComponent<ScoreHolderScript>());

        BadgeListHolderScript badges = Make.Add<BadgeListHolderScript>("Badges", studyPanel);
        badges.badgePrefab = BadgePrefab();
        badges.sprites = new Sprite[ScoreBoard.BADGES];
        for (int i = 0; i < badges.sprites.Length; i++)
        {
            badges.sprites[i] = ScoreBoard.Badge(i);
        }

        Make.MenuButton("Main", main.gameObject, -6f, -4.3f, main.gameObject, "onMainMenuButtonPressed");
        Make.MenuButton("DailyLesson", main.gameObject, -2f, -4.3f, main.gameObject, "onDailyLessonButtonPressed", "Daily lesson");
        Make.MenuButton("Study", main.gameObject, 2f, -4.3f, main.gameObject, "onStudyButtonPressed");
        Make.MenuButton("Leaderboard", main.gameObject, 6f, -4.3f, main.gameObject, "onLeaderboardButtonPressed");
        Make.SceneButton("MainMenu", main.gameObject, 0, "Menu");
    }

    /// <summary>
    /// A badge: its image, the question mark over locked ones and its level text.
    /// </summary>
    static BadgeScript BadgePrefab()
    {
        BadgeScript badge = Make.Add<BadgeScript>("Badge");
        badge.badgeImage = badge.gameObject.AddComponent<SpriteRenderer>();
        badge.question = Make.Art("Question");
        badge.badgeNull = Make.Art("BadgeNull");
        badge.questionImage = Make.Sprite("Question", badge.gameObject, 0, 0, badge.question);
        badge.text = ScoreBoard.Label("BadgeLevel", badge.gameObject, 0, -1.2f);
        Host.Prefab(badge.gameObject);
        return badge;
    }
}
