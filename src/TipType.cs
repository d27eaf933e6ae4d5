/// <summary>
/// Kinds of tips; PopTip, value 0, is the only member.
/// </summary>
public enum TipType
{
    PopTip,
}
