using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The coin and gem balances at the top of a panel.
/// </summary>
public class InfoBar : MonoBehaviour
{
    public TextMeshProUGUI coinTxt;
    public TextMeshProUGUI jewelTxt;
    public Transform flyJewel;
    public GameObject addEffect;

    void Awake()
    {
        flyJewel.gameObject.SetActive(false);
        addEffect.SetActive(false);
        CoinChange(PlayerData.Instance.Coin);
        JewelChange(PlayerData.Instance.Jewel);
        PlayerData.Instance.CoinChange += CoinChange;
        PlayerData.Instance.JewelChange += JewelChange;
    }

    private void CoinChange(decimal coin)
    {
        coinTxt.text = Util.Format(coin);
    }

    private void JewelChange(int jewel)
    {
        jewelTxt.text = Util.Format(jewel);
    }

    /// <summary>
    /// A gem flies from the given point to the gem balance; ad rewards (isAdd) also show addEffect.
    /// </summary>
    public void PlayGetJewelAnimation(Vector3 from, bool isAdd = false)
    {
        addEffect.SetActive(isAdd);
        flyJewel.gameObject.SetActive(true);
        flyJewel.position = from;
        flyJewel.DOMove(jewelTxt.transform.position, 0.5f).OnComplete(() =>
        {
            flyJewel.gameObject.SetActive(false);
            addEffect.SetActive(false);
        });
    }
}
