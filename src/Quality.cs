/// <summary>
/// Quality grades valued 1 to 6, from Quality_White up to Quality_Red.
/// </summary>
public enum Quality
{
    Quality_White = 1,
    Quality_Green = 2,
    Quality_Blue = 3,
    Quality_Purple = 4,
    Quality_Orange = 5,
    Quality_Red = 6,
}
