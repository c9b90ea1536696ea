/// <summary>
/// Build switches read at run time: the language LanguageData picks text in, A/B variants such as
/// SignInTpye, which SignInItem checks, and ad-reward and button-delay settings.
/// </summary>
public enum LanguageType
{
    Chinese,
    English,
}

/// <summary>
/// A/B test variants.
/// </summary>
public enum TestType
{
    A,
    B,
}

public class BuildSetting : MonoSingletonBase<BuildSetting>
{
    public LanguageType languageType = LanguageType.English;
    public TestType NewCarUnlockTpye = TestType.B;
    public TestType SignInTpye = TestType.A;
    public TestType ADTpye = TestType.A;
    public bool IsShowAdReward = false;
    public float ShowGetBtnDelayTime = 2;
}
