/*
 * Opens the driver part of the car select panel, drags the driver list to a chosen driver and
 * checks buying it. The tests cover buying with coins when enough are held, the video driver, the
 * main menu's red point and the driver guide, which ends on the first drag end.
 */
using UnityEngine;
using Xunit;

public class DriverSelectTests
{
    static string ShowDriver(int id)
    {
        Game.Start();
        return Game.Run("click MainPanel.CarSelectOnClick", "click CarSelectPanel.charactorSelectPartOnclick", "wait 1",
            "drag charactorScrollRect " + (id - 1) * -320);
    }

    [Fact]
    public void BuyingADriverWithCoinsNeedsEnoughOfThem()
    {
        var screen = ShowDriver(2);
        Assert.Contains("unlockTxt: Unlock with coins\n    charactorBuyBtn\n      btnIcon [money]\n      btnText: 1,000\n", screen);
        screen = Player.Run("click CarSelectPanel.BuyCharactorOnclick");
        Assert.Contains("tipsTxt: Not enough coins", screen);
        Assert.Equal(0, PlayerData.Instance.CharactorList[1]);

        PlayerData.Instance.Coin = 1500;
        screen = Player.Run("click CarSelectPanel.BuyCharactorOnclick");
        Assert.Equal(500, PlayerData.Instance.Coin);
        Assert.Equal(1, PlayerData.Instance.CharactorList[1]);
        Assert.Equal(2, PlayerData.Instance.CurCharactorId);
        Assert.True(Game.Panel<CarSelectPanel>().charactorItemList[1].driverModel.GetBool("ShowTrigger"));
        Assert.StartsWith("---- screen ----\nMainPanel\n", screen);
    }

    [Fact]
    public void TheVideoDriverComesOnTheSecondFailedLoadOrAtOnceWithAVideo()
    {
        Assert.Contains("btnIcon [video]\n      btnText: Free\n", ShowDriver(4));
        // With no video ready, the first buy is expected to leave driver 4 locked and the second
        // to unlock it.
        Player.Run("click CarSelectPanel.BuyCharactorOnclick");
        Assert.Equal(0, PlayerData.Instance.CharactorList[3]);
        Player.Run("click CarSelectPanel.BuyCharactorOnclick");
        Assert.Equal(1, PlayerData.Instance.CharactorList[3]);

        ShowDriver(4);
        AdNetwork.SetVideoReady(true);
        Player.Run("click CarSelectPanel.BuyCharactorOnclick");
        Assert.Equal(1, PlayerData.Instance.CharactorList[3]);
        Assert.Equal(4, PlayerData.Instance.CurCharactorId);
    }

    [Fact]
    public void TheRedPointFollowsWhatTheCoinsCanBuy()
    {
        Game.Start();
        PlayerData.Instance.Coin = 1000;
        // At 1000 coins carSelectRedPoint shows after the panel closes; at 999 RedPointMgr reports
        // none for the car select panel.
        Assert.Contains("carSelectRedPoint", Game.Run("click MainPanel.CarSelectOnClick", "click CarSelectPanel.CloseClick"));
        PlayerData.Instance.Coin = 999;
        Assert.False(RedPointMgr.Instance.HasRedPoint(PanelType.CarSelectPanel));
    }

    [Fact]
    public void TheDriverGuideFinishesOnTheFirstDragEnd()
    {
        Game.Start();
        // Setting charactorStep to 3 and showing GuidePanel puts the guide at its driver step
        // before the list is dragged by 0; the test expects the guide to close, reset the step and
        // save the finished flag in PlayerInfo.
        GuidePanel.Instance.charactorStep = 3;
        GuidePanel.Instance.Show();
        var screen = Game.Run("click MainPanel.CarSelectOnClick", "click CarSelectPanel.charactorSelectPartOnclick", "drag charactorScrollRect 0");
        Assert.DoesNotContain("GuidePanel", screen);
        Assert.Equal(0, GuidePanel.Instance.charactorStep);
        Assert.Contains("\"isFinishCharacterGuide\":true", PlayerPrefs.GetString("PlayerInfo", ""));
    }
}
