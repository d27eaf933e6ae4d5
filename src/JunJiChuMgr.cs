/// <summary>
/// Shared manager whose SetJunJiChuData swaps the singleton instance for the data given.
/// </summary>
public class JunJiChuMgr : ISingleton<JunJiChuMgr>
{
    public void SetJunJiChuData(JunJiChuMgr data)
    {
        ISingleton<JunJiChuMgr>.instance = data;
    }
}
