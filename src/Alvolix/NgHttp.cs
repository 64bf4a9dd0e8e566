using System;
using System.IO;
using System.Net;
using System.Text;
using Alvolix.Utils;

namespace Alvolix.Utils
{
    /// <summary>
    /// How requests reach the server. The values are stored in the registry as "AccessType" and
    /// match the proxy radio group on the settings page (0 no proxy, 1 auto detect, 2 manual).
    /// </summary>
    public enum AccessTypes { Direct, PreConfig, Proxy };
}

namespace Alvolix
{
    /// <summary>
    /// Server list, proxy settings and the plain GET/POST requests. Servers are numbered 1 to 4
    /// in ServerUrls.
    /// </summary>
    public class NgHttp
    {
        public string[] ServerUrls = new string[5];

        /// <summary>
        /// Server numbers to try in turn, starting at CurrentSvrNr and wrapping 4 to 1. Five
        /// entries, so that both 0-based and 1-based walks over four of them visit every server.
        /// </summary>
        public int[] cascadeOrder = new int[5];

        public AccessTypes AccessType = AccessTypes.PreConfig;
        public string ProxyServerURI = "";
        public int ProxyPort = 8888;
        public string ProxyUsername = "";
        public string ProxyPassword = "";
        public string ProxyDomain = "";

        /// <summary>
        /// Request timeout in milliseconds.
        /// </summary>
        public int Timeout = 15000;
        public bool UseAynch = false;

        /// <summary>
        /// Whether continueTrying asks the user before another round of servers.
        /// </summary>
        public bool ConfirmRetry = false;

        private int currentSvrNr;
        private Random rnd = new Random();

        public NgHttp()
        {
            CurrentSvrNr = 0;
        }

        /// <summary>
        /// The server tried first. 0 means none chosen yet; the cascade then starts at server 1.
        /// </summary>
        public int CurrentSvrNr
        {
            get { return currentSvrNr; }
            set
            {
                currentSvrNr = value;
                int first = ((value >= 1) && (value <= 4)) ? value : 1;
                for (int i = 0; i < cascadeOrder.Length; i++)
                    cascadeOrder[i] = (first - 1 + i) % 4 + 1;
            }
        }

        public virtual void SaveSettings()
        {
        }

        /// <summary>
        /// Asked after every server has failed; true starts another round.
        /// </summary>
        public virtual bool continueTrying()
        {
            return false;
        }

        /// <summary>
        /// Prefixes page with the url of server serverNr and returns that number. A number below 1
        /// gives the first server in cascadeOrder; one above 4 wraps round (5 is server 1).
        /// </summary>
        public int GetBestUrlForPage(ref string page, int serverNr)
        {
            if (serverNr < 1)
                serverNr = cascadeOrder[0];
            else if (serverNr > 4)
                serverNr = (serverNr - 1) % 4 + 1;
            page = ServerUrls[serverNr] + page;
            return serverNr;
        }

        /// <summary>
        /// Adds a random query parameter so that caches between here and the server pass the
        /// request on.
        /// </summary>
        public string AddRandomNumberToUrl(string url)
        {
            return string.Format("{0}{1}rnd={2}", url, url.Contains("?") ? "&" : "?", rnd.Next(1, int.MaxValue));
        }

        public bool rawGetString(string url, out string data)
        {
            data = "";
            try
            {
                HttpWebRequest req = CreateRequest(url);
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                {
                    data = sr.ReadToEnd();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads url into pn. A partial pn left by an earlier attempt is resumed: the rest is
        /// asked for with a Range header and appended.
        /// </summary>
        public bool rawGetFile(string url, string pn)
        {
            long offset = File.Exists(pn) ? new FileInfo(pn).Length : 0;
            try
            {
                HttpWebRequest req = CreateRequest(url);
                if (offset > 0)
                    req.AddRange(offset);
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                {
                    // A server that ignores the range sends the whole file, which then replaces pn.
                    bool append = res.StatusCode == HttpStatusCode.PartialContent;
                    long written;
                    using (Stream rs = res.GetResponseStream())
                    using (FileStream fs = new FileStream(pn, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
                    {
                        long start = fs.Length;
                        rs.CopyTo(fs);
                        written = fs.Length - start;
                    }
                    return (res.ContentLength < 0) || (written == res.ContentLength);
                }
            }
            catch (WebException e)
            {
                // 416 (range not satisfiable): pn is already as long as the file on the server, or longer. It is dropped so
                // that the next attempt fetches the file whole.
                HttpWebResponse res = e.Response as HttpWebResponse;
                if ((res != null) && (res.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable))
                    File.Delete(pn);
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts data to url and returns the reply text in response.
        /// </summary>
        public bool SendPostData(string url, string contentType, byte[] data, ref string response)
        {
            try
            {
                HttpWebRequest req = CreateRequest(url);
                req.Method = "POST";
                req.ContentType = contentType;
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                {
                    response = sr.ReadToEnd();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the form data in postdata to script on each server in cascadeOrder until one
        /// answers; postdata then holds the reply. After all four fail, continueTrying decides
        /// whether to go round again.
        /// </summary>
        public bool PostDataUsingCascading(string script, string[] urls, ref string postdata)
        {
            byte[] data = Encoding.ASCII.GetBytes(postdata);
            do
            {
                for (int i = 0; i < 4; i++)
                {
                    string response = "";
                    if (SendPostData(urls[cascadeOrder[i]] + script, "application/x-www-form-urlencoded", data, ref response))
                    {
                        postdata = response;
                        return true;
                    }
                }
            } while (continueTrying());
            return false;
        }

        internal HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.ProtocolVersion = HttpVersion.Version10;
            req.UserAgent = "Alvolix ELVONIALib.NET";
            req.Timeout = Timeout;
            req.KeepAlive = false;
            // PreConfig, and Proxy without a host, keep the system's default proxy.
            if ((AccessType == AccessTypes.Proxy) && (ProxyServerURI != ""))
            {
                WebProxy prox = new WebProxy(ProxyServerURI + ":" + ProxyPort.ToString(), true);
                if ((ProxyPassword != "") && (ProxyUsername != ""))
                    prox.Credentials = new NetworkCredential(ProxyUsername, ProxyPassword, ProxyDomain);
                req.Proxy = prox;
                req.KeepAlive = true;
            }
            else if (AccessType == AccessTypes.Direct)
            {
                req.Proxy = null;
            }
            return req;
        }
    }
}
