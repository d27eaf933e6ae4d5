using FENVILIA.Manager;
using ProtoCmd;
using UnityEngine;

/// <summary>Recharge orders: asks the server about the player's order and handles its answer.</summary>
public class RechargeMgr : ISingleton<RechargeMgr>
{
    /// <summary>Asks the server for the state of the player's recharge order (RespondRechargeOrderCmd).</summary>
    public void CheckOrder()
    {
        NetworkManager.Instance.SendMessage(CmdNumber.RequestRechargeOrderCmd, new RequestRechargeOrderCmd());
    }

    public void RegisterRechargeNetFunc()
    {
        NetworkManager.Instance.Register(OnRecvOrderState, CmdNumber.RespondRechargeOrderCmd);
    }

    /// <summary>An unpaid order credits nothing.</summary>
    private bool OnRecvOrderState(Message msg)
    {
        RespondRechargeOrderCmd res = NetworkManager.Instance.AnalysisMessage<RespondRechargeOrderCmd>(msg);
        if (!res.Paid)
        {
            Debug.Log("订单未支付 " + res.OrderId);
        }
        return true;
    }

    public void SetRechargeData(RechargeMgr data)
    {
        ISingleton<RechargeMgr>.instance = data;
    }
}
