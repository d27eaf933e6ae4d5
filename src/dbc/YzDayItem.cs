namespace dbc
{
    /// <summary>A row of the YzDayItem design table.</summary>
    public class YzDayItem
    {
        public uint ID;
        public string DayItem;
        public string FloorItem;
    }
}
