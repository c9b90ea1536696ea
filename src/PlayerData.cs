/*
 * Keeps the player's progress as one PlayerInfo stored as JSON under a single PlayerPrefs key.
 * GetPlayerInfo loads it on first access and every property reads through it; setters write the
 * field and call Save, so each change is stored at once. Coin and Jewel also raise change events,
 * which InfoBar listens to. DayAdCount resets by comparing dates, not by a scheduled reset.
 */
using System;
using Ppt;
using UnityEngine;

[Serializable]
public class PlayerInfo
{
    /// <summary>
    /// Coin exposes decimal but stores long: the setter truncates toward zero (12.7 becomes 12),
    /// and values beyond long range throw OverflowException.
    /// </summary>
    public long coin;
    public int jewel;
    public int curGameCarId = 1;
    public int curCharactorId = 1;
    public int maxCarId = 1;
    public int[] charactorList;
    public bool isFinishCharacterGuide;
    public int notAdCount;
    public int dayAdCount;
    public long dayAdTS;
    public long lastDailySignTS;
    public long dailySignIndex;
}

/// <summary>
/// The player's saved data, kept as JSON in PlayerPrefs; every setter stores it again.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
    private const string PlayerInfoKey = "PlayerInfo";
    private PlayerInfo playerInfo;

    /// <summary>
    /// Unlike PlayerInfo fields, these flags live only in memory and are not saved.
    /// </summary>
    public bool isUnlock;
    public bool isShowAdClickNormal = true;
    public event Action<decimal> CoinChange;
    public event Action<int> JewelChange;

    public PlayerInfo GetPlayerInfo()
    {
        if (playerInfo == null)
        {
            // An empty save parses "{}", giving the field defaults: ids 1, zero balances and a
            // null charactorList.
            playerInfo = JsonUtility.FromJson<PlayerInfo>(PlayerPrefs.GetString(PlayerInfoKey, "{}"));
            // A new player owns driver 1 only.
            if (playerInfo.charactorList == null)
            {
                // Sized to the RoleData row count, so driver id N is entry N-1; a list loaded from
                // a save keeps its stored length.
                playerInfo.charactorList = new int[RoleData.Instance.GetDataRow()];
                playerInfo.charactorList[0] = 1;
            }
        }
        return playerInfo;
    }

    public void Save()
    {
        PlayerPrefs.SetString(PlayerInfoKey, JsonUtility.ToJson(GetPlayerInfo()));
    }

    public decimal Coin
    {
        get { return GetPlayerInfo().coin; }
        set
        {
            GetPlayerInfo().coin = (long)value;
            Save();
            // Listeners get the value as assigned, before truncation: 12.7 while 12 is saved.
            CoinChange?.Invoke(value);
        }
    }

    public int Jewel
    {
        get { return GetPlayerInfo().jewel; }
        set
        {
            GetPlayerInfo().jewel = value;
            Save();
            JewelChange?.Invoke(value);
        }
    }

    public int CurGameCarId
    {
        get { return GetPlayerInfo().curGameCarId; }
        set { GetPlayerInfo().curGameCarId = value; Save(); }
    }

    public int CurCharactorId
    {
        get { return GetPlayerInfo().curCharactorId; }
        set { GetPlayerInfo().curCharactorId = value; Save(); }
    }

    public int MaxCarId
    {
        get { return GetPlayerInfo().maxCarId; }
        set { GetPlayerInfo().maxCarId = value; Save(); }
    }

    /// <summary>
    /// One entry per driver, 1 when owned.
    /// </summary>
    public int[] CharactorList
    {
        get { return GetPlayerInfo().charactorList; }
        set { GetPlayerInfo().charactorList = value; Save(); }
    }

    public bool IsFinishCharacterGuide
    {
        get { return GetPlayerInfo().isFinishCharacterGuide; }
        set { GetPlayerInfo().isFinishCharacterGuide = value; Save(); }
    }

    public int NotAdCount
    {
        get { return GetPlayerInfo().notAdCount; }
        set { GetPlayerInfo().notAdCount = value; Save(); }
    }

    /// <summary>
    /// Videos shown today; a new day starts again from 0.
    /// </summary>
    public int DayAdCount
    {
        get
        {
            // Compares local calendar dates: a count stamped at 23:50 reads 0 at 00:10, and the
            // initial stamp 0 (1970) always reads 0.
            bool isToday = Util.IsSameDay(DateTime.Now, Util.TimeStamp2DateTime(GetPlayerInfo().dayAdTS));
            return isToday ? GetPlayerInfo().dayAdCount : 0;
        }
        set
        {
            GetPlayerInfo().dayAdCount = value;
            // Because ++ reads the getter first, a count of 3 from yesterday followed by
            // DayAdCount++ today stores 1, stamped now.
            GetPlayerInfo().dayAdTS = DateTimeOffset.Now.ToUnixTimeSeconds();
            Save();
        }
    }
}
