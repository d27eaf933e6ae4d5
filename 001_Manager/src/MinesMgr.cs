using System;

public class MinesMgr : ISingleton<MinesMgr>
{
    public void ResetMines(uint id)
    {
        throw new NotImplementedException("area I");
    }

    public void SetMinesData(MinesMgr data)
    {
        ISingleton<MinesMgr>.instance = data;
    }
}
