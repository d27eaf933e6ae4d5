/// <summary>
/// Achievement kinds; each value is the Type column of its Chengjiu rows (1 to 10).
/// </summary>
public enum AchievementType
{
    UnlockIllustraedRole = 8,
    UnlockIllustraedEnemy = 9,
    UnlockIllustraedEquip = 10,
}
