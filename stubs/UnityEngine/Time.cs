// Stand-in for UnityEngine.Time (engine API used by the game's scripts): a clock advanced by
// PlayerLoop.Frame() in fixed steps.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        private static double s_RealTime;
        private static int s_FrameCount;
        private static float s_DeltaTime = PlayerLoop.FrameStep;

        public static float deltaTime { get { return s_DeltaTime * timeScale; } }
        public static float time { get { return (float)s_Time; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)s_RealTime; } }
        /// <summary>Scales how far time advances per frame (realtimeSinceStartup is unscaled).</summary>
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float step)
        {
            s_DeltaTime = step;
            s_FrameCount++;
            s_Time += step * timeScale;
            s_RealTime += step;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_RealTime = 0;
            s_FrameCount = 0;
            s_DeltaTime = PlayerLoop.FrameStep;
            timeScale = 1f;
        }
    }
}
