using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alvolix.Distribution;
using Alvolix.Flags;
using Alvolix.Utils;
using Microsoft.Win32;
using Pelsalia.Data;
using Pelsalia.Tools;
using Xunit;

namespace Alvolix.Tests
{
    // AmiBroker runs as a process named Broker and the sync sets G.Cfg's callbacks: these tests run alone.
    [CollectionDefinition("AmiBroker", DisableParallelization = true)]
    public class AmiBrokerCollection
    {
    }

    [Collection("AmiBroker")]
    public class AmiBrokerTests
    {
        private static string CoreDb { get { return Path.Combine(TestEnv.BasePath, "data", "bin", "core_abtest.ngdb"); } }

        // With "Synchronize Related Databases" on, the update run refreshes the plug-in in AmiBroker
        // and puts the symbols of the program's databases into the user's AmiBroker database; a
        // symbol renamed in the program's database is renamed there, with its notes and watch lists.
        [Fact]
        public void SyncPutsTheProgramsSymbolsIntoAmiBrokerAndFollowsARename()
        {
            ResetSync();
            string install = NewInstallation("6.0.0.6000");
            string db = NewWorkspace(1, "XYZ");
            File.WriteAllText(Path.Combine(install, "Notes", "BHP.txt"), "bought at 40");
            // AmiBroker's default watch lists: List 0 in use (its file there), List 1 unused.
            Directory.CreateDirectory(Path.Combine(db, "WatchLists"));
            File.WriteAllText(Path.Combine(db, "WatchLists", "List 0.tls"), "BHP\r\n");
            File.WriteAllText(Path.Combine(db, "WatchLists", "index.txt"), "List 0\r\nList 1\r\n");

            List<string> messages = Sync();
            Assert.DoesNotContain("There were failures distributing to related databases", messages);
            Dictionary<string, Broker.Stock> symbols = Symbols(db);
            Assert.Equal(new[] { "BHP", "XJO" }, symbols.Keys.OrderBy(k => k));   // XYZ, unknown to the program, is gone
            Assert.Equal("BHP Group Ordinary Fully Paid", symbols["BHP"].FullName);
            Assert.True(symbols["XJO"].Index);
            Assert.True(File.Exists(Path.Combine(install, "plugins", "PremiumData-AmiBroker.dll")));
            Assert.Equal(new[] { "BHP" }, File.ReadAllLines(Path.Combine(db, "WatchLists", "ASX Shares.tls")));
            Assert.Equal(new[] { "List 0" }, File.ReadAllLines(Path.Combine(db, "WatchLists", "index.txt")));

            NGDB core = new NGDB(CoreDb);
            core.ExecSQL("UPDATE asset SET code='BHPX', lastupdated=2 WHERE assetid=1");
            core.Close();
            messages = Sync();
            Assert.DoesNotContain("There were failures distributing to related databases", messages);
            Assert.Equal(new[] { "BHPX", "XJO" }, Symbols(db).Keys.OrderBy(k => k));
            Assert.Contains("bought at 40", File.ReadAllText(Path.Combine(install, "Notes", "BHPX.txt")));
            Assert.Equal(new[] { "BHPX" }, File.ReadAllLines(Path.Combine(db, "WatchLists", "ASX Shares.tls")));
        }

        // A client database that can't be read (here one without the option details table) fails
        // the sync, and AmiBroker keeps the symbols it holds from that database.
        [Fact]
        public void AClientDatabaseThatFailsLeavesAmiBrokersSymbols()
        {
            ResetSync();
            NewInstallation("6.0.0.6000");
            string db = NewWorkspace(1, "BHP", "XJO");
            NGDB core = new NGDB(CoreDb);
            core.ExecSQL("DROP TABLE assetoptiondetail");
            core.Close();

            Assert.Contains("There were failures distributing to related databases", Sync());
            Assert.Equal(new[] { "BHP", "XJO" }, Symbols(db).Keys.OrderBy(k => k));
        }

        // An AmiBroker older than 5.30.4.5108 gets no plug-in, and the sync stops on
        // AmiBrokerBelowMinVersion, ending the AmiBroker it started.
        [Fact]
        public void AnAmiBrokerBelowTheMinimumVersionIsNotSynchronised()
        {
            ResetSync();
            NewInstallation("5.20.0.0");
            NewWorkspace(1);

            List<string> messages = Sync();
            Assert.Contains(messages, m => m.Contains(new AmiBrokerBelowMinVersion().Message));
            Assert.Contains("There were failures distributing to related databases", messages);
            Assert.Contains(AmiBrokerTools.Status, s => s.Message == "AmiBroker must be 5.30.4.5108 or above");
            Assert.Empty(Process.GetProcessesByName("Broker"));
        }

        // Synchronize as MainProcess starts it (toggleThirdPartyBegin: ThirdPartyProcs.ProcessThirdParty
        // on its own thread, reporting to ngCallbackProc): the sync's end reaches MainProcess's state
        // and the main window, the status and the Synchronize button back at rest, on a success and on
        // a failure (AmiBroker below the minimum version). The Related Databases box then names
        // AmiBroker where its plug-in is installed, and shows the date of the successful sync.
        [Fact]
        public void TheSyncsEndReachesMainProcessAndTheWindow()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ThirdPartSync", "AmiBroker", DateTime.MinValue);   // no sync yet
            MainProcess mp = new MainProcess(false, WindowStartStateType.Minimised, false);
            try
            {
                typeof(MainProcess).GetMethod("ShowELVONIA", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mp, null);
                MainForm form = StartTests.Field<MainForm>(mp, "mform");
                Button sync = InformationPageTests.Get<Button>(form, "btnSynchronize");
                Control lastSync = InformationPageTests.Get<Control>(form, "lblThirdNewDataList");
                Application.DoEvents();
                Assert.Equal("No", lastSync.Text);
                foreach (var run in new[] { Tuple.Create("6.0.0.6000", UpdateStateType.success_ThirdParty, "The synchronization completed successfully", "AmiBroker"),
                    Tuple.Create("5.20.0.0", UpdateStateType.thirdPartyFailed, "The last synchronization failed!", "None") })
                {
                    ResetSync();
                    NewInstallation(run.Item1);
                    NewWorkspace(1);
                    typeof(MainProcess).GetMethod("toggleThirdPartyBegin", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null).Invoke(mp, new object[] { true });
                    Assert.Equal("Cancel Synchronize", sync.Text);
                    Thread thread = StartTests.Field<Thread>(mp, "thirdpartyThread");
                    while (thread.IsAlive)
                        Application.DoEvents();
                    Application.DoEvents();
                    Assert.Equal(run.Item2, form.CurrentUpdateState);
                    Assert.Equal(run.Item3, InformationPageTests.Get<Control>(form, "labelStatusTop").Text);
                    Assert.Equal("Synchronize", sync.Text);
                    Assert.True(sync.Enabled);
                    Assert.False(StartTests.Field<bool>(mp, "currentlyDoingThirdPartySync"));
                    Assert.Equal(run.Item4, InformationPageTests.Get<Control>(form, "lblThirdDBList").Text);
                    Assert.StartsWith(DateTime.Now.ToShortDateString(), lastSync.Text);
                }
            }
            finally
            {
                G.Cfg.NgProgressProc = null;   // startThirdPartyThread pointed it at this MainProcess
                StartTests.Close(mp);
            }
        }

        // A completed update (SuccessDistribution reaching ngCallbackProc) is followed by the sync in
        // scheduled mode (1), where the Update Mode page shows "Synchronize Related Databases at the
        // same time" ticked, and not in manual mode (0).
        [Fact]
        public void AScheduledUpdateThatCompletesIsFollowedByTheSync()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
            MainProcess mp = new MainProcess(false, WindowStartStateType.Minimised, false);
            try
            {
                typeof(MainProcess).GetMethod("ShowELVONIA", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mp, null);
                ResetSync();
                NewInstallation("6.0.0.6000");
                string db = NewWorkspace(1);
                foreach (int mode in new[] { 0, 1 })
                {
                    ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", mode);
                    mp.ngCallbackProc(CallbackFlag.SuccessDistribution, 0, 0, "", true);
                    Assert.Equal(mode == 1, StartTests.Field<bool>(mp, "currentlyDoingThirdPartySync"));
                }
                Thread thread = StartTests.Field<Thread>(mp, "thirdpartyThread");
                while (thread.IsAlive)
                    Application.DoEvents();
                Assert.Equal(new[] { "BHP", "XJO" }, Symbols(db).Keys.OrderBy(k => k));
            }
            finally
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
                G.Cfg.NgProgressProc = null;
                StartTests.Close(mp);
            }
        }

        // Market Master export (MarketMaster.Process, which nothing in the program calls): the files
        // queued in the mmdailyupdate table of a subscribed price_mm database are written into the
        // Market Master folder named in Market Master's registry settings, and their rows deleted.
        [Fact]
        public void MarketMasterExportsTheQueuedFilesIntoItsFolder()
        {
            TestEnv.Init();
            string folder = Path.Combine(TestEnv.BasePath, "Market Master");
            NgRegUtils.writeRegValue(Registry.CurrentUser, @"Software\PrimeCharts_Test\Market Master\CGenericCat", "SXPath", folder);
            ValidDBClass subscribed = new ValidDBClass("price_mmasx", true);   // as the log-on's subscription lists it
            G.Cfg.PS.ValidHistoryDBs.Add(subscribed);
            try
            {
                byte[] file = Encoding.ASCII.GetBytes("BHP,20270129,41.10,41.85,40.95,41.60,8123400");
                NGDB db = new NGDB(Path.Combine(TestEnv.BasePath, "data", "bin", "price_mmasx.ngdb"));
                db.ExecSQL("CREATE TABLE mmdailyupdate (mmdailyupdateid INTEGER PRIMARY KEY, date REAL, path TEXT, filename TEXT, updatefile BLOB, recordstatus INTEGER)");
                Exec(db, "INSERT INTO mmdailyupdate VALUES (1, 46416.0, 'ASX', '20270129.txt', @p0, 1)", file);
                db.Close();
                new NGDB(Path.Combine(TestEnv.BasePath, "data", "bin", "core_mmasx.ngdb")).Close();
                G.Cfg.NgCallbackProc = (flag, p1, p2, msg, log) => { };

                MarketMaster mm = new MarketMaster();
                Assert.True(mm.IsMarketMasterCustomer);
                Assert.True(mm.Process());
                Assert.Equal(file, File.ReadAllBytes(Path.Combine(folder, "ASX", "20270129.txt")));
                db = new NGDB(Path.Combine(TestEnv.BasePath, "data", "bin", "price_mmasx.ngdb"));
                NGTable left = db.GetTable("SELECT COUNT(*) FROM mmdailyupdate");
                Assert.Equal(0, left.FieldAsInteger(0));
                left.Close();
                db.Close();
            }
            finally
            {
                G.Cfg.PS.ValidHistoryDBs.Remove(subscribed);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PrimeCharts_Test", false);
            }
        }

        // As MainProcess.startThirdPartyThread: callbacks set, then ThirdPartyProcs.ProcessThirdParty.
        private static List<string> Sync()
        {
            List<string> messages = new List<string>();
            G.Cfg.NgCallbackProc = (flag, p1, p2, msg, log) => messages.Add(msg);
            new ThirdPartyProcs().ProcessThirdParty();
            return messages;
        }

        // A fresh user_amibroker.ngdb and one client database, abtest (core_ and price_), holding an
        // equity, an index and a navigation group that AmiBroker gets as a watch list.
        internal static void ResetSync()
        {
            TestEnv.Init();
            File.Delete(Path.Combine(TestEnv.BasePath, "data", "bin", "user_amibroker.ngdb"));

            File.Delete(CoreDb);
            NGDB core = new NGDB(CoreDb);
            core.ExecSQL("CREATE TABLE issuer (issuerid INTEGER, issuername TEXT, gics INTEGER, icb TEXT, lastupdated INTEGER)");
            core.ExecSQL("CREATE TABLE asset (assetid INTEGER, issuerid INTEGER, code TEXT, description TEXT, assettypeid INTEGER, currency TEXT, exchid INTEGER, categoryid1 INTEGER, categoryid2 INTEGER, lastupdated INTEGER, assetbasetypeid INTEGER, assetsubtype1id INTEGER, assetsubtype2id INTEGER, assetsubtype3id INTEGER, statuscodeid INTEGER, recordstatus INTEGER)");
            core.ExecSQL("CREATE TABLE assetequitydetail (assetid INTEGER, issue REAL, lastupdated INTEGER)");
            core.ExecSQL("CREATE TABLE assetinterestbearingdetail (assetid INTEGER, issue REAL, lastupdated INTEGER)");
            core.ExecSQL("CREATE TABLE assetoptiondetail (assetid INTEGER, issue REAL, lastupdated INTEGER)");
            core.ExecSQL("CREATE TABLE navigationgroup (navid INTEGER, description TEXT, corequery TEXT, amibrokerwatchlist INTEGER, recordstatus INTEGER)");
            core.ExecSQL("INSERT INTO issuer VALUES (1, 'BHP Group', 15104020, '', 1), (2, 'S&P/ASX', NULL, NULL, 1)");
            core.ExecSQL("INSERT INTO asset VALUES (1, 1, 'BHP', 'Ordinary Fully Paid', 10, 'AUD', 245, NULL, NULL, 1, 1, NULL, NULL, NULL, 1, 1)");
            core.ExecSQL("INSERT INTO asset VALUES (2, 2, 'XJO', '200 Index', 999, 'AUD', 245, NULL, NULL, 1, 1, NULL, NULL, NULL, 1, 1)");
            core.ExecSQL("INSERT INTO assetequitydetail VALUES (1, 5070000000.0, 1)");
            core.ExecSQL("INSERT INTO navigationgroup VALUES (1, 'ASX Shares', 'SELECT assetid, code FROM asset WHERE assettypeid=10 AND recordstatus=1', 1, 1)");
            core.Close();
            new NGDB(Path.Combine(TestEnv.BasePath, "data", "bin", "price_abtest.ngdb")).Close();
        }

        // An AmiBroker installation as the program looks for one: broker.exe (carrying its version)
        // and a plugins folder, in the folder AmiBroker records as LastGoodPath.
        internal static string NewInstallation(string version)
        {
            string folder = Path.Combine(TestEnv.BasePath, "AmiBroker " + version);
            Directory.CreateDirectory(Path.Combine(folder, "plugins"));
            Directory.CreateDirectory(Path.Combine(folder, "Notes"));
            WriteVersioned(Path.Combine(folder, "broker.exe"), version);
            NgRegUtils.writeRegValue(Registry.CurrentUser, @"Software\TJP\Broker\Defaults", "LastGoodPath", folder);
            return folder;
        }

        // The user's AmiBroker database, made in AmiBroker with the given symbols and set to take its
        // data from the program's plug-in (broker.workspace holds the plug-in's id, ADRP, where
        // AmiBroker keeps it); the plug-in registers it in user_amibroker.ngdb when AmiBroker opens it.
        internal static string NewWorkspace(int id, params string[] tickers)
        {
            string path = Path.Combine(TestEnv.BasePath, "AmiBroker databases", "db" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            Broker.Application app = new Broker.Application();
            try
            {
                app.LoadDatabase(path);
                foreach (string ticker in tickers)
                    app.Stocks.Add(ticker);
            }
            finally
            {
                app.Quit();
            }
            byte[] workspace = new byte[123936];
            Encoding.ASCII.GetBytes("ADRP").CopyTo(workspace, 123932);
            File.WriteAllBytes(Path.Combine(path, "broker.workspace"), workspace);

            AmiBrokerTools.CreateABTables();
            NGDB userdb = new NGDB(Path.Combine(TestEnv.BasePath, "data", "bin", "user_amibroker.ngdb"));
            Exec(userdb, "INSERT INTO workspace (workspaceid, path) VALUES (@p0, @p1)", id, path);
            userdb.Close();
            return path;
        }

        // The symbols of an AmiBroker database, read through AmiBroker.
        private static Dictionary<string, Broker.Stock> Symbols(string db)
        {
            Broker.Application app = new Broker.Application();
            try
            {
                app.LoadDatabase(db);
                return app.Stocks.GetTickerList(0).Split(',').Where(t => t != "").ToDictionary(t => t, t => app.Stocks.Item(t));
            }
            finally
            {
                app.Quit();
            }
        }

        // A file carrying a Windows version resource, as broker.exe does.
        private static void WriteVersioned(string path, string version)
        {
            AssemblyName name = new AssemblyName(Path.GetFileNameWithoutExtension(path));
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, Path.GetDirectoryName(path));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyInformationalVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            ab.DefineDynamicModule(name.Name, Path.GetFileName(path));
            ab.DefineVersionInfoResource();
            ab.Save(Path.GetFileName(path));
        }

        private static void Exec(NGDB db, string sql, params object[] values)
        {
            PelsaliaDBCommand cmd = db.dbCon.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add(new PelsaliaDBParameter { ParameterName = "@p" + i, Value = values[i] });
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
