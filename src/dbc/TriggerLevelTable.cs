using System.Collections.Generic;

namespace dbc
{
    /// <summary>The TriggerLevel design table as ProtoTool.Load reads it.</summary>
    public class TriggerLevelTable
    {
        public List<TriggerLevel> tlist;
    }
}
