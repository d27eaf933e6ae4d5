using ProtoBuf;

namespace PCustomDataType
{
    /// <summary>
    /// One reward of a server answer: an item id and how many.
    /// </summary>
    [ProtoContract]
    public class RewardInfo
    {
        [ProtoMember(1)]
        public uint id { get; set; }

        [ProtoMember(2)]
        public int num { get; set; }
    }
}
