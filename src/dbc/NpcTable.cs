using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Npc design table as ProtoTool.Load reads it.</summary>
    public class NpcTable
    {
        public List<Npc> tlist;
    }
}
