/*
 * Payload of a RequestPingCmd frame: a text Desc in protobuf field 1.
 */
using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RequestPingCmd : Extensible
    {
        [ProtoMember(1)]
        public string Desc { get; set; }
    }
}
