using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Sound design table as ProtoTool.Load reads it.</summary>
    public class SoundTable
    {
        public List<Sound> tlist;
    }
}
