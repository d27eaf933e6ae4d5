/// <summary>
/// Values 0 to 4 are the five armies; Army_Leader (5) is the strategist.
/// </summary>
public enum ArmyType
{
    Army_Former,
    Army_Left,
    Army_Middle,
    Army_Right,
    Army_After,
    Army_Leader,
}
