using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Information design table as ProtoTool.Load reads it.</summary>
    public class InformationTable
    {
        public List<Information> tlist;
    }
}
