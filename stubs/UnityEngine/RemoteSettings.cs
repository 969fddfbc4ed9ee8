// Stands in for Unity Remote Settings: ForceUpdate reads key=value lines from the file named by
// the environment variable T20_REMOTE_SETTINGS and raises Updated.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();

        public static event UpdatedEventHandler Updated;

        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void ForceUpdate()
        {
            values.Clear();
            string file = Environment.GetEnvironmentVariable("T20_REMOTE_SETTINGS");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    int eq = line.IndexOf('=');
                    if (line.StartsWith("#") || eq <= 0) continue;
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            // Updated is raised before ForceUpdate returns, while in Unity it comes later, once
            // the server answers.
            Updated?.Invoke();
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return values.TryGetValue(key, out string v) && bool.TryParse(v, out bool b) ? b : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string v) ? v : defaultValue;
        }
    }
}
