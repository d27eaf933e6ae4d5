using System.Collections.Generic;

namespace dbc
{
    /// <summary>The ActivityReward design table as ProtoTool.Load reads it.</summary>
    public class ActivityRewardTable
    {
        public List<ActivityReward> tlist;
    }
}
