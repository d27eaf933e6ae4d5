// Stand-in for UnityEngine.Input, Touch and TouchPhase (engine API used by the game's scripts). The touches
// are whatever the player program or a test sets with Input.SetTouches.
using System;

namespace UnityEngine
{
    public static class Input
    {
        private static Touch[] s_Touches = new Touch[0];

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        /// <summary>Sets the touches the game sees from now on (none clears them). Not Unity API.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1
    }
}
