/// <summary>
/// Texts of the language (Hint) table by key, with {0}, {1}… filled from the arguments.
/// </summary>
public class LanguageMgr
{
    private static LanguageMgr instance;

    public static LanguageMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LanguageMgr();
            }
            return instance;
        }
    }

    /// <summary>
    /// An unknown key is logged and given back as it is.
    /// </summary>
    public string GetText(string key, params object[] args)
    {
        dbc.Hint hint;
        if (!DicDataManager.GetInstance().dic_LanguageText.TryGetValue(key, out hint))
        {
            DicDataManager.PrintErrorWhenKeyNotInTable("Hint", key);
            return key;
        }
        return string.Format(hint.Text, args);
    }
}
