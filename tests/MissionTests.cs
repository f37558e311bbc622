/*
 * Builds race scenes and checks which enemy and civilian cars each mission number switches on, and
 * which enemies reach the GameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    [Fact]
    public void MissionStartSwitchesOnTheMissionsEnemiesAndHandsThemOn()
    {
        // No Mission value is given, and mission 1's single enemy is expected.
        MissionHandler mission = (MissionHandler)new Scene("Desert").Script;
        Assert.True(mission.EnemyCarL1M1[0].activeSelf);
        Assert.Same(mission.EnemyCarL1M1, mission.GM.Enemies);
        Assert.False(mission.EnemyCarsL1M2[0].activeSelf);
    }

    [Fact]
    public void MissionOutsideOneToFiveSwitchesOnNoEnemies()
    {
        Scene scene = new Scene("Desert", "Mission=6");
        Assert.Null(((MissionHandler)scene.Script).GM.Enemies);
        Assert.DoesNotContain("Enemy", scene.Screen());
    }

    [Theory]
    [InlineData("Desert", 1, 0)]
    [InlineData("Desert", 2, 2)]
    [InlineData("Snow", 2, 2)]
    [InlineData("Desert", 3, 2)]
    [InlineData("Snow", 3, 3)]
    public void CiviliansShownByMissionAndLevel(string level, int missionNumber, int shown)
    {
        MissionHandler mission = (MissionHandler)new Scene(level, "Mission=" + missionNumber).Script;
        Assert.Equal(shown, mission.CivilianCarsToDisplay.Count(car => car.activeSelf));
        // Because the TakeWhile count must equal the total, the shown civilians are always the
        // first ones; for example, 2 means Civilian1 and Civilian2.
        Assert.Equal(shown, mission.CivilianCarsToDisplay.TakeWhile(car => car.activeSelf).Count());
    }
}
