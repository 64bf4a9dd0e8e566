/*
 * Configures the menu tabs, timers and main window, then resumes layout of the form's containers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ComponentModel;
using Microsoft.Win32;



namespace Alvolix
{
	public partial class MainForm : Form
	{		
		/// <summary>
		/// Most tabs wire both the panel and its label to the same Click handler.
		/// </summary>
		private void InitializeComponentPart8()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.lblSettMAIN.Name = "lblSettMAIN";
			this.lblSettMAIN.Size = new System.Drawing.Size(62, 18);
			this.lblSettMAIN.TabIndex = 1;
			this.lblSettMAIN.Text = "Settings";
			this.lblSettMAIN.Click += new System.EventHandler(this.lblSettMAIN_Click);
			// 
			// subTabSettings
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.subTabSettings, DevExpress.Utils.DefaultBoolean.Default);
			this.subTabSettings.ContentImage = global::Alvolix.Properties.Resources.serverselection24;
			this.subTabSettings.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.subTabSettings.Controls.Add(this.lblSubSettings);
			this.subTabSettings.Location = new System.Drawing.Point(43, 238);
			this.subTabSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.subTabSettings.Margin = new System.Windows.Forms.Padding(4);
			this.subTabSettings.Name = "subTabSettings";
			this.subTabSettings.Size = new System.Drawing.Size(189, 37);
			this.subTabSettings.TabIndex = 24;
			// 
			// lblSubSettings
			// 
			this.lblSubSettings.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSubSettings.Location = new System.Drawing.Point(45, 10);
			this.lblSubSettings.Margin = new System.Windows.Forms.Padding(4);
			this.lblSubSettings.Name = "lblSubSettings";
			this.lblSubSettings.Size = new System.Drawing.Size(94, 16);
			this.lblSubSettings.TabIndex = 2;
			this.lblSubSettings.Text = "Server Selection";
			// 
			// panelBackgroundLineSettings
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.panelBackgroundLineSettings, DevExpress.Utils.DefaultBoolean.Default);
			this.panelBackgroundLineSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.panelBackgroundLineSettings.Location = new System.Drawing.Point(28, 209);
			this.panelBackgroundLineSettings.LookAndFeel.SkinName = "Metropolis";
			this.panelBackgroundLineSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelBackgroundLineSettings.Margin = new System.Windows.Forms.Padding(4);
			this.panelBackgroundLineSettings.Name = "panelBackgroundLineSettings";
			this.panelBackgroundLineSettings.Size = new System.Drawing.Size(295, 50);
			this.panelBackgroundLineSettings.TabIndex = 25;
			// 
			// tabInformation
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.tabInformation, DevExpress.Utils.DefaultBoolean.Default);
			this.tabInformation.ContentImage = global::Alvolix.Properties.Resources.info3;
			this.tabInformation.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.tabInformation.Controls.Add(this.lblInformation);
			this.tabInformation.Location = new System.Drawing.Point(13, 282);
			this.tabInformation.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabInformation.Margin = new System.Windows.Forms.Padding(4);
			this.tabInformation.Name = "tabInformation";
			this.tabInformation.Size = new System.Drawing.Size(208, 49);
			this.tabInformation.TabIndex = 20;
			this.tabInformation.Click += new System.EventHandler(this.lblInformation_Click);
			// 
			// lblInformation
			// 
			this.lblInformation.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblInformation.Location = new System.Drawing.Point(47, 16);
			this.lblInformation.Margin = new System.Windows.Forms.Padding(4);
			this.lblInformation.Name = "lblInformation";
			this.lblInformation.Size = new System.Drawing.Size(89, 18);
			this.lblInformation.TabIndex = 2;
			this.lblInformation.Text = "Information";
			this.lblInformation.Click += new System.EventHandler(this.lblInformation_Click);
			// 
			// subTabInformation
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.subTabInformation, DevExpress.Utils.DefaultBoolean.Default);
			this.subTabInformation.ContentImage = global::Alvolix.Properties.Resources.subscription24;
			this.subTabInformation.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.subTabInformation.Controls.Add(this.lblSubInformation);
			this.subTabInformation.Location = new System.Drawing.Point(43, 336);
			this.subTabInformation.LookAndFeel.UseDefaultLookAndFeel = false;
			this.subTabInformation.Margin = new System.Windows.Forms.Padding(4);
			this.subTabInformation.Name = "subTabInformation";
			this.subTabInformation.Size = new System.Drawing.Size(179, 37);
			this.subTabInformation.TabIndex = 26;
			// 
			// lblSubInformation
			// 
			this.lblSubInformation.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSubInformation.Location = new System.Drawing.Point(45, 15);
			this.lblSubInformation.Margin = new System.Windows.Forms.Padding(4);
			this.lblSubInformation.Name = "lblSubInformation";
			this.lblSubInformation.Size = new System.Drawing.Size(76, 16);
			this.lblSubInformation.TabIndex = 3;
			this.lblSubInformation.Text = "Subscriptions";
			// 
			// tabUpdate
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.tabUpdate, DevExpress.Utils.DefaultBoolean.Default);
			this.tabUpdate.ContentImage = global::Alvolix.Properties.Resources.globe_down3;
			this.tabUpdate.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.tabUpdate.Controls.Add(this.lblUpdate);
			this.tabUpdate.Location = new System.Drawing.Point(7, 123);
			this.tabUpdate.LookAndFeel.SkinName = "Office 2010 Blue";
			this.tabUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabUpdate.Margin = new System.Windows.Forms.Padding(4);
			this.tabUpdate.Name = "tabUpdate";
			this.tabUpdate.Size = new System.Drawing.Size(215, 49);
			this.tabUpdate.TabIndex = 18;
			this.tabUpdate.Click += new System.EventHandler(this.tabUpdate_Click);
			// 
			// lblUpdate
			// 
			this.lblUpdate.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblUpdate.Location = new System.Drawing.Point(56, 17);
			this.lblUpdate.Margin = new System.Windows.Forms.Padding(4);
			this.lblUpdate.Name = "lblUpdate";
			this.lblUpdate.Size = new System.Drawing.Size(53, 18);
			this.lblUpdate.TabIndex = 0;
			this.lblUpdate.Text = "Update";
			this.lblUpdate.Click += new System.EventHandler(this.lblUpdate_Click);
			// 
			// panelBackgroundLineSubscription
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.panelBackgroundLineSubscription, DevExpress.Utils.DefaultBoolean.Default);
			this.panelBackgroundLineSubscription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.panelBackgroundLineSubscription.Location = new System.Drawing.Point(29, 308);
			this.panelBackgroundLineSubscription.LookAndFeel.SkinName = "Metropolis";
			this.panelBackgroundLineSubscription.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelBackgroundLineSubscription.Margin = new System.Windows.Forms.Padding(4);
			this.panelBackgroundLineSubscription.Name = "panelBackgroundLineSubscription";
			this.panelBackgroundLineSubscription.Size = new System.Drawing.Size(295, 50);
			this.panelBackgroundLineSubscription.TabIndex = 27;
			// 
			// tabDatabase
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.tabDatabase, DevExpress.Utils.DefaultBoolean.Default);
			this.tabDatabase.ContentImage = global::Alvolix.Properties.Resources.database2;
			this.tabDatabase.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.tabDatabase.Controls.Add(this.lblDatabase);
			this.tabDatabase.Location = new System.Drawing.Point(13, 380);
			this.tabDatabase.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.tabDatabase.Name = "tabDatabase";
			this.tabDatabase.Size = new System.Drawing.Size(208, 49);
			this.tabDatabase.TabIndex = 21;
			this.tabDatabase.Click += new System.EventHandler(this.tabOther_Click);
			// 
			// lblDatabase
			// 
			this.lblDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblDatabase.Location = new System.Drawing.Point(47, 16);
			this.lblDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(126, 18);
			this.lblDatabase.TabIndex = 3;
			this.lblDatabase.Text = "Master Database";
			this.lblDatabase.Click += new System.EventHandler(this.tabOther_Click);
			// 
			// tabTools
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.tabTools, DevExpress.Utils.DefaultBoolean.Default);
			this.tabTools.ContentImage = global::Alvolix.Properties.Resources.chart;
			this.tabTools.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.tabTools.Controls.Add(this.lblTools);
			this.tabTools.Location = new System.Drawing.Point(13, 539);
			this.tabTools.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabTools.Margin = new System.Windows.Forms.Padding(4);
			this.tabTools.Name = "tabTools";
			this.tabTools.Size = new System.Drawing.Size(208, 49);
			this.tabTools.TabIndex = 28;
			this.tabTools.Click += new System.EventHandler(this.lblTools_Click);
			// 
			// lblTools
			// 
			this.lblTools.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblTools.Location = new System.Drawing.Point(47, 16);
			this.lblTools.Margin = new System.Windows.Forms.Padding(4);
			this.lblTools.Name = "lblTools";
			this.lblTools.Size = new System.Drawing.Size(40, 18);
			this.lblTools.TabIndex = 3;
			this.lblTools.Text = "Tools";
			this.lblTools.Click += new System.EventHandler(this.lblTools_Click);
			// 
			// tabRelatedDatabase
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.tabRelatedDatabase, DevExpress.Utils.DefaultBoolean.Default);
			this.tabRelatedDatabase.ContentImage = global::Alvolix.Properties.Resources.database_next2;
			this.tabRelatedDatabase.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.tabRelatedDatabase.Controls.Add(this.lblRelatedDatabase);
			this.tabRelatedDatabase.Location = new System.Drawing.Point(13, 438);
			this.tabRelatedDatabase.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabRelatedDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.tabRelatedDatabase.Name = "tabRelatedDatabase";
			this.tabRelatedDatabase.Size = new System.Drawing.Size(208, 49);
			this.tabRelatedDatabase.TabIndex = 32;
			this.tabRelatedDatabase.Click += new System.EventHandler(this.tabRelatedDatabase_Click);
			// 
			// lblRelatedDatabase
			// 
			this.lblRelatedDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblRelatedDatabase.Location = new System.Drawing.Point(47, 16);
			this.lblRelatedDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.lblRelatedDatabase.Name = "lblRelatedDatabase";
			this.lblRelatedDatabase.Size = new System.Drawing.Size(140, 18);
			this.lblRelatedDatabase.TabIndex = 3;
			this.lblRelatedDatabase.Text = "Related Databases";
			this.lblRelatedDatabase.Click += new System.EventHandler(this.tabRelatedDatabase_Click);
			// 
			// subTabRelatedDB
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.subTabRelatedDB, DevExpress.Utils.DefaultBoolean.Default);
			this.subTabRelatedDB.ContentImage = global::Alvolix.Properties.Resources.mobile_phone_search1;
			this.subTabRelatedDB.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.subTabRelatedDB.Controls.Add(this.lblSubRelatedDB);
			this.subTabRelatedDB.Location = new System.Drawing.Point(43, 494);
			this.subTabRelatedDB.LookAndFeel.UseDefaultLookAndFeel = false;
			this.subTabRelatedDB.Margin = new System.Windows.Forms.Padding(4);
			this.subTabRelatedDB.Name = "subTabRelatedDB";
			this.subTabRelatedDB.Size = new System.Drawing.Size(191, 37);
			this.subTabRelatedDB.TabIndex = 29;
			this.subTabRelatedDB.Visible = false;
			// 
			// lblSubRelatedDB
			// 
			this.lblSubRelatedDB.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSubRelatedDB.Location = new System.Drawing.Point(52, 10);
			this.lblSubRelatedDB.Margin = new System.Windows.Forms.Padding(4);
			this.lblSubRelatedDB.Name = "lblSubRelatedDB";
			this.lblSubRelatedDB.Size = new System.Drawing.Size(59, 16);
			this.lblSubRelatedDB.TabIndex = 3;
			this.lblSubRelatedDB.Text = "AmiBroker";
			// 
			// panelBackgroundLineRelatedDB
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.panelBackgroundLineRelatedDB, DevExpress.Utils.DefaultBoolean.Default);
			this.panelBackgroundLineRelatedDB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.panelBackgroundLineRelatedDB.Location = new System.Drawing.Point(29, 464);
			this.panelBackgroundLineRelatedDB.LookAndFeel.SkinName = "Metropolis";
			this.panelBackgroundLineRelatedDB.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelBackgroundLineRelatedDB.Margin = new System.Windows.Forms.Padding(4);
			this.panelBackgroundLineRelatedDB.Name = "panelBackgroundLineRelatedDB";
			this.panelBackgroundLineRelatedDB.Size = new System.Drawing.Size(295, 50);
			this.panelBackgroundLineRelatedDB.TabIndex = 30;
			this.panelBackgroundLineRelatedDB.Visible = false;
			// 
			// labelStatusTop
			// 
			this.labelStatusTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelStatusTop.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelStatusTop.Location = new System.Drawing.Point(WM_SETREDRAW, 32);
			this.labelStatusTop.LookAndFeel.SkinName = "Office 2010 Blue";
			this.labelStatusTop.Margin = new System.Windows.Forms.Padding(4);
			this.labelStatusTop.Name = "labelStatusTop";
			this.labelStatusTop.Size = new System.Drawing.Size(298, 16);
			this.labelStatusTop.TabIndex = 0;
			this.labelStatusTop.Text = "There was an error connecting to the Internet";
			// 
			// timerDoAction
			// 
			this.timerDoAction.Interval = 20;
			// 
			// timerStockTZTick
			// 
			this.timerStockTZTick.Interval = 60000;
			this.timerStockTZTick.Tick += new System.EventHandler(this.timerStockTZTick_Tick);
			// 
			// timerExchangeDetTZTick
			// 
			this.timerExchangeDetTZTick.Interval = 60000;
			this.timerExchangeDetTZTick.Tick += new System.EventHandler(this.timerFuturesTZTick_Tick);
			// 
			// timerExchInfoTick
			// 
			this.timerExchInfoTick.Interval = 60000;
			// 
			// folderBrowserDialogGeneral
			// 
			this.folderBrowserDialogGeneral.ShowNewFolderButton = false;
			// 
			// MainForm
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(768, 554);
			this.Controls.Add(this.panelControl1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1200, 1100);
			this.MinimumSize = new System.Drawing.Size(786, 601);
			this.Name = "MainForm";
			this.Text = "Premium Data Updater";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged_1);
			((System.ComponentModel.ISupportInitialize)(this.groupUpdateProgress)).EndInit();
			this.groupUpdateProgress.ResumeLayout(false);
			this.groupUpdateProgress.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCurrent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupStatusTop)).EndInit();
			this.groupStatusTop.ResumeLayout(false);
			this.groupStatusTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupStatusInfo)).EndInit();
			this.groupStatusInfo.ResumeLayout(false);
			this.groupStatusInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picUpdateImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
			this.groupControl5.ResumeLayout(false);
			this.groupControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboThreadUsage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
			this.groupControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBottomLeft)).EndInit();
			this.groupBottomLeft.ResumeLayout(false);
			this.groupBottomLeft.PerformLayout();
			this.tabcontrolMain.ResumeLayout(false);
			this.pageUpdate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl18)).EndInit();
			this.panelControl18.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpServiceStatus)).EndInit();
			this.grpServiceStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSynchronize)).EndInit();
			this.grpSynchronize.ResumeLayout(false);
			this.grpSynchronize.PerformLayout();
			this.pageSettingMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.panelControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSettProxyConfig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			this.pageOtherDatabases.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			this.panelControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picRelDBMetastockDBFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRelDBtextDBFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRelDBAmibroker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.pageSettingCompUsage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			this.panelControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboSegmentedDownloadType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			this.pageSettingUpdate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
			this.panelControl7.ResumeLayout(false);
			this.panelControl7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpConnectionAttemptTimeout)).EndInit();
			this.grpConnectionAttemptTimeout.ResumeLayout(false);
			this.grpConnectionAttemptTimeout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtTimeOut.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rdoServer4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdoServer3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdoServer2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdoServer1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdoServerDefault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkScheduledUpdateRelatedDBS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeEditSingleUpdateTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupUpdateChoice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			this.pageSettingProgRun.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
			this.panelControl8.ResumeLayout(false);
			this.panelControl8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl12)).EndInit();
			this.groupControl12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
			this.groupControl10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rdoShowWindowType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
			this.groupControl8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkShowProgramAfterLoading.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRunOnWindowsStart.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			this.pageSettingsLogin.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
			this.panelControl9.ResumeLayout(false);
			this.panelControl9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
			this.groupControl7.ResumeLayout(false);
			this.groupControl7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword2.Properties)).EndInit();
			this.pageDatabase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMasterDBHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDatabases)).EndInit();
			this.mnuDatabase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridViewDBInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckBoxActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTextUneditable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckBoxDisabled)).EndInit();
			this.pageInformation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
			this.panelControl11.ResumeLayout(false);
			this.panelControl11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureWorldClock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivityLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.pageSubs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
			this.panelControl12.ResumeLayout(false);
			this.panelControl12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSubscriptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSubscriptionStatus)).EndInit();
			this.pageSettingManualProxy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
			this.panelControl10.ResumeLayout(false);
			this.panelControl10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl11)).EndInit();
			this.groupControl11.ResumeLayout(false);
			this.groupControl11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtManualProxyDomain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtManualProxyPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtManualProxyUsername.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtManualProxyPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtManualProxyURI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdogrpProxySelect.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).EndInit();
			this.pageSettingsBaloonTips.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
			this.panelControl13.ResumeLayout(false);
			this.panelControl13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkAnimateTrayIcon.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPopBalloonOnError.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPopBalloonOnDBUpdate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPopBalloonOnProgUpdate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			this.pageExchanges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl16)).EndInit();
			this.panelControl16.ResumeLayout(false);
			this.panelControl16.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureExchDetJhb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureExchDetSGX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureExchDetNyse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureExchDetNASDAQ)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureExchDetASX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
			this.pageEditions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl15)).EndInit();
			this.panelControl15.ResumeLayout(false);
			this.panelControl15.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlEditionSched)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewEditionInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTimeTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
			this.pageHolidays.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
			this.panelControl14.ResumeLayout(false);
			this.panelControl14.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlHolidays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewHolidays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
			this.pageMktStkTZ.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl20)).EndInit();
			this.panelControl20.ResumeLayout(false);
			this.panelControl20.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl21)).EndInit();
			this.panelControl21.ResumeLayout(false);
			this.panelControl21.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
			this.pageExchangeDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl22)).EndInit();
			this.panelControl22.ResumeLayout(false);
			this.panelControl22.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl23)).EndInit();
			this.panelControl23.ResumeLayout(false);
			this.panelControl23.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).EndInit();
			this.pageTools.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl17)).EndInit();
			this.panelControl17.ResumeLayout(false);
			this.panelControl17.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCalculators)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picContContractsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).EndInit();
			this.pageSubRelatedDBAmibroker.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl24)).EndInit();
			this.panelControl24.ResumeLayout(false);
			this.panelControl24.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
			this.groupControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabSettings)).EndInit();
			this.tabSettings.ResumeLayout(false);
			this.tabSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.subTabSettings)).EndInit();
			this.subTabSettings.ResumeLayout(false);
			this.subTabSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelBackgroundLineSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabInformation)).EndInit();
			this.tabInformation.ResumeLayout(false);
			this.tabInformation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.subTabInformation)).EndInit();
			this.subTabInformation.ResumeLayout(false);
			this.subTabInformation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabUpdate)).EndInit();
			this.tabUpdate.ResumeLayout(false);
			this.tabUpdate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelBackgroundLineSubscription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabDatabase)).EndInit();
			this.tabDatabase.ResumeLayout(false);
			this.tabDatabase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabTools)).EndInit();
			this.tabTools.ResumeLayout(false);
			this.tabTools.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabRelatedDatabase)).EndInit();
			this.tabRelatedDatabase.ResumeLayout(false);
			this.tabRelatedDatabase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.subTabRelatedDB)).EndInit();
			this.subTabRelatedDB.ResumeLayout(false);
			this.subTabRelatedDB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelBackgroundLineRelatedDB)).EndInit();
			this.ResumeLayout(false);

		}

    }
}
