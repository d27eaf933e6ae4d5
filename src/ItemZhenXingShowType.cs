/// <summary>
/// Display choice passed to ItemZhenXing.SetData with the formation id and quality.
/// </summary>
public enum ItemZhenXingShowType
{
    Right,
}
