using System.Collections.Generic;
using PCustomDataType;
using ProtoBuf;

namespace ProtoCmd
{
    [ProtoContract]
    public class RespondExchangeActiveCodeCmd : Extensible
    {
        [ProtoMember(1)]
        public List<RewardInfo> RewardList { get; set; } = new List<RewardInfo>();
    }
}
