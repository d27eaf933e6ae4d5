/// <summary>
/// Message box layout that offers both a cancel and an OK button.
/// </summary>
public enum MessageBoxType
{
    Cancle_OK,
}
