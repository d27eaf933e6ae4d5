namespace dbc
{
    /// <summary>A row of the ItemSynthesis design table.</summary>
    public class ItemSynthesis
    {
        public uint ID;
        public uint Num;
        public uint SynthesisTo;
    }
}
