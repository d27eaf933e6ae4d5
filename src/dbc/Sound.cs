namespace dbc
{
    /// <summary>A row of the Sound design table.</summary>
    public class Sound
    {
        public uint id;
    }
}
