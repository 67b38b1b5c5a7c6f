// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// A folder on this machine for saved data, created if missing: the environment variable
        /// UNITY_PERSISTENT_DATA_PATH when set, otherwise (temp folder)/unity-standin/persistent.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Always true: the stand-in only ever runs the game as a player.</summary>
        public static bool isPlaying => true;

        /// <summary>Ends the game: every live behaviour gets OnApplicationQuit (through Engine.Quit).</summary>
        public static void Quit()
        {
            Engine.Quit();
        }
    }
}
