using System.Collections.Generic;

namespace dbc
{
    /// <summary>The GlobalVariables design table as ProtoTool.Load reads it.</summary>
    public class GlobalVariablesTable
    {
        public List<GlobalVariables> tlist;
    }
}
