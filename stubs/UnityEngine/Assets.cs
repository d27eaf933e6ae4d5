// Stand-in for the UnityEngine art assets the game loads but never looks into: Sprite, Texture, Texture2D,
// AudioClip, Font. Resources.Load returns blank placeholders named after the path.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class Font : Object
    {
        public Font() { }
    }
}
