// Stand-in for UnityEngine.Application (engine API used by the game's scripts): folders, log events, quit.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised for every Debug.Log* message.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>The folder of the running program.</summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        /// <summary>The save folder: $GAME_SAVE_DIR if set, else a folder under the user's local app data
        /// (or the temp folder). Created when asked for.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
                    dir = Path.Combine(root, "FenviliaGame");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "Game";
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }

        /// <summary>True once the game has called Quit (the player program may stop then).</summary>
        public static bool quitRequested { get; private set; }

        public static void Quit() { quitRequested = true; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }
    }
}
