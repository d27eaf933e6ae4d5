using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RespondRechargeOrderCmd : Extensible
    {
        [ProtoMember(1)]
        public string OrderId { get; set; }
    }
}
