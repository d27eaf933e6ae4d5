/*
 * Window listing the map skills and the leader's strategy gauge, filling both on open and again on
 * an UpdateMapSkillItem message.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSkillUI : UIWndBase
{
    public MapSkillItem[] SkillList;
    public MapSkillLeader SkillLeader;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    void Init()
    {
        // Skill IDs start at 1, so slot 0 shows skill 1.
        for (uint i = 0; i < SkillList.Length; i++)
        {
            SkillList[i].SetData(i + 1);
        }
        SkillLeader.SetData(ArmyType.Army_Leader);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            // Sent after a strategy top-up so each skill button's enabled state is recomputed.
            case WindowMsgID.UpdateMapSkillItem:
                Init();
                break;
        }
    }
    
}
