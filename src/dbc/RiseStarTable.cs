using System.Collections.Generic;

namespace dbc
{
    /// <summary>The RiseStar design table as ProtoTool.Load reads it.</summary>
    public class RiseStarTable
    {
        public List<RiseStar> tlist;
    }
}
