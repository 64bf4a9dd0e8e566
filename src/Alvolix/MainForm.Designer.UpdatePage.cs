/*
 * Sets the layout, skin, text, images and click handlers for the update page, the settings panel
 * and the main tab control, and places each control inside its container.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using ICSharpCode.SharpZipLib.Zip;


using Alvolix.Properties;

namespace Alvolix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// This method only sets properties and attaches handlers, so every control field it uses
        /// must already hold a control, or setting its properties throws NullReferenceException.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.lblUpdateLastUpdate.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblUpdateLastUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.lblUpdateLastUpdate.Name = "lblUpdateLastUpdate";
            this.lblUpdateLastUpdate.Size = new System.Drawing.Size(72, 16);
            this.lblUpdateLastUpdate.TabIndex = 6;
            this.lblUpdateLastUpdate.Text = "Last Update:";
            // 
            // lblUpdateNextUpdateList
            // 
            this.lblUpdateNextUpdateList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdateNextUpdateList.Appearance.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblUpdateNextUpdateList.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdateNextUpdateList.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblUpdateNextUpdateList.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblUpdateNextUpdateList.Cursor = Cursors.Default;
            this.lblUpdateNextUpdateList.Location = new System.Drawing.Point(147, 12);
            this.lblUpdateNextUpdateList.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblUpdateNextUpdateList.Margin = new System.Windows.Forms.Padding(4);
            this.lblUpdateNextUpdateList.Name = "lblUpdateNextUpdateList";
            this.lblUpdateNextUpdateList.Size = new System.Drawing.Size(173, 16);
            this.lblUpdateNextUpdateList.TabIndex = 3;
            this.lblUpdateNextUpdateList.Text = "Automatic on Server Schedule";
            // 
            // lblUpdateNextUpdate
            // 
            this.lblUpdateNextUpdate.Location = new System.Drawing.Point(8, 12);
            this.lblUpdateNextUpdate.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblUpdateNextUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.lblUpdateNextUpdate.Name = "lblUpdateNextUpdate";
            this.lblUpdateNextUpdate.Size = new System.Drawing.Size(74, 16);
            this.lblUpdateNextUpdate.TabIndex = 2;
            this.lblUpdateNextUpdate.Text = "Next Update:";
            // 
            // picUpdateImage
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picUpdateImage, DevExpress.Utils.DefaultBoolean.Default);
            this.picUpdateImage.BackColor = Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.picUpdateImage.Image = global::Alvolix.Properties.Resources.globe_down2;
            this.picUpdateImage.Location = new Point(11, 16);
            this.picUpdateImage.Margin = new Padding(4);
            this.picUpdateImage.Name = "picUpdateImage";
            this.picUpdateImage.Size = new Size(64, 64);
            this.picUpdateImage.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picUpdateImage.TabIndex = 0;
            this.picUpdateImage.TabStop = false;

            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl5, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupControl5.Controls.Add(this.labelControl12);
            this.groupControl5.Controls.Add(this.labelControl11);
            this.groupControl5.Controls.Add(this.cboThreadUsage);
            this.groupControl5.Location = new System.Drawing.Point(15, 89);
            this.groupControl5.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl5.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(484, 106);
            this.groupControl5.TabIndex = 16;
            this.groupControl5.Text = "CPU Usage";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl12.Enabled = false;
            this.labelControl12.Location = new System.Drawing.Point(37, 165);
            this.labelControl12.Margin = new Padding(4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new Size(280, 34);
            this.labelControl12.TabIndex = 4;
            this.labelControl12.Text = "Only Affects Vista (and above) Operating systems";
            this.labelControl12.Visible = false;
            // 
            // labelControl11
            // 
            this.labelControl11.Enabled = false;
            this.labelControl11.Location = new System.Drawing.Point(37, 164);
            this.labelControl11.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl11.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new Size(62, 16);
            this.labelControl11.TabIndex = 3;
            this.labelControl11.Text = "Disk Usage";
            this.labelControl11.Visible = false;
            // 
            // cboThreadUsage
            // 
            this.cboThreadUsage.EditValue = "Lowest";
            this.cboThreadUsage.Location = new Point(154, 56);
            this.cboThreadUsage.Margin = new Padding(4);
            this.cboThreadUsage.Name = "cboThreadUsage";
            this.cboThreadUsage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboThreadUsage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboThreadUsage.Properties.ImmediatePopup = true;
            this.cboThreadUsage.Properties.Items.AddRange(new Object[] {
            "Lowest",
            "Below Average",
            "Average",
            "Above Average",
            "Highest"});
            this.cboThreadUsage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboThreadUsage.Size = new System.Drawing.Size(163, 22);
            this.cboThreadUsage.TabIndex = 0;
            this.cboThreadUsage.SelectedIndexChanged += new System.EventHandler(this.cboThreadUsage_SelectionChangeCommitted);
            // 
            // pictureBox3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox3, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox3.Image = global::Alvolix.Properties.Resources.tools2;
            this.pictureBox3.Location = new Point(11, 16);
            this.pictureBox3.Margin = new Padding(4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(64, 64);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;

            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl6, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl6.Controls.Add(this.btnBrowseForDB);
            this.groupControl6.Controls.Add(this.lblDatabasePath);
            this.groupControl6.Location = new System.Drawing.Point(11, 105);
            this.groupControl6.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl6.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(518, 66);
            this.groupControl6.TabIndex = 18;
            this.groupControl6.Text = "Location";
            // 
            // btnBrowseForDB
            // 
            this.btnBrowseForDB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowseForDB.Location = new System.Drawing.Point(405, 32);
            this.btnBrowseForDB.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnBrowseForDB.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBrowseForDB.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowseForDB.Name = "btnBrowseForDB";
            this.btnBrowseForDB.Size = new System.Drawing.Size(107, 26);
            this.btnBrowseForDB.TabIndex = 20;
            this.btnBrowseForDB.Text = "Browse...";
            this.btnBrowseForDB.Click += new System.EventHandler(this.btnBrowseForDB_Click);
            // 
            // lblDatabasePath
            // 
            this.lblDatabasePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDatabasePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDatabasePath.Location = new System.Drawing.Point(20, 36);
            this.lblDatabasePath.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblDatabasePath.Margin = new System.Windows.Forms.Padding(4);
            this.lblDatabasePath.Name = "lblDatabasePath";
            this.lblDatabasePath.Size = new System.Drawing.Size(377, 16);
            this.lblDatabasePath.TabIndex = 0;
            this.lblDatabasePath.Text = "Unknown";
            // 
            // pictureBox1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox1, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox1.Image = global::Alvolix.Properties.Resources.database1;
            this.pictureBox1.Location = new Point(11, 16);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox2, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox2.Image = global::Alvolix.Properties.Resources.user_edit1;
            this.pictureBox2.Location = new Point(11, 16);
            this.pictureBox2.Margin = new Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(64, 64);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;

            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBoxStatusIcon, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBoxStatusIcon.BackColor = Color.Transparent;
            this.pictureBoxStatusIcon.BackgroundImage = global::Alvolix.Properties.Resources.green_button;
            this.pictureBoxStatusIcon.BackgroundImageLayout = ImageLayout.None;
            this.pictureBoxStatusIcon.Location = new Point(233, 22);
            this.pictureBoxStatusIcon.Margin = new Padding(4);
            this.pictureBoxStatusIcon.Name = "pictureBoxStatusIcon";
            this.pictureBoxStatusIcon.Size = new Size(64, 64);
            this.pictureBoxStatusIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxStatusIcon.TabIndex = 2;
            this.pictureBoxStatusIcon.TabStop = false;

            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl1, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.btnSwitchToMiniView);
            this.panelControl1.Controls.Add(this.groupBottomLeft);
            this.panelControl1.Controls.Add(this.labelSupportClick);
            this.panelControl1.Controls.Add(this.tabcontrolMain);
            this.panelControl1.Controls.Add(this.pictureBoxStatusIcon);
            this.panelControl1.Controls.Add(this.labelProgramName);
            this.panelControl1.Controls.Add(this.tabSettings);
            this.panelControl1.Controls.Add(this.subTabSettings);
            this.panelControl1.Controls.Add(this.panelBackgroundLineSettings);
            this.panelControl1.Controls.Add(this.tabInformation);
            this.panelControl1.Controls.Add(this.subTabInformation);
            this.panelControl1.Controls.Add(this.tabUpdate);
            this.panelControl1.Controls.Add(this.panelBackgroundLineSubscription);
            this.panelControl1.Controls.Add(this.tabDatabase);
            this.panelControl1.Controls.Add(this.groupStatusTop);
            this.panelControl1.Controls.Add(this.tabTools);
            this.panelControl1.Controls.Add(this.tabRelatedDatabase);
            this.panelControl1.Controls.Add(this.subTabRelatedDB);
            this.panelControl1.Controls.Add(this.panelBackgroundLineRelatedDB);
            this.panelControl1.Location = new System.Drawing.Point(3, 2);
            this.panelControl1.LookAndFeel.SkinName = "Metropolis";
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(764, 558);
            this.panelControl1.TabIndex = 18;
            // 
            // btnSwitchToMiniView
            // 
            this.btnSwitchToMiniView.AllowFocus = false;
            this.btnSwitchToMiniView.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSwitchToMiniView.Image = ((System.Drawing.Image)(Properties.Resources.computers));
            this.btnSwitchToMiniView.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSwitchToMiniView.Location = new System.Drawing.Point(5, 519);
            this.btnSwitchToMiniView.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnSwitchToMiniView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSwitchToMiniView.Margin = new System.Windows.Forms.Padding(4);
            this.btnSwitchToMiniView.Name = "btnSwitchToMiniView";
            this.btnSwitchToMiniView.Size = new System.Drawing.Size(32, 30);
            this.btnSwitchToMiniView.TabIndex = 31;
            this.btnSwitchToMiniView.ToolTip = "Switch to the Mini View";
            // 
            // groupBottomLeft
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupBottomLeft, DevExpress.Utils.DefaultBoolean.Default);
            this.groupBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBottomLeft.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.groupBottomLeft.Appearance.Options.UseBackColor = true;
            this.groupBottomLeft.Controls.Add(this.labelCompanyName);
            this.groupBottomLeft.Controls.Add(this.labelControl53);
            this.groupBottomLeft.Controls.Add(this.lblProgramVersion);
            this.groupBottomLeft.Controls.Add(this.labelControl42);
            this.groupBottomLeft.Controls.Add(this.lblUpdateMode);
            this.groupBottomLeft.Controls.Add(this.labelControl13);
            this.groupBottomLeft.Controls.Add(this.labelRunMode);
            this.groupBottomLeft.Controls.Add(this.labelControl21);
            this.groupBottomLeft.Location = new System.Drawing.Point(13, 333);
            this.groupBottomLeft.LookAndFeel.SkinName = "Seven Classic";
            this.groupBottomLeft.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupBottomLeft.Margin = new System.Windows.Forms.Padding(4);
            this.groupBottomLeft.Name = "groupBottomLeft";
            this.groupBottomLeft.ShowCaption = false;
            this.groupBottomLeft.Size = new System.Drawing.Size(195, 175);
            this.groupBottomLeft.TabIndex = 23;
            this.groupBottomLeft.Text = "groupControl10";
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCompanyName.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelCompanyName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelCompanyName.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.labelCompanyName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelCompanyName.Cursor = Cursors.Default;
            this.labelCompanyName.Location = new System.Drawing.Point(139, 153);
            this.labelCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(45, 16);
            this.labelCompanyName.TabIndex = 13;
            this.labelCompanyName.Text = "Alvolix";
            // 
            // labelControl53
            // 
            this.labelControl53.Location = new System.Drawing.Point(4, 135);
            this.labelControl53.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(52, 16);
            this.labelControl53.TabIndex = 12;
            this.labelControl53.Text = "Provider:";
            // 
            // lblProgramVersion
            // 
            this.lblProgramVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgramVersion.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lblProgramVersion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblProgramVersion.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblProgramVersion.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblProgramVersion.Cursor = Cursors.Default;
            this.lblProgramVersion.Location = new System.Drawing.Point(139, 117);
            this.lblProgramVersion.Margin = new System.Windows.Forms.Padding(4);
            this.lblProgramVersion.Name = "lblProgramVersion";
            this.lblProgramVersion.Size = new System.Drawing.Size(40, 16);
            this.lblProgramVersion.TabIndex = 11;
            this.lblProgramVersion.Text = "1.0.0.0";
            // 
            // labelControl42
            // 
            this.labelControl42.Location = new System.Drawing.Point(4, 97);
            this.labelControl42.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(101, 16);
            this.labelControl42.TabIndex = 10;
            this.labelControl42.Text = "Program Version:";
            // 
            // lblUpdateMode
            // 
            this.lblUpdateMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdateMode.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lblUpdateMode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdateMode.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblUpdateMode.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblUpdateMode.Cursor = Cursors.Default;
            this.lblUpdateMode.Location = new System.Drawing.Point(141, 27);
            this.lblUpdateMode.Margin = new System.Windows.Forms.Padding(4);
            this.lblUpdateMode.Name = "lblUpdateMode";
            this.lblUpdateMode.Size = new System.Drawing.Size(41, 16);
            this.lblUpdateMode.TabIndex = 9;
            this.lblUpdateMode.Text = "Manual";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(4, 50);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(105, 16);
            this.labelControl13.TabIndex = 4;
            this.labelControl13.Text = "Program Start-up:";
            // 
            // labelRunMode
            // 
            this.labelRunMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRunMode.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelRunMode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelRunMode.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.labelRunMode.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelRunMode.Cursor = Cursors.Default;
            this.labelRunMode.Location = new System.Drawing.Point(56, 73);
            this.labelRunMode.Margin = new System.Windows.Forms.Padding(4);
            this.labelRunMode.Name = "labelRunMode";
            this.labelRunMode.Size = new System.Drawing.Size(114, 16);
            this.labelRunMode.TabIndex = 5;
            this.labelRunMode.Text = "On windows startup";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(7, 7);
            this.labelControl21.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(80, 16);
            this.labelControl21.TabIndex = 8;
            this.labelControl21.Text = "Update Mode:";
            // 
            // tabcontrolMain
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tabcontrolMain, DevExpress.Utils.DefaultBoolean.Default);
            this.tabcontrolMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrolMain.Controls.Add(this.pageUpdate);
            this.tabcontrolMain.Controls.Add(this.pageSettingMain);
            this.tabcontrolMain.Controls.Add(this.pageOtherDatabases);
            this.tabcontrolMain.Controls.Add(this.pageSettingCompUsage);
            this.tabcontrolMain.Controls.Add(this.pageSettingUpdate);
            this.tabcontrolMain.Controls.Add(this.pageSettingProgRun);
            this.tabcontrolMain.Controls.Add(this.pageSettingsLogin);
            this.tabcontrolMain.Controls.Add(this.pageDatabase);
            this.tabcontrolMain.Controls.Add(this.pageInformation);
            this.tabcontrolMain.Controls.Add(this.pageSubs);
            this.tabcontrolMain.Controls.Add(this.pageSettingManualProxy);
            this.tabcontrolMain.Controls.Add(this.pageSettingsBaloonTips);
            this.tabcontrolMain.Controls.Add(this.pageExchanges);
            this.tabcontrolMain.Controls.Add(this.pageEditions);
            this.tabcontrolMain.Controls.Add(this.pageHolidays);
            this.tabcontrolMain.Controls.Add(this.pageMktStkTZ);
            this.tabcontrolMain.Controls.Add(this.pageExchangeDetail);
            this.tabcontrolMain.Controls.Add(this.pageTools);
            this.tabcontrolMain.Controls.Add(this.pageSubRelatedDBAmibroker);
            this.tabcontrolMain.Location = new System.Drawing.Point(219, 94);
            this.tabcontrolMain.Margin = new System.Windows.Forms.Padding(4);
            this.tabcontrolMain.Name = "tabcontrolMain";
            this.tabcontrolMain.SelectedIndex = 0;
            this.tabcontrolMain.Size = new System.Drawing.Size(545, 458);
            this.tabcontrolMain.TabIndex = 22;
            // 
            // pageUpdate
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageUpdate, DevExpress.Utils.DefaultBoolean.Default);
            this.pageUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.pageUpdate.Controls.Add(this.panelControl2);
            this.pageUpdate.Location = new System.Drawing.Point(4, 25);
            this.pageUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.pageUpdate.Name = "pageUpdate";
            this.pageUpdate.Padding = new System.Windows.Forms.Padding(4);
            this.pageUpdate.Size = new System.Drawing.Size(537, 429);
            this.pageUpdate.TabIndex = 1;
            this.pageUpdate.Text = "update";
            // 
            // panelControl2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl2, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl2.Controls.Add(this.panelControl18);
            this.panelControl2.Controls.Add(this.groupUpdateProgress);
            this.panelControl2.Controls.Add(this.lblViewMasterDatabase);
            this.panelControl2.Controls.Add(this.groupStatusInfo);
            this.panelControl2.Controls.Add(this.labelViewActivityLog);
            this.panelControl2.Controls.Add(this.btnUpdate);
            this.panelControl2.Controls.Add(this.picUpdateImage);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.btnSynchronize);
            this.panelControl2.Controls.Add(this.lblViewRelatedDatabases);
            this.panelControl2.Controls.Add(this.grpServiceStatus);
            this.panelControl2.Controls.Add(this.grpSynchronize);
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(537, 429);
            this.panelControl2.TabIndex = 0;
            // 
            // panelControl18
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl18, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl18.Controls.Add(this.lblSystemMessage);
            this.panelControl18.Location = new System.Drawing.Point(116, 46);
            this.panelControl18.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl18.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl18.Name = "panelControl18";
            this.panelControl18.Size = new System.Drawing.Size(410, 119);
            this.panelControl18.TabIndex = 13;
            // 
            // lblSystemMessage
            // 
            this.lblSystemMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSystemMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSystemMessage.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.lblSystemMessage.Location = new System.Drawing.Point(6, 6);
            this.lblSystemMessage.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblSystemMessage.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblSystemMessage.Margin = new System.Windows.Forms.Padding(4);
            this.lblSystemMessage.Name = "lblSystemMessage";
            this.lblSystemMessage.Size = new System.Drawing.Size(398, 16);
            this.lblSystemMessage.TabIndex = 6;
            this.lblSystemMessage.Text = "Your account and subscriptions have not yet been validated";
            // 
            // lblViewMasterDatabase
            // 
            this.lblViewMasterDatabase.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblViewMasterDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblViewMasterDatabase.Appearance.ForeColor = SystemColors.HotTrack;
            this.lblViewMasterDatabase.Cursor = Cursors.Hand;
            this.lblViewMasterDatabase.Location = new System.Drawing.Point(193, 254);
            this.lblViewMasterDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.lblViewMasterDatabase.Name = "lblViewMasterDatabase";
            this.lblViewMasterDatabase.Size = new System.Drawing.Size(101, 17);
            this.lblViewMasterDatabase.TabIndex = 9;
            this.lblViewMasterDatabase.Text = "Master Database";
            this.lblViewMasterDatabase.Click += new System.EventHandler(this.tabOther_Click);
            // 
            // labelViewActivityLog
            // 
            this.labelViewActivityLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelViewActivityLog.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.labelViewActivityLog.Appearance.ForeColor = SystemColors.HotTrack;
            this.labelViewActivityLog.Cursor = Cursors.Hand;
            this.labelViewActivityLog.Location = new System.Drawing.Point(423, 174);
            this.labelViewActivityLog.Margin = new System.Windows.Forms.Padding(4);
            this.labelViewActivityLog.Name = "labelViewActivityLog";
            this.labelViewActivityLog.Size = new System.Drawing.Size(97, 17);
            this.labelViewActivityLog.TabIndex = 2;
            this.labelViewActivityLog.Text = "View activity log";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Appearance.Options.UseTextOptions = true;
            this.btnUpdate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUpdate.Image = ((System.Drawing.Image)(Properties.Resources.globe_down3));
            this.btnUpdate.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnUpdate.Location = new System.Drawing.Point(393, 274);
            this.btnUpdate.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(135, 63);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Check for Updates";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(104, 16);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(73, 24);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Update";
            // 
            // btnSynchronize
            // 
            this.btnSynchronize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSynchronize.Appearance.Options.UseTextOptions = true;
            this.btnSynchronize.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSynchronize.Image = ((System.Drawing.Image)(Properties.Resources.database_down2));
            this.btnSynchronize.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnSynchronize.Location = new System.Drawing.Point(393, 359);
            this.btnSynchronize.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnSynchronize.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSynchronize.Margin = new System.Windows.Forms.Padding(4);
            this.btnSynchronize.Name = "btnSynchronize";
            this.btnSynchronize.Size = new System.Drawing.Size(135, 63);
            this.btnSynchronize.TabIndex = 10;
            this.btnSynchronize.Text = "Synchronize";
            // 
            // lblViewRelatedDatabases
            // 
            this.lblViewRelatedDatabases.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblViewRelatedDatabases.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblViewRelatedDatabases.Appearance.ForeColor = SystemColors.HotTrack;
            this.lblViewRelatedDatabases.Cursor = Cursors.Hand;
            this.lblViewRelatedDatabases.Location = new System.Drawing.Point(189, 341);
            this.lblViewRelatedDatabases.Margin = new System.Windows.Forms.Padding(4);
            this.lblViewRelatedDatabases.Name = "lblViewRelatedDatabases";
            this.lblViewRelatedDatabases.Size = new System.Drawing.Size(112, 17);
            this.lblViewRelatedDatabases.TabIndex = 12;
            this.lblViewRelatedDatabases.Text = "Related Databases";
            this.lblViewRelatedDatabases.Click += new System.EventHandler(this.tabRelatedDatabase_Click);
            // 
            // grpServiceStatus
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpServiceStatus, DevExpress.Utils.DefaultBoolean.Default);
            this.grpServiceStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpServiceStatus.Controls.Add(this.htmlScheduleInformation2);
            this.grpServiceStatus.Location = new System.Drawing.Point(8, 197);
            this.grpServiceStatus.LookAndFeel.SkinName = "Office 2010 Blue";
            this.grpServiceStatus.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpServiceStatus.Margin = new System.Windows.Forms.Padding(4);
            this.grpServiceStatus.Name = "grpServiceStatus";
            this.grpServiceStatus.Size = new System.Drawing.Size(518, 51);
            this.grpServiceStatus.TabIndex = 8;
            this.grpServiceStatus.Text = "Service Status";
            // 
            // htmlScheduleInformation2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.htmlScheduleInformation2, DevExpress.Utils.DefaultBoolean.Default);
            this.htmlScheduleInformation2.BackColor = System.Drawing.SystemColors.Window;
            this.htmlScheduleInformation2.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
            this.htmlScheduleInformation2.DefaultComposeSettings.DefaultFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.htmlScheduleInformation2.DefaultComposeSettings.Enabled = true;
            this.htmlScheduleInformation2.DefaultComposeSettings.ForeColor = Color.Black;
            this.htmlScheduleInformation2.DefaultPreamble = onlyconnect.EncodingType.Unicode;
            this.htmlScheduleInformation2.Dock = DockStyle.Fill;
            this.htmlScheduleInformation2.DocumentEncoding = onlyconnect.EncodingType.Unspecified;
            this.htmlScheduleInformation2.IsActivationEnabled = false;
            this.htmlScheduleInformation2.IsActiveContentEnabled = false;
            this.htmlScheduleInformation2.IsContextMenuEnabled = false;
            this.htmlScheduleInformation2.Location = new System.Drawing.Point(2, 24);
            this.htmlScheduleInformation2.Margin = new Padding(4);
            this.htmlScheduleInformation2.Name = "htmlScheduleInformation2";
            this.htmlScheduleInformation2.SelectionAlignment = HorizontalAlignment.Left;
            this.htmlScheduleInformation2.SelectionBackColor = Color.Empty;
            this.htmlScheduleInformation2.SelectionBullets = false;
            this.htmlScheduleInformation2.SelectionFont = null;
            this.htmlScheduleInformation2.SelectionForeColor = Color.Empty;
            this.htmlScheduleInformation2.SelectionNumbering = false;
            this.htmlScheduleInformation2.Size = new Size(514, 25);
            this.htmlScheduleInformation2.TabIndex = 24;
            this.htmlScheduleInformation2.Text = "htmlEditor1";
            this.htmlScheduleInformation2.ReadyStateChanged += new onlyconnect.ReadyStateChangedHandler(this.HtmlPanelsReadyStateChanged);
            // 
            // grpSynchronize
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpSynchronize, DevExpress.Utils.DefaultBoolean.Default);
            this.grpSynchronize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSynchronize.Controls.Add(this.lblThirdNewDataList);
            this.grpSynchronize.Controls.Add(this.lblThirdNewData);
            this.grpSynchronize.Controls.Add(this.lblThirdDBList);
            this.grpSynchronize.Controls.Add(this.lblThirdDB);
            this.grpSynchronize.Location = new System.Drawing.Point(9, 359);
            this.grpSynchronize.LookAndFeel.SkinName = "Office 2010 Blue";
            this.grpSynchronize.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpSynchronize.Margin = new System.Windows.Forms.Padding(4);
            this.grpSynchronize.Name = "grpSynchronize";
            this.grpSynchronize.ShowCaption = false;
            this.grpSynchronize.Size = new System.Drawing.Size(377, 63);
            this.grpSynchronize.TabIndex = 11;
            // 
            // lblThirdNewDataList
            // 
            this.lblThirdNewDataList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThirdNewDataList.Appearance.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblThirdNewDataList.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblThirdNewDataList.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblThirdNewDataList.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblThirdNewDataList.Cursor = Cursors.Default;
            this.lblThirdNewDataList.Location = new System.Drawing.Point(322, 37);
            this.lblThirdNewDataList.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblThirdNewDataList.Margin = new System.Windows.Forms.Padding(4);
            this.lblThirdNewDataList.Name = "lblThirdNewDataList";
            this.lblThirdNewDataList.Size = new System.Drawing.Size(15, 16);
            this.lblThirdNewDataList.TabIndex = 7;
            this.lblThirdNewDataList.Text = "No";
            // 
            // lblThirdNewData
            // 
            this.lblThirdNewData.Location = new System.Drawing.Point(8, 37);
            this.lblThirdNewData.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblThirdNewData.Margin = new System.Windows.Forms.Padding(4);
            this.lblThirdNewData.Name = "lblThirdNewData";
            this.lblThirdNewData.Size = new System.Drawing.Size(59, 16);
            this.lblThirdNewData.TabIndex = 6;
            this.lblThirdNewData.Text = "Last Sync:";
            // 
            // lblThirdDBList
            // 
            this.lblThirdDBList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThirdDBList.Appearance.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblThirdDBList.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblThirdDBList.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblThirdDBList.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblThirdDBList.Cursor = Cursors.Default;
            this.lblThirdDBList.Location = new System.Drawing.Point(306, 12);
            this.lblThirdDBList.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblThirdDBList.Margin = new System.Windows.Forms.Padding(4);
            this.lblThirdDBList.Name = "lblThirdDBList";
            this.lblThirdDBList.Size = new System.Drawing.Size(29, 16);
            this.lblThirdDBList.TabIndex = 3;
            this.lblThirdDBList.Text = "None";
            // 
            // lblThirdDB
            // 
            this.lblThirdDB.Location = new System.Drawing.Point(8, 12);
            this.lblThirdDB.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblThirdDB.Margin = new System.Windows.Forms.Padding(4);
            this.lblThirdDB.Name = "lblThirdDB";
            this.lblThirdDB.Size = new System.Drawing.Size(64, 16);
            this.lblThirdDB.TabIndex = 2;
            this.lblThirdDB.Text = "Databases:";
            // 
            // pageSettingMain
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingMain, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingMain.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingMain.Controls.Add(this.panelControl4);
            this.pageSettingMain.Location = new System.Drawing.Point(4, 25);
            this.pageSettingMain.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingMain.Name = "pageSettingMain";
            this.pageSettingMain.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingMain.Size = new System.Drawing.Size(537, 429);
            this.pageSettingMain.TabIndex = 0;
            this.pageSettingMain.Text = "set-main";
            // 
            // panelControl4
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl4, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl4.Controls.Add(this.labelControl66);
            this.panelControl4.Controls.Add(this.picSettProxyConfig);
            this.panelControl4.Controls.Add(this.labelControl40);
            this.panelControl4.Controls.Add(this.pictureBox17);
            this.panelControl4.Controls.Add(this.labelControl35);
            this.panelControl4.Controls.Add(this.labelControl36);
            this.panelControl4.Controls.Add(this.pictureBox14);
            this.panelControl4.Controls.Add(this.pictureBox13);
            this.panelControl4.Controls.Add(this.labelControl34);
            this.panelControl4.Controls.Add(this.labelControl33);
            this.panelControl4.Controls.Add(this.labelControl32);
            this.panelControl4.Controls.Add(this.pictureBox12);
            this.panelControl4.Controls.Add(this.pictureBox11);
            this.panelControl4.Controls.Add(this.pictureBox10);
            this.panelControl4.Controls.Add(this.pictureBox3);
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.labelControl8);
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(541, 429);
            this.panelControl4.TabIndex = 1;
            // 
            // labelControl66
            // 
            this.labelControl66.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl66.Cursor = Cursors.Hand;
            this.labelControl66.Location = new System.Drawing.Point(10, 361);
            this.labelControl66.LookAndFeel.SkinName = "Blue";
            this.labelControl66.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(111, 16);
            this.labelControl66.TabIndex = 35;
            this.labelControl66.Text = "Proxy Configuration";
            this.labelControl66.Click += new System.EventHandler(this.picSettProxyConfig_Click);
            // 
            // picSettProxyConfig
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picSettProxyConfig, DevExpress.Utils.DefaultBoolean.Default);
            this.picSettProxyConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picSettProxyConfig.Cursor = Cursors.Hand;
            this.picSettProxyConfig.Image = global::Alvolix.Properties.Resources.users_comments65;
            this.picSettProxyConfig.Location = new System.Drawing.Point(32, 289);
            this.picSettProxyConfig.Margin = new System.Windows.Forms.Padding(4);
            this.picSettProxyConfig.Name = "picSettProxyConfig";
            this.picSettProxyConfig.Size = new System.Drawing.Size(64, 64);
            this.picSettProxyConfig.TabIndex = 34;
            this.picSettProxyConfig.TabStop = false;
            this.picSettProxyConfig.Click += new System.EventHandler(this.picSettProxyConfig_Click);
            // 
            // labelControl40
            // 
            this.labelControl40.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl40.Cursor = Cursors.Hand;
            this.labelControl40.Location = new System.Drawing.Point(27, 235);
            this.labelControl40.LookAndFeel.SkinName = "Blue";
            this.labelControl40.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(69, 16);
            this.labelControl40.TabIndex = 33;
            this.labelControl40.Text = "Balloon Tips";
            this.labelControl40.Click += new System.EventHandler(this.lblSettBalloonTips_Click);
            // 
            // pictureBox17
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox17, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox17.Cursor = Cursors.Hand;
            this.pictureBox17.Image = global::Alvolix.Properties.Resources.comment;
            this.pictureBox17.Location = new System.Drawing.Point(32, 163);
            this.pictureBox17.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(64, 64);
            this.pictureBox17.TabIndex = 32;
            this.pictureBox17.TabStop = false;
            this.pictureBox17.Click += new System.EventHandler(this.lblSettBalloonTips_Click);
            // 
            // labelControl35
            // 
            this.labelControl35.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl35.Cursor = Cursors.Hand;
            this.labelControl35.Location = new System.Drawing.Point(166, 235);
            this.labelControl35.LookAndFeel.SkinName = "Blue";
            this.labelControl35.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(77, 16);
            this.labelControl35.TabIndex = 31;
        }
    }
}
