/*
 * A fusion list entry whose toggle adds one to or takes one from the list's selection count.
 * Toggle changes are ignored while the list is still being filled, so resetting toggles does not
 * change the count.
 */
using UnityEngine;

public class EquipFusionItemUI : ItemUI
{

    public EquipFusionListUI mEquipFusionListUI;
    public override void OnValueChanged()
    {
        if (mEquipFusionListUI.IsInitFinish)
        {
            if (GetComponent<UnityEngine.UI.Toggle>().isOn)
            {
                ShowHighligth(true);
                mEquipFusionListUI.AddSelectNum(1);//当前装备UI池中装备数量加
            }
            else
            {
                ShowHighligth(false);
                mEquipFusionListUI.AddSelectNum(-1);
            }
        }
    }
}
