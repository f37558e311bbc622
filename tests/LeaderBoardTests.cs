/*
 * Clicks the main-menu leaderboard and achievement buttons, then checks the printed Play Games
 * lines and the PlayerPrefs left behind. The service's records persist across scenes within one
 * run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LeaderBoardTests
{
    static int Reports(string printed) => printed.Split('\n').Count(line => line.StartsWith("Play Games: report achievement"));

    [Fact]
    public void ConnectLogsTheResultAndLoadsTheAchievements()
    {
        // The achievement reported here outlives this scene, because Scene clears only
        // PlayerPrefs, so the next scene's start can print its id.
        new Scene("MainMenu", "Achievement7=1").Click("Show_Achievements");
        string printed = StoreTests.Printed(() => new Scene("MainMenu"));
        Assert.Contains("SUCCESS\n", printed);
        Assert.Contains("YOUR_ACHIEVEMENT_7_ID\n", printed);
    }

    [Fact]
    public void LeaderBoardSubmitsTheCashReportsEachPendingFlagOnceThenShowsTheBoard()
    {
        // TotalCash 1234.9 must be submitted as 1234, with the fraction dropped, and Achievement10
        // at 0 must not be reported.
        Scene scene = new Scene("MainMenu", "TotalCash=1234.9", "Achievement1=1", "Achievement9=1", "Achievement10=0");
        string printed = StoreTests.Printed(() => scene.Click("Show_LeaderBoard"));
        Assert.Contains("submit score 1234 to YOUR_LEADERBOARD_ID", printed);
        Assert.Contains("report achievement YOUR_ACHIEVEMENT_1_ID", printed);
        Assert.Contains("report achievement YOUR_ACHIEVEMENT_9_ID", printed);
        Assert.Equal(2, Reports(printed));
        Assert.EndsWith("Play Games: leaderboard YOUR_LEADERBOARD_ID score 1234\n", printed);
        // A reported flag is reset to 0, so the second click reports nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement9"));
        Assert.Equal(0, Reports(StoreTests.Printed(() => scene.Click("Show_LeaderBoard"))));
    }

    [Fact]
    public void AchievementsSubmitsTheCashThenShowsTheScreen()
    {
        Scene scene = new Scene("MainMenu", "TotalCash=50", "Achievement2=1");
        string printed = StoreTests.Printed(() => scene.Click("Show_Achievements"));
        Assert.Contains("submit score 50 to YOUR_LEADERBOARD_ID", printed);
        Assert.Contains("achievements screen\n", printed);
        Assert.Contains("Play Games: YOUR_ACHIEVEMENT_2_ID UNLOCKED", printed);
    }
}
