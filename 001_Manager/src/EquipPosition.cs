/// <summary>
/// An army's slots by index: five hero positions (4 is the leader slot that LeaderItem and the
/// last-leader checks use), then four equipment parts.
/// </summary>
public enum EquipPosition
{
    Position_Qianfeng_ATK = 0,
    Postion_Hujun_HP = 1,
    Postion_Hufa_MP = 2,
    Postion_Moushi_Skill = 3,
    Postion_Zhujiang_All = 4,
    Position_Wuqi_ATK = 5,
    Postion_fangju_HP = 6,
    Postion_Fabao_Random = 7,
    Postion_Zuoji_SP = 8,
}
