using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Mines design table as ProtoTool.Load reads it.</summary>
    public class MinesTable
    {
        public List<Mines> tlist;
    }
}
