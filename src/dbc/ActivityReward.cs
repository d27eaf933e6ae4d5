namespace dbc
{
    /// <summary>A row of the ActivityReward design table.</summary>
    public class ActivityReward
    {
        public uint ID;
        public string Items;
        public string Num;
    }
}
