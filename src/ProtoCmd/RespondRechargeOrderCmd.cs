using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RespondRechargeOrderCmd : Extensible
    {
        [ProtoMember(1)]
        public string OrderId { get; set; }

        /// <summary>The order has been paid (the billing stand-in never says so).</summary>
        [ProtoMember(2)]
        public bool Paid { get; set; }
    }
}
