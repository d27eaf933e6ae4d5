/*
 * Tabbed equipment window whose toggles and cases are parallel arrays. An EquipToggle turning on
 * sends ChangeBagTag, and then only the matching case is shown and refilled.
 */
using UnityEngine;

public class EquipUI : UIWndBase
{
    public EquipToggle[] ToggleList;
    public EquipCaseUI[] EquipCaseList;
    public override void InitUIData()
    {
        base.InitUIData();

        // EquipCaseList must have at least as many entries as ToggleList; tab 0 starts selected
        // and only its case is filled.
        for (int i = 0; i < ToggleList.Length; i++)
        {
            ToggleList[i].GetComponent<UnityEngine.UI.Toggle>().isOn = (i == 0);
            ToggleList[i].SetData(i);
            EquipCaseList[i].gameObject.SetActive(i == 0);
            if (i == 0)
            {
                EquipCaseList[i].SetData(i);
            }
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.ChangeBagTag:
                UpdateEquipToggle((int)param);
                break;
            // Item tips always go to case 0 and a finished fusion refills case 1, whichever tab is
            // visible.
            case WindowMsgID.ChageBagItemToggle:
                EquipCaseList[0].UpdateTips((uint)param);
                break;
            case WindowMsgID.FinishFusion:
                EquipCaseList[1].SetData(1);
                break;
        }
    }

    void UpdateEquipToggle(int type)
    {
        for (int i = 0; i < EquipCaseList.Length; i++)
        {
            EquipCaseList[i].gameObject.SetActive(i == type);
            if (i == type)
            {
                EquipCaseList[i].SetData(i);
            }
        }
    }
}
