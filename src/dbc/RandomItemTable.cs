using System.Collections.Generic;

namespace dbc
{
    /// <summary>The RandomItem design table as ProtoTool.Load reads it.</summary>
    public class RandomItemTable
    {
        public List<RandomItem> tlist;
    }
}
