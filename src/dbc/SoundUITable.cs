using System.Collections.Generic;

namespace dbc
{
    /// <summary>The SoundUI design table as ProtoTool.Load reads it.</summary>
    public class SoundUITable
    {
        public List<SoundUI> tlist;
    }
}
