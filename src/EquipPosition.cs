/// <summary>
/// An army's nine slots, a three-by-three grid with the leader in the middle: heroes on the cross
/// (front, guard, leader 4, mp guard, strategist 7), equipment in the corners. The order is that of
/// PostionItem's name switch; ItemOpTips checks slot 0 as the weapon and ArmyDetailUI reads the
/// strategist from slot 7.
/// </summary>
public enum EquipPosition
{
    Position_Wuqi_ATK = 0,
    Position_Qianfeng_ATK = 1,
    Postion_fangju_HP = 2,
    Postion_Hujun_HP = 3,
    Postion_Zhujiang_All = 4,
    Postion_Hufa_MP = 5,
    Postion_Fabao_Random = 6,
    Postion_Moushi_Skill = 7,
    Postion_Zuoji_SP = 8,
}
