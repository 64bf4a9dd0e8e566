using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using Alvolix.Distribution;
using Pelsalia.Tools;
using Xunit;

namespace Alvolix.Tests
{
    /// <summary>
    /// The update run's data work against the data server stand-in, on a fresh data folder: history
    /// databases downloaded (single: DownloadNewDBProcs; parallel: DownloadNewDBAsync, as
    /// SegmentedType 0 picks) and decoded, then an .ngz update distributed into one of them. alice's
    /// package ASX allows price_asx and core_asx; the server also holds price_us.
    /// </summary>
    public class DownloadTests : ServerTestBase
    {
        private readonly string dataPth = Path.Combine(TestEnv.BasePath, "data-" + Guid.NewGuid().ToString("N"));
        private readonly string savedDataPth = G.Cfg.DataPth, savedSqlDbPth = G.Cfg.SqlDbPth;
        // Editions are yyyymmdd.nnnn: the history is yesterday's first edition, the update today's.
        private readonly string yesterday = DateTime.Today.AddDays(-1).ToString("yyyyMMdd") + ".0001", today = DateTime.Today.ToString("yyyyMMdd") + ".0001";
        private readonly string yesterdayDate = DateTime.Today.AddDays(-1).ToOADate().ToString(CultureInfo.InvariantCulture);
        private readonly string todayDate = DateTime.Today.ToOADate().ToString(CultureInfo.InvariantCulture);

        public DownloadTests()
        {
            Directory.CreateDirectory(Path.Combine(dataPth, "bin"));
            G.Cfg.DataPth = dataPth + "\\";
            G.Cfg.SqlDbPth = G.Cfg.DataPth + "bin\\";
            G.Cfg.MissingFiles = null;
            G.Cfg.PS.ValidHistoryDBs.Clear();
            G.Cfg.PS.ValidNgzDBs.Clear();
            ClearTemp();

            Subscribe(DateTime.Today.AddDays(30));
            File.WriteAllText(Path.Combine(data, "editions.xml"),
                "<editions><edition><id>101530</id><primarydb>price_asx</primarydb><type>EOD</type><tz>AUD</tz><time>18:30</time></edition></editions>");
            // core's post-updates each add a note to price_asx on every run, telling whether the user
            // holds package 7; the first also names price_us, which this user doesn't have.
            ServeHistory("core", "core", "CREATE TABLE pdupostupdate (postupdateid INTEGER PRIMARY KEY,clientdb TEXT,`table` TEXT,packageids TEXT,truequery TEXT,falsequery TEXT,recordstatus INTEGER,lastupdated INTEGER)",
                "INSERT INTO pdupostupdate VALUES (1, 'price_asx,price_us', 'notes', '7', 'INSERT INTO notes VALUES (''subscribed'')', 'INSERT INTO notes VALUES (''not subscribed'')', 1, 0)",
                "INSERT INTO pdupostupdate VALUES (2, 'price_asx', 'notes', '7', 'INSERT INTO notes VALUES (''subscribed'')', 'INSERT INTO notes VALUES (''not subscribed'')', 1, 0)");
            ServeHistory("price_asx", "pricecurrent", PriceTables("INSERT INTO pricecurrent VALUES (1, " + yesterdayDate + ", 1, 2, 0.5, 1.5, 100, 150, 1)"));
            ServeHistory("core_asx", "core", "CREATE TABLE asset (assetid INTEGER, code TEXT)", "INSERT INTO asset VALUES (1, 'BHP')");
            ServeHistory("price_us", "pricecurrent", PriceTables());
            // The update (edition id 101530): today's row for asset 1, taken from the update's own
            // table, and today's edition recorded.
            ServeNgz(string.Format("price_asx.pricecurrent.{0:yyyyMMdd}.0001.101530.ngz", DateTime.Today), PriceTables("INSERT INTO pricecurrent VALUES (1, " + todayDate + ", 2, 3, 1.5, 2.5, 200, 500, 1)",
                "CREATE TABLE queries (queryid INTEGER PRIMARY KEY, query TEXT, additionaldbs TEXT, ignoreerror INTEGER, updaterows INTEGER)",
                "INSERT INTO queries (query) VALUES ('INSERT INTO pricecurrent SELECT * FROM ngdbu.pricecurrent')",
                "INSERT INTO queries (query) VALUES ('UPDATE lastupdate SET edition = " + today + ", friendlyedition = ''Today'', lastdate = " + todayDate + " WHERE item = ''pricecurrent''')"));

            new LogonClass().Logon();
            Assert.Contains(CallbackFlag.SuccessLogon, flags);
        }

        public override void Dispose()
        {
            G.Cfg.MissingFiles = null;
            ClearTemp();
            G.Cfg.DataPth = savedDataPth;
            G.Cfg.SqlDbPth = savedSqlDbPth;
            base.Dispose();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RunDownloadsTheDatabasesThenAppliesAnUpdate(bool parallel)
        {
            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, Download(parallel));

            foreach (string db in new[] { "core", "price_asx", "core_asx" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(data, "work", db + ".ngdb")), File.ReadAllBytes(Installed(db)));
            Assert.True(G.Cfg.PS.ValidHistoryDBs.All(v => v.Active) && G.Cfg.AllowHistoryDBDownload("price_asx"));
            Assert.Equal(new[] { "core_asx", "price_asx" }, G.Cfg.PS.ValidHistoryDBs.Select(v => v.DBName).OrderBy(n => n));
            Assert.Empty(Directory.GetFiles(G.Cfg.TempPth, "*.lzma*"));
            Assert.Equal(double.Parse(yesterday, CultureInfo.InvariantCulture), Read("price_asx", "SELECT edition FROM lastupdate WHERE item = 'pricecurrent'"));

            ClearCallbacks();
            new DistributeDataClass().DistributeNgzFiles();

            Assert.Contains(CallbackFlag.SuccessDistribution, flags);
            Assert.Equal(2.5, Read("price_asx", "SELECT close FROM pricecurrent WHERE date = " + todayDate));
            Assert.Equal(double.Parse(today, CultureInfo.InvariantCulture), Read("price_asx", "SELECT edition FROM lastupdate WHERE item = 'pricecurrent'"));
            Assert.Equal(101530.0, Read("price_asx", "SELECT editionid FROM lastupdate WHERE item = 'pricecurrent'"));
            // core's post-updates ran once each. Which of their two queries is not checked: the
            // subscription serializer has no packageid, so every package LogonClass reads has id 0.
            Assert.Equal(2.0, Read("price_asx", "SELECT COUNT(*) FROM notes"));

            // The next run finds nothing new, which is no failed download.
            ClearCallbacks();
            new DistributeDataClass().DistributeNgzFiles();
            Assert.Contains(CallbackFlag.SuccessDistributionNoUpdates, flags);
            Assert.DoesNotContain(CallbackFlag.FailDownload, flags);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CorruptDownloadIsRefused(bool parallel)
        {
            // The server's copy of price_asx no longer matches the MD5 it lists.
            string lzma = Path.Combine(data, "history", "price_asx.lzma");
            File.WriteAllText(Path.ChangeExtension(lzma, ".md5"), Md5Hex(File.ReadAllBytes(lzma)));
            byte[] b = File.ReadAllBytes(lzma);
            b[b.Length - 1] ^= 0xFF;
            File.WriteAllBytes(lzma, b);

            // The single download reports the failure at its end; the parallel one gives up on the
            // file after every server and goes on.
            Assert.Equal(parallel ? CallbackFlag.SuccessDownloadNewDbWithDistrib : CallbackFlag.FailedDownloadNewDB, Download(parallel));

            Assert.False(File.Exists(Installed("price_asx")));
            Assert.True(File.Exists(Installed("core_asx")) && File.Exists(Installed("core")));
            Assert.Contains(CallbackFlag.FailedDownloadNewDB, flags);
            Assert.Empty(Directory.GetFiles(G.Cfg.TempPth, "price_asx.*"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DatabaseOutsideTheSubscriptionIsNotDownloaded(bool parallel)
        {
            Assert.False(G.Cfg.ValidDBInHistoryDBs("price_us"));
            // Even a client that asks for it is neither offered nor served it.
            G.Cfg.PS.ValidHistoryDBs.Add(new ValidDBClass("price_us", true));

            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, Download(parallel));

            Assert.False(File.Exists(Installed("price_us")));
            Assert.True(File.Exists(Installed("price_asx")));
            Assert.Contains("Failed to find price_us in xml history list", messages);
            FileInfo fi = new FileInfo(Path.Combine(data, "history", "price_us.lzma"));
            string name = string.Format("price_us.{0:yyyyMMdd}.{1}.{2}.lzma", fi.LastWriteTime, fi.Length, Md5Hex(File.ReadAllBytes(fi.FullName)));
            WebException e = Assert.Throws<WebException>(() => new WebClient().DownloadData("http://127.0.0.1:" + port + "/datafeed/taipanhistory/price/" + name));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)e.Response).StatusCode);
        }

        /// <summary>
        /// The parallel download, cancelled as MainProcess.DistribAbort does (DownloadNewDBAsync.Cancel).
        /// </summary>
        [Fact]
        public void CancelStopsTheDownloadAndTheNextRunResumes()
        {
            ServeHistory("core", "core", "CREATE TABLE padding (b BLOB)", Padding());

            Assert.Equal(CallbackFlag.UserAborted, Download(true, true));

            // core comes first; what came of it before the cancel stays, its parts as .resume
            // records them.
            Assert.DoesNotContain(CallbackFlag.SuccessDownloadNewDbWithDistrib, flags);
            Assert.False(File.Exists(Installed("core")));
            string part = Directory.GetFiles(G.Cfg.TempPth, "core.*.lzma").Single();
            long got = File.ReadAllLines(part + ".resume").Skip(1).Sum(l => long.Parse(l.Split(' ')[2]));
            Assert.InRange(got, 1, new FileInfo(Path.Combine(data, "history", "core.lzma")).Length - 1);

            ClearCallbacks();
            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, Download(true));
            Assert.Equal(File.ReadAllBytes(Path.Combine(data, "work", "core.ngdb")), File.ReadAllBytes(Installed("core")));
            Assert.Contains(messages, m => m.Contains("(resumed)"));
        }

        /// <summary>
        /// The single download cancelled as MainProcess.DistribAbort does (its thread aborted) drops
        /// its connection in the middle of the file (under Mono the abort reaches the download as a
        /// failed read, and the run resumes it from the next server url; a cancel that ends the run is
        /// followed by the next run's download). The server serves on: the database is installed whole
        /// and the next update run completes.
        /// </summary>
        [Fact]
        public void CancelledSingleDownloadCompletesOnTheNextRun()
        {
            // price_asx comes first in the single download; big enough to outlast the sockets' buffers.
            ServeHistory("price_asx", "pricecurrent", PriceTables("CREATE TABLE padding (b BLOB)", Padding(8)));
            Download(false, true);
            if (!File.Exists(Installed("price_asx")))
            {
                ClearCallbacks();
                Download(false);
            }
            Assert.Equal(File.ReadAllBytes(Path.Combine(data, "work", "price_asx.ngdb")), File.ReadAllBytes(Installed("price_asx")));

            ClearCallbacks();
            new DistributeDataClass().DistributeNgzFiles();
            Assert.Contains(CallbackFlag.SuccessDistribution, flags);
        }

        /// <summary>
        /// Re-download from the Master Database page (MainForm's handler) of two databases, one of
        /// them still held open by the update run's upgrade check as UpgradeProcs leaves it: both
        /// come back as working databases and the next run updates them.
        /// </summary>
        [Fact]
        public void RedownloadedDatabasesTakeTheNextUpdate()
        {
            // Of the order the subscription allows, so the upgrade check keeps it (open).
            ServeHistory("price_asx", "pricecurrent", PriceTables("CREATE TABLE databaseinfo (dbid INTEGER, dborder INTEGER, generationdate REAL, dbstartdate REAL)",
                "INSERT INTO databaseinfo VALUES (1, 1, 0, 0)"));
            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, Download(false));
            new UpgradeProcs { callback = Callback }.RunupgradeCheck();
            using (MainForm form = new MainForm())
            {
                // As MainProcess's update run: its history check downloads what is missing.
                form.ToggleUpdate += delegate { Download(false); };
                InformationPageTests.Enter(form, "pageDatabase");
                foreach (System.Data.DataRow r in ((System.Data.DataTable)InformationPageTests.Get<DevExpress.XtraGrid.GridControl>(form, "gridControlDatabases").DataSource).Rows)
                    r["selected"] = true;
                InformationPageTests.Click(form, "mnuItemRedownload");
            }
            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, flags.Last());
            Assert.Equal(1.0, Read("core_asx", "SELECT COUNT(*) FROM asset"));

            ClearCallbacks();
            new DistributeDataClass().DistributeNgzFiles();
            Assert.Contains(CallbackFlag.SuccessDistribution, flags);
            Assert.Equal(2.5, Read("price_asx", "SELECT close FROM pricecurrent WHERE date = " + todayDate));
        }

        /// <summary>
        /// An installed database gone stale (last updated a year ago), its history download turned
        /// off as a failed download leaves it, is downloaded again over the installed copy. The
        /// server's archive is cut short (the MD5 it lists is of the cut file), so only the decode
        /// fails: the installed database stays as it was and opens.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FailedDecodeKeepsTheInstalledDatabase(bool parallel)
        {
            Assert.Equal(CallbackFlag.SuccessDownloadNewDbWithDistrib, Download(parallel));
            NGDB ngdb = new NGDB(Installed("price_asx"));
            ngdb.ExecSQL("UPDATE lastupdate SET lastdate = " + DateTime.Today.AddYears(-1).ToOADate().ToString(CultureInfo.InvariantCulture));
            ngdb.Close();
            DownloadNewDBProcs.DisableDBDownload("asx");
            byte[] installed = File.ReadAllBytes(Installed("price_asx"));
            string lzma = Path.Combine(data, "history", "price_asx.lzma");
            byte[] b = File.ReadAllBytes(lzma);
            File.WriteAllBytes(lzma, b.Take(b.Length / 2).ToArray());

            Download(parallel);

            Assert.Equal(installed, File.ReadAllBytes(Installed("price_asx")));
            Assert.Equal(1.0, Read("price_asx", "SELECT COUNT(*) FROM pricecurrent"));
        }

        /// <summary>
        /// One history download as MainProcess.startDBDownloadThread starts it, for SegmentedType 0
        /// (parallel) or another value; its last callback flag. With cancel, the run is cancelled on
        /// the first progress of a download.
        /// </summary>
        private CallbackFlag Download(bool parallel, bool cancel = false)
        {
            G.Cfg.MissingFiles = null;
            if (parallel)
            {
                DownloadNewDBAsync dl = new DownloadNewDBAsync();
                ManualResetEvent finished = new ManualResetEvent(false);
                int cancelled = 0;
                dl.Message += Callback;
                dl.ProgressChanged += (bar, percent) =>
                {
                    if (cancel && bar == 0 && Interlocked.Exchange(ref cancelled, 1) == 0)
                        dl.Cancel();
                };
                dl.Finished += flag => { Callback(flag, 0, 0, "", false); finished.Set(); };
                dl.DownloadAsyncSegmentedDBS();
                Assert.True(finished.WaitOne(60000));
            }
            else
            {
                DownloadNewDBProcs dl = new DownloadNewDBProcs();
                dl.EventCallback = Callback;
                Thread t = new Thread(dl.Start);
                ManualResetEvent progressed = new ManualResetEvent(false);
                G.Cfg.NgProgressProc = (bar, percent) =>
                {
                    if (cancel && bar == 0 && percent > 0 && percent < 100)
                        progressed.Set();
                };
                t.Start();
                if (cancel && progressed.WaitOne(60000))
                    t.Abort();
                Assert.True(t.Join(60000));
                G.Cfg.NgProgressProc = null;
            }
            lock (flags)
                return flags.Last();
        }

        private void ClearCallbacks()
        {
            lock (flags)
            {
                flags.Clear();
                messages.Clear();
            }
        }

        private string Installed(string db)
        {
            return Path.Combine(dataPth, "bin", db + ".ngdb");
        }

        private double Read(string db, string sql)
        {
            NGDB ngdb = new NGDB(Installed(db));
            try
            {
                NGTable t = ngdb.GetTable(sql);
                double v = t.FieldAsDouble(0);
                t.Close();
                return v;
            }
            finally
            {
                ngdb.Close();
            }
        }

        private string[] PriceTables(params string[] more)
        {
            return new[] { "CREATE TABLE pricecurrent (assetid INTEGER, date REAL, open REAL, high REAL, low REAL, close REAL, volume REAL, turnover REAL, recordstatus INTEGER)",
                "CREATE TABLE notes (note TEXT)" }.Concat(more).ToArray();
        }

        /// <summary>
        /// A history database as the server keeps it: made with NGDB in work/, with its lastupdate
        /// row for item at yesterday's edition, then LZMA-packed into history/db.lzma.
        /// </summary>
        private void ServeHistory(string db, string item, params string[] sql)
        {
            string fn = Path.Combine(data, "work", db + ".ngdb");
            File.Delete(fn);
            NGDB ngdb = new NGDB(fn);
            ngdb.ExecSQL("CREATE TABLE lastupdate (item TEXT PRIMARY KEY,edition REAL,editionid INTEGER,friendlyedition TEXT,firstdate INTEGER,lastdate INTEGER,timestamp INTEGER)");
            ngdb.ExecSQL("INSERT INTO lastupdate VALUES ('" + item + "', " + yesterday + ", 0, 'Yesterday', 0, " + yesterdayDate + ", 0)");
            foreach (string s in sql)
                ngdb.ExecSQL(s);
            ngdb.Close();
            Directory.CreateDirectory(Path.Combine(data, "history"));
            using (FileStream fs = File.Create(Path.Combine(data, "history", db + ".lzma")))
                ELVONIA.ExeUtils.LzmaEncode(new MemoryStream(File.ReadAllBytes(fn)), fs);
        }

        /// <summary>
        /// An .ngz update as taipanNgzDistrib04 reads it: its record count (int32), then LZMA-packed
        /// the .ngdbu database that sql makes (its queries table, and the data they take from it
        /// as ngdbu.table); kept as ngz/db/name.
        /// </summary>
        private void ServeNgz(string name, params string[] sql)
        {
            string fn = Path.Combine(data, "work", Path.ChangeExtension(name, ".ngdbu"));
            NGDB ngdbu = new NGDB(fn);
            foreach (string s in sql)
                ngdbu.ExecSQL(s);
            ngdbu.Close();
            string db = name.Split('.')[0];
            Directory.CreateDirectory(Path.Combine(data, "ngz", db));
            using (FileStream fs = File.Create(Path.Combine(data, "ngz", db, name)))
            {
                fs.Write(BitConverter.GetBytes(1), 0, 4);
                ELVONIA.ExeUtils.LzmaEncode(new MemoryStream(File.ReadAllBytes(fn)), fs);
            }
        }

        /// <summary>Megabytes of noise: a download of them is under way when it is cancelled.</summary>
        private static string Padding(int megabytes = 1)
        {
            byte[] noise = new byte[megabytes << 20];
            new Random(1).NextBytes(noise);
            return "INSERT INTO padding VALUES (X'" + BitConverter.ToString(noise).Replace("-", "") + "')";
        }

        private static string Md5Hex(byte[] b)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(b)).Replace("-", "").ToLower();
        }

        private static void ClearTemp()
        {
            foreach (string f in Directory.GetFiles(G.Cfg.TempPth, "*.lzma*").Concat(Directory.GetFiles(G.Cfg.NgzPth)))
                File.Delete(f);
        }
    }
}
