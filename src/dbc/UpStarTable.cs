using System.Collections.Generic;

namespace dbc
{
    /// <summary>The UpStar design table as ProtoTool.Load reads it.</summary>
    public class UpStarTable
    {
        public List<UpStar> tlist;
    }
}
