/*
 * Provides a short floating text toast and a timed beginner hint overlay, reached through the
 * static Instance. ShowTips slides one toast upward and drops calls made while it is still
 * visible. A hint is shown directly, or marked first and shown later by CheckShowHint. Its icon,
 * scale and text come from HintData, its parts slide in one after another, and it folds away after
 * three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class TipsPanel : BasePanel
{
    /// <summary>
    /// Set in Awake, so the most recently awakened panel is the one that gets used.
    /// </summary>
    public static TipsPanel Instance;

    public Transform tipsItemTransform;
    public TextMeshProUGUI tipsTxt;

    public Transform hintTransform;
    public Transform lineTran1;
    public Transform lineTran2;
    public Transform lineTran3;
    public TextMeshProUGUI hintText;
    public Image hintImg;

    /// <summary>
    /// -1 means no hint is marked.
    /// </summary>
    private int showId = -1;
    private bool isShow = false;
    private DG.Tweening.Sequence hintSequence;

    void Awake()
    {
        Instance = this;
        tipsItemTransform.gameObject.SetActive(false);
        isShow = false;
    }

    public void ShowTips(string tipsStr)
    {
        if (isShow)
            return;
        isShow = true;
        tipsItemTransform.DOKill();
        tipsItemTransform.localPosition = Vector3.zero;
        tipsItemTransform.gameObject.SetActive(true);
        tipsTxt.text = tipsStr;
        // The toast rises 300 units over 2 seconds, then hides and accepts the next call.
        tipsItemTransform.DOLocalMove(new Vector3(0, 300f, 0f), 2.0f).OnComplete(() => {
            tipsItemTransform.gameObject.SetActive(false);
            isShow = false;
        });
    }

    /// <summary>
    /// 显示已标记的新手提示
    /// </summary>
    public void CheckShowHint()
    {
        // Only positive ids are shown. The mark is cleared in every case, so a marked hint is
        // shown at most once.
        if (showId > 0)
        {
            ShowHintTips(showId);
        }
        showId = -1;
    }

    /// <summary>
    /// 标记需要显示的提示
    /// </summary>
    public void MarkShowHintId(int id)
    {
        showId = id;
    }
    /// <summary>
    /// 显示新手提示
    /// </summary>
    public void ShowHintTips(int id)
    {
        hintTransform.gameObject.SetActive(true);
        // Restores the scale that the previous hint's collapse left at zero on Y.
        hintTransform.localScale = Vector3.one;

        var iconName = SingletonBase<HintData>.Instance.Get_icon(id);
        hintImg.sprite = MonoSingletonBase<AtlasManager>.Instance.GetSprite(AtlasType.UIAtlas, iconName);
        // The image is sized to the sprite's pixel size before the configured scale is applied.
        hintImg.SetNativeSize();
        // InvariantCulture makes a value such as "0.8" parse with a dot on any device locale.
        var scale = float.Parse(SingletonBase<HintData>.Instance.Get_scale(id), System.Globalization.CultureInfo.InvariantCulture);
        hintImg.transform.localScale = new Vector3(scale, scale, scale);

        var dlgText = SingletonBase<HintData>.Instance.Get_text(id);
        hintText.text = SingletonBase<LanguageData>.Instance.GetText(dlgText);
        // Chinese gets size 60 and all other languages 40.
        hintText.fontSize = BuildSetting.Instance.languageType == LanguageType.Chinese ? 60 : 40;

        // Each element is placed at its start point before its tween, so a replay always starts
        // from there. The delays stagger the parts: text at 0.1 s, image at 0.2 s, and the lines
        // at 0.3, 0.4 and 0.5 s.
        lineTran3.localPosition = new Vector3(-526, 80, 0);
        lineTran3.DOLocalMove(new Vector3(170, 80, 0), 0.2f).SetEase(Ease.OutCubic).SetDelay(0.3f);
        lineTran2.localPosition = new Vector3(-526, -68, 0);
        lineTran2.DOLocalMove(new Vector3(185, -68, 0), 0.2f).SetEase(Ease.OutCubic).SetDelay(0.4f);
        lineTran1.localPosition = new Vector3(-526, -30, 0);
        lineTran1.DOLocalMove(new Vector3(-190, -30, 0), 0.2f).SetEase(Ease.OutCubic).SetDelay(0.5f);

        hintText.transform.localPosition = new Vector3(-418, 20, 0);
        hintText.transform.DOLocalMove(new Vector3(-200, 20, 0), 0.2f).SetEase(Ease.OutCubic).SetDelay(0.1f);
        hintImg.transform.localPosition = new Vector3(416, 0, 0);
        hintImg.transform.DOLocalMove(new Vector3(156, 0, 0), 0.2f).SetEase(Ease.OutCubic).SetDelay(0.2f);

        // The previous hint's sequence is killed, so it can't collapse this one early.
        hintSequence?.Kill();
        DG.Tweening.Sequence s = DOTween.Sequence();
        hintSequence = s;
        // Holds the hint for 3 seconds, then squashes it to zero height over 0.4 seconds.
        s.AppendInterval(3.0f);
        s.Append(hintTransform.DOScaleY(0, 0.4f));
        // Hints 2 and 3 skip the coin effect on the main panel.
        if(id!=2&&id!=3)
        MainPanel.Instance.ShowCoinPs();
    }
}
