/// <summary>
/// Holds no state; SetBarracksData replaces the shared singleton instance with another object.
/// </summary>
public class BarracksMgr : ISingleton<BarracksMgr>
{
    public void SetBarracksData(BarracksMgr data)
    {
        ISingleton<BarracksMgr>.instance = data;
    }
}
