/*
 * Lists all honor titles: Init rebuilds the list from every dic_Rongyu value in dictionary order
 * and hands it to the loop scroll.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using dbc;

public class HonorUI : UIWndBase {

    public HonorScroll mScroll;

    List<Rongyu> mRongyuList = new List<Rongyu>();
    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    private void Init()
    {
        // Clearing first keeps repeated InitUIData calls from duplicating rows.
        mRongyuList.Clear();

        Dictionary<uint, Rongyu> dic_Rongyu = DicDataManager.GetInstance().dic_Rongyu;

        foreach (KeyValuePair<uint, Rongyu> data in dic_Rongyu)
        {
            mRongyuList.Add(data.Value);
        }

        mScroll.InitData(mRongyuList);
        mScroll.Refresh();
    }
}
