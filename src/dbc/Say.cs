namespace dbc
{
    /// <summary>A row of the Say design table.</summary>
    public class Say
    {
        public uint ID;
        public uint Icon;
        public bool IsRight;
        public string SayWord;
    }
}
