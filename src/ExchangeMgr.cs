/// <summary>
/// Holds no state; SetExchangeData replaces the shared singleton instance with another object.
/// </summary>
public class ExchangeMgr : ISingleton<ExchangeMgr>
{
    public void SetExchangeData(ExchangeMgr data)
    {
        ISingleton<ExchangeMgr>.instance = data;
    }
}
