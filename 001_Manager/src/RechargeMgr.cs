using System;

public class RechargeMgr : ISingleton<RechargeMgr>
{
    public void CheckOrder()
    {
        throw new NotImplementedException("area C");
    }

    public void RegisterRechargeNetFunc()
    {
        throw new NotImplementedException("area C");
    }

    public void SetRechargeData(RechargeMgr data)
    {
        ISingleton<RechargeMgr>.instance = data;
    }
}
