using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the start's scene.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartingAGameReadiesTheRoomAndOpensHelpOnDayZero()
    {
        Game.Start();
        Assert.Equal(1, Game.Get<GameSelectHelper>().GetGameQuantity());
        Assert.Equal(50, GameInformation.Reputation);
        Assert.Equal("000150000", GameInformation.Money);
        Assert.True(Game.Get<MyGameManager>().HelpWindow.activeSelf);
        Assert.Equal((int)(Screen.width * 0.05f), Game.Get<MainGuiUpdate>().Time_Text.fontSize);
        Assert.All(Game.All<PartJob>(), p => Assert.Equal(4000, p.PerCost));
    }

    [Fact]
    public void TheClockRunsAMinuteEachHalfSecondAndTheCounterRollsToTheMoney()
    {
        Game.Start();
        string screen = Game.Play("wait 30", "look");
        Assert.Contains("time 01 : 00 | Day 0", screen);
        Assert.Contains("money 000150000 (green)", screen);
        Assert.Contains("MainMenu", Game.Play("key Escape", "look"));
    }
}
