/*
 * Holds one Item row as plain public fields with no methods or checks; ItemTable.tlist collects
 * such rows.
 */
namespace dbc
{
    /// <summary>A row of the Item design table.</summary>
    public class Item
    {
        public uint ID;
        public bool CanSale;
        public bool CanSplit;
        public bool CanSynthetic;
        public bool CanUse;
        public uint CardDropArea;
        public string Des;
        public string Icon;
        public uint InlayNum;
        public uint MaxNum;
        public string Name;
        /// <summary>
        /// Quality is a signed int, unlike ShowQuality, so assigning between the two needs an
        /// explicit cast.
        /// </summary>
        public int Quality;
        public uint ReplaceArmy;
        public uint SalePrice;
        public uint ShowQuality;
        public uint ShowSubType;
        public uint ShowType;
        public uint SubType;
        public uint Type;
    }
}
