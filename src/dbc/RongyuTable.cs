using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Rongyu design table as ProtoTool.Load reads it.</summary>
    public class RongyuTable
    {
        public List<Rongyu> tlist;
    }
}
