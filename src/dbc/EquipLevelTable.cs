using System.Collections.Generic;

namespace dbc
{
    /// <summary>The EquipLevel design table as ProtoTool.Load reads it.</summary>
    public class EquipLevelTable
    {
        public List<EquipLevel> tlist;
    }
}
