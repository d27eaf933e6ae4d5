public enum ItemZhenXingShowType
{
    Right,
}
