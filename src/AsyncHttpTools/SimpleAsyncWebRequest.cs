using System;
using System.IO;
using System.Net;
using System.Text;
using Alvolix;

namespace AsyncHttpTools
{
    /// <summary>
    /// A form post whose reply the caller waits for; Cancel, called from another thread, aborts it.
    /// </summary>
    public class SimpleAsyncWebRequest
    {
        private HttpWebRequest request;

        /// <summary>
        /// Posts data (a url-encoded form) to url. True when the server answered; data then holds
        /// the reply.
        /// </summary>
        public bool Post(string url, ref string data)
        {
            try
            {
                byte[] body = Encoding.ASCII.GetBytes(data);
                request = CreateRequest(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
                using (HttpWebResponse res = (HttpWebResponse)request.GetResponse())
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

        public void Cancel()
        {
            HttpWebRequest r = request;
            if (r != null)
                r.Abort();
        }

        /// <summary>
        /// A request through the connection the user set up (G.Http: direct, proxy, timeout).
        /// </summary>
        internal static HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = G.Http.CreateRequest(url);
            req.UserAgent = string.Format("ELVONIA ({0}  {1} {2})", G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
            req.ReadWriteTimeout = G.Http.Timeout;
            return req;
        }
    }
}
