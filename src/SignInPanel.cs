/*
 * Runs the daily sign-in panel on a 7-day cycle, working out today's slot from the player's last
 * sign-in time and sign count. Init collects the day items and sets the red-point badge, and
 * SetData redraws the items and buttons on every show and after every claim. A reward is claimed
 * either plainly, at 1x through GetClick, or by watching an ad, at 3x through AdGetClick and
 * VideoCallBack. After a claim the panel closes itself one second later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Collections.Generic;

public class SignInPanel : BasePanel
{
    public Transform itemContainer;
    /// <summary>
    /// Filled by Init from itemContainer's children, in child order. Index i is day i + 1 of the
    /// cycle.
    /// </summary>
    public List<SignInItem> itemList = new List<SignInItem>();
    public GameObject getGO;
    public GameObject adGetGO;
    public GameObject closeBtn;
    public TextMeshProUGUI tipsTxt;
    public TextMeshProUGUI adBtnTxt;

    bool hasSign = false;
    /// <summary>
    /// Index of today's slot in itemList. SetData sets it, and both claim paths read it.
    /// </summary>
    int curSelectIndex;

    /// <summary>
    /// Counts failed ad loads. Show resets it, so the count covers a single opening of the panel.
    /// </summary>
    int adCount = 0;

    public override void Init()
    {
        base.Init();
        for (int i = 0; i < itemContainer.childCount; i++)
        {
            SignInItem item = itemContainer.GetChild(i).GetComponent<SignInItem>();
            itemList.Add(item);
        }
        CheckHasSign();
    }


    private void CheckHasSign()
    {
        long lastSignTime = SingletonBase<PlayerData>.Instance.GetPlayerInfo().lastDailySignTS;
        // Compares the current local date with the date of the stored sign-in timestamp. The badge
        // is shown while today's reward is unclaimed.
        hasSign = Util.IsSameDay(DateTime.Now, Util.TimeStamp2DateTime(lastSignTime));
        if (!hasSign)
            RedPointMgr.Instance.AddRedPoint(PanelType.SignInPanel);
        else
            RedPointMgr.Instance.RemoveRedPoint(PanelType.SignInPanel);
    }

    public override void Show()
    {
        base.Show();

        adCount = 0;
        SetData();
        MonoSingletonBase<AdManager>.Instance.SendPointType(AdPointType.SignInStart);
    }

    public override void Hide()
    {
        base.Hide();

        // Checks again so the badge matches any claim made while the panel was open.
        CheckHasSign();

        MonoSingletonBase<AdManager>.Instance.SendPointType(AdPointType.SignInEnd);
    }

    public void SetData()
    {
        CheckHasSign();

        // Once today is claimed, the stored index points past today, so one is subtracted. For
        // example, a dailySignIndex of 8 gives slot 1 before the claim, and (8 - 1) % 7 = 0 after
        // it, if the stored value is then 8.
        if (hasSign)
        {
            curSelectIndex = ((int)SingletonBase<PlayerData>.Instance.GetPlayerInfo().dailySignIndex - 1) % 7;
        }
        else
        {
            curSelectIndex = (int)SingletonBase<PlayerData>.Instance.GetPlayerInfo().dailySignIndex % 7;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetData(i + 1);
            itemList[i].SetSelect(i == curSelectIndex);
            // With curSelectIndex 2, items 0 and 1 show as collected, item 2 shows as claimable
            // (or collected if already signed), and items 3 onward show as not reached.
            if (i < curSelectIndex)
                itemList[i].SetState(SignState.HasGet);
            else if (i == curSelectIndex)
            {
                if (hasSign)
                    itemList[i].SetState(SignState.HasGet);
                else
                    itemList[i].SetState(SignState.CanGet);
            }
            else
                itemList[i].SetState(SignState.NotReach);
        }

        if (!hasSign)
        {
            getGO.SetActive(true);
            adGetGO.SetActive(true);
            closeBtn.SetActive(false);
            getGO.SetActive(false);

            // Cancelling first keeps repeated SetData calls from stacking timers. The plain-claim
            // button appears only after the configured delay.
            CancelInvoke("ShowGetBtn");
            Invoke("ShowGetBtn", BuildSetting.Instance.ShowGetBtnDelayTime);
        }
        else
        {
            getGO.SetActive(false);
            adGetGO.SetActive(false);
            closeBtn.SetActive(true);
        }

        tipsTxt.gameObject.SetActive(hasSign);

        SingletonBase<DailySignData>.Instance.GetAwardType(curSelectIndex + 1);
        // Variant A labels the ad button as a triple reward. Other variants show the extra jewel
        // amount for today's day number.
        if (BuildSetting.Instance.SignInTpye == TestType.A)
        {
            adBtnTxt.text = SingletonBase<LanguageData>.Instance.GetText("TripleReward");
            adBtnTxt.fontSize = 40f;
        }
        else
        {
            var content = SingletonBase<LanguageData>.Instance.GetText("ExtraJewel");
            adBtnTxt.text = string.Format(content, SingletonBase<DailySignData>.Instance.GetExtraJewel(curSelectIndex + 1));
            adBtnTxt.fontSize = 30f;
        }
    }

    void ShowGetBtn()
    {
        getGO.SetActive(true);
    }

    public void GetClick()
    {
        // When IsShowAdReward is set, the plain button also goes through the ad path.
        if (BuildSetting.Instance.IsShowAdReward)
        {
            AdGetClick();
            return;
        }

        SingletonBase<PlayerData>.Instance.NotAdCount++;

        // Under ad variant B, a player with fewer than 10 ads today and isShowAdClickNormal set is
        // shown an ad anyway, and gets the ad reward if it succeeds.
        if (BuildSetting.Instance.ADTpye == TestType.B
            && SingletonBase<PlayerData>.Instance.DayAdCount < 10
            && SingletonBase<PlayerData>.Instance.isShowAdClickNormal)
        {
            CollectInfoEvent.SendEvent(CollectEventType.AD_ForceShow, "PanelName", PanelType.SignInPanel.ToString());
            AdGetClick();
        }
        else
        {
            itemList[curSelectIndex].ItemClick(1);
            SetData();

            InfoBar infoBar = transform.GetComponentInChildren<InfoBar>();
            // The delayed close is queued only when an InfoBar child exists.
            if (infoBar != null)
            {
                infoBar.PlayGetJewelAnimation(getGO.transform.position);
                DOTween.Sequence().PrependInterval(1.0f).AppendCallback(()=> {
                    MonoSingletonBase<UIManager>.Instance.HidePanel();
                });
            }

            AudioManager.Instance.PlaySound(SoundName.umenucl01);

            CollectInfoEvent.SendEvent(CollectEventType.Sign_Y);
        }
    }


    public void AdGetClick()
    {
        // Ignores presses while an ad request is already pending.
        if (isClick)
            return;
        isClick = true;
        AudioManager.Instance.PlaySound(SoundName.umenucl01);

        MonoSingletonBase<AdManager>.Instance.PlayerAD(AdType.SignIn, VideoCallBack);

        // isSendEvent lets the click event be sent once.
        if (isSendEvent)
        {
            isSendEvent = false;
            CollectInfoEvent.SendEvent(CollectEventType.AD_Signin_Click);
        }
    }

    void VideoCallBack(bool result, bool isLoadFail)
    {
        if (result)
        {
            // A finished ad grants the 3x reward and returns, and AnimationGetAward closes the
            // panel.
            itemList[curSelectIndex].ItemClick(3);
            SetData();
            AnimationGetAward(true);
            CollectInfoEvent.SendEvent(CollectEventType.AD_Signin);
            return;
        }
        else
        {
            if (isLoadFail)
            {
                adCount++;
                // The first load failure grants nothing. The second failure in the same opening
                // grants the plain 1x reward, so the player isn't blocked.
                if (adCount > 1)
                {
                    itemList[curSelectIndex].ItemClick(1);
                    SetData();
                }
            }
        }
        isClick = false;
    }

    public void CloseClick()
    {
        MonoSingletonBase<UIManager>.Instance.HidePanel();
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        CollectInfoEvent.SendEvent(CollectEventType.Sign_N);
    }

    void AnimationGetAward(bool isAdd=false)
    {
        InfoBar infoBar = transform.GetComponentInChildren<InfoBar>();
        if (infoBar != null)
        {
            // The jewels fly from the ad button's position. isAdd is passed on to the InfoBar.
            infoBar.PlayGetJewelAnimation(adGetGO.transform.position, isAdd);
        }
        DOTween.Sequence().PrependInterval(1.0f).AppendCallback(() => {
            MonoSingletonBase<UIManager>.Instance.HidePanel();
        });
        AudioManager.Instance.PlaySound(SoundName.GetAward);
    }

}
