/// <summary>
/// ShowMoneyUI's alignment: Left and Right anchor that side, Middle centres.
/// </summary>
public enum ShowType
{
    Left,
    Right,
    Middle,
}
