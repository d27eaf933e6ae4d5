namespace dbc
{
    /// <summary>A row of the UIManager design table.</summary>
    public class UIManager
    {
        public int ID;
        public string IconName;
        public int IconPosOrder;
        public int NeedShowInMainCityUI;
        public string Path;
    }
}
