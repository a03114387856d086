// Stand-in for Unity's UnityWebRequest: a real HTTP request made with .NET's HttpClient inside
// SendWebRequest; error is null on success.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        /// <summary>
        /// Requests here time out after 10 seconds, unlike Unity, whose default timeout of 0 means
        /// none.
        /// </summary>
        private static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private readonly string m_Url;
        private readonly WWWForm m_Form;

        public string error { get; private set; }

        public DownloadHandler downloadHandler { get; private set; }

        private UnityWebRequest(string url, WWWForm form)
        {
            m_Url = url;
            m_Form = form;
            downloadHandler = new DownloadHandler();
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, formData ?? new WWWForm());
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(m_Form == null ? HttpMethod.Get : HttpMethod.Post, m_Url);
                if (m_Form != null)
                {
                    request.Content = new FormUrlEncodedContent(m_Form.m_Fields);
                }
                // Here the call blocks until the reply is read, unlike Unity, where SendWebRequest
                // returns at once and the operation finishes in later frames.
                using (HttpResponseMessage response = s_Client.Send(request))
                {
                    using (StreamReader reader = new StreamReader(response.Content.ReadAsStream()))
                    {
                        downloadHandler.text = reader.ReadToEnd();
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is UriFormatException || e is TaskCanceledException)
            {
                error = "Cannot connect to destination host";
            }
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.progress = 1;
            op.isDone = true;
            return op;
        }

        /// <summary>Nothing is held after SendWebRequest: the reply is already read and closed.</summary>
        public void Dispose()
        {
        }
    }
}
