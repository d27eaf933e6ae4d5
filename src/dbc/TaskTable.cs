using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Task design table as ProtoTool.Load reads it.</summary>
    public class TaskTable
    {
        public List<Task> tlist;
    }
}
