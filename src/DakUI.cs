/*
 * Shows the dak for the player's current copy. Its dak id is the copy id times 1000 plus 117, and
 * that table row supplies the mount item preview and a coin purchase panel. The two side tabs get
 * DakMgr's 0, 1 or dak-id codes for the previous and next dak.
 */
using UnityEngine;
using UnityEngine.UI;

public class DakUI : UIWndBase
{

    public ItemUI Zuoqi;
    public ItemEquipTips EquipTips;
    public DakItem LastDak;
    public DakItem NextDak;
    private uint FuBenID;
    private uint DakID;
    private dbc.Dak mDak;



    public override void InitUIData()
    {
        base.InitUIData();
        //副本的id
        FuBenID = Util.GetNewIdByStateCountyLevel();
        DakID = FuBenID * 1000 + 117;
        mDak = DicDataManager.GetInstance().dic_Dak[DakID];//根据副本ID找到dak的信息
        Zuoqi.SetData(mDak.Sell);//设置坐骑
        EquipTips.ShowItemTips(mDak.Sell);//显示礼包的预览信息
        EquipTips.ShowBuyPanel(ShowType.Right, mDak.SellNum, MoneyType.MoneyType_Coin, 1, true);
        //跳上一个页签传需要的副本id，和购买好了的ID
        LastDak.SetData(ISingleton<DakMgr>.Instance().GetLastDak(FuBenID), false);
        NextDak.SetData(ISingleton<DakMgr>.Instance().GetNextDak(FuBenID), true);
        
    }


    public override void OnMsg(WindowMsgID msgId,object param)
    {
        base.OnMsg(msgId, param);

    }

}
