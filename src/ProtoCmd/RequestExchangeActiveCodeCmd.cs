/*
 * Payload of a RequestExchangeActiveCodeCmd frame: the code, as protobuf field 1.
 */
using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RequestExchangeActiveCodeCmd : Extensible
    {
        [ProtoMember(1)]
        public string code { get; set; }
    }
}
