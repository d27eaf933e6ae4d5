namespace dbc
{
    /// <summary>A row of the Hint design table.</summary>
    public class Hint
    {
        public string UniqueID;
        public int ID;
        public string Text;
    }
}
