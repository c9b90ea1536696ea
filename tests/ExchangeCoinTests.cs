/*
 * Trades gems for coins on the main menu's exchange panel, starting with 15 gems. The first offer
 * costs 10 gems for 1,000 coins, and the second try, with 5 gems left, is refused with nothing
 * changed.
 */
using Xunit;

public class ExchangeCoinTests
{
    [Fact]
    public void AnOfferTradesGemsForCoinsOnlyWhenTheGemsAreThere()
    {
        Game.Start();
        PlayerData.Instance.Jewel = 15;
        var screen = Player.Run("click MainPanel.ExchangeCoinOnClick");
        Assert.Contains("  ExchangeCoinItem\n      jewelTxt: 10\n      coinTxt: 1,000\n", screen);
        Assert.Contains("coinTxt: 15,000\n", screen);

        screen = Player.Run("click ExchangeCoinItem.ExchangeOnClick");
        Assert.Equal(5, PlayerData.Instance.Jewel);
        Assert.Equal(1000, PlayerData.Instance.Coin);
        Assert.Contains("  infoBar\n    coinTxt: 1,000\n    jewelTxt: 5\n", screen);

        screen = Player.Run("click ExchangeCoinItem.ExchangeOnClick");
        Assert.Contains("tipsTxt: Not enough gems", screen);
        Assert.Equal(5, PlayerData.Instance.Jewel);
        Assert.Equal(1000, PlayerData.Instance.Coin);
    }
}
