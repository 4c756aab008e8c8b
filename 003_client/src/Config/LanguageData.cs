/// <summary>
/// 话语
/// </summary>
public class LanguageData
{
    public string id;
    public string cont;
    /// <summary>
    /// LanguageConfigData.init sets this equal to cont when the row loads.
    /// </summary>
    public string contLast;
    public string type;

}
