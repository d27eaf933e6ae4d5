// Stand-in for UnityEngine.Random (engine API used by the game's scripts): one shared, seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>An int in [min, max) (min when max &lt;= min).</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_Random.Next(min, max);
        }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return (float)(s_Random.Next(0, 16777217) / 16777216.0); }
        }
    }
}
