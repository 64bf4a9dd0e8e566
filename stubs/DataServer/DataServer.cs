// Stand-in for the program's data server (not available here): an HTTP server on 127.0.0.1 that
// answers the scripts the client posts to from a data folder of its own, decrypting what the client
// encrypts with the client's key string (Alvolix.Utils.Crypto: AES-256-CBC keyed by its SHA-256).
//
// Usage: mono DataServer.exe <datafolder> [port]   (port 8765 by default). The data folder holds:
//   users.txt                 a user a line: name<TAB>password[<TAB>agentid]
//   editions.xml              <editions><edition>..<primarydb>db</primarydb>..</edition></editions>
//   server.txt                name=value lines: errorlevel, logemail, systemmessage, warningmessage
//   upgrades/versions.txt     program modules, a line each: file=version,localfolder,type,remotefolder
//   upgrades/<remotefolder>/<file>.lzma   a module, LZMA-packed
//   history/<db>.lzma         a history database, LZMA-packed, with its MD5 in history/<db>.md5
//                             (hex; computed when there is none)
//   ngz/<db>/<db>.<item>.<yyyymmdd>.<edition>[.<editionid>].ngz   data updates to a database
// and the server writes: hwkeys/<user>.txt (the hardware keys he logged on from, no more than his
// licences), logons.txt (a line per log-on and log-off), logs/ (logs sent in, <user>.<date>.<n>.zip
// with the other form fields in .txt).
// Files are served (with Range) only once a list has offered them: history databases under
// taipanhistory/<group>/<name>, updates under ngz/<db>/<name>.
// Subscriptions are kept in memory and set only by a test's own call to Subscribe, in the test's
// process; started from the command line the server gives nobody a subscription and reads none
// from files. A user without one, or with every package expired, has none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Script = System.Func<System.Net.HttpListenerRequest, byte[], byte[]>;

namespace DataServer
{
    public class Server
    {
        // The key string the client encrypts with (a placeholder, like the client's).
        const string CryptoKey = "CRYPTO_KEY_PLACEHOLDER";

        readonly string data;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Script> scripts;
        // Files a list has offered, by the name they are fetched under.
        readonly Dictionary<string, string> offered = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Subscriptions by user, as the program serializes them (SubscriptionClass).
        readonly Dictionary<string, string> subscriptions = new Dictionary<string, string>();

        public Server(string dataFolder, int port)
        {
            data = Path.GetFullPath(dataFolder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            // By script name, under whatever folder the server url names (e.g. /datafeed/).
            scripts = new Dictionary<string, Script>(StringComparer.OrdinalIgnoreCase)
            {
                { "elvonia.logon.php", Logon },
                { "elvonia.logoff.php", Logoff },
                { "getupgradefiles4.php", UpgradeFiles },
                { "elvonia.historydownloads.php", HistoryDownloads },
                { "getngzfilelist.php", NgzFileList },
                { "logproblem2.php", LogProblem },
                { "logproblemSWS.php", LogProblem },
                { "logproblemBC.php", LogProblem },
            };
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 1 ? int.Parse(args[1]) : 8765;
            new Server(args[0], port).Start();
            Console.WriteLine("Data server on http://127.0.0.1:{0}/ serving {1}", port, Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        // Gives the user the subscription (SubscriptionClass XML); for tests only.
        public void Subscribe(string user, string subscriptionXml)
        {
            lock (this)
                subscriptions[user] = subscriptionXml;
        }

        public void Stop()
        {
            listener.Close();
        }

        void Handle(HttpListenerContext ctx)
        {
            HttpListenerResponse res = ctx.Response;
            try
            {
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                Script script;
                string name = Path.GetFileName(ctx.Request.Url.AbsolutePath), file;
                bool isFile;
                lock (this)
                    isFile = offered.TryGetValue(name, out file);
                if (scripts.TryGetValue(name, out script))
                {
                    byte[] reply;
                    lock (this)
                        reply = script(ctx.Request, body.ToArray());
                    res.ContentLength64 = reply.Length;
                    res.OutputStream.Write(reply, 0, reply.Length);
                }
                else if (isFile)
                    Serve(ctx.Request, res, File.ReadAllBytes(file));
                else
                    res.StatusCode = 404;
                res.Close();
            }
            catch (Exception e)
            {
                // A client that drops the connection (a cancelled download) ends this request only;
                // its headers may be sent already.
                Console.Error.WriteLine(e);
                try
                {
                    res.StatusCode = 500;
                    res.Close();
                }
                catch (Exception)
                {
                    res.Abort();
                }
            }
        }

        // userdetails: the encrypted form username, password, hwkey, machid, agentid, ... (LogonClass).
        // Reply: <auth><status>ok|badlogin|nosubscription|badhwkey</status>, and with ok
        // <info>..</info>, the user's <SubscriptionClass> and <editions>.
        byte[] Logon(HttpListenerRequest req, byte[] body)
        {
            Dictionary<string, string> u = UserDetails(body, "userdetails");
            string user = Field(u, "username");
            string[] account = Account(user);
            XElement auth = new XElement("auth");
            string status = "ok";
            if (!PasswordOk(u))
                status = "badlogin";
            else
            {
                XElement sub = Subscription(user);
                List<string> dbs = Dbs(sub);
                int licences = sub.Descendants("Licences").Select(l => (int)l).DefaultIfEmpty(1).Max();
                if (dbs.Count == 0)
                    status = "nosubscription";
                else if (!HwKeyAllowed(user, Field(u, "hwkey"), licences))
                    status = "badhwkey";
                else
                {
                    Dictionary<string, string> cfg = NameValues(Lines("server.txt"));
                    string versions = string.Join("\n", Versions());
                    string edFile = Path.Combine(data, "editions.xml");
                    IEnumerable<XElement> editions = File.Exists(edFile) ? XElement.Load(edFile).Elements("edition") : new XElement[0];
                    auth.Add(new XElement("info",
                            new XElement("agentid", account.Length > 2 ? account[2] : Field(u, "agentid")),
                            new XElement("validupdatedbs", string.Join(",", dbs)),
                            new XElement("allowupgrade", versions.Length > 0 ? 1 : 0),
                            new XElement("programversions", versions),
                            new[] { "errorlevel", "logemail", "systemmessage", "warningmessage" }.Select(n => new XElement(n, Field(cfg, n)))),
                        sub,
                        new XElement("editions", editions.Where(e => dbs.Contains((string)e.Element("primarydb")))));
                }
            }
            auth.AddFirst(new XElement("status", status));
            Record("logon", user, status, u);
            return Encoding.UTF8.GetBytes(auth.ToString());
        }

        // userdetails as for the log-on; the reply is OK for a known user.
        byte[] Logoff(HttpListenerRequest req, byte[] body)
        {
            Dictionary<string, string> u = UserDetails(body, "userdetails");
            bool known = Account(Field(u, "username")) != null;
            Record("logoff", Field(u, "username"), known ? "ok" : "unknown", u);
            return Encoding.ASCII.GetBytes(known ? "OK" : "ERROR");
        }

        // filedetails: encrypted "downloadupgradefiles=<remotefolder>/<file>.lzma,..." (UpgradeProcs).
        // Reply: int32 count; per file a byte name length, the name in 60 chars, int32 size; then
        // per file its MD5 (16 bytes) and its bytes. Only modules in versions.txt are served.
        byte[] UpgradeFiles(HttpListenerRequest req, byte[] body)
        {
            string up = Path.Combine(data, "upgrades");
            HashSet<string> offered = new HashSet<string>(Versions().Select(l => l.Split('=')[1].Split(',')[3] + "/" + l.Split('=')[0] + ".lzma"));
            List<string> files = Field(UserDetails(body, "filedetails"), "downloadupgradefiles").Split(',')
                .Where(f => offered.Contains(f) && File.Exists(Path.Combine(up, f))).ToList();
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.ASCII);
            w.Write(files.Count);
            foreach (string f in files)
            {
                string name = Path.GetFileName(f);
                w.Write((byte)name.Length);
                w.Write(name.PadRight(60, '\0').ToCharArray());
                w.Write((int)new FileInfo(Path.Combine(up, f)).Length);
            }
            foreach (string f in files)
            {
                byte[] b = File.ReadAllBytes(Path.Combine(up, f));
                using (MD5 md5 = MD5.Create())
                    w.Write(md5.ComputeHash(b));
                w.Write(b);
            }
            w.Flush();
            return ms.ToArray();
        }

        // userdetails: encrypted username, password (DownloadNewDBProcs, DownloadNewDBAsync). Reply:
        // <historydownloads><cloudserverhistoryurlprefixes/><files><file><filename>, a file for each
        // database in history/ that the user's subscription allows, and core with any:
        // <db>.<yyyymmdd>.<size>.<md5>.lzma, core.<yyyymmdd>.<md5>.lzma. No cloud servers: the
        // client fetches them from taipanhistory/<group>/<filename> on the server urls.
        byte[] HistoryDownloads(HttpListenerRequest req, byte[] body)
        {
            Dictionary<string, string> u = UserDetails(body, "userdetails");
            List<string> dbs = PasswordOk(u) ? Dbs(Subscription(Field(u, "username"))) : new List<string>();
            XElement files = new XElement("files");
            foreach (string db in dbs.Concat(dbs.Count > 0 ? new[] { "core" } : new string[0]))
            {
                FileInfo fi = new FileInfo(Path.Combine(data, "history", db + ".lzma"));
                if (!fi.Exists)
                    continue;
                string md5File = Path.ChangeExtension(fi.FullName, ".md5");
                string md5 = File.Exists(md5File) ? File.ReadAllText(md5File).Trim() : Md5Hex(fi.FullName);
                string name = db == "core" ? string.Format("core.{0:yyyyMMdd}.{1}.lzma", fi.LastWriteTime, md5)
                    : string.Format("{0}.{1:yyyyMMdd}.{2}.{3}.lzma", db, fi.LastWriteTime, fi.Length, md5);
                offered[name] = fi.FullName;
                files.Add(new XElement("file", new XElement("filename", name)));
            }
            return Encoding.UTF8.GetBytes(new XElement("historydownloads", new XElement("cloudserverhistoryurlprefixes", ""), files).ToString());
        }

        // filedetails: encrypted username, machid, Volid, agendid, machname, then <db>.<item>=<edition>
        // for each database the client holds, and excludefiles="<name>",... (taipanNgzDistrib04).
        // Reply: <ngzfilelist><cloudserverurlprefixes> this server's ngz/ folder, <files><file>
        // <filename/><md5/><filesize/>: the updates in ngz/ to databases the user's subscription
        // allows and the client holds, newer than the client's edition of their item (editions are
        // yyyymmdd.nnnn: an update's date and edition), not excluded.
        byte[] NgzFileList(HttpListenerRequest req, byte[] body)
        {
            Dictionary<string, string> f = UserDetails(body, "filedetails");
            string user = Field(f, "username");
            List<string> dbs = Account(user) != null ? Dbs(Subscription(user)) : new List<string>();
            string[] exclude = Field(f, "excludefiles").Split(',').Select(x => x.Trim('"')).ToArray();
            XElement files = new XElement("files");
            string dir = Path.Combine(data, "ngz");
            foreach (string fn in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.ngz", SearchOption.AllDirectories) : new string[0])
            {
                string name = Path.GetFileName(fn).ToLower();
                string[] p = name.Split('.');
                string held;
                if (p.Length < 5 || !dbs.Contains(p[0]) || exclude.Contains(name) || !f.Keys.Any(k => k.StartsWith(p[0] + "."))
                    || f.TryGetValue(p[0] + "." + p[1], out held) && decimal.Parse(held, CultureInfo.InvariantCulture) >= decimal.Parse(p[2]) + int.Parse(p[3]) / 10000m)
                    continue;
                offered[name] = fn;
                files.Add(new XElement("file", new XElement("filename", name), new XElement("md5", Md5Hex(fn)), new XElement("filesize", new FileInfo(fn).Length)));
            }
            string prefix = req.Url.GetLeftPart(UriPartial.Path);
            return Encoding.UTF8.GetBytes(new XElement("ngzfilelist",
                new XElement("cloudserverurlprefixes", prefix.Substring(0, prefix.LastIndexOf('/') + 1) + "ngz/"), files).ToString());
        }

        // An offered file, whole or the bytes a Range header asks for.
        static void Serve(HttpListenerRequest req, HttpListenerResponse res, byte[] b)
        {
            long from = 0, to = b.Length - 1;
            Match m = Regex.Match(req.Headers["Range"] ?? "", @"bytes=(\d+)-(\d*)");
            if (m.Success)
            {
                from = long.Parse(m.Groups[1].Value);
                if (m.Groups[2].Value != "")
                    to = Math.Min(to, long.Parse(m.Groups[2].Value));
                res.AddHeader("Content-Range", from > to ? "bytes */" + b.Length : string.Format("bytes {0}-{1}/{2}", from, to, b.Length));
                res.StatusCode = from > to ? 416 : 206;
                if (from > to)
                    return;
            }
            res.AddHeader("Accept-Ranges", "bytes");
            res.ContentLength64 = to - from + 1;
            if (req.HttpMethod != "HEAD")
                res.OutputStream.Write(b, (int)from, (int)(to - from + 1));
        }

        // SendLog's multipart form: un, agentid, date, subject, MAX_FILE_SIZE, ZIP_FILE_SIZE, logemail
        // and the zipped log as "log".
        byte[] LogProblem(HttpListenerRequest req, byte[] body)
        {
            Dictionary<string, byte[]> parts = Multipart(req.ContentType, body);
            Dictionary<string, string> text = parts.Where(p => p.Key != "log").ToDictionary(p => p.Key, p => Encoding.ASCII.GetString(p.Value));
            byte[] log;
            int max;
            if (!parts.TryGetValue("log", out log) || Field(text, "ZIP_FILE_SIZE") != log.Length.ToString()
                || !int.TryParse(Field(text, "MAX_FILE_SIZE"), out max) || log.Length > max)
                return Encoding.ASCII.GetBytes("ERROR");
            string dir = Path.Combine(data, "logs");
            Directory.CreateDirectory(dir);
            string stem = Path.Combine(dir, Regex.Replace(Field(text, "un") + "." + Field(text, "date"), "[^A-Za-z0-9_.@-]", "_") + ".");
            int n = 1;
            while (File.Exists(stem + n + ".zip"))
                n++;
            File.WriteAllBytes(stem + n + ".zip", log);
            text["script"] = Path.GetFileName(req.Url.AbsolutePath);
            File.WriteAllLines(stem + n + ".txt", text.Select(p => p.Key + "=" + p.Value));
            return Encoding.ASCII.GetBytes("OK");
        }

        string[] Account(string user)
        {
            return Lines("users.txt").Select(l => l.Split('\t')).FirstOrDefault(a => a.Length > 1 && a[0] == user && user != "");
        }

        bool PasswordOk(Dictionary<string, string> u)
        {
            string[] account = Account(Field(u, "username"));
            return account != null && account[1] == Field(u, "password");
        }

        static List<string> Dbs(XElement sub)
        {
            return sub.Descendants("DbClass").Select(d => (string)d.Element("Name")).Distinct().ToList();
        }

        static string Md5Hex(string file)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLower();
        }

        // The user's subscription without its expired packages.
        XElement Subscription(string user)
        {
            string xml;
            XElement sub = subscriptions.TryGetValue(user, out xml) ? XElement.Parse(xml) : new XElement("SubscriptionClass", new XElement("Packages"));
            sub.Descendants("PackageClass")
                .Where(p => XmlConvert.ToDateTime((string)p.Element("Expiry") ?? "0001-01-01", XmlDateTimeSerializationMode.RoundtripKind).Date < DateTime.Today)
                .Remove();
            return sub;
        }

        // A new hardware key is taken on while the user has fewer than his licences.
        bool HwKeyAllowed(string user, string hwkey, int licences)
        {
            string[] keys = Lines("hwkeys/" + user + ".txt");
            if (keys.Contains(hwkey))
                return true;
            if (keys.Length >= licences)
                return false;
            Directory.CreateDirectory(Path.Combine(data, "hwkeys"));
            File.AppendAllText(Path.Combine(data, "hwkeys", user + ".txt"), hwkey + "\n");
            return true;
        }

        IEnumerable<string> Versions()
        {
            return Lines("upgrades/versions.txt").Select(l => l.Trim()).Where(l => l.IndexOf('=') > 0 && l.Split('=')[1].Split(',').Length >= 4).ToList();
        }

        string[] Lines(string file)
        {
            string fn = Path.Combine(data, file);
            return File.Exists(fn) ? File.ReadAllLines(fn) : new string[0];
        }

        void Record(string what, string user, string status, Dictionary<string, string> u)
        {
            File.AppendAllText(Path.Combine(data, "logons.txt"), string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}\n", DateTime.Now, what, user, status,
                string.Join("&", u.Where(p => p.Key != "password").Select(p => p.Key + "=" + p.Value))));
        }

        // The form field holds Base64 of IV and cipher text; the plain text is itself a form.
        static Dictionary<string, string> UserDetails(byte[] body, string field)
        {
            byte[] all = Convert.FromBase64String(Field(Form(Encoding.ASCII.GetString(body)), field).Replace(' ', '+'));
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(CryptoKey));
                aes.IV = all.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16);
                return Form(Encoding.UTF8.GetString(plain));
            }
        }

        static Dictionary<string, string> Form(string s)
        {
            return NameValues(s.Split('&')).ToDictionary(p => p.Key, p => WebUtility.UrlDecode(p.Value));
        }

        static Dictionary<string, string> NameValues(IEnumerable<string> items)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string p in items.Where(p => p.IndexOf('=') > 0))
                d[p.Substring(0, p.IndexOf('='))] = p.Substring(p.IndexOf('=') + 1);
            return d;
        }

        static string Field(Dictionary<string, string> d, string name)
        {
            string v;
            return d.TryGetValue(name, out v) ? v : "";
        }

        // Parts by name; each value runs from the blank line after its headers to the CRLF before
        // the next delimiter.
        static Dictionary<string, byte[]> Multipart(string contentType, byte[] body)
        {
            Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
            byte[] delim = Encoding.ASCII.GetBytes("--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"'));
            byte[] blank = Encoding.ASCII.GetBytes("\r\n\r\n");
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int next = IndexOf(body, delim, pos + delim.Length);
                int head = IndexOf(body, blank, pos);
                if (next < 0 || head < 0 || head > next)
                    break;
                string headers = Encoding.ASCII.GetString(body, pos, head - pos);
                string name = Regex.Match(headers, "[; ]name=\"([^\"]*)\"").Groups[1].Value;
                parts[name] = body.Skip(head + 4).Take(next - 2 - (head + 4)).ToArray();
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j])
                    j++;
                if (j == needle.Length)
                    return i;
            }
            return -1;
        }
    }
}
