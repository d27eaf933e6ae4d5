/// <summary>
/// Attribute kinds, numbered 0 to 5 in declaration order.
/// </summary>
public enum AttrType
{
    MinAttack,
    MaxAttack,
    Defence,
    Hp,
    MinAttackAdd,
    MaxAttackAdd,
}
