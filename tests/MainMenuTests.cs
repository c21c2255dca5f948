/*
 * Starts the main menu, checks letter pronunciation, the play flag and that no test text shows,
 * then expects Start to load scene 2.
 */
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MainMenuLoadsTheLettersAndStartsARealRunOnTheWorldMap()
    {
        Play.Start("MainMenu");
        Assert.Equal("ga", JamoMatching.getPronunciation("가"));
        Assert.True(WorldData.getInstance().IsCorrectPlay);
        Assert.DoesNotContain("TestText", Play.Screen());

        Play.Do("tap Start");
        Assert.Equal(2, UnityEngine.Application.loadedLevel);
    }
}
