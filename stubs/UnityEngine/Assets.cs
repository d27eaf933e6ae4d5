// Stand-in for the UnityEngine art assets the game loads but never looks into: Sprite, Texture, Texture2D,
// AudioClip, Font. Resources.Load returns blank placeholders named after the path.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }
}
