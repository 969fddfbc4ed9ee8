// Stands in for UnityEngine.Networking.UnityWebRequest, WWWForm and WWW.EscapeURL: real HTTP
// through the framework's HttpClient.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Every request here gives up after 30 seconds and then reports a network error; Unity's
        /// UnityWebRequest waits with no time limit unless its timeout is set.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private readonly string url;
        private readonly WWWForm form;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private Task task;

        private UnityWebRequest(string url, WWWForm form) { this.url = url; this.form = form; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, null); }

        public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, formData ?? new WWWForm()); }

        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public AsyncOperation Send()
        {
            if (task == null) task = Task.Run(Run);
            Task started = task;
            // A frame spends its step waiting on a request that is still out, so game time keeps pace with the network.
            return new AsyncOperation(() => started.Wait(TimeSpan.FromSeconds(EngineLoop.FrameStep)));
        }

        private async Task Run()
        {
            try
            {
                using (var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url))
                {
                    if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                    using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false))
                    {
                        downloadHandler.text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        isHttpError = (int)response.StatusCode >= 400;
                    }
                }
            }
            catch (Exception)
            {
                isNetworkError = true;
            }
        }

        public void Dispose()
        {
            if (task != null && !task.IsCompleted) cancel.Cancel();
        }
    }
}
