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

        /// <summary>0 for a code the server knows; otherwise an error code and no rewards.</summary>
        [ProtoMember(2)]
        public int Code { get; set; }
    }
}
