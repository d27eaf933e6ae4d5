using System;

public class PreLoginNetwork : ISingleton<PreLoginNetwork>
{
    public void RegisterNetFunc()
    {
        throw new NotImplementedException("area C");
    }
}
