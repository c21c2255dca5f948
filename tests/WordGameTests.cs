/*
 * Tests the WordGame scene: hitting the asked word, the bounds and motion of the floating boxes,
 * the stun after a wrong word, and the double jump. Each test reads the screen dump and the
 * player's transform between timed Play steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WordGameTests
{
    [Fact]
    public void HittingTheAskedWordBreaksItIntoLettersAndScores()
    {
        TestWorld.StartStage("WordGame", 1, 1);
        string screen = Play.Screen();
        string asked = Jumping.Said(screen);
        // The Korean to hit is the study whose English matches the word now being said.
        string korean = WorldData.getInstance().getStudiesForWordGame().Find(study => study.getEnglish() == asked).getKorean();

        Jumping.JumpAt(Jumping.WhenClear("WordBox(Clone)", korean));

        screen = Play.Screen();
        Assert.Contains("text \"Point\" (6, 4): 100\n", screen);
        // Once the box breaks into letters, its word no longer shows as any object's text.
        Assert.DoesNotContain("): " + korean + "\n", screen);
        Assert.Contains("text \"Letter(Clone)\"", screen);
        Assert.Contains("sound Break", screen);
        Assert.DoesNotContain("sound Wrong", screen);
        Assert.NotEqual(asked, Jumping.Said(screen));
    }

    [Fact]
    public void WordBoxesFloatAndBounceInsideTheWallsCeilingAndInvisibleWall()
    {
        Play.Start("WordGame");
        string[] words = Play.Shown(Play.Screen(), "WordBox(Clone)", true).ToArray();
        List<Vector2>[] paths = words.Select(word => new List<Vector2>()).ToArray();
        // Sixty half-second steps sample each box's position over 30 seconds.
        for (int step = 0; step < 60; step++)
        {
            Play.Do("wait 0.5");
            string screen = Play.Screen();
            for (int i = 0; i < words.Length; i++)
            {
                Vector2 box = Play.Where(screen, "WordBox(Clone)", words[i]).Single();
                // Every sample must lie inside |x| < 9 and -1 < y < 5.
                Assert.True(Mathf.Abs(box.x) < 9 && box.y > -1 && box.y < 5);
                paths[i].Add(box);
            }
        }
        foreach (List<Vector2> path in paths)
        {
            IEnumerable<int> steps = Enumerable.Range(1, path.Count - 1);
            // Each path must move both ways on x and both ways on y between samples, so a box that
            // drifts in only one direction fails.
            Assert.True(steps.Any(i => path[i].x > path[i - 1].x) && steps.Any(i => path[i].x < path[i - 1].x));
            Assert.True(steps.Any(i => path[i].y > path[i - 1].y) && steps.Any(i => path[i].y < path[i - 1].y));
        }
    }

    [Fact]
    public void AWrongWordStunsThePlayer()
    {
        Play.Start("WordGame");
        string screen = Play.Screen();
        string asked = Jumping.Said(screen);
        // The wrong word is a studied word that is not the asked one and that some object on
        // screen shows as its text.
        string wrong = WorldData.getInstance().getRankStudies(1, 2).Find(study => study.getEnglish() != asked && screen.Contains("): " + study.getKorean() + "\n")).getKorean();

        Jumping.JumpAt(Jumping.WhenClear("WordBox(Clone)", wrong));
        float x = Jumping.Player.transform.position.x;
        Play.Do("tap Right", "wait 0.2");

        screen = Play.Screen();
        Assert.Contains("sound Stun", screen);
        Assert.Contains("sound Wrong", screen);
        Assert.Contains("text \"Point\" (6, 4): 0\n", screen);
        Assert.Contains("): " + wrong + "\n", screen);
        Assert.Equal(x, Jumping.Player.transform.position.x);
        // After 1.5 more seconds the stun has worn off, and tapping Right moves the player again.
        Play.Do("wait 1.5", "tap Right", "wait 0.2");
        Assert.True(Jumping.Player.transform.position.x > x);
    }

    [Fact]
    public void ThePlayerJumpsTwiceInTheAirAndAgainAfterLanding()
    {
        Play.Start("WordGame");
        Play.Do("wait 1");
        Play.Screen();

        Play.Do("tap Jump", "wait 0.3");
        float firstHeight = Jumping.Player.transform.position.y;
        Play.Do("tap Jump", "wait 0.1");
        Assert.True(Jumping.Player.transform.position.y > firstHeight);
        Play.Do("tap Jump");
        // Three taps in the air give only two jump sounds, and the second jump lifts the player
        // above the height of the first.
        Assert.Equal(2, CountJumps(Play.Screen()));

        // After landing, the count starts over, and one tap gives one jump sound.
        Play.Do("wait 1.5", "tap Jump");
        Assert.Equal(1, CountJumps(Play.Screen()));
    }

    static int CountJumps(string screen)
    {
        // Splitting on the sound line gives one more piece than there are occurrences, so two jump
        // sounds split the screen into three pieces.
        return screen.Split("sound Jump\n").Length - 1;
    }
}
