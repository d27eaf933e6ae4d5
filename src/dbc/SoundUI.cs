namespace dbc
{
    /// <summary>A row of the SoundUI design table.</summary>
    public class SoundUI
    {
        public string UiName;
    }
}
