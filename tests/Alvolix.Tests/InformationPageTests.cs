/*
 * Drives MainForm's Master Database and Information pages the way a user would, without ever
 * showing the form. Get reads its fields by name through reflection. Raise calls the protected
 * On... methods so the wired handlers run, and Answering closes the modal windows those handlers
 * open. Each test calls TestEnv.Init, then adds its own databases, subscriptions, editions or
 * registry values to the shared G.Cfg and the data folder, and its finally block takes them away
 * again, because the next test sees the same configuration. LastEdition answers the form's
 * GetLastUpdatedEdition so that the grids get their edition text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvolix.Subscriptions;
using Alvolix.UnixTzi;
using Pelsalia.Tools;
using Xunit;

namespace Alvolix.Tests
{
    /// <summary>
    /// MainForm's Master Database and Information pages, driven through their wired handlers, with
    /// the databases, settings and files the program keeps.
    /// </summary>
    public class InformationPageTests
    {
        /// <summary>
        /// NewDatabase writes here while LastEdition reads from G.Cfg.SqlDbPth, so the tests rely
        /// on both naming the same folder.
        /// </summary>
        private static readonly string DataBin = Path.Combine(TestEnv.BasePath, "data", "bin");

        /// <summary>
        /// Finds public and non-public instance fields by name. A wrong name makes GetField give
        /// null and GetValue throw, and a wrong T fails the cast; either one fails the test.
        /// </summary>
        internal static T Get<T>(MainForm form, string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Raises a control's or menu item's event as a user's click or the focus would.</summary>
        private static void Raise(object target, string onEvent, EventArgs e = null)
        {
            // GetMethod with NonPublic also finds protected methods inherited from Control or
            // ToolStripItem, such as OnClick and OnEnter. Calling one raises the event so the
            // form's own handlers run. Without e, the event gets EventArgs.Empty.
            target.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e ?? EventArgs.Empty });
        }

        internal static void Click(MainForm form, string control)
        {
            Raise(Get<object>(form, control), "OnClick");
        }

        internal static void Enter(MainForm form, string page)
        {
            Raise(Get<TabPage>(form, page), "OnEnter");
        }

        /// <summary>
        /// Runs action while answering each modal window it opens; returns the windows' texts.
        /// </summary>
        internal static List<string> Answering(Action<Form> answer, Action action)
        {
            // A Windows Forms timer ticks on the UI thread, and ShowDialog keeps pumping messages
            // while it blocks inside action, so the ticks go on while a modal window is open. If
            // action opens no window, nothing is seen and the list comes back empty.
            List<string> seen = new List<string>();
            List<Form> done = new List<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The open forms are copied first because answering a form closes it, which
                // changes Application.OpenForms while it is being enumerated. done keeps a form
                // from being answered twice on later ticks before it has closed. Each text is the
                // Text of the form's top-level controls joined by spaces.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Modal && !done.Contains(f))
                    {
                        done.Add(f);
                        seen.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        answer(f);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing the timer stops it, so nothing is answered after action has returned,
                // even when action leaves by an exception.
                timer.Dispose();
            }
            return seen;
        }

        internal static void Ok(Form f)
        {
            // Setting DialogResult on a modal form closes it and makes its ShowDialog return OK.
            f.DialogResult = DialogResult.OK;
        }

        /// <summary>A history database as the server delivers it: its last edition in lastupdate.</summary>
        private static void NewDatabase(string name, string edition, DateTime lastDate)
        {
            NGDB db = new NGDB(Path.Combine(DataBin, name + ".ngdb"));
            db.ExecSQL("CREATE TABLE lastupdate (item TEXT, edition REAL, editionid INTEGER, friendlyedition TEXT, lastdate REAL)");
            // The edition column holds the date as a yyyyMMdd number, and lastdate holds an OLE
            // Automation date written with the invariant culture, so its decimal separator is a
            // dot in any locale; for 29 Jan 2027 these are 20270129 and 46416.
            db.ExecSQL(string.Format("INSERT INTO lastupdate VALUES ('{0}', {1:yyyyMMdd}, 1, '{2}', {3})",
                ElvoniaGlobals.GetLastUpdatedFieldName(name), lastDate, edition, lastDate.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture)));
            db.Close();
        }

        /// <summary>What MainProcess answers the form's GetLastUpdatedEdition with: the database's lastupdate row.</summary>
        private static string LastEdition(string dbname, DBType typeofdb, bool active, out DateTime lastDate, out string lastEditionName)
        {
            // Matches the form's GetLastUpdatedEdition signature; typeofdb and active are not
            // used. For price_tstaaa it reads the row NewDatabase wrote and answers its short date
            // followed by the edition in brackets, such as 29/01/2027 (Jan 29 Final) where the
            // culture writes the day first.
            NGDB db = new NGDB(G.Cfg.SqlDbPth + dbname + ".ngdb");
            NGTable t = db.GetTable("SELECT friendlyedition, lastdate FROM lastupdate WHERE item = '" + ElvoniaGlobals.GetLastUpdatedFieldName(dbname) + "'");
            lastEditionName = t.FieldAsString(0);
            lastDate = t.FieldAsDateTime(1);
            t.Close();
            db.Close();
            return lastDate.ToShortDateString() + " (" + lastEditionName + ")";
        }

        private static List<ValidDBClass> Subscribe(params string[] names)
        {
            List<ValidDBClass> added = new List<ValidDBClass>();
            foreach (string n in names)
            {
                // Each name gets two separate ValidDBClass objects, one for each list, both built
                // with true; all of them are returned so that Unsubscribe can remove exactly
                // these.
                ValidDBClass h = new ValidDBClass(n, true), u = new ValidDBClass(n, true);
                G.Cfg.PS.ValidHistoryDBs.Add(h);
                G.Cfg.PS.ValidNgzDBs.Add(u);
                added.Add(h);
                added.Add(u);
            }
            return added;
        }

        private static void Unsubscribe(List<ValidDBClass> added)
        {
            foreach (ValidDBClass v in added)
            {
                G.Cfg.PS.ValidHistoryDBs.Remove(v);
                G.Cfg.PS.ValidNgzDBs.Remove(v);
            }
        }

        private static DataRow Row(DataTable dt, string column, string value)
        {
            // Single throws when no row matches and when more than one does, so a missing or
            // doubled row fails the test.
            return dt.Rows.Cast<DataRow>().Single(r => (string)r[column] == value);
        }

        // Two subscribed databases in the data folder are listed with their last edition. A tick
        // and Pause/Unpause pause one (saved; the next run's download skips it). Re-download with
        // nothing ticked asks for a tick; with a tick it sets the database aside and lists it for
        // download as DownloadNewDBProcs does, and starts the update.
        [Fact]
        public void MasterDatabasePageListsPausesAndRedownloadsTheDatabases()
        {
            TestEnv.Init();
            NewDatabase("price_tstaaa", "Jan 29 Final", new DateTime(2027, 1, 29));
            NewDatabase("price_tstbbb", "Jan 28 Final", new DateTime(2027, 1, 28));
            List<ValidDBClass> added = Subscribe("price_tstaaa", "price_tstbbb");
            // The MissingFiles list held before the test is kept, so finally can put it back after
            // the re-download adds price_tstbbb.
            List<HistoryToDownload> missing = G.Cfg.MissingFiles;
            string bak = Path.Combine(DataBin, "price_tstbbb.ngdb.bak");
            try
            {
                using (MainForm form = new MainForm())
                {
                    int updates = 0;
                    // The form asks for each database's last edition through this event, and
                    // LastEdition answers it from the databases made above.
                    form.GetLastUpdatedEdition += LastEdition;
                    // updates counts ToggleUpdate raises, which shows whether the re-download
                    // started the update.
                    form.ToggleUpdate += delegate { updates++; };
                    Click(form, "lblDatabase");
                    // The form is never shown, so no focus change raises the page's Enter; it is
                    // raised here so that its handler runs before the grid is read.
                    Enter(form, "pageDatabase");
                    DevExpress.XtraGrid.GridControl grid = Get<DevExpress.XtraGrid.GridControl>(form, "gridControlDatabases");
                    DataTable dt = (DataTable)grid.DataSource;
                    Assert.Same(form.pageDatabase, form.tabcontrolMain.SelectedTab);
                    Assert.Equal("Jan 29 Final", Row(dt, "originalname", "price_tstaaa")["lastedition"]);
                    Assert.Equal("Jan 28 Final", Row(dt, "originalname", "price_tstbbb")["lastedition"]);
                    Assert.Equal("Active", Row(dt, "originalname", "price_tstaaa")["dbstate"]);

                    // The tick, as a click on the check box cell does.
                    int col = grid.Columns["colSelected"].Index;
                    // The grid row is found by originalname through its bound DataRowView, and a
                    // content click on its colSelected cell ticks it, which must enable
                    // btnDBPause.
                    int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["originalname"] == "price_tstaaa").Index;
                    Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(col, row));
                    Assert.True(Get<Control>(form, "btnDBPause").Enabled);
                    Click(form, "btnDBPause");

                    // Pausing removes download permission from the ticked database only. The
                    // settings file read back below shows the pause was saved to disk, not only
                    // changed in memory.
                    Assert.False(G.Cfg.AllowHistoryDBDownload("price_tstaaa"));
                    Assert.True(G.Cfg.AllowHistoryDBDownload("price_tstbbb"));
                    Assert.Equal("Paused", Row((DataTable)grid.DataSource, "originalname", "price_tstaaa")["dbstate"]);
                    PersistentSettings saved;
                    using (StreamReader r = new StreamReader(Path.Combine(TestEnv.BasePath, "bin", "elvonia.bin")))
                    {
                        saved = (PersistentSettings)new PersistentSettingsSerializer().Deserialize(r);
                    }
                    Assert.False(saved.ValidHistoryDBs.Single(v => v.DBName == "price_tstaaa").Active);

                    // With every tick cleared, Redownload must show exactly one message, which
                    // Single checks, and must leave the database file and the update count as they
                    // were.
                    Click(form, "mnuUnselectAll");
                    List<string> asked = Answering(Ok, () => Click(form, "mnuItemRedownload"));
                    Assert.Contains("Please tick the database(s) in the list first.", asked.Single());
                    Assert.True(File.Exists(Path.Combine(DataBin, "price_tstbbb.ngdb")));
                    Assert.Equal(0, updates);

                    // Here the tick is set straight in the bound DataTable rather than by a click.
                    Row((DataTable)grid.DataSource, "originalname", "price_tstbbb")["selected"] = true;
                    // Not wrapped in Answering, so this path is expected to open no modal window.
                    Click(form, "mnuItemRedownload");
                    // The database file is moved aside to its .bak name. price_tstbbb joins
                    // MissingFiles while staying allowed, the grid shows it as Missing, and
                    // ToggleUpdate is raised once.
                    Assert.False(File.Exists(Path.Combine(DataBin, "price_tstbbb.ngdb")));
                    Assert.True(File.Exists(bak));
                    Assert.Contains(G.Cfg.MissingFiles, h => h.Filename == "price_tstbbb");
                    Assert.True(G.Cfg.AllowHistoryDBDownload("price_tstbbb"));
                    Assert.Equal("Missing", Row((DataTable)grid.DataSource, "originalname", "price_tstbbb")["dbstate"]);
                    Assert.Equal(1, updates);
                }
            }
            finally
            {
                // price_tstbbb.ngdb was already moved aside, so its .bak is the file left to
                // delete.
                Unsubscribe(added);
                G.Cfg.MissingFiles = missing;
                File.Delete(Path.Combine(DataBin, "price_tstaaa.ngdb"));
                File.Delete(bak);
            }
        }

        // Browse...: the new data folder is written where the start reads it (DataPath), with the
        // restart command MainProcess leaves after FormBrowseForDB, the user is told, and the
        // program is asked to close.
        [Fact]
        public void ANewDataFolderIsKeptForTheRestart()
        {
            TestEnv.Init();
            // The DataPath value from before the test is kept and written back in finally.
            object dataPath = ElvoniaRegFuncs.ReadElvoniaTradApps("DataPath", "");
            string folder = Path.Combine(TestEnv.BasePath, "newdata");
            try
            {
                using (MainForm form = new MainForm())
                {
                    bool exit = false;
                    form.ExitProgram += delegate { exit = true; };
                    // FormBrowseForDB gets the new folder typed into its only TextBox, then its OK
                    // button is clicked. Any other modal window, such as the restart notice, is
                    // closed with OK, so shown.Last() is the text of the last window answered.
                    List<string> shown = Answering(f =>
                    {
                        if (f is Alvolix.Forms.FormBrowseForDB)
                        {
                            f.Controls.OfType<TextBox>().Single().Text = folder;
                            Raise(f.Controls.OfType<Button>().Single(b => b.Text == "OK"), "OnClick");
                        }
                        else
                        {
                            Ok(f);
                        }
                    }, () => Click(form, "btnBrowseForDB"));

                    // After the browse, DataPath holds the new folder, Path holds the running
                    // executable and CommandLine holds the restart switch, and ExitProgram has
                    // been raised.
                    Assert.Equal(folder, ElvoniaRegFuncs.ReadElvoniaTradApps("DataPath", ""));
                    Assert.Equal(Application.ExecutablePath, ElvoniaRegFuncs.ReadElvoniaTradApps("Path", ""));
                    Assert.Equal("ONUPGRADE=MAXIMISED", ElvoniaRegFuncs.ReadElvoniaTradApps("CommandLine", ""));
                    Assert.Contains("The program needs to restart to access the new database folders", shown.Last());
                    Assert.True(exit);
                }
            }
            finally
            {
                // CommandLine and Path are deleted rather than restored; only DataPath had its
                // earlier value kept.
                ElvoniaRegFuncs.WriteElvoniaTradApps("DataPath", dataPath);
                ElvoniaRegFuncs.DeleteElvoniaTradApps("CommandLine");
                ElvoniaRegFuncs.DeleteElvoniaTradApps("Path");
            }
        }

        // Subscriptions: the packages of the subscription with their status and the latest date
        // their databases hold.
        [Fact]
        public void SubscriptionsPageShowsThePackages()
        {
            TestEnv.Init();
            NewDatabase("price_tstsub", "Feb 1 Final", new DateTime(2027, 2, 1));
            SubscriptionClass subscription = G.Cfg.PS.Subscription;
            // The package expires a year from today and holds the one database made above. The
            // current subscription is swapped for one holding only this package and is put back in
            // finally.
            PackageClass package = new PackageClass { packageid = 9, Name = "TST Equities", Licences = 1, Expiry = DateTime.Today.AddYears(1), DBList = new DbListClass() };
            package.DBList.Add(new DbClass("price_tstsub", 1, 1));
            G.Cfg.PS.Subscription = new SubscriptionClass();
            G.Cfg.PS.Subscription.Packages.Add(package);
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.GetLastUpdatedEdition += LastEdition;
                    // The click shows the subscriptions view, whose grid must hold a single row,
                    // for the package added here.
                    Click(form, "labelControl37");
                    DataRow row = ((DataTable)Get<DevExpress.XtraGrid.GridControl>(form, "gridControlSubscriptions").DataSource).Rows.Cast<DataRow>().Single();
                    Assert.Equal("TST Equities", row["Subscription"]);
                    Assert.Equal("Subscribed until " + package.Expiry.ToShortDateString(), row["SubToDate"]);
                    // LastUpdated is the short date of the lastdate that NewDatabase stored, as
                    // read through LastEdition.
                    Assert.Equal(new DateTime(2027, 2, 1).ToShortDateString(), row["LastUpdated"]);
                    Assert.Equal("Subscriptions", Get<Control>(form, "lblSubInformation").Text);
                }
            }
            finally
            {
                G.Cfg.PS.Subscription = subscription;
                File.Delete(Path.Combine(DataBin, "price_tstsub.ngdb"));
            }
        }

        // Exchanges: each exchange in the colour of its state now, from the shipped exchange
        // information file in its own time zone; the drill-down shows the state it is in and the one
        // that follows (the ASX trades 10:00-16:00 Sydney time).
        [Fact]
        public void ExchangesPageShowsEachExchangesStateAndItsDetail()
        {
            TestEnv.Init();
            using (MainForm form = new MainForm())
            {
                // now is 0 before 10:00 Sydney time, 1 from 10:00 to 15:59, and 2 from 16:00. At
                // 14:30 it is 1, so the ASX title must be green and the detail must read Open
                // until 16:00 and Closed from 16:00.
                DateTime sydney = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney"));
                int now = sydney.Hour < 10 ? 0 : (sydney.Hour < 16 ? 1 : 2);

                Click(form, "labelControl20");
                Assert.Same(Get<TabPage>(form, "pageExchanges"), form.tabcontrolMain.SelectedTab);
                Assert.Equal(now == 1 ? System.Drawing.Color.Green : System.Drawing.Color.Red, Get<Control>(form, "lblASXTitle").ForeColor);
                // The other exchanges are only checked not to be gray.
                foreach (string exchange in new[] { "lblNASDAQTitle", "labelControl65", "lblSGXTitle", "labelExchDetJhb" })
                    Assert.NotEqual(System.Drawing.Color.Gray, Get<Control>(form, exchange).ForeColor);

                Click(form, "pictureExchDetASX");
                Enter(form, "pageExchangeDetail");
                Assert.Equal("ASX Status Detail", Get<Control>(form, "labelExchDetTitle").Text);
                Assert.Equal(new[] { "Closed until 10:00", "Open until 16:00", "Closed until 23:59" }[now], Get<Control>(form, "labelExchDetCurrentStatus").Text);
                Assert.Equal(new[] { "Open from 10:00", "Closed from 16:00", "Closed from 00:00" }[now], Get<Control>(form, "labelExchDetNextStatus").Text);
                // The local time label must begin with Sydney's date in day/month/year order.
                Assert.StartsWith(sydney.ToString("dd/MM/yyyy"), Get<Control>(form, "labelExhDetLocalTime").Text);
                // The detail page's clock timer runs once the page is entered and stops when the
                // page is left.
                Assert.True(Get<Timer>(form, "timerExchangeDetTZTick").Enabled);
                Raise(Get<TabPage>(form, "pageExchangeDetail"), "OnLeave");
                Assert.False(Get<Timer>(form, "timerExchangeDetTZTick").Enabled);

                // simpleButton7 must lead back to pageInformation.
                Click(form, "simpleButton7");
                Assert.Same(Get<TabPage>(form, "pageInformation"), form.tabcontrolMain.SelectedTab);
            }
        }

        // Editions: the schedule of the editions whose database is here and active, at the next
        // update time the edition works out from its database.
        [Fact]
        public void EditionsPageShowsTheScheduledEditions()
        {
            TestEnv.Init();
            NewDatabase("price_tsted", "Mar 1 Final", new DateTime(2027, 3, 1));
            List<ValidDBClass> added = Subscribe("price_tsted", "price_tstgone");
            // here has its database file in the data folder. gone names a subscribed database that
            // has no file, and so must not appear in the schedule.
            EditionClass here = new EditionClass { EditionID = 901, PrimaryDB = "price_tsted", PackageName = "TST", EditionType = "Final", KeyContents = "End of day prices", ExchangeTZ = TZI.AUD };
            EditionClass gone = new EditionClass { EditionID = 902, PrimaryDB = "price_tstgone", PackageName = "TST", EditionType = "Final", KeyContents = "Missing database" };
            // CalcNextDate with 18:30 sets here.LocalUpdateDateTime, the time its schedule row
            // must show.
            here.CalcNextDate(new TimeSpan(18, 30, 0));
            G.Cfg.PS.Editions.Add(here);
            G.Cfg.PS.Editions.Add(gone);
            try
            {
                using (MainForm form = new MainForm())
                {
                    Click(form, "labelControl41");
                    Enter(form, "pageEditions");
                    DataTable dt = (DataTable)Get<DevExpress.XtraGrid.GridControl>(form, "gridControlEditionSched").DataSource;
                    DataRow row = Row(dt, "edikeycontents", "End of day prices");
                    Assert.Equal(here.LocalUpdateDateTime, row["editime"]);
                    // The database column shows PrimaryDB without its price_ start, so price_tsted
                    // becomes tsted.
                    Assert.Equal("tsted", row["edidatabase"]);
                    Assert.Equal("Final", row["editype"]);
                    Assert.DoesNotContain(dt.Rows.Cast<DataRow>(), r => (string)r["edikeycontents"] == "Missing database");

                    DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs shown = new DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs(here.LocalUpdateDateTime);
                    // The private FormatEditValue handler is called directly with a null sender,
                    // and it must write the value as the short date, a space, and the long time.
                    typeof(MainForm).GetMethod("repTimeTextEdit_FormatEditValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, shown });
                    Assert.Equal(here.LocalUpdateDateTime.ToShortDateString() + " " + here.LocalUpdateDateTime.ToLongTimeString(), shown.Value);
                }
            }
            finally
            {
                G.Cfg.PS.Editions.Remove(here);
                G.Cfg.PS.Editions.Remove(gone);
                Unsubscribe(added);
                File.Delete(Path.Combine(DataBin, "price_tsted.ngdb"));
            }
        }

        // Holidays: the days the editions skip, once per date and exchange.
        [Fact]
        public void HolidaysPageListsTheEditionsHolidays()
        {
            TestEnv.Init();
            DateTime day = new DateTime(2027, 4, 26);
            // a and b share a database and a day, so together they give a single row; c adds a
            // second day on another database, which makes two rows.
            EditionClass a = new EditionClass { EditionID = 911, PrimaryDB = "price_tsthol" };
            EditionClass b = new EditionClass { EditionID = 912, PrimaryDB = "price_tsthol" };
            EditionClass c = new EditionClass { EditionID = 913, PrimaryDB = "price_tstoth" };
            a.HolidayList.Add(day);
            b.HolidayList.Add(day);
            c.HolidayList.Add(day.AddDays(1));
            G.Cfg.PS.Editions.AddRange(new[] { a, b, c });
            try
            {
                using (MainForm form = new MainForm())
                {
                    Click(form, "labelControl43");
                    Enter(form, "pageHolidays");
                    // Only rows whose exchange starts with tst are counted, so editions already in
                    // the configuration do not change the total.
                    DataRow[] rows = ((DataTable)Get<DevExpress.XtraGrid.GridControl>(form, "gridControlHolidays").DataSource).Rows.Cast<DataRow>()
                        .Where(r => ((string)r["ediexchange"]).StartsWith("tst")).ToArray();
                    Assert.Equal(2, rows.Length);
                    Assert.Contains(rows, r => (DateTime)r["edidate"] == day && (string)r["ediexchange"] == "tsthol");
                    Assert.Contains(rows, r => (DateTime)r["edidate"] == day.AddDays(1) && (string)r["ediexchange"] == "tstoth");
                    Assert.Equal("Holidays", Get<Control>(form, "lblSubInformation").Text);
                }
            }
            finally
            {
                foreach (EditionClass e in new[] { a, b, c })
                    G.Cfg.PS.Editions.Remove(e);
            }
        }

        // World Clock: each city's time now by this machine's zone data, through the program's time
        // zone table (registry tzi, read by UnixTimeZoneInfo), kept running while the page is open.
        [Fact]
        public void WorldClockShowsTheCitiesTimes()
        {
            TestEnv.Init();
            using (MainForm form = new MainForm())
            {
                // at gives the zone's time now and one minute earlier, as dd/MM HH:mm. A label
                // written just before the minute changes therefore still matches: a label showing
                // 09:59 passes when the check runs at 10:00:01.
                Func<string, string[]> at = zone => new[] { 0, 1 }.Select(m => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.AddMinutes(-m), TimeZoneInfo.FindSystemTimeZoneById(zone)).ToString("dd/MM HH:mm")).ToArray();
                Click(form, "lblWorldClock");
                Enter(form, "pageMktStkTZ");
                Assert.Contains(Get<Control>(form, "lblTZ_Sydney").Text, at("Australia/Sydney"));
                Assert.Contains(Get<Control>(form, "lblTZ_Tokyo").Text, at("Asia/Tokyo"));
                Assert.Contains(Get<Control>(form, "lblTZ_Bombay").Text, at("Asia/Kolkata"));
                Assert.Contains(Get<Control>(form, "lblTZ_London").Text, at("Europe/London"));
                Assert.Contains(Get<Control>(form, "lblTZ_NewYork").Text, at("America/New_York"));
                Assert.Contains(Get<Control>(form, "lblTZ_fChicago").Text, at("America/Chicago"));
                Assert.Contains(Get<Control>(form, "lblTZ_fJhb").Text, at("Africa/Johannesburg"));
                Assert.Equal("World Clock", Get<Control>(form, "lblSubInformation").Text);
                // The clock timer keeps the times running while the page is open and stops once
                // the page is left.
                Assert.True(Get<Timer>(form, "timerStockTZTick").Enabled);
                Raise(Get<TabPage>(form, "pageMktStkTZ"), "OnLeave");
                Assert.False(Get<Timer>(form, "timerStockTZTick").Enabled);
            }
        }
    }
}
