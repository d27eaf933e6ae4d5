using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Skill design table as ProtoTool.Load reads it.</summary>
    public class SkillTable
    {
        public List<Skill> tlist;
    }
}
