using ProtoBuf;

namespace ProtoCmd
{
    /// <summary>Asks for the state of the player's recharge order.</summary>
    [ProtoContract]
    public class RequestRechargeOrderCmd : Extensible
    {
    }
}
