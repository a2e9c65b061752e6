// Stand-in for Unity's WWW: fetches a URL in the background. file:// URLs are read from disk; http://
// and https:// only on the loopback host (127.0.0.0/8, ::1, localhost), any other host gives an error.
// A coroutine that yields it waits until it is done.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IEnumerator, IDisposable
    {
        private static readonly HttpClient http = new HttpClient();

        private volatile bool done;
        private byte[] data;
        private string errorText;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch(url));
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return done; }
        }

        // null when the fetch succeeded (or is still running).
        public string error
        {
            get { return done ? errorText : null; }
        }

        public byte[] bytes
        {
            get { return done && data != null ? data : new byte[0]; }
        }

        // The body as UTF-8, a byte order mark dropped.
        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public void Dispose()
        {
            data = null;
        }

        // As a yield instruction: the coroutine goes on once the fetch is done.
        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return !done;
        }

        void IEnumerator.Reset()
        {
        }

        private async Task Fetch(string address)
        {
            try
            {
                Uri uri;
                if (address.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    // Any number of slashes after file: (callers write "file:///" before a rooted path).
                    string path = Uri.UnescapeDataString(address.Substring(5).TrimStart('/'));
                    if (!Path.IsPathRooted(path))
                    {
                        path = "/" + path;
                    }
                    if (File.Exists(path))
                    {
                        data = await File.ReadAllBytesAsync(path);
                    }
                    else
                    {
                        errorText = "Couldn't open file " + path;
                    }
                }
                else if (!Uri.TryCreate(address, UriKind.Absolute, out uri))
                {
                    errorText = "Malformed URL: " + address;
                }
                else if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    errorText = "Unsupported protocol: " + address;
                }
                else if (!IsLoopback(uri))
                {
                    errorText = "Cannot connect to destination host " + uri.Host;
                }
                else
                {
                    using (HttpResponseMessage response = await http.GetAsync(uri))
                    {
                        data = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorText = e.Message;
            }
            finally
            {
                done = true;
            }
        }

        private static bool IsLoopback(Uri uri)
        {
            IPAddress address;
            if (IPAddress.TryParse(uri.DnsSafeHost, out address))
            {
                return IPAddress.IsLoopback(address);
            }
            return string.Equals(uri.Host, "localhost", StringComparison.OrdinalIgnoreCase);
        }
    }
}
