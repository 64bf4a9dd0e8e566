using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Alvolix.Tests
{
    public class HttpTests
    {
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // The first server refuses; the post goes on to the next in the cascade and its body
        // arrives intact.
        [Fact]
        public void PostCascadesToTheNextServerWithItsBodyIntact()
        {
            int dead = FreePort();
            int live = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + live + "/");
            listener.Start();
            string received = null;
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                received = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] reply = System.Text.Encoding.ASCII.GetBytes("OK:" + ctx.Request.Url.AbsolutePath);
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            server.Start();

            NgHttp http = new NgHttp();
            http.AccessType = Utils.AccessTypes.Direct;
            http.ServerUrls[1] = "http://127.0.0.1:" + dead + "/";
            http.ServerUrls[2] = "http://127.0.0.1:" + live + "/";
            http.ServerUrls[3] = http.ServerUrls[1];
            http.ServerUrls[4] = http.ServerUrls[1];
            http.CurrentSvrNr = 1;
            string post = "user=a%20b&data=1%2B2";

            Assert.True(http.PostDataUsingCascading("getngzfilelist.php", http.ServerUrls, ref post));
            server.Join(5000);
            listener.Stop();
            Assert.Equal("user=a%20b&data=1%2B2", received);
            Assert.Equal("OK:/getngzfilelist.php", post);
        }
    }
}
