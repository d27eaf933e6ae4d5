/// <summary>
/// Arrival kinds for MapListUI.EnterOtherMap: DakWndBulid lands on the post station, others on the
/// area door.
/// </summary>
public enum MapBulidType
{
    DakWndBulid,
    BaoLei,
    None,
    YingXiongTa,
    ChengChi,
    CunZhuang,
    DongXue,
}
