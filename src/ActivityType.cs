/// <summary>
/// Activity kinds, numbered 0 to 5 in declaration order.
/// </summary>
public enum ActivityType
{
    Facebook,
    Plane,
    Qiandao,
    Login,
    FirseRecharge,
    Junxian,
}
