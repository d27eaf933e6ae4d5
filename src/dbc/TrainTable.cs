using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Train design table as ProtoTool.Load reads it.</summary>
    public class TrainTable
    {
        public List<Train> tlist;
    }
}
