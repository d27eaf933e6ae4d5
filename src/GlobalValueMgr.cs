/// <summary>
/// Numbers of the GlobalVariables table by key.
/// </summary>
public static class GlobalValueMgr
{
    public static int GetIntValue(string key)
    {
        return DicDataManager.GetInstance().m_GlobalVariables[key].Value;
    }
}
