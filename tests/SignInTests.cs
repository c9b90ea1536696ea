/*
 * Drives the sign-in flow through scripted Game and Player commands, then checks both the rendered
 * screen text and PlayerData. The cases are a plain claim, a reopen on the same day, a claim
 * through a video ad, and the seventh day wrapping back to day one. Each test calls Game.Start
 * before issuing any commands.
 */
using System;
using Xunit;

public class SignInTests
{
    [Fact]
    public void APlainClaimGrantsTodaysAwardAndTheDotGoesOut()
    {
        Game.Start();
        var screen = Player.Run("click MainPanel.SignInOnClick");
        Assert.Contains("dayTxt: Day 1\n      awardImg [money]\n      awardTxt: 100\n      selectGO\n      canGetGO\n", screen);
        Assert.Contains("adBtnTxt: Triple reward", screen);
        // Right after the click the get marker is absent, and it is expected to appear only once
        // "wait 2" has let time pass.
        Assert.DoesNotContain("  getGO\n", screen);
        Assert.Contains("  getGO\n", Player.Run("wait 2"));

        screen = Player.Run("click SignInPanel.GetClick");
        Assert.Equal(100, PlayerData.Instance.Coin);
        Assert.Equal(1, PlayerData.Instance.GetPlayerInfo().dailySignIndex);
        Assert.Contains("hasGetGO", screen);
        Assert.Contains("flyJewel", screen);
        // One second after claiming, the screen lists only MainPanel with coinPs and TipsPanel, so
        // the sign-in panel is expected to be closed.
        Assert.Equal("---- screen ----\nMainPanel\n  coinPs\nTipsPanel\n", Player.Run("wait 1"));
    }

    [Fact]
    public void ReopenedTheSameDayTodayIsClaimed()
    {
        Game.Start();
        Game.Run("click MainPanel.SignInOnClick", "click SignInPanel.GetClick", "wait 1");
        var screen = Player.Run("click MainPanel.SignInOnClick");
        Assert.Contains("selectGO\n      hasGetGO\n", screen);
        Assert.Contains("  closeBtn\n  tipsTxt", screen);
        // Stripping "hasGetGO" first keeps the claimed marker from matching, so any remaining
        // "GetGO" line, such as canGetGO or getGO, fails the test.
        Assert.DoesNotContain("GetGO\n", screen.Replace("hasGetGO", ""));
    }

    [Fact]
    public void AnAdClaimWithAVideoGivesThreeTimesTheAward()
    {
        Game.Start();
        AdNetwork.SetVideoReady(true);
        Game.Run("click MainPanel.SignInOnClick", "click SignInPanel.AdGetClick");
        // 300 is three times the day-one award of 100 seen in the plain-claim test.
        Assert.Equal(300, PlayerData.Instance.Coin);
        Assert.StartsWith("---- screen ----\nMainPanel\n", Player.Run("wait 1"));
    }

    [Fact]
    public void DaySevenGivesTheSignInDriverThenTheTrackStartsAgain()
    {
        Game.Start();
        var info = PlayerData.Instance.GetPlayerInfo();
        // Index 6 with a last sign-in one day back sets up the seventh claim as available today.
        info.dailySignIndex = 6;
        info.lastDailySignTS = DateTimeOffset.Now.AddDays(-1).ToUnixTimeSeconds();
        Assert.Contains("dayTxt: Day 7\n      awardImg [role]\n      awardTxt: New driver\n      selectGO\n      canGetGO\n",
            Game.Run("click MainPanel.SignInOnClick", "wait 2"));
        Game.Run("click SignInPanel.GetClick", "wait 1");
        // The day-seven driver award is checked as entry 4 of CharactorList being set to 1.
        Assert.Equal(1, PlayerData.Instance.CharactorList[4]);

        // Pushing the timestamp back a day again makes a new claim available, and the track is
        // expected to restart at Day 1 with 100 money.
        info.lastDailySignTS = DateTimeOffset.Now.AddDays(-1).ToUnixTimeSeconds();
        Assert.Contains("dayTxt: Day 1\n      awardImg [money]\n      awardTxt: 100\n      selectGO\n      canGetGO\n",
            Player.Run("click MainPanel.SignInOnClick"));
    }
}
