namespace dbc
{
    /// <summary>A row of the vip design table.</summary>
    public class vip
    {
        public uint ID;
    }
}
