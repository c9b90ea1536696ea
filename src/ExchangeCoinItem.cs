/*
 * One exchange offer in the panel: Init shows its gem price and coin amount, and ExchangeOnClick
 * trades the gems for the coins if the player has enough.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// One offer of gems for coins.
/// </summary>
public class ExchangeCoinItem : MonoBehaviour
{
    public TextMeshProUGUI jewelTxt;
    public TextMeshProUGUI coinTxt;
    private int id;

    public void Init(int id)
    {
        this.id = id;
        jewelTxt.text = Util.Format(SingletonBase<ExchangeCoinData>.Instance.GetJewel(id));
        coinTxt.text = Util.Format(SingletonBase<ExchangeCoinData>.Instance.GetCoin(id));
    }

    public void ExchangeOnClick()
    {
        int jewel = SingletonBase<ExchangeCoinData>.Instance.GetJewel(id);
        // An equal balance is enough: 10 gems buys a 10-gem offer, leaving 0.
        if (PlayerData.Instance.Jewel < jewel)
        {
            //钻石不足
            TipsPanel.Instance.ShowTips(SingletonBase<LanguageData>.Instance.GetText("DiamondUnEnoug"));
            return;
        }
        // Each setter saves and raises its change event, so InfoBar updates both balances.
        PlayerData.Instance.Jewel -= jewel;
        PlayerData.Instance.Coin += SingletonBase<ExchangeCoinData>.Instance.GetCoin(id);
        AudioManager.Instance.PlaySound(SoundName.GetAward);
    }
}
