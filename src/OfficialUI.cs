/// <summary>
/// The rank window: its detail lists every rank when it opens, and again when a rank is used
/// (OfficiaUseJunXian) so the used mark follows.
/// </summary>
public class OfficialUI : UIWndBase
{
    public OfficialDetail Detail;

    public override void InitUIData()
    {
        base.InitUIData();
        Detail.Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.OfficiaUseJunXian)
        {
            Detail.Init();
        }
    }
}
