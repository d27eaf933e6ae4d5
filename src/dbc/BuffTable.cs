using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Buff design table as ProtoTool.Load reads it.</summary>
    public class BuffTable
    {
        public List<Buff> tlist;
    }
}
