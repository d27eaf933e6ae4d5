namespace dbc
{
    /// <summary>A row of the GlobalVariables design table.</summary>
    public class GlobalVariables
    {
        public string UniqueID;
        public int Value;
    }
}
