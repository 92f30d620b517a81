// Stand-in for UnityEngine.Networking's UnityWebRequest and UnityWebRequestAsyncOperation: real requests, file:// reads the file and http(s):// goes through HttpClient; done when sent.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// SendWebRequest runs the request to its end and blocks while it does, then hands back an
    /// operation that is already finished; in Unity the request runs in the background and finishes
    /// on a later frame.
    /// </summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient s_Client = new HttpClient();

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri) =>
            new UnityWebRequest { url = uri, method = "GET", downloadHandler = new DownloadHandlerBuffer() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            result = Fetch();
            isDone = true;
            op.Complete();
            return op;
        }

        Result Fetch()
        {
            byte[] body;
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                    body = File.ReadAllBytes(uri.LocalPath);
                else
                {
                    using var request = new HttpRequestMessage(new HttpMethod(method), uri);
                    using HttpResponseMessage response = s_Client.Send(request);
                    using var stream = new MemoryStream();
                    response.Content.ReadAsStream().CopyTo(stream);
                    body = stream.ToArray();
                    responseCode = (long)response.StatusCode;
                    if (responseCode >= 400)
                    {
                        downloadHandler?.Receive(body);
                        error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                        return Result.ProtocolError;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UnauthorizedAccessException || e is UriFormatException || e is TaskCanceledException)
            {
                error = e is TaskCanceledException ? "Request timeout"
                    : e.InnerException is SocketException s && s.SocketErrorCode == SocketError.HostNotFound ? "Cannot resolve destination host"
                    : e is UriFormatException ? "Malformed URL"
                    : "Cannot connect to destination host";
                return Result.ConnectionError;
            }
            downloadHandler?.Receive(body);
            return Result.Success;
        }

        /// <summary>
        /// Frees nothing, unlike Unity's Dispose, which releases the request's native memory and
        /// its handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
