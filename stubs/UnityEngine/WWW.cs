// Stand-in for the Unity engine's legacy download class (UnityEngine.WWW): a real asynchronous HTTP GET. When the
// environment variable WWW_HOST is set (e.g. "127.0.0.1:8123"), the URL's scheme://host[:port] becomes http://<WWW_HOST>.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        volatile bool done;
        volatile float fraction;
        byte[] data = Array.Empty<byte>();
        string failure;

        public WWW(string url)
        {
            var host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host) && Uri.TryCreate(url, UriKind.Absolute, out var u)) url = "http://" + host + u.PathAndQuery;
            Task.Run(() => Download(url));
        }

        async Task Download(string url)
        {
            try
            {
                using var response = await http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                long? total = response.Content.Headers.ContentLength;
                using var stream = await response.Content.ReadAsStreamAsync();
                var ms = new MemoryStream();
                var buffer = new byte[81920];
                int n;
                while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, n);
                    if (total > 0) fraction = Math.Min(1f, (float)ms.Length / total.Value);
                }
                data = ms.ToArray();
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { failure = e.Message; }
            finally { fraction = 1f; done = true; }
        }

        public bool isDone => done;
        public float progress => done ? 1f : fraction;
        public string error => done ? failure : null;
        public byte[] bytes => done ? data : Array.Empty<byte>();
    }
}
