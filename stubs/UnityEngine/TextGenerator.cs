// Stand-in for UnityEngine.TextGenerator (engine API used by the game's scripts): the layout result of a Text.
namespace UnityEngine
{
    public sealed class TextGenerator
    {
        /// <summary>Number of visible (non-whitespace) characters laid out, one quad each.</summary>
        public int characterCount { get; internal set; }
    }
}
