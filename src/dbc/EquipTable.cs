using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Equip design table as ProtoTool.Load reads it.</summary>
    public class EquipTable
    {
        public List<Equip> tlist;
    }
}
