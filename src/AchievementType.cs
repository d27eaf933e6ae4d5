/// <summary>
/// Achievement kinds; each value is the Type column of its Chengjiu rows (1 to 10).
/// </summary>
public enum AchievementType
{
    UnlockIllustraedRole = 1,
    UnlockIllustraedEnemy = 3,
    UnlockIllustraedEquip = 4,
}
