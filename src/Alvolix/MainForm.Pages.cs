using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Alvolix.Classes;
using Alvolix.Distribution;
using Alvolix.Flags;
using Alvolix.Forms;
using Alvolix.UnixTzi;
using Alvolix.Utils.MessageBoxExLib;
using ELVONIA_Third_Party_Core;

namespace Alvolix
{
    /// <summary>
    /// The Master Database page, the Information pages (subscriptions, exchanges, editions,
    /// holidays, world clock) and the entry to the Related Databases page.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The exchange shown on the Exchange Detail page: the Tag of the link clicked (asx, nasdaq,
        /// nyse, sgx, jhb), which is also its category in the exchange information file.
        /// </summary>
        private string detailExchange = "";

        /// <summary>
        /// True while MainProcess runs an update (the same band UpdateStatusLabels shows as
        /// "Currently updating"); the databases are in use then.
        /// </summary>
        private bool UpdateRunning
        {
            get
            {
                int state = (int)CurrentUpdateState;
                return state > (int)UpdateStateType.notStarted && state < (int)UpdateStateType.success;
            }
        }

        #region Master Database page

        private void tabOther_Click(object sender, EventArgs e)
        {
            SelectTab(this.tabDatabase);
            this.tabcontrolMain.SelectedTab = this.pageDatabase;
        }

        private void pageDatabase_Enter(object sender, EventArgs e)
        {
            this.lblDatabasePath.Text = G.Cfg.DataPth;
            UpdateDatabaseGrid();
            ShowDatabaseButtons();
        }

        /// <summary>
        /// The data folder is read at start only (registry DataPath), so a new one needs a restart:
        /// as MainProcess.Start does after FormBrowseForDB, the restart command is left in the
        /// registry and the user told; the program then closes.
        /// </summary>
        private void btnBrowseForDB_Click(object sender, EventArgs e)
        {
            FormBrowseForDB frm = new FormBrowseForDB(false);
            frm.Text = G.Cfg.Agent.elvoniaProductName;
            if (frm.ShowDialog(this) != DialogResult.Cancel)
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps("Path", Application.ExecutablePath);
                ElvoniaRegFuncs.WriteElvoniaTradApps("CommandLine", "ONUPGRADE=MAXIMISED");
                NorMsgBoxEx.Show(this, "The program needs to restart to access the new database folders", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OK, MessageBoxExIcon.Information, 5000, TimeoutResult.OK, true);
                if (ExitProgram != null)
                {
                    ExitProgram();
                }
            }
        }

        /// <summary>
        /// The rows ticked in the grid's selection column; the buttons and the menu act on them.
        /// </summary>
        private List<DataRow> TickedDatabases()
        {
            List<DataRow> rows = new List<DataRow>();
            DataTable dt = this.gridControlDatabases.DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow r in dt.Rows)
                {
                    if ((bool)r["selected"])
                    {
                        rows.Add(r);
                    }
                }
            }
            return rows;
        }

        private static ValidDBClass ValidDB(DataRow r)
        {
            string name = (string)r["originalname"];
            return G.Cfg.PS.ValidHistoryDBs.Find(delegate(ValidDBClass v) { return v.DBName == name; });
        }

        private void ShowDatabaseButtons()
        {
            bool ticked = TickedDatabases().Count > 0;
            this.btnDBPause.Enabled = ticked;
            this.btnDBDelete.Enabled = ticked;
        }

        private void NoDatabaseTicked()
        {
            NorMsgBoxEx.Show(this, "Please tick the database(s) in the list first.", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OK, MessageBoxExIcon.Information);
        }

        /// <summary>
        /// After a change to the databases' settings: saved, the grid refreshed, and the next
        /// update time worked out again (MainProcess schedules by the active databases' editions).
        /// </summary>
        private void DatabasesChanged()
        {
            G.Cfg.SavePersistentSettings();
            UpdateDatabaseGrid();
            ShowDatabaseButtons();
            if (DoDetermineNextUpdateTime != null)
            {
                DoDetermineNextUpdateTime();
                UpdateStatusLabels();
            }
        }

        /// <summary>
        /// Starts an update unless one runs: its history check (MainProcess.CheckForADatabaseDownload)
        /// downloads the databases that are missing.
        /// </summary>
        private void StartDatabaseDownload()
        {
            if (!UpdateRunning && ToggleUpdate != null)
            {
                ToggleUpdate();
            }
        }

        /// <summary>
        /// The ticks cannot change while an update uses the databases.
        /// </summary>
        private void repCheckBoxActive_EditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = UpdateRunning;
        }

        private void repCheckBoxActive_EditValueChanged(object sender, EventArgs e)
        {
            ShowDatabaseButtons();
        }

        /// <summary>
        /// During an update the ticks show as disabled.
        /// </summary>
        private void gridViewDBInfo_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.colSelected && UpdateRunning)
            {
                e.RepositoryItem = this.repCheckBoxDisabled;
            }
        }

        /// <summary>
        /// The State column: "Missing" and "Corrupt" in red, "Paused" in grey.
        /// </summary>
        private void gridViewDBInfo_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column != this.colState)
            {
                return;
            }
            string state = e.CellValue as string;
            if (state == "Missing" || state == "Corrupt")
            {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
            else if (state == "Paused")
            {
                e.Appearance.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Ticked databases are made active and their history downloadable again; then the update
        /// that downloads the missing ones is started.
        /// </summary>
        private void btnDBDownload_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = TickedDatabases();
            foreach (DataRow r in rows)
            {
                ValidDB(r).DownloadHistory = true;
                G.Cfg.SetHistoryDBActivity((string)r["originalname"], true);
            }
            if (rows.Count > 0)
            {
                DatabasesChanged();
            }
            StartDatabaseDownload();
        }

        /// <summary>
        /// Pauses the ticked active databases and resumes the ticked paused ones (with their paired
        /// price/core database, as SetHistoryDBActivity does); a paused database is neither updated
        /// nor downloaded (AllowNgzDownload, AllowHistoryDBDownload).
        /// </summary>
        private void btnDBPause_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = TickedDatabases();
            if (rows.Count == 0)
            {
                return;
            }
            foreach (DataRow r in rows)
            {
                G.Cfg.SetHistoryDBActivity((string)r["originalname"], !(bool)r["isactive"]);
            }
            DatabasesChanged();
        }

        /// <summary>
        /// Deletes the ticked databases' files and pauses them, so the next update does not fetch
        /// them again.
        /// </summary>
        private void btnDBDelete_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = TickedDatabases();
            if (rows.Count == 0)
            {
                NoDatabaseTicked();
                return;
            }
            if (NorMsgBoxEx.Show(this, "Delete the ticked databases from the data folder?", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OKCancel, MessageBoxExIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            foreach (DataRow r in rows)
            {
                string name = (string)r["originalname"];
                G.Cfg.SetHistoryDBActivity(name, false);
                try
                {
                    File.Delete(G.Cfg.SqlDbPth + name + ".ngdb");
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Unable to delete the database " + name + ": " + ex.Message);
                }
            }
            DatabasesChanged();
        }

        /// <summary>
        /// The menu acts on the ticked rows; it has nothing to offer on an empty grid or while an
        /// update runs.
        /// </summary>
        private void mnuDatabase_Opening(object sender, CancelEventArgs e)
        {
            DataTable dt = this.gridControlDatabases.DataSource as DataTable;
            e.Cancel = dt == null || dt.Rows.Count == 0 || UpdateRunning;
        }

        /// <summary>
        /// Marks the ticked databases for download again, as DownloadNewDBProcs.GetListOfMissingDBs
        /// does with an empty or out-of-date one: history downloadable and active, the file moved
        /// to .bak, and the database in G.Cfg.MissingFiles; then the download is started.
        /// </summary>
        private void mnuItemRedownload_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = TickedDatabases();
            if (rows.Count == 0)
            {
                NoDatabaseTicked();
                return;
            }
            foreach (DataRow r in rows)
            {
                string name = (string)r["originalname"];
                ValidDB(r).DownloadHistory = true;
                G.Cfg.SetHistoryDBActivity(name, true);
                string file = G.Cfg.SqlDbPth + name + ".ngdb";
                try
                {
                    if (File.Exists(file))
                    {
                        if (File.Exists(file + ".bak"))
                        {
                            File.Delete(file + ".bak");
                        }
                        File.Move(file, file + ".bak");
                    }
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Unable to move the database " + name + " aside: " + ex.Message);
                }
            }
            DownloadNewDBProcs.GetListOfMissingDBs();
            DatabasesChanged();
            StartDatabaseDownload();
        }

        private void mnuItemDisableDB_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = TickedDatabases();
            if (rows.Count == 0)
            {
                NoDatabaseTicked();
                return;
            }
            foreach (DataRow r in rows)
            {
                DownloadNewDBProcs.DisableDBDownload(ValidDB(r).CommonDBName);
            }
            DatabasesChanged();
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            TickAllDatabases(true);
        }

        private void mnuUnselectAll_Click(object sender, EventArgs e)
        {
            TickAllDatabases(false);
        }

        private void TickAllDatabases(bool tick)
        {
            DataTable dt = this.gridControlDatabases.DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow r in dt.Rows)
                {
                    r["selected"] = tick;
                }
            }
            ShowDatabaseButtons();
        }

        #endregion

        #region Information pages

        private void lblInformation_Click(object sender, EventArgs e)
        {
            SelectTab(this.tabInformation);
            this.tabcontrolMain.SelectedTab = this.pageInformation;
        }

        private void ShowInformationPage(SubTab subTab, TabPage page)
        {
            ShowSubTab(subTab);
            SelectTab(this.tabInformation);
            this.tabcontrolMain.SelectedTab = page;
        }

        private void lblSubscriptions_Click(object sender, EventArgs e)
        {
            UpdateSubscriptionGrid();
            ShowInformationPage(SubTab.InformationSubscription, this.pageSubs);
        }

        /// <summary>
        /// The same display name as the Master Database grid gives a database.
        /// </summary>
        private static string FriendlyDBName(string dbname)
        {
            string name = new HistoryToDownload(dbname, true).CleanDBName();
            return G.Cfg.DbFriendlyNames.ContainsKey(name) ? G.Cfg.DbFriendlyNames[name] : name;
        }

        /// <summary>
        /// The edition schedule: the editions MainProcess times its updates by
        /// (GetNextScheduledEdition: those whose database is here and may be updated), with their
        /// next update in local time.
        /// </summary>
        private void pageEditions_Enter(object sender, EventArgs e)
        {
            DataTable dt = new DataTable("editions");
            dt.Columns.Add("editime", typeof(DateTime));
            dt.Columns.Add("edidatabase", typeof(string));
            dt.Columns.Add("editype", typeof(string));
            dt.Columns.Add("edikeycontents", typeof(string));
            foreach (EditionClass ed in G.Cfg.PS.Editions)
            {
                if (File.Exists(G.Cfg.SqlDbPth + ed.PrimaryDB + ".ngdb") && G.Cfg.AllowNgzDownload(ed.PrimaryDB))
                {
                    dt.Rows.Add(ed.LocalUpdateDateTime, FriendlyDBName(ed.PrimaryDB), ed.EditionType, ed.KeyContents);
                }
            }
            this.gridControlEditionSched.DataSource = dt;
        }

        private void pageEditions_Leave(object sender, EventArgs e)
        {
            this.gridControlEditionSched.DataSource = null;
        }

        /// <summary>
        /// Edition times as the mini window shows them.
        /// </summary>
        private void repTimeTextEdit_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value is DateTime)
            {
                DateTime t = (DateTime)e.Value;
                e.Value = t.ToShortDateString() + " " + t.ToLongTimeString();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The holidays the editions skip (their HolidayList, sent with the log-on), once per date
        /// and exchange. Only the dates are kept, not the holidays' names.
        /// </summary>
        private void pageHolidays_Enter(object sender, EventArgs e)
        {
            DataTable dt = new DataTable("holidays");
            dt.Columns.Add("edidate", typeof(DateTime));
            dt.Columns.Add("ediholiday", typeof(string));
            dt.Columns.Add("ediexchange", typeof(string));
            dt.Columns.Add("edipartial", typeof(string));
            List<string> listed = new List<string>();
            foreach (EditionClass ed in G.Cfg.PS.Editions)
            {
                string exchange = FriendlyDBName(ed.PrimaryDB);
                foreach (DateTime day in ed.HolidayList)
                {
                    string key = day.ToString("yyyyMMdd") + exchange;
                    if (!listed.Contains(key))
                    {
                        listed.Add(key);
                        dt.Rows.Add(day.Date, "Market holiday", exchange, "");
                    }
                }
            }
            this.gridControlHolidays.DataSource = dt;
        }

        private void pageHolidays_Leave(object sender, EventArgs e)
        {
            this.gridControlHolidays.DataSource = null;
        }

        private void pictureBox19_Click(object sender, EventArgs e)
        {
            ShowInformationPage(SubTab.InformationEditions, this.pageEditions);
        }

        private void pictureBox20_Click(object sender, EventArgs e)
        {
            ShowInformationPage(SubTab.InformationHolidays, this.pageHolidays);
        }

        #endregion

        #region Exchanges

        /// <summary>
        /// The exchanges' trading states through the day, kept beside the program: the categories
        /// under /exchange are the exchanges' link tags (ExchangeInfoTools.GetFromXML).
        /// </summary>
        private static string ExchangeInfoFile
        {
            get { return G.Cfg.BinPth + "exchangeinfo.xml"; }
        }

        /// <summary>
        /// The time zone of each exchange on the Exchanges page.
        /// </summary>
        private static TZI ExchangeZone(string exchange)
        {
            switch (exchange)
            {
                case "asx": return TZI.AUD;
                case "sgx": return TZI.SIN;
                case "jhb": return TZI.RSA;
                default: return TZI.USA;
            }
        }

        /// <summary>
        /// The exchange's state now, in its own time: open green, closed red, unknown grey
        /// (ExchangeInfoClass.StateToColor).
        /// </summary>
        private static ExchangeInfoClass ExchangeStateNow(string exchange, out DateTime now)
        {
            now = G.Cfg.Utzi.AdjustedExchangeTimeNow(ExchangeZone(exchange));
            ExchangeInfoClass state;
            ExchangeInfoTools.GetInfo(exchange, now, out state);
            return state;
        }

        /// <summary>
        /// The Exchanges page (and the Exchange Detail page's Back button): each exchange's name in
        /// the colour of its state now.
        /// </summary>
        private void pictureBox18_Click(object sender, EventArgs e)
        {
            ExchangeInfoTools.GetFromXML(ExchangeInfoFile);
            DateTime now;
            foreach (LabelControl lbl in new LabelControl[] { this.lblASXTitle, this.lblNASDAQTitle, this.labelControl65, this.lblSGXTitle, this.labelExchDetJhb })
            {
                lbl.Appearance.ForeColor = ExchangeStateNow((string)lbl.Tag, out now).StateToColor();
            }
            ShowInformationPage(SubTab.InformationExchanges, this.pageExchanges);
        }

        private void drillDownToExchangeDisplay(object sender, EventArgs e)
        {
            this.detailExchange = (string)((Control)sender).Tag;
            foreach (Control c in this.panelControl16.Controls)
            {
                if (c is LabelControl && (string)c.Tag == this.detailExchange)
                {
                    this.labelExchDetTitle.Text = c.Text + " Status Detail";
                }
            }
            ShowInformationPage(SubTab.InformationExchangeDetail, this.pageExchangeDetail);
        }

        private void pageMktFutTZ_Enter(object sender, EventArgs e)
        {
            timerFuturesTZTick_Tick(this, EventArgs.Empty);
            this.timerExchangeDetTZTick.Start();
        }

        private void pageMktFutTZ_Leave(object sender, EventArgs e)
        {
            this.timerExchangeDetTZTick.Stop();
        }

        /// <summary>
        /// The Exchange Detail page: the exchange's local time, the state it is in (until when) and
        /// the state that follows (from when), from the exchange information file.
        /// </summary>
        private void timerFuturesTZTick_Tick(object sender, EventArgs e)
        {
            DateTime now;
            ExchangeInfoClass current = ExchangeStateNow(this.detailExchange, out now);
            this.labelExhDetLocalTime.Text = now.ToString("dd/MM/yyyy HH:mm:ss");
            this.labelExhDetStatus.Text = current.StateToText();
            this.labelExhDetStatus.Appearance.ForeColor = current.StateToColor();
            if (current.State == ExchangeState.Unknown)
            {
                this.labelExchDetCurrentName.Text = this.labelExchDetCurrentStatus.Text = this.labelExchDetCurrentDesc.Text = "Not currently supported";
                this.labelExchDetNextName.Text = this.labelExchDetNextStatus.Text = this.labelExchDetNextDesc.Text = "Not currently supported";
                return;
            }
            ExchangeInfoClass next = ExchangeInfoTools.GetNextState(current);
            this.labelExchDetCurrentName.Text = current.Name;
            this.labelExchDetCurrentStatus.Text = current.StateToText() + " until " + current.End.ToString("HH:mm");
            this.labelExchDetCurrentDesc.Text = current.Description;
            this.labelExchDetNextName.Text = next.Name;
            this.labelExchDetNextStatus.Text = next.StateToText() + " from " + next.Start.ToString("HH:mm");
            this.labelExchDetNextDesc.Text = next.Description;
        }

        #endregion

        #region World Clock

        private void pictureBox26_Click(object sender, EventArgs e)
        {
            ShowInformationPage(SubTab.MarketStockTZ, this.pageMktStkTZ);
        }

        private void mktStkTZ_Enter(object sender, EventArgs e)
        {
            timerStockTZTick_Tick(this, EventArgs.Empty);
            this.timerStockTZTick.Start();
        }

        private void mktStkTZ_Leave(object sender, EventArgs e)
        {
            this.timerStockTZTick.Stop();
        }

        private static void ShowCityTime(LabelControl lbl, TZI zone, double hours)
        {
            lbl.Text = G.Cfg.Utzi.AdjustedExchangeTimeNow(zone).AddHours(hours).ToString("dd/MM HH:mm");
        }

        /// <summary>
        /// Each city's time from the exchange time zone it keeps time with (the program's UnixTzi),
        /// or from one without daylight saving plus a whole-year difference. Wellington is taken as
        /// two hours ahead of Sydney, which is an hour short in the week New Zealand's summer time
        /// starts before Sydney's.
        /// </summary>
        private void timerStockTZTick_Tick(object sender, EventArgs e)
        {
            ShowCityTime(this.lblTZ_Sydney, TZI.AUD, 0);
            ShowCityTime(this.lblTZ_Wellington, TZI.AUD, 2);
            ShowCityTime(this.lblTZ_Tokyo, TZI.SIN, 1);
            ShowCityTime(this.lblTZ_Seoul, TZI.SIN, 1);
            ShowCityTime(this.lblTZ_HongKong, TZI.SIN, 0);
            ShowCityTime(this.lblTZ_Singapore, TZI.SIN, 0);
            ShowCityTime(this.lblTZ_Shanghai, TZI.SIN, 0);
            ShowCityTime(this.lblTZ_Taipei, TZI.SIN, 0);
            ShowCityTime(this.lblTZ_Bombay, TZI.SIN, -2.5);
            ShowCityTime(this.lblTZ_Dubai, TZI.SIN, -4);
            ShowCityTime(this.lblTZ_Frankfurt, TZI.EUR, 0);
            ShowCityTime(this.lblTZ_Paris, TZI.EUR, 0);
            ShowCityTime(this.lblTZ_London, TZI.EUR, -1);
            ShowCityTime(this.lblTZ_fJhb, TZI.RSA, 0);
            ShowCityTime(this.lblTZ_NewYork, TZI.USA, 0);
            ShowCityTime(this.lblTZ_Toronto, TZI.USA, 0);
            ShowCityTime(this.lblTZ_fMontreal, TZI.USA, 0);
            ShowCityTime(this.lblTZ_fChicago, TZI.USA, -1);
            ShowCityTime(this.lblTZ_fKansas, TZI.USA, -1);
            ShowCityTime(this.lblTZ_Rio, TZI.UTC, -3);
        }

        #endregion

        #region Related Databases page

        /// <summary>
        /// Shows the links of the related-database types this program supports
        /// (ELVONIAThirdPartyControl), each when related databases are allowed at all.
        /// </summary>
        private void pageOtherDatabases_Enter(object sender, EventArgs e)
        {
            bool allowed = ELVONIAThirdPartyControl.IsThirdPartyAllowed();
            this.picRelDBAmibroker.Visible = this.lblRelDBAmibroker.Visible = allowed && ELVONIAThirdPartyControl.IsThirdPartyAvaliableByType(ThirdPartySources.AmiBroker);
            this.picRelDBMetastockDBFormat.Visible = this.lblRelDBMetastockDBFormat.Visible = allowed && ELVONIAThirdPartyControl.IsThirdPartyAvaliableByType(ThirdPartySources.MetaStock);
            this.picRelDBtextDBFormat.Visible = this.lblRelDBtextDBFormat.Visible = allowed && ELVONIAThirdPartyControl.IsThirdPartyAvaliableByType(ThirdPartySources.CSVText);
        }

        #endregion
    }
}
