using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Upgrade design table as ProtoTool.Load reads it.</summary>
    public class UpgradeTable
    {
        public List<Upgrade> tlist;
    }
}
