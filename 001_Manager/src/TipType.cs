public enum TipType
{
    PopTip,
}
