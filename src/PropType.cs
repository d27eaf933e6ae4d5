/// <summary>
/// Prop kinds numbered 1 to 9; the default value 0 has no name.
/// </summary>
public enum PropType
{
    AHpProp = 1,
    AMpProp = 2,
    AHpMpProp = 3,
    ASrategy = 4,
    ACoin = 5,
    ARandompiece = 6,
    ARandomProp = 7,
    KunLunJing = 8,
    AddSoul = 9,
}
