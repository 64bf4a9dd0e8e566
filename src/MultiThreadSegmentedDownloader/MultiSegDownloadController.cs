using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Alvolix.Utils;
using AsyncHttpTools;

namespace MultiThreadSegmentedDownloader
{
    /// <summary>
    /// Downloads one file over HTTP into ExpectedFileName, in Segments parts fetched at once with
    /// Range requests. What each part holds so far is kept in ExpectedFileName + ".resume", so a
    /// download started again with Resume carries on where the last one stopped. StartDownload
    /// returns at once; at the end Finished is raised with ErrorState Finished (the whole file is
    /// there and its MD5 is MD51), Cancelled (after Cancel; the file and .resume stay) or Failed.
    /// </summary>
    public class MultiSegDownloadController
    {
        public delegate void ProgressChangedEventHandler(int percent);
        public delegate void FinishedEventHandler(MultiSegDownloadController controller);
        public delegate void MessageEventHandler(string msg);

        public event ProgressChangedEventHandler ProgressChanged;
        public event FinishedEventHandler Finished;
        public event MessageEventHandler Message;

        /// <summary>Names the server in messages.</summary>
        public string FriendlyURL = "";
        /// <summary>The MD5 digest the downloaded file must have.</summary>
        public byte[] MD51;
        public string ExpectedFileName;
        /// <summary>Where the caller puts the file after the download (not used here).</summary>
        public string FinalDestinationFileName;
        public string DisplayDBName;
        public string CleanDBName;
        public int Segments = 1;
        public bool Resume;
        public DownloadState ErrorState = DownloadState.Failed;

        private readonly string url;
        private readonly object sync = new object();
        private readonly List<HttpWebRequest> requests = new List<HttpWebRequest>();
        private volatile bool cancelled;
        private long total;
        // Per part: its first and last byte, and how many of its bytes are written.
        private long[] first, last, done;
        private int percent = -1;

        public MultiSegDownloadController(string url, string fileName)
        {
            this.url = url;
            ExpectedFileName = fileName;
        }

        public void StartDownload()
        {
            new Thread(Run) { IsBackground = true, Name = "SegmentedDownload" }.Start();
        }

        /// <summary>
        /// Stops the parts being fetched; Finished follows with ErrorState Cancelled.
        /// </summary>
        public void Cancel()
        {
            lock (sync)
            {
                cancelled = true;
                foreach (HttpWebRequest r in requests)
                    r.Abort();
            }
        }

        private void Run()
        {
            ErrorState = DownloadState.Failed;
            try
            {
                HttpWebRequest head = SimpleAsyncWebRequest.CreateRequest(url);
                head.Method = "HEAD";
                lock (sync)
                    requests.Add(head);
                using (HttpWebResponse res = (HttpWebResponse)head.GetResponse())
                    total = res.ContentLength;

                bool resumed = Resume && LoadResume();
                if (!resumed)
                {
                    int segments = Math.Max(1, Segments);
                    long size = Math.Max(1, (total + segments - 1) / segments);
                    int n = (int)Math.Max(1, (total + size - 1) / size);
                    first = new long[n];
                    last = new long[n];
                    done = new long[n];
                    for (int i = 0; i < n; i++)
                    {
                        first[i] = i * size;
                        last[i] = Math.Min(total, (i + 1) * size) - 1;
                    }
                    using (FileStream fs = new FileStream(ExpectedFileName, FileMode.Create, FileAccess.Write))
                        fs.SetLength(total);
                    SaveResume();
                }
                SendMessage(string.Format("Downloading {0} from {1} in {2} parts{3}", Path.GetFileName(ExpectedFileName), FriendlyURL, first.Length, resumed ? " (resumed)" : ""));

                List<Thread> threads = new List<Thread>();
                for (int i = 0; i < first.Length; i++)
                {
                    if (first[i] + done[i] <= last[i])
                    {
                        Thread t = new Thread(Fetch) { IsBackground = true, Name = "SegmentedDownload" + i };
                        threads.Add(t);
                        t.Start(i);
                    }
                }
                foreach (Thread t in threads)
                    t.Join();
                lock (sync)
                    SaveResume();

                if (cancelled)
                    ErrorState = DownloadState.Cancelled;
                else if (Enumerable.Range(0, first.Length).Any(i => first[i] + done[i] <= last[i]))
                    SendMessage("Download incomplete: " + url);
                else if (MD51 != null && !NgUtils.Md5Compare(MD51, NgUtils.CalcMd5Digest(ExpectedFileName)))
                    SendMessage("MD5 mismatch on the download of " + url);
                else
                    ErrorState = DownloadState.Finished;
            }
            catch (Exception e)
            {
                if (cancelled)
                    ErrorState = DownloadState.Cancelled;
                else
                    SendMessage("Download of " + url + " failed: " + e.Message);
            }
            if (Finished != null)
                Finished(this);
        }

        private void Fetch(object part)
        {
            int i = (int)part;
            try
            {
                HttpWebRequest req = SimpleAsyncWebRequest.CreateRequest(url);
                req.ServicePoint.ConnectionLimit = Math.Max(req.ServicePoint.ConnectionLimit, Segments);
                req.AddRange(first[i] + done[i], last[i]);
                lock (sync)
                {
                    if (cancelled)
                        return;
                    requests.Add(req);
                }
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (Stream rs = res.GetResponseStream())
                using (FileStream fs = new FileStream(ExpectedFileName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    if (res.StatusCode != HttpStatusCode.PartialContent)
                        throw new WebException("the server sent no part of the file");
                    fs.Position = first[i] + done[i];
                    byte[] buffer = new byte[32768];
                    int read;
                    while (!cancelled && first[i] + done[i] <= last[i] && (read = rs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        read = (int)Math.Min(read, last[i] + 1 - first[i] - done[i]);
                        fs.Write(buffer, 0, read);
                        fs.Flush();
                        int p = -1;
                        lock (sync)
                        {
                            done[i] += read;
                            if (done.Sum() * 100 / total != percent)
                            {
                                p = percent = (int)(done.Sum() * 100 / total);
                                SaveResume();
                            }
                        }
                        // Raised outside the lock: a handler may wait on a thread that calls Cancel.
                        if (p >= 0 && ProgressChanged != null)
                            ProgressChanged(p);
                    }
                }
            }
            catch (Exception e)
            {
                if (!cancelled)
                    SendMessage(string.Format("Part {0} of {1} failed: {2}", i + 1, url, e.Message));
            }
        }

        /// <summary>
        /// .resume: the file's size, then a line per part: first byte, last byte, bytes written.
        /// </summary>
        private void SaveResume()
        {
            File.WriteAllLines(ExpectedFileName + ".resume", new[] { total.ToString() }
                .Concat(Enumerable.Range(0, first.Length).Select(i => first[i] + " " + last[i] + " " + done[i])));
        }

        /// <summary>
        /// Takes up the parts of an earlier download of this file, if its .resume and the file
        /// match the size the server gives.
        /// </summary>
        private bool LoadResume()
        {
            try
            {
                string[] lines = File.ReadAllLines(ExpectedFileName + ".resume");
                if (long.Parse(lines[0]) != total || new FileInfo(ExpectedFileName).Length != total || lines.Length < 2)
                    return false;
                long[][] parts = lines.Skip(1).Select(l => l.Split(' ').Select(long.Parse).ToArray()).ToArray();
                first = parts.Select(p => p[0]).ToArray();
                last = parts.Select(p => p[1]).ToArray();
                done = parts.Select(p => p[2]).ToArray();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void SendMessage(string msg)
        {
            if (Message != null)
                Message(msg);
        }
    }
}
