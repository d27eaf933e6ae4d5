using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Formation design table as ProtoTool.Load reads it.</summary>
    public class FormationTable
    {
        public List<Formation> tlist;
    }
}
