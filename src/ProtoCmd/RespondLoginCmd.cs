/*
 * Payload of a RespondLoginCmd frame: AccountId as protobuf field 1, Code as field 2.
 */
using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RespondLoginCmd : Extensible
    {
        [ProtoMember(1)]
        public ulong AccountId { get; set; }

        [ProtoMember(2)]
        public int Code { get; set; }
    }
}
