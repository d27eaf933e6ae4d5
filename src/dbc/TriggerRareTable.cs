using System.Collections.Generic;

namespace dbc
{
    /// <summary>The TriggerRare design table as ProtoTool.Load reads it.</summary>
    public class TriggerRareTable
    {
        public List<TriggerRare> tlist;
    }
}
