/*
 * Exercises the program's HTTP cascading against local HttpListener servers on loopback ports. One
 * test posts through a refused server to a live one and checks the body and the reply. The other
 * downloads an update from two mirrors whose copies differ only in content, and checks that the
 * MD5 picks the right copy. FreePort supplies the ports, Mirror starts servers that answer every
 * request, and each test stops its listeners when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Alvolix.Tests
{
    public class HttpTests
    {
        private static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped again at once, so
            // nothing listens there until a caller binds it.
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
            // Nothing is started on dead, so a connection to it is refused and the cascade has to
            // move on.
            int dead = FreePort();
            int live = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + live + "/");
            listener.Start();
            string received = null;
            // This server answers a single request: it keeps the body and replies OK: plus the
            // path it was asked for, so the reply shows which script reached it.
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
            // Slots 1, 3 and 4 all name the dead server, so slot 2 is the only one that can
            // answer, and CurrentSvrNr 1 makes the dead one the first tried.
            http.ServerUrls[3] = http.ServerUrls[1];
            http.ServerUrls[4] = http.ServerUrls[1];
            http.CurrentSvrNr = 1;
            string post = "user=a%20b&data=1%2B2";

            // post goes in by ref and comes back holding the server's reply, which the last assert
            // checks.
            Assert.True(http.PostDataUsingCascading("getngzfilelist.php", http.ServerUrls, ref post));
            server.Join(5000);
            listener.Stop();
            Assert.Equal("user=a%20b&data=1%2B2", received);
            Assert.Equal("OK:/getngzfilelist.php", post);
        }

        // The first mirror delivers the update at the right size but with other content: its copy
        // fails the MD5 check and is dropped, so the next mirror's copy is downloaded and taken.
        [Fact]
        public void UpdateFailingItsMd5IsTakenFromTheNextMirror()
        {
            TestEnv.Init();
            // Both bodies are 16 bytes and differ only in case, so a size check passes for either
            // and only the MD5 tells them apart.
            byte[] good = Encoding.ASCII.GetBytes("price_asx update"), bad = Encoding.ASCII.GetBytes("price_asx UPDATE");
            string first, second;
            HttpListener l1 = Mirror(bad, out first), l2 = Mirror(good, out second);
            string name = "price_asx.pricecurrent.20240102.0001.101530.ngz", pn = G.Cfg.NgzPth + name;
            // Any copy left from an earlier run is removed first, so only this download can make
            // the file.
            File.Delete(pn);
            ELVONIAHttp http = new ELVONIAHttp();
            http.AccessType = Utils.AccessTypes.Direct;
            string state;
            using (MD5 md5 = MD5.Create())
                state = http.GetCloudFileUsingCascading("price_asx", name, pn, md5.ComputeHash(good), new List<string> { first, second }, ref G.Cfg);
            l1.Stop();
            l2.Stop();

            Assert.Equal("ok", state);
            Assert.Equal(good, File.ReadAllBytes(pn));
            File.Delete(pn);
        }

        // A server that answers every request with body; url is its ngz/ folder.
        private static HttpListener Mirror(byte[] body, out string url)
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // GetContext throws once the listener is stopped, and the empty catch turns that into
            // the end of the loop; as a background thread it never holds the process open.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        // ContentLength64 is set so the client sees the body's size.
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            url = "http://127.0.0.1:" + port + "/ngz/";
            return listener;
        }
    }
}
