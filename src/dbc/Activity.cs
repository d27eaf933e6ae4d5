namespace dbc
{
    /// <summary>A row of the Activity design table.</summary>
    public class Activity
    {
        public uint ID;
        public int ActivityUI;
        public string Explain1;
        public string Explain2;
        public string Name;
    }
}
