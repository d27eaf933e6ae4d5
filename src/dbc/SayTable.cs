using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Say design table as ProtoTool.Load reads it.</summary>
    public class SayTable
    {
        public List<Say> tlist;
    }
}
