public class DailySignData : TableData<DailySignData>
{
    /// <summary>
    /// "1" coins, "2" gems, "3" the driver whose id is the award number.
    /// </summary>
    public string GetAwardType(int day)
    {
        return Get(day, "type");
    }

    public decimal GetAwardNum(int day)
    {
        return decimal.Parse(Get(day, "num"));
    }

    public int GetExtraJewel(int day)
    {
        return int.Parse(Get(day, "extraJewel"));
    }
}
