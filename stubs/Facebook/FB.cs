// Stands in for the Facebook SDK (Facebook.Unity): events are appended to facebook_events.log in
// the persistent data folder, and every share completes with a post id.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Marks the SDK initialized and calls onInitComplete before returning, ignoring
        /// onHideUnity and authResponse; the real FB.Init completes asynchronously.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string line = logEvent;
            if (valueToSum.HasValue) line += " valueToSum=" + valueToSum.Value.ToString(CultureInfo.InvariantCulture);
            Append(line, parameters);
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Append("Purchase amount=" + logPurchase.ToString(CultureInfo.InvariantCulture) + " currency=" + currency, parameters);
        }

        /// <summary>
        /// Ignores all content arguments and never reports Cancelled or an Error, whereas the SDK
        /// opens a share dialog the user can cancel.
        /// </summary>
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            callback?.Invoke(new ShareResult(Guid.NewGuid().ToString("N")));
        }

        private static void Append(string line, Dictionary<string, object> parameters)
        {
            if (parameters != null && parameters.Count > 0)
                line += " | " + string.Join("; ", parameters.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            line = line.Replace("\r", "\\r").Replace("\n", "\\n");
            string folder = UnityEngine.Application.persistentDataPath;
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "facebook_events.log"), line + Environment.NewLine);
        }

        private class ShareResult : IShareResult
        {
            public ShareResult(string postId) { PostId = postId; }
            public bool Cancelled => false;
            public string Error => null;
            public string PostId { get; }
        }
    }
}
