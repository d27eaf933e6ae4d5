using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Hero design table as ProtoTool.Load reads it.</summary>
    public class HeroTable
    {
        public List<Hero> tlist;
    }
}
