// Stands in for Unity's engine API (UnityEngine.WWW): a real HTTP GET through HttpClient. The request
// starts at construction; isDone turns true when the reply (or the failure) is in, and a coroutine that
// yields the WWW resumes then. error holds the failure (null on success); texture is a
// blank Texture2D holding the body's image bytes.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task m_Task;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Texture2D m_Texture;
        volatile bool m_Done;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Run(url);
        }

        async Task Run(string address)
        {
            try
            {
                using (HttpResponseMessage resp = await s_Client.GetAsync(address).ConfigureAwait(false))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            finally { m_Done = true; }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Done; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    m_Texture.name = url;
                    if (m_Done) m_Texture.LoadImage(m_Bytes);
                }
                return m_Texture;
            }
        }
        public void Dispose() { }

    }
}
