/*
 * Downloads data files over HTTP, using server addresses and proxy, timeout and async settings
 * that the constructor loads from stored settings and that SaveSettings writes back. FetchNgzFiles
 * and FetchNgdblFiles POST a request and read a single binary reply: a file count, a name/size
 * table, then for each file an MD5 digest followed by its bytes. Each file is written to
 * tempfile.bin under NgzPth, checked, and moved into place. GetFileUsingCascading retries across
 * servers in cascadeOrder and asks the user whether to continue, while GetCloudFileUsingCascading
 * tries a list of base URLs and checks each result against a known digest. Progress bar updates,
 * DoEvents and callback calls keep the window updated during these blocking downloads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Alvolix.Utils;
using Alvolix.Utils.MessageBoxExLib;

namespace Alvolix
{
    public class ELVONIAHttp : NgHttp
    {
        /// <summary>
        /// Reads each setting by name with the second argument as the fallback. ServerUrls slots 1
        /// to 4 are filled here, and AccessType, Timeout and UseAynch fall back to their current
        /// values.
        /// </summary>
        public ELVONIAHttp()
        {
            CurrentSvrNr = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("Server", 1);
            ServerUrls[1] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.01", "http://feed1.example/datafeed/");
            ServerUrls[2] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.02", "http://feed2.example/datafeed/");
            ServerUrls[3] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.03", "http://feed3.example/datafeed/");
            ServerUrls[4] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.04", "http://feed1.example/datafeed/");

            AccessType = (AccessTypes)ElvoniaRegFuncs.ReadElvoniaTradApps("AccessType", AccessType);
            ProxyServerURI = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyURI", "");
            ProxyPort = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyPort", 8888);
            ProxyUsername = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyUsername", "");
            ProxyPassword = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyPassword", "");
            ProxyDomain = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyDomain", "");
            Timeout = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("TimeOut", Timeout);
            // SaveSettings stores this flag as an integer, so Convert.ToBoolean turns a stored 0
            // or 1 back into false or true.
            UseAynch = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("aSynch", UseAynch));
        }

        /// <summary>
        /// Writes back the same names the constructor reads, except the four server URLs, which are
        /// never written here. AccessType and UseAynch are stored as integers.
        /// </summary>
        public override void SaveSettings()
        {
            ElvoniaRegFuncs.WriteElvoniaTradApps("AccessType", (int)AccessType);
            ElvoniaRegFuncs.WriteElvoniaTradApps("TimeOut", Timeout);
            ElvoniaRegFuncs.WriteElvoniaTradApps("aSynch", Convert.ToInt32(UseAynch));

            ElvoniaRegFuncs.WriteElvoniaTradApps("Server", CurrentSvrNr);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ProxyURI", ProxyServerURI);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ProxyPort", ProxyPort);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ProxyUsername", ProxyUsername);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ProxyPassword", ProxyPassword);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ProxyDomain", ProxyDomain);
        }
       
        /// <summary>
        /// Returns false if the request itself fails. Otherwise it returns true unless some file
        /// fails its digest or folder check. Exceptions raised while reading the body propagate to
        /// the caller after the streams are closed.
        /// </summary>
        public bool FetchNgzFiles(int SvrNr, string script, string postdata)
        {
            // SvrNr indexes ServerUrls directly, and the constructor fills slots 1 to 4.
            string url = string.Format("{0}{1}", ServerUrls[SvrNr], script);

            byte[] md51 = new byte[NgUtils.MD5_DIGEST_LENGTH];
            byte[] md52 = new byte[NgUtils.MD5_DIGEST_LENGTH];

            int size = 0;
            int nbfiles = -1;
            bool downLoadOK = true;

            // Post data is ASCII-encoded, one byte per character, so ContentLength equals the
            // string length.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] postdataBytes = encoding.GetBytes(postdata);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.KeepAlive = false;
            // A proxy is used only when Proxy is selected and a URI is set. Direct clears the
            // proxy, and any other AccessType leaves the request's default proxy in place.
            if ((AccessType == AccessTypes.Proxy) && (ProxyServerURI != ""))
            {
                // The second argument makes local addresses bypass the proxy. Credentials are
                // attached only when both user name and password are non-empty, with ProxyDomain
                // as the domain.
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
            req.Method = "POST";
            req.UserAgent = string.Format("ELVONIA4 ({0}  {1} {2} FetchNgzFiles)", G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = postdataBytes.Length;
            Stream myStream = req.GetRequestStream();
            myStream.Write(postdataBytes, 0, postdataBytes.Length);
            myStream.Close();

            StringList flist = new StringList();
            // Every file is first written to this one temporary path, so files are handled
            // strictly one at a time and the temp file is replaced for each one.
            string pn = G.Cfg.NgzPth + "tempfile.bin";
            HttpWebResponse res = null;
            try
            {
                int m = System.Net.ServicePointManager.DefaultConnectionLimit;
                // A failed request, including a non-success HTTP status (which GetResponse raises
                // as a WebException), is logged and reported as false.
                res = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception e)
            {
                if (res != null)
                    res.Close();
                G.Cfg.AddLogLine("Web Exception (FetchNgzFiles)");
                G.Cfg.AddLogLine(e.Message);
                return false;
            }

            if (res == null)
                return false;

            Stream resStream = res.GetResponseStream();
            // Header fields, names and digests are read through this reader, while file bodies are
            // read from resStream directly. Both consume the same stream in the order the server
            // wrote it.
            BinaryReader stream = new BinaryReader(resStream);
            try
            {
                // A count of zero or less skips all downloading, and the method returns true.
                nbfiles = stream.ReadInt32();
                if (nbfiles > 0)
                {
                    for (int i = 1; i <= nbfiles; i++)
                    {
                        // Each name is a fixed 60-character field preceded by its real length. The
                        // builder is cut to that length, so a length byte of 12 keeps the first 12
                        // characters and drops the padding.
                        byte length = stream.ReadByte();
                        Char[] ch = new Char[60];
                        ch = stream.ReadChars(60);
                        StringBuilder bc = new StringBuilder();
                        bc.Insert(0, ch);
                        bc.Length = length;
                        string name = bc.ToString();
                        int fsize = stream.ReadInt32();
                        flist.Add(name, fsize);
                        // size totals all listed file sizes and is the denominator for the
                        // progress percentage.
                        size += fsize;
                    }
                    if (flist.Count > 0)
                    {
                        if (G.Cfg.NgCallbackProc != null)
                            G.Cfg.NgCallbackProc(CallbackFlag.DownloadDataUpdateStarted, 0, 0, "", false);
                        G.Cfg.UpdatePB(0, 101);
                        G.Cfg.UpdatePB(0, 0);
                        Application.DoEvents();
                        DateTime startTime = DateTime.Now;

                        int downLoaded = 0;
                        for (int i = 0; i < flist.Count; i++)
                        {
                            if (G.Cfg.NgCallbackProc != null)
                                G.Cfg.NgCallbackProc(CallbackFlag.DownloadFileName, 1, 0, flist.GetStr(i), false);
                            // The server-supplied name is appended to NgzPth, and IsInDataFolder
                            // checks the result before the temp file is moved there.
                            string name = G.Cfg.NgzPth + flist.GetStr(i);
                            int fsize = (int)flist.GetObj(i);
                            // downLoaded is raised before the file's bytes arrive, so progress
                            // shows the end percentage of the current file. For example, with
                            // files of 100 and 300 bytes, the first reports 25 and the second 100.
                            downLoaded += fsize;
                            // Each file's digest immediately precedes its bytes in the stream, so
                            // this read must happen before the body loop.
                            md51 = stream.ReadBytes(NgUtils.MD5_DIGEST_LENGTH);
                            if (File.Exists(pn))
                                File.Delete(pn);
                            FileStream fs = new FileStream(pn, FileMode.Create);
                            try
                            {
                                byte[] buffer = new byte[32768];
                                int bytesLeftToRead = fsize;
                                // Reads at most 32768 bytes per call and never more than the
                                // file's remaining size, so the next file's digest is not
                                // consumed. A zero-byte read logs through the callback and stops
                                // this file early, leaving a short temp file for the digest check.
                                while (bytesLeftToRead > 0)
                                {
                                    int bytesToRead = Math.Min(bytesLeftToRead, 32768);
                                    int read = resStream.Read(buffer, 0, bytesToRead);
                                    if (read > 0)
                                    {
                                        fs.Write(buffer, 0, read);
                                    }
                                    else
                                    {
                                        if (G.Cfg.NgCallbackProc != null)
                                            G.Cfg.NgCallbackProc(CallbackFlag.WriteToLog, 1, 0, "0 byte error on downloading " + flist.GetStr(i), true);
                                        break;
                                    }
                                    bytesLeftToRead -= read;
                                    // Integer percentage: downLoaded 3000 of size 12000 reports
                                    // 25. DoEvents lets the window repaint while this synchronous
                                    // read runs.
                                    G.Cfg.UpdatePB(0, 100 * downLoaded / size);
                                    Application.DoEvents();
                                }
                            }
                            finally
                            {
                                fs.Close();
                            }
                            // The temp file is moved into place only when its digest matches the
                            // one sent and the target lies under NgzPth. Otherwise it is deleted
                            // and the overall result becomes false, but the remaining files are
                            // still read.
                            md52 = NgUtils.CalcMd5Digest(pn);
                            if (NgUtils.Md5Compare(md51, md52) && IsInDataFolder(G.Cfg.NgzPth, name))
                            {
                                // Any existing copy is deleted first because File.Move does not
                                // overwrite.
                                if (File.Exists(name))
                                    File.Delete(name);
                                File.Move(pn, name);
                            }
                            else
                            {
                                downLoadOK = false;
                                File.Delete(pn);
                            }
                        }
                        // Now update Network speed
                        TimeSpan ts = DateTime.Now.Subtract(startTime);
                        // Speed is stored only when more than 4096 bytes were listed, as total
                        // listed bytes per elapsed second rounded to a whole number. For example,
                        // 1,000,000 bytes in 4 seconds stores 250000.
                        if (size > 4096)
                        {
                            double speed = Math.Round(size / ts.TotalSeconds, 0);
                            ElvoniaRegFuncs.WriteElvoniaTradApps("DownloadSpeed", speed);
                        }
                        // End Network speed
                    }
                }
            }
            finally
            {
                // Closing in finally releases the connection even when a read throws; the
                // exception still reaches the caller.
                if (stream != null) stream.Close();
                if (resStream != null) resStream.Close();
                if (res != null) res.Close(); ;
            }
            G.Cfg.UpdatePB(0, 0);
            G.Cfg.UpdatePB(0, -1);
            Application.DoEvents();
            return downLoadOK;
        }

        /// <summary>
        /// Uses the same reply layout and temp-file handling as FetchNgzFiles but posts to
        /// getngdbfiles.php over HTTP 1.0. There is no catch around the request, so network and
        /// status errors are thrown to the caller, and no callbacks are sent and no speed is
        /// stored.
        /// </summary>
        public bool FetchNgdblFiles(int SvrNr, string postdata)
        {
            const int bufferSize = 32768;
            string url = string.Format("{0}getngdbfiles.php", ServerUrls[SvrNr]);

            byte[] md51 = new byte[NgUtils.MD5_DIGEST_LENGTH];
            byte[] md52 = new byte[NgUtils.MD5_DIGEST_LENGTH];

            int size = 0;

            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] postdataBytes = encoding.GetBytes(postdata);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.ProtocolVersion = HttpVersion.Version10;
            req.KeepAlive = false;
            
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
            
            req.Method = "POST";
            req.UserAgent = string.Format("ELVONIA4 ({0}  {1} {2} FetchNgdblFiles)", G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = postdataBytes.Length;
            Stream myStream = req.GetRequestStream();
            myStream.Write(postdataBytes, 0, postdataBytes.Length);
            myStream.Close();
            G.Cfg.UpdatePB(0, 101);
            G.Cfg.UpdatePB(0, 0);
            Application.DoEvents();
            StringList flist = new StringList();
            string pn = G.Cfg.NgzPth + "tempfile.bin";
            int m = System.Net.ServicePointManager.DefaultConnectionLimit;
            // A failed or non-success response throws out of the method from here.
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream resStream = res.GetResponseStream();
            BinaryReader stream = new BinaryReader(resStream);
            // A count of zero or less leaves flist empty, and the method returns true.
            int nbz = stream.ReadInt32();
            for (int i = 1; i <= nbz; i++)
            {
                byte length = stream.ReadByte();
                Char[] ch = new Char[60];
                ch = stream.ReadChars(60);
                StringBuilder bc = new StringBuilder();
                bc.Insert(0, ch);
                bc.Length = (int)length;
                string name = bc.ToString();
                int fsize = stream.ReadInt32();
                flist.Add(name, fsize);
                size += fsize;
            }
            bool downLoadOK = true;            
            if (flist.Count > 0)
            {
                int downLoaded = 0;
                for (int i = 0; i < flist.Count; i++)
                {
                    string name = G.Cfg.NgzPth + flist.GetStr(i);
                    int fsize = (int)flist.GetObj(i);
                    downLoaded += fsize;
                    // The digest precedes each file body, just as in FetchNgzFiles.
                    md51 = stream.ReadBytes(NgUtils.MD5_DIGEST_LENGTH);
                    if (File.Exists(pn))
                        File.Delete(pn);
                    FileStream fs = new FileStream(pn, FileMode.Create);
                    try
                    {
                        byte[] buffer = new byte[bufferSize];
                        int bytesLeftToRead = fsize;
                        while (bytesLeftToRead > 0)
                        {
                            int bytesToRead = Math.Min(bytesLeftToRead, bufferSize);
                            int read = resStream.Read(buffer, 0, bytesToRead);
                            // A zero-byte read stops this file without a log entry, and the digest
                            // check then decides whether the short file is kept.
                            if (read > 0) fs.Write(buffer, 0, read);
                            else break;
                            bytesLeftToRead -= read;
                            G.Cfg.UpdatePB(0, 100 * downLoaded / size);
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        fs.Close();
                    }
                    md52 = NgUtils.CalcMd5Digest(pn);
                    if (NgUtils.Md5Compare(md51, md52) && IsInDataFolder(G.Cfg.NgzPth, name))
                    {
                        if (File.Exists(name))
                            File.Delete(name);
                        // Any existing target is deleted first because MoveTo does not overwrite.
                        FileInfo fi = new FileInfo(pn);
                        fi.MoveTo(name);
                    }
                    else
                    {
                        File.Delete(pn);
                        downLoadOK = false;
                    }
                }
            }
            if (res != null) res.Close();
            G.Cfg.UpdatePB(0, 0);
            G.Cfg.UpdatePB(0, -1);
            Application.DoEvents();
            return downLoadOK;
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that the target starts with the base
        /// folder plus a trailing separator, compared case-insensitively, so a name that climbs out
        /// with .. is rejected. Appending x and taking the directory turns a base such as C:\data\
        /// into C:\data, and the separator is then added back. Any exception from a malformed path
        /// returns false.
        /// </summary>
        private static bool IsInDataFolder(string baseFolder, string path)
        {
            try
            {
                string root = Path.GetDirectoryName(Path.GetFullPath(baseFolder + "x"));
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overload that discards the list of servers tried.
        /// </summary>
        public bool GetFileUsingCascading(string fileName, string pn, string[] urls, ref ConfigELVONIA cfg)
        {
            string unused;
            return GetFileUsingCascading(fileName, pn, urls, out unused, ref cfg);
        }

        /// <summary>
        /// Cycles cascadeIndex through 1 to 4 and maps it through cascadeOrder to a server number,
        /// whose entry in urls plus fileName is fetched into pn with rawGetFile. urls is indexed by
        /// server number, so it must cover every number cascadeOrder yields. Returns true on the
        /// first success and false only when the user declines to continue.
        /// </summary>
        public bool GetFileUsingCascading(string fileName, string pn, string[] urls, out string serversTried, ref ConfigELVONIA cfg)
        {
            bool done = false;
            bool served = false;
            int error = 0;
            int cascadeIndex = 0;

            serversTried = "";

            while (!done)
            {
                cascadeIndex++;
                // error counts consecutive failures since the last prompt. After three failures it
                // reaches 3, which is above 2, and continueTrying is asked.
                error++;

                if (cascadeIndex > 4)
                    cascadeIndex = 1;

                int serverNr = cascadeOrder[cascadeIndex];

                // Builds a trail such as #1 #2 #3 for the caller to log.
                serversTried = serversTried + string.Format("#{0} ", serverNr);

                StringBuilder url = new StringBuilder(urls[serverNr]);
                url.Append(fileName);

                // Collapses the doubled segment that appears when the base URL ends in datafeed/
                // and fileName starts with datafeed.
                url.Replace("datafeed/datafeed", "datafeed");

                served = rawGetFile(url.ToString(), pn);
                Application.DoEvents();
                if (served)
                    break;
                else
                {
                    cfg.IncErrorCount(10, "File Download Fail", ConfigELVONIA.ELVONIAErrorType.Low);

                    if (error > 2)
                    {
                        // continueTrying returns false when ConfirmRetry is off, so without
                        // confirmation the loop ends after three failed attempts. A yes resets the
                        // count for three more.
                        if (!continueTrying())
                            done = true;
                        else
                            error = 0;
                    }
                }
            }
            return served;
        }


        /// <summary>
        /// Get file from Cloudfront, Edgecast or S1 - S4
        /// </summary>
        public String GetCloudFileUsingCascading(string dbName, string fileName, string pn, byte[] md51,
                                               List<string> urls, 
                                               ref ConfigELVONIA cfg)
        {
            // Holds the outcome of the last URL tried: ok once a download passes the MD5 check,
            // otherwise the last error text. An empty urls list returns init.
            string result = "init";

            // Base URLs are tried in list order, each as base + dbName/ + fileName, and the loop
            // stops at the first file whose digest equals md51.
            for (int urlIdx = 0; urlIdx < urls.Count; urlIdx++)
            {
                StringBuilder url = new StringBuilder(urls[urlIdx]);
                url.Append(dbName + "/" + fileName);
                string urlDescription = "";
                // This is to make a nice text description of where the download comes from that we can log to the user
                if (urls[urlIdx].Contains("edgecast"))
                {
                    urlDescription = "EdgeCast";
                }
                else if (urls[urlIdx].Contains("cloudfront"))
                {
                    urlDescription = "CloudFront";
                }
                else if (urls[urlIdx].Contains("feed1.example"))
                {
                    urlDescription = "S1";
                }
                else if (urls[urlIdx].Contains("feed2.example"))
                {
                    urlDescription = "S2";
                }
                else if (urls[urlIdx].Contains("feed3.example"))
                {
                    urlDescription = "S3";
                }
                else if (urls[urlIdx].Contains("feed4"))
                {
                    urlDescription = "S4";
                }
                else
                {
                    // For other hosts the label is the second-to-last dot-separated part. Parts a,
                    // host and org/data/ give host, and a URL with two or fewer parts gets an
                    // empty label.
                    string[] bits = urls[urlIdx].Split('.');
                    if (bits.Length > 2)
                    {
                        urlDescription = bits[bits.Length - 2];
                    }
                }
                // A failed attempt can leave a partial pn behind, and the next URL's fetch then
                // resumes from it instead of starting over.
                result = rawGetFile2(AddRandomNumberToUrl(url.ToString()), pn, ref cfg);

                if (result.Equals("ok"))
                {
                    // Now do md5 check
                    if (File.Exists(pn))
                    {
                        byte[] md5downloaded = NgUtils.CalcMd5Digest(pn);

                        if (NgUtils.Md5Compare(md51, md5downloaded))
                        {
                            cfg.AddMbLine(string.Format("Downloaded: {0}::{1}", urlDescription, fileName), true, false, true);
                            break;
                        }
                        else
                        {
                            //MD5 Did not compare
                            result = "Bad MD5";
                            // A mismatching file is deleted so the next URL starts a fresh
                            // download rather than resuming from bad data.
                            File.Delete(pn);

                            cfg.AddMbLine(string.Format("MD5 Error: {0}::{1}", urlDescription, fileName), true, false, true);
                        }

                    }
                    else
                    {
                        result = "File does not exist";
                        cfg.AddMbLine(string.Format("File did not exist: {0}::{1}", urlDescription, fileName), true, false, true);
                    }
                }
                else
                {
                    // Transfer failures go only to the log, while digest and missing-file outcomes
                    // are shown through AddMbLine.
                    cfg.AddLogLine(String.Format("Failed to download: {0}::{1}",urlDescription,fileName));
                }

            }
            return result;
        }
        

        /// <summary>
        /// Fetches url into pn and returns ok, an exception message, a status description, or
        /// General Catch. An existing pn of the full reported length counts as complete without
        /// reading the body. An existing file of any other length is appended to through a second,
        /// ranged request that starts at its current length.
        /// </summary>
        private String rawGetFile2(string url, string pn, ref ConfigELVONIA cfg)
        {
            int BUFFER_SIZE = 32768;

            string result = "initialised";

            FileStream requestData = null;
            int existingLen = 0;
            int current = 0;
            int totalBytesRead = 0;

            byte[] BufferRead = new byte[BUFFER_SIZE];

            DateTime startTime;
            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.ProtocolVersion = HttpVersion.Version10;
                request.UserAgent = string.Format("ELVONIA ({0}  {1} {2} FetchNgdblFile)", cfg.verStrLong, cfg.UserName, cfg.AgentID);

                request.ContentType = "application/x-www-form-urlencoded";
                request.KeepAlive = false;

                if ((AccessType == AccessTypes.Proxy) && (ProxyServerURI != ""))
                {
                    WebProxy prox = new WebProxy(ProxyServerURI + ":" + ProxyPort.ToString(), true);
                    if ((ProxyPassword != "") && (ProxyUsername != ""))
                    {
                        NetworkCredential nc = new NetworkCredential(ProxyUsername, ProxyPassword, ProxyDomain);
                        prox.Credentials = nc;
                    }
                    request.Proxy = prox;
                    request.KeepAlive = true;
                }
                else if (AccessType == AccessTypes.Direct)
                {
                    request.Proxy = null;
                }

                try
                {
                    int m = System.Net.ServicePointManager.DefaultConnectionLimit;
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (Exception e)
                {
                    // Errors from GetResponse, including non-success statuses raised as
                    // WebException, come back as the exception text. The finally block still runs.
                    return (e.Message);
                }

                // Only 200 and 206 are accepted; any other status returns its description.
                if ((response.StatusCode != HttpStatusCode.OK) && (response.StatusCode != HttpStatusCode.PartialContent))
                {
                    return (response.StatusDescription);
                }

                if (File.Exists(pn))
                // ELVONIA file exists already - resume
                {
                    FileInfo fi = new FileInfo(pn);
                    // Equal lengths count as complete with no body read. For example, an existing
                    // 5000-byte pn and a ContentLength of 5000 return ok straight away.
                    if (fi.Length == response.ContentLength)
                        result = "ok";
                    else
                    {
                        // see if partial data downloaded previously 
                        totalBytesRead = (int)fi.Length;
                        requestData = new FileStream(pn, FileMode.Append, FileAccess.Write);
                        requestData.Seek(0, SeekOrigin.End);

                        HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create(url);
                        request.ProtocolVersion = HttpVersion.Version10;
                        request2.UserAgent = string.Format("ELVONIA ({0}  {1} {2} FetchNgdblFile)", cfg.verStrLong, cfg.UserName, cfg.AgentID);

                        request2.ContentType = "application/x-www-form-urlencoded";
                        request2.KeepAlive = false;

                        if ((AccessType == AccessTypes.Proxy) && (ProxyServerURI != ""))
                        {
                            WebProxy prox1 = new WebProxy(ProxyServerURI + ":" + ProxyPort.ToString(), true);
                            if ((ProxyPassword != "") && (ProxyUsername != ""))
                            {
                                NetworkCredential nc = new NetworkCredential(ProxyUsername, ProxyPassword, ProxyDomain);
                                prox1.Credentials = nc;
                            }
                            request2.Proxy = prox1;
                            request2.KeepAlive = true;
                        }
                        else if (AccessType == AccessTypes.Direct)
                        {
                            request2.Proxy = null;
                        }


                        // Asks for the span from the current file length to ContentLength, for
                        // example 3000 to 5000 when 3000 of 5000 bytes are on disk.
                        request2.AddRange((int)fi.Length, (int)response.ContentLength);  // download from specific position

                        // The first response is closed before the ranged request is sent, and
                        // response then refers to the ranged reply.
                        response.Close();

                        response = (HttpWebResponse)request2.GetResponse();
                    }
                }
                else
                { // no ELVONIA data file - create new
                    requestData = new FileStream(pn, FileMode.Create, FileAccess.Write);
                }
                
                if (result != "ok")
                {
                    cfg.UpdatePB(0, 101);
                    // existingLen is the target total. For a full reply it is ContentLength. For a
                    // 206 reply it is the total after the slash in Content-Range, since
                    // ContentLength then covers only the remaining part; bytes 3000-4999/5000
                    // gives 5000.
                    existingLen = (int)response.ContentLength;
                    if (response.StatusCode == HttpStatusCode.PartialContent)
                    {
                        string[] keys = response.Headers.GetValues("content-range");
                        if (keys.Length > 0)
                        {
                            string input = keys[0];
                            string pattern = @"/";

                            string[] substrings = Regex.Split(input, pattern);
                            if (substrings.Length > 1)
                            {
                                // A total that is not a number makes this throw, and the method
                                // ends with General Catch.
                                existingLen = Convert.ToInt32(substrings[1]);
                            }
                        }
                    }


                    Stream streamResponse = response.GetResponseStream();

                    int read = 0;
                    startTime = System.DateTime.Now;
                    TimeSpan downLoadTimeSpan = TimeSpan.FromDays(1);
                  
                    // Copies until the file reaches the total or the stream ends. An early end
                    // still yields ok, and the MD5 check in GetCloudFileUsingCascading is what
                    // detects a short file.
                    while ((totalBytesRead < existingLen))
                    {
                        read = streamResponse.Read(BufferRead, 0, BUFFER_SIZE);
                        if (read <= 0)
                            break;
                        requestData.Write(BufferRead, 0, read);
                        totalBytesRead += read;
                        current += read;
                    }
                    streamResponse.Close();

                    streamResponse = null;
                    requestData.Close();
                    result = "ok";

                }
            }
            catch
            {
                // Any other exception, such as a file or stream error, is reported only as General
                // Catch. A partial pn stays in place for a later resume.
                result = "General Catch";
            }
            finally
            {
                if (response != null)
                    response.Close();

                if (requestData != null)
                    requestData.Close();

                if (request != null)
                    request.Abort();

                if (response != null)
                    response.Close();
            }

            return result;

        }

        /// <summary>
        /// Returns false at once when ConfirmRetry is off. Otherwise it shows a Yes/No box, passing
        /// 10000 and TimeoutResult.Yes along with the buttons, and only a Yes result continues
        /// retrying.
        /// </summary>
        public override bool continueTrying()
        {
            bool retval = false;

            if (ConfirmRetry)
            {
                string msg = "Could not download a required file.\n";
                msg += "This is most likely due to:\n";
                msg += "1. Congestion on the Internet; or\n";
                msg += "2. Loss of Internet connection part-way through the download.\n\n";
                msg += "Do you wish to retry the download immediately?";

                string title = "Internet Problem";

                retval = (NorMsgBoxEx.Show(msg, title,
                                           MessageBoxButtons.YesNo,
                                           MessageBoxExIcon.Exclamation,
                                           10000,
                                           TimeoutResult.Yes,
                                           true) == DialogResult.Yes);
            }
            return retval;
        }
    }  
}
