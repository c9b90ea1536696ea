/*
 * Shows the car at PlayerData.MaxCarId with its icon, level name and stat texts, and sends a
 * New_Car event. It then offers one reward. When NewCarUnlockTpye is A, or the id is above 4, it
 * offers an ad worth 25 jewels. Otherwise it offers a fixed coin bonus. The inherited isClick flag
 * blocks repeated or overlapping button presses until the panel closes or VideoCallback clears it.
 */
using DG.Tweening;
using Ppt;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using PathologicalGames;

public class CarUpgradePanel : BasePanel
{
    public Image carImage;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI descText;
    public TextMeshProUGUI coinBtnText;
    public TextMeshProUGUI speedText;
    public GameObject adBtn;
    public GameObject sureBtn;
    public GameObject startBtn;
    public GameObject coinBtn;
    public GameObject btnThank;
    /// <summary>
    /// Failed ad loads since Show. The second failure closes the panel.
    /// </summary>
    int adCount = 0;
    /// <summary>
    /// Set only in the coin branch, for ids 2 to 4. Any other id keeps the previous value, which
    /// starts at 0.
    /// </summary>
    int coinCount = 0;
    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
        adCount = 0;
        carImage.sprite = AtlasManager.Instance.GetSprite(AtlasType.CarAtlas, CarData.Instance.GetIcon(PlayerData.Instance.MaxCarId));
        carImage.SetNativeSize();
        nameText.text = "lv" + PlayerData.Instance.MaxCarId + SingletonBase<LanguageData>.Instance.GetText(CarData.Instance.GetName(PlayerData.Instance.MaxCarId.ToString()));
        // Gives id * 5 as a float, for example 3 becomes 15, matching the control percent in
        // CarSelectPanel. Here % is appended after formatting.
        float percent = 0.05f * PlayerData.Instance.MaxCarId * 100;
        descText.text = string.Format(SingletonBase<LanguageData>.Instance.GetText("CarOperate"), percent) + "%";
        string speedStr = SingletonBase<LanguageData>.Instance.GetText("AddSpeed") + "%";
        speedText.text = string.Format(speedStr, PlayerData.Instance.MaxCarId * 2);
        CollectInfoEvent.SendEvent(CollectEventType.New_Car, new string[] { "CarId", PlayerData.Instance.MaxCarId.ToString() });
        // sureBtn is shown only for ids up to 7. The thank button appears after 2 s through
        // Invoke.
        if (BuildSetting.Instance.NewCarUnlockTpye == TestType.A || PlayerData.Instance.MaxCarId > 4)
        {
            sureBtn.SetActive(PlayerData.Instance.MaxCarId <= 7);
            startBtn.SetActive(false);
            adBtn.SetActive(true);
            coinBtn.SetActive(false);

            btnThank.SetActive(false);
            Invoke("ShowThankBtn", 2f);
        }
        else
        {
            sureBtn.SetActive(false);
            startBtn.SetActive(false);
            adBtn.SetActive(false);
            coinBtn.SetActive(true);
            btnThank.SetActive(false);
            // Bonus by id: 2 gives 200, while 3 and 4 give 500.
            switch (PlayerData.Instance.MaxCarId)
            {
                case 2:
                    coinCount = 200;
                    break;
                case 3:
                    coinCount = 500;
                    break;
                case 4:
                    coinCount = 500;
                    break;
                default:
                    break;
            }
            coinBtnText.text = "+" + coinCount.ToString();
        }
        PlayerData.Instance.isUnlock = true;
    }

    void ShowThankBtn()
    {
        btnThank.SetActive(true);
    }

    /// <summary>
    /// The isClick guard makes repeated taps close the panel only once.
    /// </summary>
    public void GetOnClick()
    {
        if (isClick) return;
        isClick = true;
        UIManager.Instance.HidePanel();
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
    }

    /// <summary>
    /// 看视频回调
    /// </summary>
    /// <param name="result"></param>
    void VideoCallback(bool result, bool isLoadFail)
    {
        if (result)
        {
            PlayerData.Instance.Jewel += 25;
            CollectInfoEvent.SendEvent(CollectEventType.AD_UnLockNewCar);
            if (PlayerData.Instance.MaxCarId > 7)
            {
                AnimationGetAward();
                adBtn.SetActive(false);
                startBtn.SetActive(true);
                CancelInvoke("ShowThankBtn");
                btnThank.SetActive(false);
                Invoke("ShowThankBtn", 2f);
            }
            else
            {
                AnimationGetAward(true);
                return;
            }
        }
        else
        {
            if (isLoadFail)
            {
                adCount++;
                if (adCount > 1)
                {
                    isClick = true;
                    UIManager.Instance.HidePanel();
                }
            }
        }
        // isClick is cleared after every other callback, including the branch that just set it
        // while closing.
        isClick = false;
    }
    /// <summary>
    /// isClick stays set until VideoCallback runs. The click event is sent only while isSendEvent
    /// is true, then the flag is cleared.
    /// </summary>
    public void VideoOnClick() //看广告
    {
        if (isClick) return;
        isClick = true;
        AdManager.Instance.PlayerAD(AdType.CarUpgrade, VideoCallback);
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        if (isSendEvent)
        {
            isSendEvent = false;
            CollectInfoEvent.SendEvent(CollectEventType.AD_UnLockNewCar_Click);
        }
    }
    /// <summary>
    /// 关闭面板，不领取奖励
    /// </summary>
    public void CloseOnClick()
    {
        // When IsShowAdReward is on, the close button behaves as the ad button.
        if (BuildSetting.Instance.IsShowAdReward)
        {
            VideoOnClick();
        }
        else
        {
            if (isClick) return;
            UIManager.Instance.HidePanel();
            AudioManager.Instance.PlaySound(SoundName.umenucl01);
            CollectInfoEvent.SendEvent(CollectEventType.New_Car);
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGameOnclick()
    {
        // Sets isClick without testing it, so every guarded button is blocked once a level starts.
        isClick = true;
        MainPanel.Instance.LevelOnClick(false);
    }

    public void CoinBtnOnclick()
    {
        if (isClick) return;
        isClick = true;
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        // Adds the amount chosen in Show.
        PlayerData.Instance.Coin += coinCount;
        UIManager.Instance.HidePanel();
    }

    /// <summary>
    /// Flies jewels from the ad button's position when an InfoBar exists among the children. The
    /// sound plays at once, and the panel is hidden 1 s later only when isClose is true.
    /// </summary>
    void AnimationGetAward(bool isClose = false)
    {
        InfoBar infoBar = transform.GetComponentInChildren<InfoBar>();
        if (infoBar != null)
        {
            infoBar.PlayGetJewelAnimation(adBtn.transform.position, true);
        }
        DOTween.Sequence().PrependInterval(1).AppendCallback(() =>
        {
            if (isClose)
            {
                UIManager.Instance.HidePanel();
            }
        });
        AudioManager.Instance.PlaySound(SoundName.GetAward);
    }
}
