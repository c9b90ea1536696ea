/*
 * Builds a list of coin-exchange entries: Init spawns one "ExchangeCoinItem" from the "UIPool"
 * pool per ID in the exchange data, parents it under container and stores its component, and Show
 * re-initializes those stored items. Show indexes itemList by ID position, so Init must run first
 * with at least as many IDs.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class ExchangeCoinPanel : BasePanel
{
    public static ExchangeCoinPanel Instance;

    public Transform container;

    [HideInInspector] public InfoBar infoBar;

    private readonly List<ExchangeCoinItem> itemList = new List<ExchangeCoinItem>();

    private SpawnPool uiPool;

    public override void Init()
    {
        // Stores this panel in the static field so other code can reach it.
        Instance = this;
        infoBar = GetComponentInChildren<InfoBar>();
        uiPool = PoolManager.Pools["UIPool"];
        var idList = SingletonBase<ExchangeCoinData>.Instance.GetIDList();
        for (var i = 0; i < idList.Count; i++)
        {
            var item = uiPool.Spawn("ExchangeCoinItem");
            item.SetParent(container);
            item.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            item.gameObject.SetActive(true);
            itemList.Add(item.GetComponent<ExchangeCoinItem>());
            item.GetComponent<ExchangeCoinItem>().Init(idList[i]);
        }
    }

    public override void Show()
    {
        base.Show();
        var idList = SingletonBase<ExchangeCoinData>.Instance.GetIDList();
        // Refreshes each existing item in place, so nothing is spawned again.
        for (var i = 0; i < idList.Count; i++) itemList[i].Init(idList[i]);
    }

    public void CloseOnClick()
    {
        MonoSingletonBase<UIManager>.Instance.HidePanel();
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
    }
}
