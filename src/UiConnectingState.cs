/// <summary>
/// The states of a connecting screen, including reconnecting with or without its UI.
/// </summary>
public enum UiConnectingState
{
    None,
    Ready,
    ShowUI,
    ToReconnect,
    Over,
    ToReconnectNoUI,
}
