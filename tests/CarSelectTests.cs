/*
 * Opens the car list from the main menu, drags it by a given x offset and ends the drag. The tests
 * then check which car the panel shows and what selecting it does, for an unlocked car, a locked
 * car and a drag past the end.
 */
using Xunit;

public class CarSelectTests
{
    static string ShowCar(int maxCarId, int dx)
    {
        Game.Start();
        PlayerData.Instance.MaxCarId = maxCarId;
        return Game.Run("click MainPanel.CarSelectOnClick", "wait 1", "drag carScrollRect " + dx, "click CarSelectPanel.CarScrollRectDragEnd");
    }

    [Fact]
    public void SelectingAnUnlockedCarUsesItAndReturnsToTheMenu()
    {
        var screen = ShowCar(2, -300);
        Assert.Contains("carLvTxt: lv2\n    carNameTxt: Buggy\n    carControlTxt: Control +10%\n    carSpeedTxt: Speed +4%\n    selectCarBtnGO\n", screen);
        screen = Player.Run("click CarSelectPanel.SelectCarOnClick");
        Assert.Equal(2, PlayerData.Instance.CurGameCarId);
        Assert.StartsWith("---- screen ----\nMainPanel\n", screen);
    }

    [Fact]
    public void ALockedCarIsRefused()
    {
        ShowCar(1, -300);
        var screen = Player.Run("click CarSelectPanel.SelectCarOnClick");
        Assert.Contains("tipsTxt: This car is still locked", screen);
        Assert.Contains("carLvTxt: lv2", screen);
        Assert.Equal(1, PlayerData.Instance.CurGameCarId);
    }

    [Fact]
    public void TheSnapToTheLastCarCentresIt()
    {
        // A drag of -2100 overshoots the list; after a further second the test expects car 8 to be
        // shown, with its item at index 7 sitting at world x 0.
        ShowCar(1, -2100);
        Player.Run("wait 1");
        var panel = Game.Panel<CarSelectPanel>();
        Assert.Equal(8, panel.curShowCarId);
        Assert.Equal(0, panel.carItemList[7].transform.position.x, 3);
    }
}
