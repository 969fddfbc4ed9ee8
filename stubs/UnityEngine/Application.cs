// Stand-in for Unity's player services: Application (a release player; persistentDataPath from the
// T20_DATA_PATH environment variable, default ~/.t20manager), SystemInfo, Debug (prints to the
// console), Time, Input (Escape after the host's back) and KeyCode.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum ApplicationInstallMode
    {
        Store = 1,
        Editor = 5,
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("T20_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".t20manager");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// These are fixed values. Unity reads the version, the bundle identifier and the install
        /// mode from the built player.
        /// </summary>
        public static string version => "1.0";
        public static string identifier => "com.t20.manager";
        public static ApplicationInstallMode installMode => ApplicationInstallMode.Store;

        /// <summary>
        /// This only prints the link, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild => false;

        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }

        internal static void LogError(object message) { Log(message); }

        internal static void LogException(Exception e)
        {
            // The frames of the stand-in's own dispatch (reflection, the loop) are left out.
            var frames = (e.StackTrace ?? "").Split(Environment.NewLine)
                .Where(l => !l.TrimStart().StartsWith("at System.Reflection.") && !l.TrimStart().StartsWith("at InvokeStub_") && !l.TrimStart().StartsWith("at UnityEngine.EngineLoop."));
            Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + string.Join(Environment.NewLine, frames));
        }
    }

    public static class Time
    {
        /// <summary>
        /// This advances by the fixed FrameStep on each Frame call, whatever real time passes
        /// between frames. In Unity it follows the real length of each frame.
        /// </summary>
        public static float time => (float)EngineLoop.Now;
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && EngineLoop.backThisFrame; }
    }
}
