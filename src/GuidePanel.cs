/// <summary>
/// 新手引导
/// </summary>
public class GuidePanel : BasePanel
{
    public static GuidePanel Instance;

    public int charactorStep;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Saves the driver guide as finished, resets charactorStep and hides the panel directly,
    /// leaving UIManager's stack as it was.
    /// </summary>
    public void FinishCharactorGuide()
    {
        PlayerData.Instance.IsFinishCharacterGuide = true;
        charactorStep = 0;
        Hide();
    }
}
