// Stand-in of the Unity engine's Application and Screen: the platform the game is built for
// (Android), the loaded level and level loading, the save folder, quitting, a 1280 x 720 screen.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11
    }

    public static class Application
    {
        internal static int loadedLevelIndex;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool runInBackground;
        public static int loadedLevel { get { return loadedLevelIndex; } }

        /// <summary>$GAME_DATA_DIR, or ./save beside the working directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.GetFullPath("save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Loads the level at the end of the current frame, as Unity does.</summary>
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }

        /// <summary>Ends the app, as the phone does: OnApplicationQuit, then no more frames (Engine.quit).</summary>
        public static void Quit()
        {
            Engine.SendApplicationMessage("OnApplicationQuit");
            Engine.quit = true;
        }

    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
