using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvolix.Flags;
using Alvolix.Forms;
using Alvolix.Subscriptions;
using Alvolix.Utils;
using Alvolix.Utils.MessageBoxExLib;
using Alvolix.Properties;

namespace Alvolix
{
    /// <summary>
    /// The members MainProcess drives the main window through. Most are called from the worker
    /// threads (through ngCallbackProc and the timers), so each one that touches a control
    /// re-invokes itself on the UI thread first, the way NorTrayStatusForm does.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 message that stops and restarts a window's drawing (0x000B). The designer parts use
        /// its value, 11, for the left margin of several controls.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Command id of the "Exit Program" system-menu item (a multiple of 16 below 0xF000, as
        /// custom WM_SYSCOMMAND ids must be). The designer parts use its value as a coordinate of the
        /// hidden password-save button.
        /// </summary>
        private const int m_ExitProgram = 0x110;

        #region Events

        public event ToggleUpdateEvent ToggleUpdate;
        public event UserExitProgram ExitProgram;
        public event GenericIntHandler PostNotifyMessage;
        public event DetermineNextUpdateEvent DoDetermineNextUpdateTime;
        public event GetLastUpdatedEditionHandler GetLastUpdatedEdition;
        public event GetLastUpdatedEditionExHandler GetLastUpdatedEditionEx;

        #endregion

        #region State kept for MainProcess

        /// <summary>
        /// MainProcess's run state; UpdateStatusLabels shows "Currently updating" while it is in the
        /// in-progress band.
        /// </summary>
        public UpdateStateType CurrentUpdateState { get; set; }

        public DateTime NextUpdate { get; set; }

        public bool PauseChecks { get; set; }

        /// <summary>
        /// Set by MainProcess while it shows or hides the window, so the moves that causes are not
        /// saved as the user's window position.
        /// </summary>
        public bool inChangeViewState { get; set; }

        /// <summary>
        /// True while this window is the active one (balloons are not shown then).
        /// </summary>
        public bool isFocused
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return (bool)this.Invoke(new Func<bool>(delegate { return isFocused; }));
                }
                return this.Visible && Form.ActiveForm == this;
            }
        }

        private string systemMessage = "";
        private string warningMessage = "";
        private bool inResize;

        #endregion

        #region Status labels and messages

        /// <summary>
        /// Refreshes the update mode, the next-update and the last-update labels from the registry
        /// settings, NextUpdate, PauseChecks and CurrentUpdateState, and the Related Databases box.
        /// </summary>
        public void UpdateStatusLabels()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(UpdateStatusLabels));
                return;
            }
            // Same meaning as MainProcess.syncType: 0 manual, 1 daily at a set time, 2 server schedule.
            int sync = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SyncSetting", 0));
            if (sync < 0 || sync > 2)
            {
                sync = 0;
            }
            this.lblUpdateMode.Text = sync == 1 ? "Scheduled" : (sync == 2 ? "Automatic" : "Manual");

            int state = (int)CurrentUpdateState;
            string next;
            if (state > (int)UpdateStateType.notStarted && state < (int)UpdateStateType.success)
            {
                next = "Currently updating";
            }
            else if (sync == 0)
            {
                next = "Manual updates only";
            }
            else if (PauseChecks)
            {
                next = "Paused";
            }
            else if (NextUpdate == DateTime.MinValue)
            {
                next = "Automatic on Server Schedule";
            }
            else
            {
                next = NextUpdate.ToShortDateString() + " " + NextUpdate.ToShortTimeString();
            }
            this.lblUpdateNextUpdateList.Text = next;

            // A missing value comes back as the OLE date 0 (30 Dec 1899), so anything before 1900
            // means no update has finished yet.
            DateTime last = ElvoniaRegFuncs.ReadElvoniaTradApps("LastUpdate", DateTime.MinValue);
            this.lblUpdateLastUpdate.Text = "Last Update: " + (last.Year < 1900 ? "Never" : last.ToShortDateString() + " " + last.ToShortTimeString());

            // The Related Databases box: the related programs installed and the last synchronization.
            string related = ELVONIA_Third_Party_Core.ELVONIAThirdPartyControl.GetThirdPartyDBList();
            this.lblThirdDBList.Text = related == "" ? "None" : related;
            DateTime lastSync = ELVONIA_Third_Party_Core.ELVONIAThirdPartyControl.GetThirdPartySyncDate(Distribution.ThirdPartyDB.AmiBroker);
            this.lblThirdNewDataList.Text = lastSync.Year < 1900 ? "No" : lastSync.ToShortDateString() + " " + lastSync.ToShortTimeString();
        }

        /// <summary>
        /// Shows the state as the top status line and icon, and offers in labelStatusClickFix what
        /// MainProcess.labelStatusClickFix_Click will do for it (support page, log-in settings,
        /// database page, or a new update). The link is hidden while an update runs.
        /// </summary>
        public void SetLabelStatusTop(UpdateStateType CurrentState)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetItemCallbackState(SetLabelStatusTop), new object[] { CurrentState });
                return;
            }
            string text;
            switch (CurrentState)
            {
                case UpdateStateType.userAborted: text = "The update was cancelled"; break;
                case UpdateStateType.couldNotConnect_UserAborted: text = "Unable to connect to the Server."; break;
                case UpdateStateType.couldNotConnect_BadHWKey: text = "There is a problem with the hardware key!"; break;
                case UpdateStateType.couldNotConnect_Network: text = "There was an error connecting to the Internet"; break;
                case UpdateStateType.failedCouldNotLogin: text = "Login denied! Check your log-in details."; break;
                case UpdateStateType.couldNotConnect_Server: text = "Unable to connect to the Server."; break;
                case UpdateStateType.failedNoSubscription: text = "No valid subscription found"; break;
                case UpdateStateType.failedUnableToDownloadDB: text = "Unable to download a new database!"; break;
                case UpdateStateType.downloadFailed: text = "The last download failed!"; break;
                case UpdateStateType.distributionFailed:
                case UpdateStateType.prepareFailed: text = "The last distribution failed!"; break;
                case UpdateStateType.thirdPartyFailed: text = "The last synchronization failed!"; break;
                case UpdateStateType.notStarted: text = "No update has been run yet"; break;
                case UpdateStateType.inProgress: text = "Connecting to the Internet"; break;
                case UpdateStateType.inProgress_StartedThirdParty: text = "Synchronizing related databases"; break;
                case UpdateStateType.inProgress_startedDownloadingDB:
                case UpdateStateType.inProgress_DownloadingDB: text = "Downloading data history"; break;
                case UpdateStateType.inProgress_SuccessDownloadingDB: text = "Successfully downloaded new database"; break;
                case UpdateStateType.inProgress_ConnectSuccess: text = "Successfully connected"; break;
                case UpdateStateType.inProgress_LoggedOn: text = "Logged on"; break;
                case UpdateStateType.inProgress_UpgradesFound: text = "Program updates were found"; break;
                case UpdateStateType.inProgress_NoUpgradesFound: text = "No program updates were found"; break;
                case UpdateStateType.inProgress_LookingForDataUpdates: text = "Looking for new data updates"; break;
                case UpdateStateType.inProgress_Downloading:
                case UpdateStateType.inProgress_DownloadingDataUpdates: text = "Downloading data updates"; break;
                case UpdateStateType.inProgress_Distributing:
                case UpdateStateType.inProgress_DistributingFile: text = "Distributing data updates"; break;
                case UpdateStateType.success: text = "The update completed successfully"; break;
                case UpdateStateType.successNoUpdates: text = "The update completed; there was no new data"; break;
                case UpdateStateType.success_ThirdParty: text = "The synchronization completed successfully"; break;
                case UpdateStateType.successButSomeDBMissing: text = "The update completed, but some databases are missing"; break;
                case UpdateStateType.successButSomeDBOutOfDate: text = "The update completed, but some databases are out of date"; break;
                case UpdateStateType.successButSomeNgzsNotProcessed: text = "The update completed, but some updates could not be processed"; break;
                case UpdateStateType.successThirdPartyUserDelayed: text = "The update completed; synchronization was delayed"; break;
                case UpdateStateType.noFileToDownload: text = "No new updates were found"; break;
                case UpdateStateType.noFileToDownloadButSomeDBMissing: text = "No new updates were found, but some databases are missing"; break;
                case UpdateStateType.noFileToDownloadButSomeDBOutOfDate: text = "No new updates were found, but some databases are out of date"; break;
                default: text = NgUtils.GetEnumDesc(CurrentState); break;
            }
            this.labelStatusTop.Text = text;

            int level = (int)CurrentState;
            bool failed = level < 0 && CurrentState != UpdateStateType.userAborted;
            bool dbProblem = CurrentState == UpdateStateType.successButSomeDBMissing || CurrentState == UpdateStateType.successButSomeDBOutOfDate
                || CurrentState == UpdateStateType.noFileToDownloadButSomeDBMissing || CurrentState == UpdateStateType.noFileToDownloadButSomeDBOutOfDate;
            if (failed)
            {
                this.pictureBoxStatusIcon.BackgroundImage = Resources.error;
            }
            else if (dbProblem)
            {
                this.pictureBoxStatusIcon.BackgroundImage = Resources.warning_32;
            }
            else
            {
                this.pictureBoxStatusIcon.BackgroundImage = Resources.green_button;
            }

            if (level > (int)UpdateStateType.notStarted && level < (int)UpdateStateType.success)
            {
                this.labelStatusClickFix.Visible = false;
                return;
            }
            if (CurrentState == UpdateStateType.failedNoSubscription)
            {
                this.labelStatusClickFix.Text = "Click here to contact support";
            }
            else if (CurrentState == UpdateStateType.failedCouldNotLogin)
            {
                this.labelStatusClickFix.Text = "Click here to check your log-in details";
            }
            else if (dbProblem)
            {
                this.labelStatusClickFix.Text = "Click here to view your databases";
            }
            else if (failed)
            {
                this.labelStatusClickFix.Text = "Click here to try again";
            }
            else
            {
                this.labelStatusClickFix.Text = "Click here to update now";
            }
            this.labelStatusClickFix.Visible = true;
        }

        /// <summary>
        /// The step the update is at (e.g. "Looking for program upgrades"), shown on the top status
        /// line until the next state change.
        /// </summary>
        public void updateInfoMessage(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateInfoMessageHandler(updateInfoMessage), new object[] { msg });
                return;
            }
            this.labelStatusTop.Text = msg;
        }

        public void SetLabelSystemMessage(string msg)
        {
            systemMessage = msg ?? "";
            ShowMessage();
        }

        /// <summary>
        /// A warning takes the message line, in red, until it is cleared with an empty text; the
        /// system message is then shown again.
        /// </summary>
        public void SetLabelWarningMessage(string msg)
        {
            warningMessage = msg ?? "";
            ShowMessage();
        }

        private void ShowMessage()
        {
            if (warningMessage != "")
            {
                // Warnings come as HTML ("<b>title</b><br>text"); the label shows them as plain lines.
                SetMessageLabel(Regex.Replace(warningMessage.Replace("<br>", "\n"), "<[^>]*>", ""), Color.Red);
            }
            else
            {
                SetMessageLabel(systemMessage, SystemColors.ControlText);
            }
        }

        private void SetMessageLabel(string text, Color col)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetItemCallbackWithColor(SetMessageLabel), new object[] { text, col });
                return;
            }
            this.lblSystemMessage.Appearance.ForeColor = col;
            this.lblSystemMessage.Text = text;
        }

        /// <summary>
        /// Names the agent's product and company (they change with the agent id).
        /// </summary>
        public void SetAgentGUILabels()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(SetAgentGUILabels));
                return;
            }
            this.Text = G.Cfg.Agent.elvoniaProductName;
            this.labelProgramName.Text = G.Cfg.Agent.ELVONIAEscapedProductName;
            this.labelCompanyName.Text = G.Cfg.Agent.CompanyName;
        }

        public void SetBtnUpdateTooltip(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericStringHandler(SetBtnUpdateTooltip), new object[] { text });
                return;
            }
            this.btnUpdate.ToolTip = text;
        }

        #endregion

        #region Progress and update state

        /// <summary>
        /// Bar 0 is the current step (pbCurrent), bar 1 the total (pbTotal). 101 only shows the bar,
        /// a position below 1 empties and hides it, 1..100 sets it and shows it.
        /// </summary>
        public void pbUpdate(int pbNr, int pos)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NgProgressHandler(pbUpdate), new object[] { pbNr, pos });
                return;
            }
            ProgressBarControl pb = pbNr == 1 ? this.pbTotal : this.pbCurrent;
            if (pos == 101)
            {
                pb.Visible = true;
            }
            else if (pos < 1)
            {
                pb.Position = 0;
                pb.Visible = false;
            }
            else
            {
                pb.Position = pos;
                pb.Visible = true;
            }
        }

        /// <summary>
        /// Labels bar 0 (the current step, also shown as the progress group's caption) or bar 1
        /// (the total).
        /// </summary>
        public void SetProgressBarLabel(int param1, string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetProgressBarLabelCallback(SetProgressBarLabel), new object[] { param1, msg });
                return;
            }
            if (param1 == 1)
            {
                this.pbTotal.Text = msg;
            }
            else
            {
                this.pbCurrent.Text = msg;
                this.groupUpdateProgress.Text = msg;
            }
        }

        public void SetPictureBoxImage(Image onImage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericImageHandler(SetPictureBoxImage), new object[] { onImage });
                return;
            }
            this.picUpdateImage.Image = onImage;
        }

        /// <summary>
        /// On a cancel the animation stops: the update picture and the status icon go back to their
        /// idle images.
        /// </summary>
        public void SetAbortIcons()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(SetAbortIcons));
                return;
            }
            this.picUpdateImage.Image = Resources.globe_down2;
            this.pictureBoxStatusIcon.BackgroundImage = Resources.green_button;
        }

        /// <summary>
        /// An update runs: btnUpdate becomes its cancel button and synchronizing waits.
        /// </summary>
        public void ToggleUpdateOn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(ToggleUpdateOn));
                return;
            }
            this.btnUpdate.Text = "Cancel Update";
            this.btnUpdate.Enabled = true;
            this.groupUpdateProgress.Visible = true;
            ToggleThirdPartyItems(false);
        }

        /// <summary>
        /// The update has ended, or is ending: while its threads still run btnUpdate shows
        /// "Canceling..." (a user cancel) or "Finishing..." and stays disabled; MainProcess calls
        /// again once they have stopped.
        /// </summary>
        public void ToggleUpdateOff(bool userCancelled, bool threadsStillRunning)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericDualBoolHandler(ToggleUpdateOff), new object[] { userCancelled, threadsStillRunning });
                return;
            }
            if (threadsStillRunning)
            {
                this.btnUpdate.Text = userCancelled ? "Canceling..." : "Finishing...";
                this.btnUpdate.Enabled = false;
                return;
            }
            this.btnUpdate.Text = "Check for Updates";
            this.btnUpdate.Enabled = true;
            this.groupUpdateProgress.Visible = false;
            pbUpdate(0, 0);
            pbUpdate(1, 0);
        }

        /// <summary>
        /// Enables or disables the related-database (third-party) synchronization controls.
        /// </summary>
        public void ToggleThirdPartyItems(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericBoolHandler(ToggleThirdPartyItems), new object[] { enable });
                return;
            }
            if (enable)
            {
                this.btnSynchronize.Text = "Synchronize";
            }
            this.btnSynchronize.Enabled = enable;
        }

        /// <summary>
        /// A synchronization runs: btnSynchronize becomes its cancel button.
        /// </summary>
        public void ToggleThirdPartySyncOn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(ToggleThirdPartySyncOn));
                return;
            }
            this.btnSynchronize.Text = "Cancel Synchronize";
            this.btnSynchronize.Enabled = true;
            this.btnUpdate.Enabled = false;
        }

        public bool GetAnimateTrayIconState()
        {
            return this.chkAnimateTrayIcon.Checked;
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// The log-in dialog, modal over this window (over no window while this one is hidden).
        /// </summary>
        public DialogResult ShowPasswordBox(FormChangePassword frm)
        {
            if (this.InvokeRequired)
            {
                return (DialogResult)this.Invoke(new PasswordFormHandler(ShowPasswordBox), new object[] { frm });
            }
            return this.Visible ? frm.ShowDialog(this) : frm.ShowDialog();
        }

        public DialogResult ShowDBForm(formChooseDB frm)
        {
            if (this.InvokeRequired)
            {
                return (DialogResult)this.Invoke(new ShowDBFormHandler(ShowDBForm), new object[] { frm });
            }
            return this.Visible ? frm.ShowDialog(this) : frm.ShowDialog();
        }

        public void ShowProgramUpgradeMessage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(ShowProgramUpgradeMessage));
                return;
            }
            NorMsgBoxEx.Show(this, "Re-starting the application after a major module upgrade...", G.Cfg.Agent.elvoniaProductName,
                MessageBoxButtons.OK, MessageBoxExIcon.Information, 5000, TimeoutResult.Default, true);
        }

        /// <summary>
        /// Closes the window for good (MainProcess has set forcedClosedown, so its FormClosing
        /// handler lets it close). From another thread the close is only posted: the UI thread may
        /// already have stopped pumping messages when the process is exiting.
        /// </summary>
        public void ForceProgramClose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new GenericEmptyHandler(ForceProgramClose));
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            this.Close();
        }

        #endregion

        #region Menu tabs and pages

        /// <summary>
        /// Marks one of the main menu's tab panels as selected: it stands out to the left, wider,
        /// and lighter; the others go back to the plain look. The page itself is chosen by the caller.
        /// </summary>
        public void SelectTab(PanelControl tab)
        {
            PanelControl[] tabs = { this.tabUpdate, this.tabSettings, this.tabInformation, this.tabDatabase, this.tabRelatedDatabase, this.tabTools };
            foreach (PanelControl t in tabs)
            {
                bool selected = t == tab;
                t.Left = selected ? 7 : 13;
                t.Width = selected ? 215 : 208;
                t.LookAndFeel.SkinName = selected ? "Office 2010 Blue" : "";
                t.Appearance.BackColor = selected ? SystemColors.Window : Color.Empty;
            }
        }

        /// <summary>
        /// The window's start view: the Update tab and its page.
        /// </summary>
        public void SelectMainTab()
        {
            SelectTab(this.tabUpdate);
            this.tabcontrolMain.SelectedTab = this.pageUpdate;
        }

        /// <summary>
        /// Shows under a menu section which of its pages is open: settings pages (0..99) under
        /// Settings, information pages (100..199) under Information, the AmiBroker page under
        /// Related Databases. The tools pages have no such marker.
        /// </summary>
        public void ShowSubTab(SubTab subTab)
        {
            string name;
            switch (subTab)
            {
                case SubTab.SettingServerSelection: name = "Server Selection"; break;
                case SubTab.SettingComputerUsage: name = "Performance"; break;
                case SubTab.SettingUpdateType: name = "Update Mode"; break;
                case SubTab.SettingProgramSetting: name = "Program Start-up"; break;
                case SubTab.SettingUsername: name = "Log-in Details"; break;
                case SubTab.SettingBalloon: name = "Balloon Tips"; break;
                case SubTab.SettingProxyConfig: name = "Proxy Configuration"; break;
                case SubTab.InformationSubscription: name = "Subscriptions"; break;
                case SubTab.InformationExchanges: name = "Exchanges"; break;
                case SubTab.InformationEditions: name = "Editions"; break;
                case SubTab.InformationHolidays: name = "Holidays"; break;
                case SubTab.MarketStockTZ:
                case SubTab.MarketFuturesTZ: name = "World Clock"; break;
                case SubTab.InformationExchangeDetail: name = "Exchange Detail"; break;
                case SubTab.AmibrokerStatus: name = "AmiBroker"; break;
                default: return;
            }
            if (subTab < SubTab.InformationSubscription)
            {
                this.lblSubSettings.Text = name;
                this.subTabSettings.Visible = true;
                this.panelBackgroundLineSettings.Visible = true;
            }
            else if (subTab < SubTab.AmibrokerStatus)
            {
                this.lblSubInformation.Text = name;
                this.subTabInformation.Visible = true;
                this.panelBackgroundLineSubscription.Visible = true;
            }
            else
            {
                this.lblSubRelatedDB.Text = name;
                this.subTabRelatedDB.Visible = true;
                this.panelBackgroundLineRelatedDB.Visible = true;
            }
        }

        /// <summary>
        /// While the user drags the window's edge the main panel stops laying out its children;
        /// ResizeEnded lays them out once at the new size. ResizeEnded may also come alone.
        /// </summary>
        public void ResizeStarted()
        {
            if (inResize)
            {
                return;
            }
            inResize = true;
            this.panelControl1.SuspendLayout();
        }

        public void ResizeEnded()
        {
            if (!inResize)
            {
                return;
            }
            inResize = false;
            this.panelControl1.ResumeLayout(true);
        }

        #endregion

        #region Grids

        /// <summary>
        /// Fills the Master Database grid with the history databases of the subscription
        /// (G.Cfg.PS.ValidHistoryDBs), whose files are in G.Cfg.SqlDbPth, with their state and last
        /// edition. Rows are a DataTable with the grid's field names; ticks in "selected" survive
        /// the refresh.
        /// </summary>
        public void UpdateDatabaseGrid()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericEmptyHandler(UpdateDatabaseGrid));
                return;
            }
            List<string> ticked = new List<string>();
            DataTable old = this.gridControlDatabases.DataSource as DataTable;
            if (old != null)
            {
                foreach (DataRow r in old.Rows)
                {
                    if ((bool)r["selected"])
                    {
                        ticked.Add((string)r["originalname"]);
                    }
                }
            }

            DataTable dt = new DataTable("databases");
            dt.Columns.Add("selected", typeof(bool));
            dt.Columns.Add("database", typeof(string));
            dt.Columns.Add("dbextent", typeof(string));
            dt.Columns.Add("dbstate", typeof(string));
            dt.Columns.Add("lastedition", typeof(string));
            dt.Columns.Add("lastdate", typeof(string));
            dt.Columns.Add("isactive", typeof(bool));
            dt.Columns.Add("finalonly", typeof(bool));
            dt.Columns.Add("originalname", typeof(string));
            dt.Columns.Add("isvaliddb", typeof(bool));

            foreach (ValidDBClass vdb in G.Cfg.PS.ValidHistoryDBs)
            {
                if (vdb.DBName == "")
                {
                    continue;
                }
                bool exists = File.Exists(G.Cfg.SqlDbPth + vdb.DBName + ".ngdb");
                DateTime lastDate = DateTime.MinValue;
                string lastEdition = "";
                bool corrupt = false;
                if (exists && GetLastUpdatedEdition != null)
                {
                    corrupt = GetLastUpdatedEdition(vdb.DBName, vdb.TypeOfDB, vdb.Active, out lastDate, out lastEdition) == "Corrupt";
                }
                string state = corrupt ? "Corrupt" : (!vdb.Active ? "Paused" : (!exists ? "Missing" : "Active"));

                // Same display name as the history download uses: the cleaned name, then its friendly
                // name; "Extent" tells a price database from the core one of the same name.
                string name = new HistoryToDownload(vdb.DBName, vdb.Active).CleanDBName();
                if (G.Cfg.DbFriendlyNames.ContainsKey(name))
                {
                    name = G.Cfg.DbFriendlyNames[name];
                }
                string extent = vdb.TypeOfDB == DBType.price ? "Price" : (vdb.TypeOfDB == DBType.core ? "Core" : "Custom");

                dt.Rows.Add(ticked.Contains(vdb.DBName), name, extent, state, lastEdition,
                    lastDate == DateTime.MinValue ? "" : lastDate.ToShortDateString(),
                    vdb.Active, false, vdb.DBName, exists && !corrupt);
            }
            this.gridControlDatabases.DataSource = dt;
        }

        /// <summary>
        /// Fills the Subscriptions grid with the subscription's packages: name, subscription status
        /// and (hidden column) the latest date held by the package's databases.
        /// </summary>
        public void UpdateSubscriptionGrid()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateSubscriptionGridHandler(UpdateSubscriptionGrid));
                return;
            }
            DataTable dt = new DataTable("subscriptions");
            dt.Columns.Add("Subscription", typeof(string));
            dt.Columns.Add("SubToDate", typeof(string));
            dt.Columns.Add("LastUpdated", typeof(string));

            foreach (PackageClass p in G.Cfg.PS.Subscription.Packages)
            {
                string status;
                if (p.Expiry < DateTime.Now)
                {
                    status = "Expired on " + p.Expiry.ToShortDateString();
                }
                else if (p.Trial)
                {
                    status = "Trial until " + p.Expiry.ToShortDateString();
                }
                else
                {
                    status = "Subscribed until " + p.Expiry.ToShortDateString();
                }

                DateTime latest = DateTime.MinValue;
                if (p.DBList != null && GetLastUpdatedEdition != null)
                {
                    foreach (DbClass db in p.DBList)
                    {
                        if (!File.Exists(G.Cfg.SqlDbPth + db.Name + ".ngdb"))
                        {
                            continue;
                        }
                        ValidDBClass vdb = new ValidDBClass(db.Name, true);
                        DateTime d;
                        string edition;
                        GetLastUpdatedEdition(db.Name, vdb.TypeOfDB, true, out d, out edition);
                        if (d > latest)
                        {
                            latest = d;
                        }
                    }
                }
                dt.Rows.Add(p.Name, status, latest == DateTime.MinValue ? "" : latest.ToShortDateString());
            }
            this.gridControlSubscriptions.DataSource = dt;
        }

        #endregion
    }
}
