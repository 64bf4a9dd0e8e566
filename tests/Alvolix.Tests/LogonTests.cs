/*
 * Runs the update program's log-on, log-off and upgrade check against a local DataServer.Server,
 * started afresh for each test. ServerTestBase's constructor sets up what every test shares: a
 * fresh data folder holding one user, a server on a free loopback port, registry urls 01 to 04
 * pointed at it, G.Http set for direct access, G.Cfg holding that user's log-on, and a callback
 * that records each flag and message. Each test writes the server-side files it needs
 * (subscription, editions, server settings, upgrades) before calling LogonClass, LogoffClass or
 * UpgradeProcs. It then checks the recorded flags and what ended up in G.Cfg or in the server's
 * data folder. Dispose stops the server and writes the saved urls back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Alvolix.Distribution;
using Alvolix.Serializer;
using Alvolix.Subscriptions;
using Alvolix.Utils;
using Microsoft.Win32;
using Xunit;

// The tests share the program's process-wide state: G.Cfg, G.Http and the registry.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alvolix.Tests
{
    /// <summary>
    /// The data server stand-in, started on a free port with a data folder of its own that holds
    /// the user alice (password pw1); the program's server urls point at it and G.Cfg holds alice's
    /// log-on. The update run's callbacks are collected in flags and messages.
    /// </summary>
    public abstract class ServerTestBase : IDisposable
    {
        /// <summary>
        /// A new Guid names each test's folder, so server files written by one test never show up
        /// in another.
        /// </summary>
        protected readonly string data = Path.Combine(TestEnv.BasePath, "server-" + Guid.NewGuid().ToString("N"));
        protected readonly DataServer.Server server;
        protected readonly int port;
        /// <summary>
        /// Five slots let the loops index by 1 to 4, matching url.01 to url.04; slot 0 is never
        /// used.
        /// </summary>
        private readonly string[] savedUrls = new string[5];
        /// <summary>
        /// Filled together with messages under one lock, so messages[i] is always the text sent
        /// with flags[i].
        /// </summary>
        protected readonly List<CallbackFlag> flags = new List<CallbackFlag>();
        protected readonly List<string> messages = new List<string>();

        protected ServerTestBase()
        {
            TestEnv.Init();
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "users.txt"), "alice\tpw1\n");
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // the server can bind that same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new DataServer.Server(data, port);
            server.Start();

            // The program's setting for its servers: registry url.01-04 (app.cfg writes them at start).
            for (int i = 1; i <= 4; i++)
            {
                // Each old url is saved before it is overwritten, so Dispose can restore it.
                savedUrls[i] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.0" + i, "");
                ElvoniaRegFuncs.WriteElvoniaTradApps("url.0" + i, "http://127.0.0.1:" + port + "/datafeed/");
            }
            // A new ELVONIAHttp with direct access means no proxy setting left by an earlier test
            // reaches this server.
            G.Http = new ELVONIAHttp();
            G.Http.AccessType = AccessTypes.Direct;
            G.Http.CurrentSvrNr = 1;
            HWKeys.StoreHwKeyAndCpuInfo();
            G.Cfg.UserName = "alice";
            // G.Cfg keeps the password encoded; EnDeCode both encodes and decodes, as UtilsTests
            // shows.
            G.Cfg.Password = NgUtils.EnDeCode("pw1");
            G.Cfg.NgCallbackProc = Callback;
        }

        protected void Callback(CallbackFlag flag, int p1, int p2, string msg, bool log)
        {
            // The lock keeps the two lists in step if callbacks arrive from more than one thread.
            lock (flags)
            {
                flags.Add(flag);
                messages.Add(msg);
            }
        }

        public virtual void Dispose()
        {
            server.Stop();
            for (int i = 1; i <= 4; i++)
                ElvoniaRegFuncs.WriteElvoniaTradApps("url.0" + i, savedUrls[i]);
        }

        /// <summary>
        /// Gives alice the package ASX (id 7) holding price_asx and core_asx.
        /// </summary>
        protected void Subscribe(DateTime expiry)
        {
            // Package 7 holds two databases. The expiry argument decides what log-on grants: a
            // past date gives FailNoSubscription and no packages.
            PackageClass p = new PackageClass { packageid = 7, Name = "ASX", Licences = 1, Expiry = expiry, DBList = new DbListClass() };
            p.DBList.Add(new DbClass("price_asx", 1, 1));
            p.DBList.Add(new DbClass("core_asx", 2, 1));
            SubscriptionClass sub = new SubscriptionClass();
            sub.Packages.Add(p);
            StringWriter w = new StringWriter();
            // Written with the same serializer that reads the log-on reply, so the server hands
            // back exactly this subscription.
            new SubscriptionClassSerializer().Serialize(w, sub);
            server.Subscribe("alice", w.ToString());
        }
    }

    /// <summary>
    /// The update run's log-on, upgrade check and log-off against the data server stand-in.
    /// </summary>
    public class LogonTests : ServerTestBase
    {
        [Fact]
        public void LogonFillsTheConfigFromTheSubscription()
        {
            Subscribe(DateTime.Today.AddDays(30));
            // Two editions are offered, but only the one whose primary database is subscribed
            // (price_asx) is expected in G.Cfg.PS.Editions.
            File.WriteAllText(Path.Combine(data, "editions.xml"), "<editions>"
                + "<edition><id>101530</id><primarydb>price_asx</primarydb><type>EOD</type><tz>AUD</tz><time>18:30</time></edition>"
                + "<edition><id>201700</id><primarydb>price_us</primarydb><type>EOD</type><tz>USA</tz><time>17:00</time></edition></editions>");

            new LogonClass().Logon();

            Assert.Contains(CallbackFlag.SuccessLogon, flags);
            Assert.Equal("ASX", G.Cfg.PS.Subscription.Packages.Single().Name);
            Assert.True(G.Cfg.AllowNgzDownload("price_asx") && G.Cfg.AllowHistoryDBDownload("core_asx"));
            // validupdatedbs lists the package's databases joined by commas, in the order they
            // were added.
            Assert.Equal("price_asx,core_asx", NgXml.ReadItem(DistributeDataClass.authData, "/auth/info/validupdatedbs", ""));
            Assert.Equal("price_asx", G.Cfg.PS.Editions.Single().PrimaryDB);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Subscribe(DateTime.Today.AddDays(30));
            // The server holds a different password, so log-on must fail and leave authData null.
            G.Cfg.Password = NgUtils.EnDeCode("pw2");

            new LogonClass().Logon();

            Assert.Contains(CallbackFlag.FailBadUserNamePassword, flags);
            Assert.DoesNotContain(CallbackFlag.SuccessLogon, flags);
            Assert.Null(DistributeDataClass.authData);
        }

        [Fact]
        public void ExpiredSubscriptionGrantsNothing()
        {
            Subscribe(DateTime.Today.AddDays(-1));

            new LogonClass().Logon();

            Assert.Contains(CallbackFlag.FailNoSubscription, flags);
            Assert.Empty(G.Cfg.PS.Subscription.Packages);
            Assert.False(G.Cfg.AllowNgzDownload("price_asx"));
        }

        [Fact]
        public void LogoffSendsTheLogIntact()
        {
            Subscribe(DateTime.Today.AddDays(30));
            // errorlevel is set to 1000, the same level the error raised below is given; with both
            // in place the test expects log-off to upload the log.
            File.WriteAllText(Path.Combine(data, "server.txt"), "errorlevel=1000\n");
            new LogonClass().Logon();
            G.Cfg.AddLogLine("A line for the log");
            // Errors starts at 0 so exactly one error is counted; after log-off it must be back to
            // 0.
            G.Cfg.Errors = 0;
            G.Cfg.IncErrorCount(1000, "Test failure", ConfigELVONIA.ELVONIAErrorType.Normal);

            new LogoffClass().LogoffAndSendErrorLogs();

            // Exactly one zip must reach the server's logs folder, byte for byte the same as the
            // local log.zip.
            string zip = Directory.GetFiles(Path.Combine(data, "logs"), "*.zip").Single();
            Assert.Equal(File.ReadAllBytes(G.Cfg.TempPth + "log.zip"), File.ReadAllBytes(zip));
            Assert.Contains("subject=ELVONIA: alice; Test failure", File.ReadAllLines(Path.ChangeExtension(zip, ".txt")));
            // The log's date, from its file name (ElvoniaLog.yyyyMMdd.txt) whatever dots its folder holds.
            Assert.Contains("date=" + Path.GetFileName(G.Cfg.LogFn).Split('.')[1], File.ReadAllLines(Path.ChangeExtension(zip, ".txt")));
            // logons.txt records the log-off as a tab-separated line with the user and ok.
            Assert.Contains("\tlogoff\talice\tok\t", File.ReadAllText(Path.Combine(data, "logons.txt")));
            Assert.Equal(0, G.Cfg.Errors);
        }

        [Fact]
        public void UpgradeCheckFetchesANewerModuleThenFindsNone()
        {
            byte[] module = Encoding.ASCII.GetBytes("module 1.2");
            Directory.CreateDirectory(Path.Combine(data, "upgrades", "bin"));
            using (FileStream fs = File.Create(Path.Combine(data, "upgrades", "bin", "tool.dat.lzma")))
                ELVONIA.ExeUtils.LzmaEncode(new MemoryStream(module), fs);
            // versions.txt lists tool.dat at version 1.2.0.0.
            File.WriteAllText(Path.Combine(data, "upgrades", "versions.txt"), "tool.dat=1.2.0.0,bin,3,bin\n");
            NgRegUtils.deleteRegValue(Registry.CurrentUser, @"Software\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\type3versions", "tool.dat");
            // DelayUpgradeTo set to DateTime.MinValue puts no delay in the way of the check.
            ElvoniaRegFuncs.WriteElvoniaTradApps("DelayUpgradeTo", DateTime.MinValue);
            Subscribe(DateTime.Today.AddDays(30));
            new LogonClass().Logon();
            UpgradeProcs upgrade = new UpgradeProcs();
            upgrade.callback = G.Cfg.NgCallbackProc;

            upgrade.RunupgradeCheck();
            Assert.Contains(CallbackFlag.SuccessConnectUpgradeFOUNDOK, flags);
            Assert.Equal(module, File.ReadAllBytes(G.Cfg.BinPth + "tool.dat"));

            // The second run starts from cleared flags and a new UpgradeProcs, so only its own
            // result is checked; tool.dat's version is now recorded, so nothing newer is found.
            flags.Clear();
            upgrade = new UpgradeProcs();
            upgrade.callback = G.Cfg.NgCallbackProc;
            upgrade.RunupgradeCheck();
            Assert.Contains(CallbackFlag.SuccessConnectUpgradeNONE, flags);
        }
    }
}
