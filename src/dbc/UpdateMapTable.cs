using System.Collections.Generic;

namespace dbc
{
    /// <summary>The UpdateMap design table as ProtoTool.Load reads it.</summary>
    public class UpdateMapTable
    {
        public List<UpdateMap> tlist;
    }
}
