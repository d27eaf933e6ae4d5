/*
 * Shows one mine. The EnterMines message carries the mine id as a uint, which is used to look up
 * the Mines row, set the title and fill MinesItem. The get button calls MinesMgr.ResetMines with
 * that id and redraws.
 */
using DG.Tweening;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MinesUI : UIWndBase
{
    private Mines mine;
    public MinesItem MItem;
    public Text Title;
    public override void InitUIData()
    {
        base.InitUIData();
    }
    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch(msgId)
        {
            case WindowMsgID.EnterMines:
                mine = DicDataManager.GetInstance().dic_Mines[(uint)param];
                Init();
                break;
        }
    }
    private void Init()
    {
        Title.text = mine.Name;
        MItem.SetData(mine);
    }

    public void OnClickGetButton()
    {
        ISingleton<MinesMgr>.Instance().ResetMines(mine.ID);
        Init();
    }
}
