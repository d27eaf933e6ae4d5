/// <summary>
/// Declares no members, so its default is the unnamed value 0.
/// </summary>
public enum ProfeType
{

}
