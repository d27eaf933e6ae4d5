namespace dbc
{
    /// <summary>A row of the Npc design table.</summary>
    public class Npc
    {
        public uint ID;
        public bool DeleteNpc;
        public string Dorp;
        public string SayID;
    }
}
