/// <summary>
/// TaskMgr prefixes its count keys with this value, so UseProp with id 5 gives "1_5".
/// </summary>
public enum TaskCheckType
{
    MakeEquip,
    UseProp,
    RoleUpGrade,
    UseSkill,
}
