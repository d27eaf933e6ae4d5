/*
 * Payload of a RespondPingCmd frame, which declares no fields of its own.
 */
using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RespondPingCmd : Extensible
    {
    }
}
