public class LanguageData : TableData<LanguageData>
{
    /// <summary>
    /// The text of a key in BuildSetting's language.
    /// </summary>
    public string GetText(string key)
    {
        return Get(key, BuildSetting.Instance.languageType.ToString());
    }
}
