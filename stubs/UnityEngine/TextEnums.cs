// Stand-in for the UnityEngine text layout enums used by the game's scripts: TextAnchor, HorizontalWrapMode.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }
}
