/*
 * Runs a selection screen with two horizontal strips, one for cars and one for characters, each
 * filled with pooled items in Init. When a drag ends, the item nearest world x 0 is found, the
 * ScrollRect is tweened so that item is centered, and the labels and buttons are refreshed for it.
 * Choices are written back to PlayerData as CurGameCarId and CurCharactorId. A locked character
 * can be unlocked with coins, jewels or an ad. Init must run before Show, because Show snaps the
 * strips using the item lists and container widths that Init builds. The panel's red point in
 * RedPointMgr is rechecked after every coin or jewel change.
 */
using DG.Tweening;
using System.Collections.Generic;
using Ppt;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using PathologicalGames;

public class CarSelectPanel : BasePanel
{
    /// <summary>
    /// Set in Init; CharactorScrollRect reaches the panel through this field.
    /// </summary>
    public static CarSelectPanel Instance;
    public List<CarSelectCharactorItem> charactorItemList = new List<CarSelectCharactorItem>();
    public Transform charactorItemContainer;
    /// <summary>
    /// The character currently centered in the strip, 1-based, so id - 1 indexes both CharactorList
    /// and charactorItemList.
    /// </summary>
    public int curSelectCharactorId = 1;
    /// <summary>
    /// Refreshed from PlayerData.CurCharactorId in SetShowCharactorInfo, so it holds the character
    /// in use, not the one on screen.
    /// </summary>
    public int curShowCharactorId = 1;

    /// <summary>
    /// 小车部分
    /// </summary>  
    public Transform carItemContainer;  //所有小车节点item的节点
    public ScrollRect carScrollRect;
    public ScrollRect charactorScrollRect;
    public TextMeshProUGUI carLvTxt;  //车辆的等级
    public TextMeshProUGUI carNameTxt;//车辆的名字
    public TextMeshProUGUI unlockTxt;
    public TextMeshProUGUI carControlTxt;//车辆属性
    public TextMeshProUGUI carSpeedTxt;//车辆属性
    public GameObject curCarUseTipsGO;//当前使用中
    public GameObject selectCarBtnGO;//选择按钮
    public GameObject graySelectCarBtnGO;//灰色按钮，表示正在使用
    
    public List<CarSelectCarItem> carItemList = new List<CarSelectCarItem>();
    /// <summary>
    /// Refreshed from PlayerData.CurGameCarId in SetShowCarInfo, so it holds the car in use.
    /// </summary>
    public int curCarId = 1;
    /// <summary>
    /// The car currently centered in the strip, 1-based.
    /// </summary>
    public int curShowCarId = 1;
    private bool isFirstShowCar = true;

    //view
    public GameObject carSelectPart;
    public GameObject charactorSelectPart;
    public GameObject charactorSelectBtn;
    public GameObject charactorUseBtn;
    public GameObject charactorBuyBtn;
    public GameObject redPoint;
    public Image btnIcon;
    public TextMeshProUGUI btnText;
    private SpawnPool uiPool;
    bool isRedPoint = false;
    /// <summary>
    /// Spacing between car items. initX puts the first item at half of rectWidth, and rectWidth is
    /// the viewport width used when sizing the containers.
    /// </summary>
    private float itemLen = 300;  //滑动box组件的宽度
    private float initX = 360f; //最左侧的x
    private float rectWidth = 720f; //未填充前container的宽度
    /// <summary>
    /// Spacing between character items.
    /// </summary>
    private int charactorLen = 320;

    /// <summary>
    /// Counts failed ad loads since the last Show. The second failure unlocks the character anyway
    /// through VideoCallback.
    /// </summary>
    int adCount = 0;
    /// <summary>
    /// Order matters: both strips are built before the Set*Info calls, which iterate the item
    /// lists, and before CheckRedPoint, which reads the character items.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        base.Init();
        // These subscriptions are added on every Init and never removed here, so a second Init
        // would run CheckRedPoint twice per change.
        PlayerData.Instance.CoinChange += CoinChange;
        PlayerData.Instance.JewelChange += JewelChange;
        uiPool = PoolManager.Pools["UIPool"];
        PlayerData.Instance.GetPlayerInfo();
        InitCar();
        InitCharactor();
        SetShowCarInfo();
        SetShowCharactorInfo();
        CheckRedPoint();
    }

    /// <summary>
    /// Converts the 1-based ids in PlayerData to indices, for example CurGameCarId 3 becomes index
    /// 2. Each time the panel opens, both strips snap to the car and character in use.
    /// </summary>
    public override void Show()
    {
        base.Show();
        adCount = 0;
        SetShowCarByIndex(PlayerData.Instance.CurGameCarId - 1);
        SetShowCharactorByIndex(PlayerData.Instance.CurCharactorId - 1);
    }

    /// <summary>
    /// 小车选择滑动区
    /// </summary>
    private void InitCar()
    {
        // Car ids run from 1 to the CarData row count, one pooled item each.
        int num = CarData.Instance.GetDataRow();
        for (int i = 1; i <= num; i++)
        {
            Transform item = uiPool.Spawn("CarSelectCarItem");
            item.SetParent(carItemContainer);
            item.gameObject.SetActive(true);
            // Cars sit at local x 360, 660, 960 and so on, 300 apart.
            item.localPosition = new Vector3(initX + (i - 1) * itemLen, 0, 0);
            CarSelectCarItem carItem = item.gameObject.GetComponent<CarSelectCarItem>();
            carItem.SetData(i);
            carItemList.Add(carItem);
        }
        //设置Container的宽
        RectTransform rect = carItemContainer.GetComponent<RectTransform>();
        Vector2 sizeDelta = rect.sizeDelta;
        // The width is (num - 1) * itemLen plus the 720 viewport, as the driver strip does; 3 cars
        // give 2 * 300 + 720 = 1320.
        rect.sizeDelta = new Vector2((num - 1) * itemLen + rectWidth, sizeDelta.y);
    }

    /// <summary>
    /// Snaps the car strip after a drag by picking the item whose world x is closest to 0. The
    /// comparison is strict, so on a tie the earlier item wins; with no items the index stays 0.
    /// </summary>
    public void CarScrollRectDragEnd()
    {
        int index = 0;
        float absMinX = float.MaxValue;
        //计算最接近中心的车
        for (int i = 0; i < carItemList.Count; i++)
        {
            // World position is used, so the current scroll offset is already included.
            float absX = Mathf.Abs(carItemList[i].transform.position.x);
            if (absX < absMinX)
            {
                absMinX = absX;
                index = i;
            }
        }
        SetShowCarByIndex(index);
    }

    /// <summary>
    /// Tweens horizontalNormalizedPosition over 0.2 s through the local curPos. The setter lambda
    /// updates curPos, and OnUpdate copies it into the ScrollRect each frame. curShowCarId and the
    /// labels change at once, without waiting for the tween to finish.
    /// </summary>
    private void SetShowCarByIndex(int index)
    {
        float offsetX = -itemLen * index;
        Vector2 sizeDelta = carItemContainer.GetComponent<RectTransform>().sizeDelta;
        // The offset is divided by the scrollable width (content minus the 720 viewport), so with
        // 3 cars index 2 gives 600 / 600 = 1, the end of the range.
        float targetPos = Mathf.Abs(offsetX) / (sizeDelta.x - rectWidth);
        var curPos = carScrollRect.horizontalNormalizedPosition;
        DOTween.To(() => curPos, x => curPos = x, targetPos, 0.2f).OnUpdate(() =>
        {
            carScrollRect.horizontalNormalizedPosition = curPos;
        });
        curShowCarId = index + 1;
        SetShowCarInfo();
    }

    /// <summary>
    /// The stat values grow with the id: control is id * 5 and speed is id * 2, so car 3 shows 15
    /// and 6. Each localized text is used as the format string with a literal % appended.
    /// </summary>
    public void SetShowCarInfo()
    {
        carLvTxt.text = "lv" + curShowCarId;
        string carStr = SingletonBase<LanguageData>.Instance.GetText("CarOperate") + "%";
        carControlTxt.text = string.Format(carStr, curShowCarId * 5);
        string speedStr = SingletonBase<LanguageData>.Instance.GetText("AddSpeed") + "%";
        carSpeedTxt.text = string.Format(speedStr, curShowCarId * 2);
        string carName = CarData.Instance.GetName(curShowCarId.ToString());
        carNameTxt.text = SingletonBase<LanguageData>.Instance.GetText(carName);

        // Re-read on every call, so after SelectCarOnClick the in-use state matches the saved car.
        curCarId = PlayerData.Instance.CurGameCarId;  //当前的小车
        // When the shown car is the one in use, the in-use tip and the gray button appear and the
        // select button is hidden.
        bool isShowText = curShowCarId == curCarId;
        curCarUseTipsGO.SetActive(isShowText);
        selectCarBtnGO.SetActive(!isShowText);//切换选择按钮的状态
        graySelectCarBtnGO.SetActive(isShowText);//切换按钮的显示状态
        // Every item is refreshed, and only the one whose carId equals curShowCarId is marked
        // selected.
        for (int i = 0; i < carItemList.Count; i++)
        {
            carItemList[i].RefreshData();
            if (carItemList[i].carId == curShowCarId)
            {
                carItemList[i].SetSelect(true);
            }
            else
            {
                carItemList[i].SetSelect(false);
            }
        }
    }


    /// <summary>
    /// 角色选择滑动区
    /// </summary>
    private void InitCharactor()
    {
        int len = PlayerData.Instance.CharactorList.Length;
        for (int i = 1; i <= len; i++)
        {
            Transform item = uiPool.Spawn("CarSelectCharactorItem");
            item.SetParent(charactorItemContainer);
            item.gameObject.SetActive(true);
            item.localPosition = new Vector3(initX + (i - 1) * charactorLen, 0, 0);
            CarSelectCharactorItem charactorItem = item.gameObject.GetComponent<CarSelectCharactorItem>();
            charactorItem.SetData(i);
            charactorItemList.Add(charactorItem);
        }
        //设置Container的宽
        RectTransform rect = charactorItemContainer.GetComponent<RectTransform>();
        Vector2 sizeDelta = rect.sizeDelta;
        rect.sizeDelta = new Vector2((len - 1) * charactorLen + 480 + 2 * 120, sizeDelta.y);
    }

    /// <summary>
    /// Called from CharactorScrollRect.OnEndDrag and uses the same nearest-to-x-0 rule as the car
    /// strip.
    /// </summary>
    public void CharactorScrollRectDragEnd()
    {
        int index = 0;
        float absMinX = float.MaxValue;
        //计算最接近中心的角色
        for (int i = 0; i < charactorItemList.Count; i++)
        {
            float absX = Mathf.Abs(charactorItemList[i].transform.position.x);
            if (absX < absMinX)
            {
                absMinX = absX;
                index = i;
            }
        }
        SetShowCharactorByIndex(index);
    }

    /// <summary>
    /// Changes only which character is shown. PlayerData.CurCharactorId is left alone until
    /// SelectCharactorOnClick.
    /// </summary>
    private void SetShowCharactorByIndex(int index)
    {
        float offsetX = -charactorLen * index;
        Vector2 sizeDelta = charactorItemContainer.GetComponent<RectTransform>().sizeDelta;
        float targetPos = Mathf.Abs(offsetX) / (sizeDelta.x - rectWidth);
        var curPos = charactorScrollRect.horizontalNormalizedPosition;
        DOTween.To(() => curPos, x => curPos = x, targetPos, 0.2f).OnUpdate(() =>
        {
            charactorScrollRect.horizontalNormalizedPosition = curPos;
        });
        curSelectCharactorId = index + 1;
        SetShowCharactorInfo();
    }

    /// <summary>
    /// A CharactorList entry of 0 means the selected character is locked, so the buy button shows.
    /// Any other value means owned, so the select or in-use button shows instead.
    /// </summary>
    public void SetShowCharactorInfo()
    {
        int[] charList = PlayerData.Instance.CharactorList;
        curShowCharactorId = PlayerData.Instance.CurCharactorId;
        bool isShowText = curSelectCharactorId == curShowCharactorId;
        if (charList[curSelectCharactorId - 1] == 0)
        {
            charactorBuyBtn.SetActive(true);
            charactorSelectBtn.SetActive(false);
            charactorUseBtn.SetActive(false);
            unlockTxt.text = SingletonBase<LanguageData>.Instance.GetText(RoleData.Instance.GetDesc(curSelectCharactorId));
            // RoleData's type picks the price display: "1" is coins, "2" is jewels, "3" is a video
            // ad and "4" is sign-in. Type "4" also hides the buy button. Any other type leaves the
            // icon and text from the previous call.
            string type = RoleData.Instance.GetType(curSelectCharactorId);
            switch (type)
            {
                case "1":
                    btnIcon.sprite = AtlasManager.Instance.GetSprite(AtlasType.UIAtlas, "money");
                    btnText.text = Util.Format(RoleData.Instance.GetNum(curSelectCharactorId));
                    break;
                case "2":
                    btnIcon.sprite = AtlasManager.Instance.GetSprite(AtlasType.UIAtlas, "jewel");
                    btnText.text = Util.Format(RoleData.Instance.GetNum(curSelectCharactorId));
                    break;
                case "3":
                    btnIcon.sprite = AtlasManager.Instance.GetSprite(AtlasType.UIAtlas, "video");
                    btnText.text = SingletonBase<LanguageData>.Instance.GetText("Video");
                    break;
                case "4":
                    btnIcon.sprite = AtlasManager.Instance.GetSprite(AtlasType.UIAtlas, "icon_sign");
                    btnText.text = SingletonBase<LanguageData>.Instance.GetText("SignUnlock");
                    charactorBuyBtn.SetActive(false);
                    break;
            }
            unlockTxt.transform.gameObject.SetActive(true);
            // The red point on the buy button follows only the selected item's CheckShowRedPoint.
            redPoint.SetActive(charactorItemList[curSelectCharactorId - 1].CheckShowRedPoint());
        }
        else
        {
            // For an owned character, the select button shows unless it is already in use. In that
            // case the use button and the "curUse" label show instead.
            charactorBuyBtn.SetActive(false);
            charactorSelectBtn.SetActive(!isShowText);
            charactorUseBtn.SetActive(isShowText);
            unlockTxt.transform.gameObject.SetActive(isShowText);
            unlockTxt.text = SingletonBase<LanguageData>.Instance.GetText("curUse");
        }
        for (int i = 0; i < charactorItemList.Count; i++)
        {
            charactorItemList[i].RefreshData();
            if (charactorItemList[i].charactorId == curSelectCharactorId)
            {
                charactorItemList[i].SetSelect(true);
            }
            else
            {
                charactorItemList[i].SetSelect(false);
            }
        }
    }

    /// <summary>
    /// ORs CheckShowRedPoint over all character items. It then adds or removes the CarSelectPanel
    /// entry in RedPointMgr, so the check reruns from Init and from both currency handlers.
    /// </summary>
    private void CheckRedPoint()
    {
        isRedPoint = false;
        for (int i = 0; i < charactorItemList.Count; i++)
        {
            if (charactorItemList[i].CheckShowRedPoint())
            {
                isRedPoint = true;
            }
        }
        if (isRedPoint)
        {
            RedPointMgr.Instance.AddRedPoint(PanelType.CarSelectPanel);
        }
        else
        {
            RedPointMgr.Instance.RemoveRedPoint(PanelType.CarSelectPanel);
        }
    }

    /// <summary>
    /// The amount is ignored; any coin change only triggers a recheck.
    /// </summary>
    private void CoinChange(decimal coin)
    {
        CheckRedPoint();
    }
    /// <summary>
    /// The amount is ignored; any jewel change only triggers a recheck.
    /// </summary>
    private void JewelChange(int jewel)
    {
        CheckRedPoint();
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void CloseClick()
    {
        // SceneOnclick turns this tween off, and it is turned back on here before returning to
        // MainPanel.
        transform.GetComponent<UIPanelTween>().TweenEnabled = true;
        UIManager.Instance.ShowPanel(PanelType.MainPanel);

        AudioManager.Instance.PlaySound(SoundName.umenucl01);
    }

    public void SelectCarOnClick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        // Car ids above MaxCarId are locked. The tip is shown and nothing is saved.
        if (curShowCarId > PlayerData.Instance.MaxCarId)
        {
            TipsPanel.Instance.ShowTips(SingletonBase<LanguageData>.Instance.GetText("BikeLock"));//更换未解锁的车
            return;
        }
        PlayerData.Instance.CurGameCarId = curShowCarId;
        SetShowCarInfo();
        UIManager.Instance.HidePanel();
    }

    public void CarSelectPartOnclick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        // The car and character parts are exclusive; showing one hides the other.
        carSelectPart.SetActive(true);
        charactorSelectPart.SetActive(false);
    }
    public void charactorSelectPartOnclick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        carSelectPart.SetActive(false);
        charactorSelectPart.SetActive(true);
    }

    public void SceneOnclick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        // The tween is disabled on both panels before SelectScenePanel is shown.
        SelectScenePanel.Instance.transform.GetComponent<UIPanelTween>().TweenEnabled = false;
        transform.GetComponent<UIPanelTween>().TweenEnabled = false;
        UIManager.Instance.ShowPanel(PanelType.SelectScenePanel);
    }

    /// <summary>
    /// Does not check ownership. It is reached from the select button and after each unlock path.
    /// It saves the id, calls SetShow on that item, refreshes the buttons and hides the panel.
    /// </summary>
    public void SelectCharactorOnClick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        PlayerData.Instance.CurCharactorId = curSelectCharactorId;
        charactorItemList[curSelectCharactorId - 1].SetShow();
        SetShowCharactorInfo();
        UIManager.Instance.HidePanel();
    }

    /// <summary>
    /// The coin and jewel paths check the balance, subtract the cost, set the character's
    /// CharactorList entry to 1, assign the array back, refresh, send the RoleUnlock event, then
    /// select the character, which also closes the panel. Type "3" defers to VideoCallback. Type
    /// "4" and any other type do nothing.
    /// </summary>
    public void BuyCharactorOnclick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        string type = RoleData.Instance.GetType(curSelectCharactorId);
        int[] charList = PlayerData.Instance.CharactorList;
        switch (type)
        {
            case "1":
                decimal needCoin = RoleData.Instance.GetNum(curSelectCharactorId);
                if (PlayerData.Instance.Coin >= needCoin)
                {
                    PlayerData.Instance.isUnlock = true;
                    PlayerData.Instance.Coin -= needCoin;
                    charList[curSelectCharactorId - 1] = 1;
                    PlayerData.Instance.CharactorList = charList;
                    SetShowCharactorInfo();
                    CollectInfoEvent.SendEvent(CollectEventType.RoleUnlock, "RoleId", curSelectCharactorId.ToString());
                    SelectCharactorOnClick();
                }
                else
                {
                    //金币不足
                    TipsPanel.Instance.ShowTips(SingletonBase<LanguageData>.Instance.GetText("coinEnough"));
                }
                break;
            case "2":
                decimal needJewel = RoleData.Instance.GetNum(curSelectCharactorId);
                if (PlayerData.Instance.Jewel >= needJewel)
                {
                    PlayerData.Instance.isUnlock = true;
                    // The jewel cost is read as a decimal and cast to int for the subtraction.
                    PlayerData.Instance.Jewel -= (int)needJewel;
                    charList[curSelectCharactorId - 1] = 1;
                    PlayerData.Instance.CharactorList = charList;
                    SetShowCharactorInfo();
                    CollectInfoEvent.SendEvent(CollectEventType.RoleUnlock, "RoleId", curSelectCharactorId.ToString());
                    SelectCharactorOnClick();
                }
                else
                {
                    //钻石不足
                    TipsPanel.Instance.ShowTips(SingletonBase<LanguageData>.Instance.GetText("DiamondUnEnoug"));
                }
                break;
            case "3":
                AdManager.Instance.PlayerAD(AdType.UnlockCharactor, VideoCallback);
                break;
            default:                
                break;
        }
    }

    /// <summary>
    /// On success it unlocks the selected character the same way as the coin path, but at no cost.
    /// When the load fails, adCount goes up, and on the second failure since Show the method calls
    /// itself with result true, which unlocks anyway. A failure that is not a load failure changes
    /// nothing.
    /// </summary>
    void VideoCallback(bool result, bool isLoadFail)
    {
        if (result)
        {
            PlayerData.Instance.isUnlock = true;
            int[] charList = PlayerData.Instance.CharactorList;
            charList[curSelectCharactorId - 1] = 1;
            PlayerData.Instance.CharactorList = charList;
            SetShowCharactorInfo();
            CollectInfoEvent.SendEvent(CollectEventType.RoleUnlock, "RoleId", curSelectCharactorId.ToString());
            SelectCharactorOnClick();
        }
        else
        {
            if (isLoadFail)
            {
                adCount++;
                if (adCount > 1)
                {
                    VideoCallback(true, true);
                }
            }
        }
    }
}
