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
    }
}
