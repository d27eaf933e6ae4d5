public enum MessageBoxEvent
{
    OK,
}
