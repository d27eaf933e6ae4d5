namespace dbc
{
    /// <summary>A row of the Task design table.</summary>
    public class Task
    {
        public uint ID;
    }
}
