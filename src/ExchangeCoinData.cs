/*
 * Gem-for-coin offer table: the offer ids as ints, and each offer's gem price and coin amount.
 */
using System.Collections.Generic;
using System.Linq;

public class ExchangeCoinData : TableData<ExchangeCoinData>
{
    public List<int> GetIDList()
    {
        // A key that isn't an integer throws FormatException.
        return rows.Keys.Select(int.Parse).ToList();
    }

    public int GetJewel(int id)
    {
        return int.Parse(Get(id, "jewel"));
    }

    public decimal GetCoin(int id)
    {
        return decimal.Parse(Get(id, "coin"));
    }
}
