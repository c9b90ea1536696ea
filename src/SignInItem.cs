/*
 * One day of the sign-in track: SetData shows the day label and the award icon and amount from
 * DailySignData, SetState toggles the claimed and claimable markers, and ItemClick grants the
 * award and advances the saved sign-in progress. A driver award shows the role icon and the
 * NewRole text instead of a number.
 */
using System;
using Ppt;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public enum SignState
{
    HasGet,
    CanGet,
    NotReach,
}

/// <summary>
/// One day of the 7-day sign-in track.
/// </summary>
public class SignInItem : MonoBehaviour
{
    public TextMeshProUGUI dayTxt;
    public Image awardImg;
    public TextMeshProUGUI awardTxt;
    public GameObject selectGO;
    public GameObject hasGetGO;
    public GameObject canGetGO;
    private int day;

    public void SetData(int day)
    {
        this.day = day;
        dayTxt.text = string.Format(SingletonBase<LanguageData>.Instance.GetText("Day"), day);
        string type = SingletonBase<DailySignData>.Instance.GetAwardType(day);
        // Any type other than "1" or "2" uses the role icon.
        string icon = type == "1" ? "money" : type == "2" ? "jewel" : "role";
        awardImg.sprite = AtlasManager.Instance.GetSprite(AtlasType.UIAtlas, icon);
        decimal num = SingletonBase<DailySignData>.Instance.GetAwardNum(day);
        awardTxt.text = type == "3" ? SingletonBase<LanguageData>.Instance.GetText("NewRole") : Util.Format(num);
    }

    public void SetSelect(bool isSelect)
    {
        selectGO.SetActive(isSelect);
    }

    public void SetState(SignState state)
    {
        hasGetGO.SetActive(state == SignState.HasGet);
        canGetGO.SetActive(state == SignState.CanGet);
    }

    /// <summary>
    /// Grants the day's award times multiple; under SignInTpye B an ad claim (multiple above 1)
    /// grants the award once plus the day's extra gems instead. Then today counts as claimed.
    /// </summary>
    public void ItemClick(int multiple)
    {
        DailySignData signData = SingletonBase<DailySignData>.Instance;
        // For a 100-coin day claimed with multiple 2, variant B grants 100 coins plus the day's
        // extra gems; variant A grants 200 coins.
        if (multiple > 1 && BuildSetting.Instance.SignInTpye == TestType.B)
        {
            multiple = 1;
            PlayerData.Instance.Jewel += signData.GetExtraJewel(day);
        }
        decimal num = signData.GetAwardNum(day);
        switch (signData.GetAwardType(day))
        {
            case "1":
                PlayerData.Instance.Coin += num * multiple;
                break;
            case "2":
                // The amount is truncated to int before multiplying: 5.5 gems times 2 gives 10.
                PlayerData.Instance.Jewel += (int)num * multiple;
                break;
            case "3":
                int[] charList = PlayerData.Instance.CharactorList;
                // The award number is the driver id, stored at index id-1 whatever the multiple;
                // an id beyond the list throws IndexOutOfRangeException. Reassigning the array
                // triggers Save.
                charList[(int)num - 1] = 1;
                PlayerData.Instance.CharactorList = charList;
                break;
        }
        // These two fields have no property setters, so they are written on PlayerInfo directly
        // and saved once.
        PlayerInfo info = PlayerData.Instance.GetPlayerInfo();
        info.lastDailySignTS = DateTimeOffset.Now.ToUnixTimeSeconds();
        info.dailySignIndex++;
        PlayerData.Instance.Save();
    }
}
