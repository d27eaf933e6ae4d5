using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MapSkill design table as ProtoTool.Load reads it.</summary>
    public class MapSkillTable
    {
        public List<MapSkill> tlist;
    }
}
