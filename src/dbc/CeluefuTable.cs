using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Celuefu design table as ProtoTool.Load reads it.</summary>
    public class CeluefuTable
    {
        public List<Celuefu> tlist;
    }
}
