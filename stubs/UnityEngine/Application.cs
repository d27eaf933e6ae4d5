// Stand-in for UnityEngine.Application (engine API used by the game's scripts): folders, log events.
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

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }
    }
}
