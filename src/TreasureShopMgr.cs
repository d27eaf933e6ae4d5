/// <summary>
/// SetTreasureShopData replaces the shared ISingleton&lt;TreasureShopMgr&gt; instance with the
/// given one.
/// </summary>
public class TreasureShopMgr : ISingleton<TreasureShopMgr>
{
    public void SetTreasureShopData(TreasureShopMgr data)
    {
        ISingleton<TreasureShopMgr>.instance = data;
    }
}
