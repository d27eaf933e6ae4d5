/// <summary>
/// SetTreasureMapData replaces the shared ISingleton&lt;TreasureMapMgr&gt; instance with the given
/// one.
/// </summary>
public class TreasureMapMgr : ISingleton<TreasureMapMgr>
{
    public void SetTreasureMapData(TreasureMapMgr data)
    {
        ISingleton<TreasureMapMgr>.instance = data;
    }
}
