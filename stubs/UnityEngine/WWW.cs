// Stand-in for the Unity engine's WWW: reads a file:// address or fetches an http address in the
// background; a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task m_Task;
        byte[] m_Bytes;
        string m_Error;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                        m_Bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                    else if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        // A new connection each time: a pooled one may lead to a server that is gone.
                        var request = new HttpRequestMessage(HttpMethod.Get, url);
                        request.Headers.ConnectionClose = true;
                        using (HttpResponseMessage r = await s_Http.SendAsync(request))
                        {
                            if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                            else m_Bytes = await r.Content.ReadAsByteArrayAsync();
                        }
                    }
                    else m_Bytes = File.ReadAllBytes(url);
                }
                catch (Exception e) { m_Error = e.InnerException?.Message ?? e.Message; }
            });
        }

        public string url { get; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        /// <summary>
        /// Only 0 or 1 in this stub, while Unity's WWW reports fractional download progress.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return isDone && m_Bytes != null ? m_Bytes.Length : 0; } }
        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone ? m_Bytes ?? new byte[0] : new byte[0]; } }
        public string text { get { return isDone && m_Bytes != null ? Encoding.UTF8.GetString(m_Bytes) : ""; } }
        /// <summary>
        /// Always a new empty texture in this stub, whatever was fetched; Unity's WWW decodes the
        /// downloaded image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(); } }
        /// <summary>
        /// Always null in this stub; Unity's WWW loads an asset bundle from the downloaded bytes.
        /// </summary>
        public AssetBundle assetBundle { get { return null; } }
        public override bool keepWaiting { get { return !isDone; } }
        public void Dispose() { }
    }
}
