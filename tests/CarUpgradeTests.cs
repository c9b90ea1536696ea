/*
 * Opens the car upgrade panel for a given top car id and checks its reward. Car 3 shows a coin
 * button that pays 500 once and returns to the main menu. Cars 5 and 8 show a video button that
 * pays 25 gems once AdNetwork reports a video ready.
 */
using Xunit;

public class CarUpgradeTests
{
    static string ShowNewCar(int maxCarId)
    {
        Game.Start();
        PlayerData.Instance.MaxCarId = maxCarId;
        UIManager.Instance.ShowPanel(PanelType.CarUpgradePanel);
        // wait 0 runs no frames of its own, so the one frame that Run always adds is what lets the
        // panel draw before the screen is read.
        return Player.Run("wait 0");
    }

    [Fact]
    public void CarThreeGivesFiveHundredCoinsOnce()
    {
        var screen = ShowNewCar(3);
        Assert.Contains("carImage [car_3]\n  nameText: lv3Pickup\n  descText: Control +15%\n  speedText: Speed +6%\n", screen);
        Assert.Contains("  coinBtn\n    coinBtnText: +500\n", screen);
        Assert.DoesNotContain("adBtn", screen);
        Assert.StartsWith("---- screen ----\nMainPanel\n", Player.Run("click CarUpgradePanel.CoinBtnOnclick"));
        Assert.Equal(500, PlayerData.Instance.Coin);
    }

    [Fact]
    public void CarEightGivesGemsForAVideoThenOffersTheRace()
    {
        var screen = ShowNewCar(8);
        Assert.Contains("  adBtn\n", screen);
        Assert.DoesNotContain("sureBtn", screen);
        Assert.DoesNotContain("btnThank", screen);
        AdNetwork.SetVideoReady(true);
        screen = Player.Run("click CarUpgradePanel.VideoOnClick");
        Assert.Equal(25, PlayerData.Instance.Jewel);
        Assert.Contains("  startBtn\n", screen);
        Assert.DoesNotContain("adBtn", screen);
        Assert.Contains("jewelTxt: 25\n    flyJewel\n    addEffect\n", screen);
        Assert.Contains("btnThank", Player.Run("wait 2"));
    }

    [Fact]
    public void CarFiveGivesGemsForOneVideoThenCloses()
    {
        ShowNewCar(5);
        AdNetwork.SetVideoReady(true);
        Player.Run("click CarUpgradePanel.VideoOnClick");
        // A second video is also made ready, yet the gem count is expected to stay at 25, so the
        // panel pays only once.
        AdNetwork.SetVideoReady(true);
        Player.Run("click CarUpgradePanel.VideoOnClick");
        Assert.Equal(25, PlayerData.Instance.Jewel);
        Assert.StartsWith("---- screen ----\nMainPanel\n", Player.Run("wait 1"));
    }
}
