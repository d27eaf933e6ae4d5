using System.Collections.Generic;

namespace dbc
{
    /// <summary>The HeroLevel design table as ProtoTool.Load reads it.</summary>
    public class HeroLevelTable
    {
        public List<HeroLevel> tlist;
    }
}
