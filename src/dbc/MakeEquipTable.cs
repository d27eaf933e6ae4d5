using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MakeEquip design table as ProtoTool.Load reads it.</summary>
    public class MakeEquipTable
    {
        public List<MakeEquip> tlist;
    }
}
