/// <summary>
/// Tips: every ShowTip shows its text in Page_Tips (which passes it through LanguageManager.GetTxt,
/// so a language key or a text both show).
/// </summary>
public class CTMessageManager : SingerObject<CTMessageManager>
{
    /// <summary>
    /// Shows the row's desc (a language key).
    /// </summary>
    public void ShowTip(TableDescription desc)
    {
        ShowTip(desc.desc, desc);
    }

    /// <summary>
    /// Shows the text (the caller has already filled it from the row).
    /// </summary>
    public void ShowTip(string text, TableDescription desc, object obj = null)
    {
        Page_Tips.inst.SetDataAndShow(text);
    }
}
