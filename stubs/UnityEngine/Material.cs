// Stand-in for UnityEngine.Material and UnityEngine.Shader (engine API used by the game's scripts): named
// placeholders, no rendering.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Shader shader { get; set; }
    }

    public sealed class Shader : Object
    {
        private static readonly System.Collections.Generic.Dictionary<string, Shader> s_Shaders =
            new System.Collections.Generic.Dictionary<string, Shader>();

        internal Shader() { }

        /// <summary>A named placeholder shader (the same instance for the same name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (s_Shaders)
            {
                if (!s_Shaders.TryGetValue(name, out Shader s))
                    s_Shaders[name] = s = new Shader { name = name };
                return s;
            }
        }
    }
}
