/// <summary>
/// SetStrategyData replaces the shared ISingleton&lt;StrategyMgr&gt; instance with the given one.
/// </summary>
public class StrategyMgr : ISingleton<StrategyMgr>
{
    public void SetStrategyData(StrategyMgr data)
    {
        ISingleton<StrategyMgr>.instance = data;
    }
}
