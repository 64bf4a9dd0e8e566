using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvolix.Utils;
using ELVONIA_Third_Party_Core;

namespace Alvolix
{
    /// <summary>
    /// The window's own events, the Update and Settings menu tabs and the settings pages. Each
    /// setting is saved as soon as it changes, where the code reads it: the registry values
    /// MainProcess reads, G.Http (SaveSettings) and G.Cfg (SavePersistentSettings). Each page shows
    /// the stored values when it opens.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set while the pages are filled from the stored settings, so their change handlers do
        /// not save the values back.
        /// </summary>
        private bool fillingSettings;

        #region Window

        private void MainForm_Shown(object sender, EventArgs e)
        {
            HideSubTabMarkers();
            HideTabStrip();
            foreach (TabPage page in new TabPage[] { this.pageSettingUpdate, this.pageSettingCompUsage, this.pageSettingProgRun, this.pageSettingsLogin, this.pageSettingManualProxy, this.pageSettingsBaloonTips })
            {
                ShowStoredSettings(page);
            }
            SetAgentGUILabels();
            this.lblProgramVersion.Text = G.Cfg.verStrLong;
            UpdateStatusLabels();
            SetLabelStatusTop(CurrentUpdateState);
            // The AmiBroker panel's changes (an installation added or removed) reach the Related Databases box.
            ELVONIAThirdPartyControl.CallbackToMainAssembly_UpdateGUIEvent update = UpdateStatusLabels;
            ELVONIAThirdPartyControl.DoCallbackToMainAssembly_UpdateGUI += update;
            this.Disposed += delegate { ELVONIAThirdPartyControl.DoCallbackToMainAssembly_UpdateGUI -= update; };
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            UpdateStatusLabels();
        }

        /// <summary>
        /// A window that is no longer active is no longer being resized: lay its panel out again in
        /// case ResizeEnd did not come.
        /// </summary>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            ResizeEnded();
        }

        private void MainForm_SizeChanged_1(object sender, EventArgs e)
        {
            HideTabStrip();
        }

        /// <summary>
        /// The pages are chosen from the menu on the left, so the tab control shows only its page
        /// area, not its strip of page names.
        /// </summary>
        private void HideTabStrip()
        {
            this.tabcontrolMain.Region = new Region(this.tabcontrolMain.DisplayRectangle);
        }

        #endregion

        #region Menu

        private void tabUpdate_Click(object sender, EventArgs e)
        {
            HideSubTabMarkers();
            SelectMainTab();
            UpdateStatusLabels();
        }

        private void lblUpdate_Click(object sender, EventArgs e)
        {
            tabUpdate_Click(sender, e);
        }

        /// <summary>
        /// The Settings tab, its caption and the Back button of every settings page.
        /// </summary>
        private void lblSettMAIN_Click(object sender, EventArgs e)
        {
            HideSubTabMarkers();
            SelectTab(this.tabSettings);
            this.tabcontrolMain.SelectedTab = this.pageSettingMain;
        }

        /// <summary>
        /// Server selection is part of the Update Mode page.
        /// </summary>
        private void lblSettServer_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingUpdate, SubTab.SettingServerSelection);
        }

        private void lblSettCompUsage_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingCompUsage, SubTab.SettingComputerUsage);
        }

        private void lblSettUpdateType_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingUpdate, SubTab.SettingUpdateType);
        }

        private void lblSettProgStart_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingProgRun, SubTab.SettingProgramSetting);
        }

        private void lblSettUserNamePass_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingsLogin, SubTab.SettingUsername);
        }

        private void lblSettBalloonTips_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingsBaloonTips, SubTab.SettingBalloon);
        }

        private void picSettProxyConfig_Click(object sender, EventArgs e)
        {
            OpenSettingsPage(this.pageSettingManualProxy, SubTab.SettingProxyConfig);
        }

        private void OpenSettingsPage(TabPage page, SubTab subTab)
        {
            ShowStoredSettings(page);
            HideSubTabMarkers();
            SelectTab(this.tabSettings);
            ShowSubTab(subTab);
            this.tabcontrolMain.SelectedTab = page;
        }

        private void HideSubTabMarkers()
        {
            this.subTabSettings.Visible = false;
            this.panelBackgroundLineSettings.Visible = false;
            this.subTabInformation.Visible = false;
            this.panelBackgroundLineSubscription.Visible = false;
            this.subTabRelatedDB.Visible = false;
            this.panelBackgroundLineRelatedDB.Visible = false;
        }

        /// <summary>
        /// Shows on a settings page the values stored where the program reads them.
        /// </summary>
        private void ShowStoredSettings(TabPage page)
        {
            fillingSettings = true;
            try
            {
                if (page == this.pageSettingUpdate)
                {
                    // Same reading as MainProcess.syncType and userDefTime (default 20:00).
                    int sync = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SyncSetting", 0));
                    this.radioGroupUpdateChoice.EditValue = sync < 0 || sync > 2 ? 0 : sync;
                    this.timeEditSingleUpdateTime.EditValue = ElvoniaRegFuncs.ReadElvoniaTradApps("UserDefinedSyncTime", DateTime.Today.AddHours(20));
                    this.edtTimeOut.EditValue = G.Http.Timeout / 1000;
                    int svr = G.Cfg.RandomCascadeOrder ? 0 : G.Cfg.UserSelectedServerNr;
                    CheckEdit[] servers = { this.rdoServerDefault, this.rdoServer1, this.rdoServer2, this.rdoServer3, this.rdoServer4 };
                    for (int i = 0; i < servers.Length; i++)
                    {
                        servers[i].Checked = i == (svr < 1 || svr > 4 ? 0 : svr);
                    }
                    ShowUpdateChoice();
                }
                else if (page == this.pageSettingCompUsage)
                {
                    int priority = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("ThreadPriority", (int)System.Threading.ThreadPriority.Normal));
                    this.cboThreadUsage.SelectedIndex = priority >= 0 && priority < this.cboThreadUsage.Properties.Items.Count ? priority : -1;
                    // MainProcess: 0 segmented (parallel) download, any other value a single one.
                    this.cboSegmentedDownloadType.SelectedIndex = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SegmentedType", 0)) == 0 ? 0 : 1;
                }
                else if (page == this.pageSettingProgRun)
                {
                    this.chkRunOnWindowsStart.Checked = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("RunOnStartup", true));
                    // MainProcess: 0 starts hidden, 1 with the main window, any other value with
                    // the mini window.
                    int show = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("ShowWindowTypeOnStartup", 0));
                    this.chkShowProgramAfterLoading.Checked = show != 0;
                    this.rdoShowWindowType.EditValue = show == 0 || show == 1 ? 0 : 1;
                }
                else if (page == this.pageSettingsLogin)
                {
                    this.txtUsername.Text = G.Cfg.UserName;
                    this.txtPassword1.Text = NgUtils.EnDeCode(G.Cfg.Password);
                    this.btnShowPasswords.Text = "Show Password";
                    this.txtPassword1.Properties.PasswordChar = '*';
                    this.txtPassword2.Properties.PasswordChar = '*';
                    this.btnPasswordSave.Visible = false;
                    this.lblPasswordWarning.Visible = false;
                }
                else if (page == this.pageSettingManualProxy)
                {
                    this.rdogrpProxySelect.EditValue = (int)G.Http.AccessType;
                    this.txtManualProxyURI.Text = G.Http.ProxyServerURI;
                    this.edtManualProxyPort.EditValue = G.Http.ProxyPort;
                    this.txtManualProxyUsername.Text = G.Http.ProxyUsername;
                    this.txtManualProxyPassword.Text = G.Http.ProxyPassword;
                    this.txtManualProxyDomain.Text = G.Http.ProxyDomain;
                    ShowProxyChoice();
                }
                else if (page == this.pageSettingsBaloonTips)
                {
                    // The registry values MainProcess reads for its balloons and tray animation.
                    this.chkPopBalloonOnError.Checked = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnError", true));
                    this.chkPopBalloonOnDBUpdate.Checked = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnDBUpdate", true));
                    this.chkPopBalloonOnProgUpdate.Checked = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnProgUpdate", true));
                    this.chkAnimateTrayIcon.Checked = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("AnimateTrayIcon", true));
                }
            }
            finally
            {
                fillingSettings = false;
            }
        }

        #endregion

        #region Update mode

        /// <summary>
        /// Items hold the SyncSetting values: 2 automatic (server schedule), 0 manual, 1 daily at
        /// the set time. MainProcess works the next update out again at once.
        /// </summary>
        private void radioGroupUpdateChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowUpdateChoice();
            if (fillingSettings || this.radioGroupUpdateChoice.EditValue == null)
            {
                return;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", Convert.ToInt32(this.radioGroupUpdateChoice.EditValue));
            UpdateNextUpdateTime();
        }

        /// <summary>
        /// The time is used only in the scheduled mode; the server is chosen only in the manual one
        /// (as the page says).
        /// </summary>
        private void ShowUpdateChoice()
        {
            object sync = this.radioGroupUpdateChoice.EditValue;
            this.timeEditSingleUpdateTime.Enabled = Equals(sync, 1);
            this.groupControl3.Enabled = Equals(sync, 0);
        }

        /// <summary>
        /// Wired to both the scheduled time and the connection time-out (whole seconds; G.Http
        /// keeps milliseconds).
        /// </summary>
        private void timeEditSingleUpdateTime_EditValueChanged(object sender, EventArgs e)
        {
            if (fillingSettings)
            {
                return;
            }
            if (sender == this.edtTimeOut)
            {
                G.Http.Timeout = (int)this.edtTimeOut.Value * 1000;
                G.Http.SaveSettings();
                return;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("UserDefinedSyncTime", (DateTime)this.timeEditSingleUpdateTime.EditValue);
            UpdateNextUpdateTime();
        }

        private void UpdateNextUpdateTime()
        {
            if (DoDetermineNextUpdateTime != null)
            {
                DoDetermineNextUpdateTime();
            }
            UpdateStatusLabels();
        }

        /// <summary>
        /// Nothing to save: after a scheduled update MainProcess always synchronizes the related
        /// databases (the box is shown ticked and cannot be changed).
        /// </summary>
        private void chkScheduledUpdateRelatedDBS_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Default lets the program pick the server and move on to the next one each update, as it
        /// does when started with no server chosen; Server 1-4 is used for every update until the
        /// program restarts (it saves server 0 when it closes).
        /// </summary>
        private void rdoServerDefault_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit chosen = (CheckEdit)sender;
            if (fillingSettings || !chosen.Checked)
            {
                return;
            }
            CheckEdit[] servers = { this.rdoServerDefault, this.rdoServer1, this.rdoServer2, this.rdoServer3, this.rdoServer4 };
            int nr = Array.IndexOf(servers, chosen);
            fillingSettings = true;
            try
            {
                foreach (CheckEdit c in servers)
                {
                    c.Checked = c == chosen;
                }
            }
            finally
            {
                fillingSettings = false;
            }
            G.Cfg.RandomCascadeOrder = nr == 0;
            if (nr > 0)
            {
                G.Cfg.UserSelectedServerNr = nr;
            }
            G.Http.CurrentSvrNr = nr;
            G.Http.SaveSettings();
        }

        #endregion

        #region Performance

        /// <summary>
        /// The items are the ThreadPriority values Lowest .. Highest in order; MainProcess runs its
        /// update threads at this priority.
        /// </summary>
        private void cboThreadUsage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!fillingSettings && this.cboThreadUsage.SelectedIndex >= 0)
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps("ThreadPriority", this.cboThreadUsage.SelectedIndex);
            }
        }

        /// <summary>
        /// Parallel is SegmentedType 0 (segmented download), Single is 1.
        /// </summary>
        private void cboSegmentedDownloadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!fillingSettings && this.cboSegmentedDownloadType.SelectedIndex >= 0)
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps("SegmentedType", this.cboSegmentedDownloadType.SelectedIndex);
            }
        }

        #endregion

        #region Program start-up

        /// <summary>
        /// Saves RunOnStartup (MainProcess keeps the Run entry to it at every start) and puts the
        /// Run entry in or takes it out now.
        /// </summary>
        private void chkRunOnWindowsStart_CheckedChanged(object sender, EventArgs e)
        {
            bool run = this.chkRunOnWindowsStart.Checked;
            this.labelRunMode.Text = run ? "On windows startup" : "Manual start";
            if (fillingSettings)
            {
                return;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("RunOnStartup", run);
            if (run)
            {
                G.Cfg.ForceELVONIAIntoStartup(G.Cfg.BinPth + GlobalProcs.ProcessName + ".exe ONWINDOWSSTART");
            }
            else
            {
                G.Cfg.RemoveELVONIAFromStartup();
            }
        }

        /// <summary>
        /// Nothing to refuse: the change is saved once made (CheckedChanged).
        /// </summary>
        private void chkRunOnWindowsStart_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// "Show in full" (0) starts with the main window (ShowWindowTypeOnStartup 1), "Show mini
        /// version" (1) with the mini window (2).
        /// </summary>
        private void rdoShowWindowType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!fillingSettings && this.rdoShowWindowType.EditValue != null)
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps("ShowWindowTypeOnStartup", Convert.ToInt32(this.rdoShowWindowType.EditValue) + 1);
            }
        }

        /// <summary>
        /// Without a stored position the mini window opens in the bottom right corner.
        /// </summary>
        private void btnResetMiniTrayWindow_Click(object sender, EventArgs e)
        {
            ElvoniaRegFuncs.DeleteElvoniaTradApps("MiniTrayTop");
            ElvoniaRegFuncs.DeleteElvoniaTradApps("MiniTrayLeft");
        }

        #endregion

        #region Log-in details

        /// <summary>
        /// Focus coming back to the page keeps what the user is typing: an edit not yet saved
        /// shows the Save button.
        /// </summary>
        private void pageSettingsLogin_Enter(object sender, EventArgs e)
        {
            if (!this.btnPasswordSave.Visible)
            {
                ShowStoredSettings(this.pageSettingsLogin);
            }
        }

        private void txtUsername_EditValueChanged(object sender, EventArgs e)
        {
            SetPasswordSaveState();
        }

        private void txtPassword1_EditValueChanged(object sender, EventArgs e)
        {
            SetPasswordSaveState();
        }

        /// <summary>
        /// An edit shows the Save button; it stays disabled, with the warning shown, until both
        /// user name and password hold a non-blank character. The group, laid out for the fields
        /// alone, grows to show them.
        /// </summary>
        private void SetPasswordSaveState()
        {
            if (fillingSettings)
            {
                return;
            }
            bool valid = this.txtUsername.Text.Trim().Length > 0 && this.txtPassword1.Text.Trim().Length > 0;
            this.groupControl7.Height = this.btnPasswordSave.Bottom + this.btnPasswordSave.Margin.Bottom;
            this.btnPasswordSave.Visible = true;
            this.btnPasswordSave.Enabled = valid;
            this.lblPasswordWarning.Visible = !valid;
        }

        private void btnShowPasswords_Click(object sender, EventArgs e)
        {
            bool show = this.btnShowPasswords.Text == "Show Password";
            this.btnShowPasswords.Text = show ? "Hide Password" : "Show Password";
            this.txtPassword1.Properties.PasswordChar = show ? '\0' : '*';
            this.txtPassword2.Properties.PasswordChar = show ? '\0' : '*';
        }

        /// <summary>
        /// Stored as MainProcess stores what the log-in dialog returns: the password encoded.
        /// </summary>
        private void btnPasswordSave_Click(object sender, EventArgs e)
        {
            SetPasswordSaveState();
            if (!this.btnPasswordSave.Enabled)
            {
                return;
            }
            G.Cfg.UserName = this.txtUsername.Text;
            G.Cfg.Password = NgUtils.EnDeCode(this.txtPassword1.Text);
            G.Cfg.SavePersistentSettings();
            this.btnPasswordSave.Visible = false;
        }

        #endregion

        #region Proxy

        private void pageSettingManualProxy_Enter(object sender, EventArgs e)
        {
            ShowStoredSettings(this.pageSettingManualProxy);
        }

        /// <summary>
        /// The items hold the AccessTypes values: 0 no proxy (Direct), 1 automatic (PreConfig),
        /// 2 manual (Proxy).
        /// </summary>
        private void rdogrpProxySelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProxyChoice();
            if (fillingSettings || this.rdogrpProxySelect.EditValue == null)
            {
                return;
            }
            G.Http.AccessType = (AccessTypes)Convert.ToInt32(this.rdogrpProxySelect.EditValue);
            G.Http.SaveSettings();
        }

        private void ShowProxyChoice()
        {
            bool manual = Equals(this.rdogrpProxySelect.EditValue, (int)AccessTypes.Proxy);
            foreach (Control c in new Control[] { this.txtManualProxyURI, this.edtManualProxyPort, this.txtManualProxyUsername, this.txtManualProxyPassword, this.txtManualProxyDomain })
            {
                c.Enabled = manual;
            }
        }

        /// <summary>
        /// Wired to all the manual proxy fields.
        /// </summary>
        private void txtManualProxyURI_EditValueChanged(object sender, EventArgs e)
        {
            if (fillingSettings)
            {
                return;
            }
            G.Http.ProxyServerURI = this.txtManualProxyURI.Text;
            G.Http.ProxyPort = (int)this.edtManualProxyPort.Value;
            G.Http.ProxyUsername = this.txtManualProxyUsername.Text;
            G.Http.ProxyPassword = this.txtManualProxyPassword.Text;
            G.Http.ProxyDomain = this.txtManualProxyDomain.Text;
            G.Http.SaveSettings();
        }

        #endregion

        #region Balloon tips

        /// <summary>
        /// Wired to the three balloon boxes and the tray-animation box.
        /// </summary>
        private void OnPopBalloonChanged(object sender, EventArgs e)
        {
            if (fillingSettings)
            {
                return;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("PopUpBalloonShowOnError", this.chkPopBalloonOnError.Checked);
            ElvoniaRegFuncs.WriteElvoniaTradApps("PopUpBalloonShowOnDBUpdate", this.chkPopBalloonOnDBUpdate.Checked);
            ElvoniaRegFuncs.WriteElvoniaTradApps("PopUpBalloonShowOnProgUpdate", this.chkPopBalloonOnProgUpdate.Checked);
            ElvoniaRegFuncs.WriteElvoniaTradApps("AnimateTrayIcon", this.chkAnimateTrayIcon.Checked);
        }

        #endregion
    }
}
