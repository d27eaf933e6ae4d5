using System.Collections.Generic;

namespace dbc
{
    /// <summary>The UIManager design table as ProtoTool.Load reads it.</summary>
    public class UIManagerTable
    {
        public List<UIManager> tlist;
    }
}
