/*
 * Lays out the main form's settings menu icons and the related-databases, performance, update-mode
 * and start-up pages, and wires their clicks and edits to MainForm handlers.
 */
namespace Alvolix
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.ComponentModel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using Microsoft.Win32;
    using System.Text;
    using System.Collections.Generic;
    using Properties;
    using System.Timers;
    using System.Management;
    using DevExpress.XtraGrid.Columns;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Each icon shares its label's Click handler, so either one opens the same page. The
        /// update-choice items carry the values 2, 0 and 1 in display order, so an item's value is
        /// not its index.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.labelControl35.Text = "Log-in Details";
            this.labelControl35.Click += new System.EventHandler(this.lblSettUserNamePass_Click);
            // 
            // labelControl36
            // 
            this.labelControl36.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl36.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl36.Location = new System.Drawing.Point(433, 235);
            this.labelControl36.LookAndFeel.SkinName = "Blue";
            this.labelControl36.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(100, 16);
            this.labelControl36.TabIndex = 30;
            this.labelControl36.Text = "Program Start-up";
            this.labelControl36.Click += new System.EventHandler(this.lblSettProgStart_Click);
            // 
            // pictureBox14
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox14, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox14.Image = global::Alvolix.Properties.Resources.user_edit1;
            this.pictureBox14.Location = new System.Drawing.Point(172, 163);
            this.pictureBox14.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(64, 64);
            this.pictureBox14.TabIndex = 29;
            this.pictureBox14.TabStop = false;
            this.pictureBox14.Click += new System.EventHandler(this.lblSettUserNamePass_Click);
            // 
            // pictureBox13
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox13, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox13.Image = global::Alvolix.Properties.Resources.folder_process;
            this.pictureBox13.Location = new System.Drawing.Point(452, 163);
            this.pictureBox13.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(64, 64);
            this.pictureBox13.TabIndex = 28;
            this.pictureBox13.TabStop = false;
            this.pictureBox13.Click += new System.EventHandler(this.lblSettProgStart_Click);
            // 
            // labelControl34
            // 
            this.labelControl34.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl34.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl34.Location = new System.Drawing.Point(168, 361);
            this.labelControl34.LookAndFeel.SkinName = "Blue";
            this.labelControl34.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(75, 16);
            this.labelControl34.TabIndex = 27;
            this.labelControl34.Text = "Update Mode";
            this.labelControl34.Click += new System.EventHandler(this.lblSettUpdateType_Click);
            // 
            // labelControl33
            // 
            this.labelControl33.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl33.Location = new System.Drawing.Point(311, 235);
            this.labelControl33.LookAndFeel.SkinName = "Blue";
            this.labelControl33.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(73, 16);
            this.labelControl33.TabIndex = 26;
            this.labelControl33.Text = "Performance";
            this.labelControl33.Click += new System.EventHandler(this.lblSettCompUsage_Click);
            // 
            // labelControl32
            // 
            this.labelControl32.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl32.Location = new System.Drawing.Point(439, 361);
            this.labelControl32.LookAndFeel.SkinName = "Blue";
            this.labelControl32.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(94, 16);
            this.labelControl32.TabIndex = 25;
            this.labelControl32.Text = "Server Selection";
            this.labelControl32.Visible = false;
            this.labelControl32.Click += new System.EventHandler(this.lblSettServer_Click);
            // 
            // pictureBox12
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox12, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox12.Image = global::Alvolix.Properties.Resources.globe_process1;
            this.pictureBox12.Location = new System.Drawing.Point(172, 289);
            this.pictureBox12.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(64, 64);
            this.pictureBox12.TabIndex = 24;
            this.pictureBox12.TabStop = false;
            this.pictureBox12.Click += new System.EventHandler(this.lblSettUpdateType_Click);
            // 
            // pictureBox11
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox11, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox11.Image = global::Alvolix.Properties.Resources.computer_process1;
            this.pictureBox11.Location = new System.Drawing.Point(312, 163);
            this.pictureBox11.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(64, 64);
            this.pictureBox11.TabIndex = 21;
            this.pictureBox11.TabStop = false;
            this.pictureBox11.Click += new System.EventHandler(this.lblSettCompUsage_Click);
            // 
            // pictureBox10
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox10, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox10.Image = global::Alvolix.Properties.Resources.home_search;
            this.pictureBox10.Location = new System.Drawing.Point(454, 289);
            this.pictureBox10.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(64, 64);
            this.pictureBox10.TabIndex = 16;
            this.pictureBox10.TabStop = false;
            this.pictureBox10.Visible = false;
            this.pictureBox10.Click += new System.EventHandler(this.lblSettServer_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(104, 46);
            this.labelControl7.LookAndFeel.SkinName = "Blue";
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(429, 64);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Changes to settings are saved automatically.\r\n\r\nChanges to certain critical settin" +
    "gs cannot be made whilst an Update is underway.";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Location = new System.Drawing.Point(104, 16);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(83, 24);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "Settings";
            // 
            // pageOtherDatabases
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageOtherDatabases, DevExpress.Utils.DefaultBoolean.Default);
            this.pageOtherDatabases.BackColor = System.Drawing.SystemColors.Control;
            this.pageOtherDatabases.Controls.Add(this.panelControl5);
            this.pageOtherDatabases.Location = new System.Drawing.Point(4, 25);
            this.pageOtherDatabases.Margin = new System.Windows.Forms.Padding(4);
            this.pageOtherDatabases.Name = "pageOtherDatabases";
            this.pageOtherDatabases.Padding = new System.Windows.Forms.Padding(4);
            this.pageOtherDatabases.Size = new System.Drawing.Size(537, 429);
            this.pageOtherDatabases.TabIndex = 2;
            this.pageOtherDatabases.Text = "other-db";
            this.pageOtherDatabases.Enter += new System.EventHandler(this.pageOtherDatabases_Enter);
            // 
            // panelControl5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl5, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl5.Controls.Add(this.picRelDBMetastockDBFormat);
            this.panelControl5.Controls.Add(this.lblRelDBMetastockDBFormat);
            this.panelControl5.Controls.Add(this.picRelDBtextDBFormat);
            this.panelControl5.Controls.Add(this.lblRelDBtextDBFormat);
            this.panelControl5.Controls.Add(this.picRelDBAmibroker);
            this.panelControl5.Controls.Add(this.lblRelDBAmibroker);
            this.panelControl5.Controls.Add(this.pictureBox6);
            this.panelControl5.Controls.Add(this.labelControl24);
            this.panelControl5.Controls.Add(this.labelControl25);
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(538, 429);
            this.panelControl5.TabIndex = 1;
            // 
            // picRelDBMetastockDBFormat
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picRelDBMetastockDBFormat, DevExpress.Utils.DefaultBoolean.Default);
            this.picRelDBMetastockDBFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picRelDBMetastockDBFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRelDBMetastockDBFormat.Image = global::Alvolix.Properties.Resources.page_next;
            this.picRelDBMetastockDBFormat.Location = new System.Drawing.Point(385, 349);
            this.picRelDBMetastockDBFormat.Margin = new System.Windows.Forms.Padding(4);
            this.picRelDBMetastockDBFormat.Name = "picRelDBMetastockDBFormat";
            this.picRelDBMetastockDBFormat.Size = new System.Drawing.Size(64, 64);
            this.picRelDBMetastockDBFormat.TabIndex = 84;
            this.picRelDBMetastockDBFormat.TabStop = false;
            this.picRelDBMetastockDBFormat.Tag = "";
            this.picRelDBMetastockDBFormat.Visible = false;
            // 
            // lblRelDBMetastockDBFormat
            // 
            this.lblRelDBMetastockDBFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRelDBMetastockDBFormat.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRelDBMetastockDBFormat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRelDBMetastockDBFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRelDBMetastockDBFormat.Location = new System.Drawing.Point(244, 419);
            this.lblRelDBMetastockDBFormat.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblRelDBMetastockDBFormat.Margin = new System.Windows.Forms.Padding(4);
            this.lblRelDBMetastockDBFormat.Name = "lblRelDBMetastockDBFormat";
            this.lblRelDBMetastockDBFormat.Size = new System.Drawing.Size(103, 32);
            this.lblRelDBMetastockDBFormat.TabIndex = 83;
            this.lblRelDBMetastockDBFormat.Tag = "";
            this.lblRelDBMetastockDBFormat.Text = "Metastock Database Format";
            this.lblRelDBMetastockDBFormat.Visible = false;
            // 
            // picRelDBtextDBFormat
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picRelDBtextDBFormat, DevExpress.Utils.DefaultBoolean.Default);
            this.picRelDBtextDBFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picRelDBtextDBFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRelDBtextDBFormat.Image = global::Alvolix.Properties.Resources.page_next;
            this.picRelDBtextDBFormat.Location = new System.Drawing.Point(65, 349);
            this.picRelDBtextDBFormat.Margin = new System.Windows.Forms.Padding(4);
            this.picRelDBtextDBFormat.Name = "picRelDBtextDBFormat";
            this.picRelDBtextDBFormat.Size = new System.Drawing.Size(64, 64);
            this.picRelDBtextDBFormat.TabIndex = 82;
            this.picRelDBtextDBFormat.TabStop = false;
            this.picRelDBtextDBFormat.Tag = "";
            this.picRelDBtextDBFormat.Visible = false;
            // 
            // lblRelDBtextDBFormat
            // 
            this.lblRelDBtextDBFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRelDBtextDBFormat.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRelDBtextDBFormat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRelDBtextDBFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRelDBtextDBFormat.Location = new System.Drawing.Point(55, 419);
            this.lblRelDBtextDBFormat.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblRelDBtextDBFormat.Margin = new System.Windows.Forms.Padding(4);
            this.lblRelDBtextDBFormat.Name = "lblRelDBtextDBFormat";
            this.lblRelDBtextDBFormat.Size = new System.Drawing.Size(103, 32);
            this.lblRelDBtextDBFormat.TabIndex = 81;
            this.lblRelDBtextDBFormat.Tag = "";
            this.lblRelDBtextDBFormat.Text = "Text Database (ASCII) Format";
            this.lblRelDBtextDBFormat.Visible = false;
            // 
            // picRelDBAmibroker
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picRelDBAmibroker, DevExpress.Utils.DefaultBoolean.Default);
            this.picRelDBAmibroker.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picRelDBAmibroker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRelDBAmibroker.Image = global::Alvolix.Properties.Resources.chart_info;
            this.picRelDBAmibroker.Location = new System.Drawing.Point(65, 232);
            this.picRelDBAmibroker.Margin = new System.Windows.Forms.Padding(4);
            this.picRelDBAmibroker.Name = "picRelDBAmibroker";
            this.picRelDBAmibroker.Size = new System.Drawing.Size(64, 64);
            this.picRelDBAmibroker.TabIndex = 80;
            this.picRelDBAmibroker.TabStop = false;
            this.picRelDBAmibroker.Tag = "";
            this.picRelDBAmibroker.Click += new System.EventHandler(this.picAmibroker_Click);
            // 
            // lblRelDBAmibroker
            // 
            this.lblRelDBAmibroker.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRelDBAmibroker.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRelDBAmibroker.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRelDBAmibroker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRelDBAmibroker.Location = new System.Drawing.Point(55, 304);
            this.lblRelDBAmibroker.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblRelDBAmibroker.Margin = new System.Windows.Forms.Padding(4);
            this.lblRelDBAmibroker.Name = "lblRelDBAmibroker";
            this.lblRelDBAmibroker.Size = new System.Drawing.Size(105, 32);
            this.lblRelDBAmibroker.TabIndex = 79;
            this.lblRelDBAmibroker.Tag = "";
            this.lblRelDBAmibroker.Text = "AmiBroker Status && Settings";
            this.lblRelDBAmibroker.Click += new System.EventHandler(this.picAmibroker_Click);
            // 
            // pictureBox6
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox6, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox6.Image = global::Alvolix.Properties.Resources.database_next1;
            this.pictureBox6.Location = new System.Drawing.Point(385, 16);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(64, 64);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 15;
            this.pictureBox6.TabStop = false;
            // 
            // labelControl24
            // 
            this.labelControl24.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl24.Location = new System.Drawing.Point(104, 46);
            this.labelControl24.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl24.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(424, 170);
            this.labelControl24.TabIndex = 17;
            this.labelControl24.Text = resources.GetString("labelControl24.Text");
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl25.Location = new System.Drawing.Point(104, 16);
            this.labelControl25.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl25.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(188, 24);
            this.labelControl25.TabIndex = 16;
            this.labelControl25.Text = "Related Databases";
            // 
            // pageSettingCompUsage
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingCompUsage, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingCompUsage.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingCompUsage.Controls.Add(this.panelControl6);
            this.pageSettingCompUsage.Location = new System.Drawing.Point(4, 25);
            this.pageSettingCompUsage.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingCompUsage.Name = "pageSettingCompUsage";
            this.pageSettingCompUsage.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingCompUsage.Size = new System.Drawing.Size(537, 429);
            this.pageSettingCompUsage.TabIndex = 3;
            this.pageSettingCompUsage.Text = "set-usage";
            // 
            // panelControl6
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl6, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl6.Controls.Add(this.labelControl10);
            this.panelControl6.Controls.Add(this.labelControl15);
            this.panelControl6.Controls.Add(this.groupControl1);
            this.panelControl6.Controls.Add(this.pictureBox7);
            this.panelControl6.Controls.Add(this.labelControl26);
            this.panelControl6.Controls.Add(this.labelControl27);
            this.panelControl6.Controls.Add(this.simpleButton1);
            this.panelControl6.Controls.Add(this.groupControl5);
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(537, 429);
            this.panelControl6.TabIndex = 1;
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.Location = new System.Drawing.Point(87, 48);
            this.labelControl10.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl10.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(340, 32);
            this.labelControl10.TabIndex = 35;
            this.labelControl10.Text = "A higher \"CPU Usage\" setting consumes more computer resources to speed up the dat" +
    "a distribution.";
            // 
            // labelControl15
            // 
            this.labelControl15.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.Location = new System.Drawing.Point(87, 138);
            this.labelControl15.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl15.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(340, 68);
            this.labelControl15.TabIndex = 34;
            this.labelControl15.Text = "“Connection Type” sets the program to either \"parallel\" which may be faster but co" +
    "uld overwhelm slow connections or \"single\" which is more robust and better to us" +
    "e on low quality Internet Services";
            // 
            // groupControl1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl1, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupControl1.Controls.Add(this.cboSegmentedDownloadType);
            this.groupControl1.Location = new System.Drawing.Point(15, 204);
            this.groupControl1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(484, 99);
            this.groupControl1.TabIndex = 33;
            this.groupControl1.Text = "Connection Type";
            // 
            // cboSegmentedDownloadType
            // 
            this.cboSegmentedDownloadType.EditValue = "Parallel";
            this.cboSegmentedDownloadType.Location = new System.Drawing.Point(154, 51);
            this.cboSegmentedDownloadType.Margin = new System.Windows.Forms.Padding(4);
            this.cboSegmentedDownloadType.Name = "cboSegmentedDownloadType";
            this.cboSegmentedDownloadType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboSegmentedDownloadType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.cboSegmentedDownloadType.Properties.ImmediatePopup = true;
            this.cboSegmentedDownloadType.Properties.Items.AddRange(new object[] {
            "Parallel",
            "Single"});
            this.cboSegmentedDownloadType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboSegmentedDownloadType.Size = new System.Drawing.Size(163, 22);
            this.cboSegmentedDownloadType.TabIndex = 1;
            this.cboSegmentedDownloadType.SelectedIndexChanged += new System.EventHandler(this.cboSegmentedDownloadType_SelectedIndexChanged);
            // 
            // pictureBox7
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox7, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox7.Image = global::Alvolix.Properties.Resources.computer_process1;
            this.pictureBox7.Location = new System.Drawing.Point(385, 16);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(64, 64);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 20;
            this.pictureBox7.TabStop = false;
            // 
            // labelControl26
            // 
            this.labelControl26.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl26.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl26.Location = new System.Drawing.Point(104, 46);
            this.labelControl26.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl26.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(425, 34);
            this.labelControl26.TabIndex = 22;
            this.labelControl26.Text = "Control how much of your computer’s resources are devoted to the update process" +
    ".\r\n";
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl27.Location = new System.Drawing.Point(104, 16);
            this.labelControl27.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl27.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(130, 24);
            this.labelControl27.TabIndex = 21;
            this.labelControl27.Text = "Performance";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton1.Location = new System.Drawing.Point(382, 371);
            this.simpleButton1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(124, 50);
            this.simpleButton1.TabIndex = 19;
            this.simpleButton1.Text = "Back";
            this.simpleButton1.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // pageSettingUpdate
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingUpdate, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingUpdate.Controls.Add(this.panelControl7);
            this.pageSettingUpdate.Location = new System.Drawing.Point(4, 25);
            this.pageSettingUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingUpdate.Name = "pageSettingUpdate";
            this.pageSettingUpdate.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingUpdate.Size = new System.Drawing.Size(537, 429);
            this.pageSettingUpdate.TabIndex = 4;
            this.pageSettingUpdate.Text = "set-upd";
            // 
            // panelControl7
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl7, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl7.Controls.Add(this.labelControl5);
            this.panelControl7.Controls.Add(this.grpConnectionAttemptTimeout);
            this.panelControl7.Controls.Add(this.labelControl14);
            this.panelControl7.Controls.Add(this.groupControl3);
            this.panelControl7.Controls.Add(this.groupControl2);
            this.panelControl7.Controls.Add(this.pictureBox8);
            this.panelControl7.Controls.Add(this.labelControl28);
            this.panelControl7.Controls.Add(this.labelControl29);
            this.panelControl7.Controls.Add(this.simpleButton2);
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl7.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(537, 429);
            this.panelControl7.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(21, 82);
            this.labelControl5.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(485, 34);
            this.labelControl5.TabIndex = 30;
            this.labelControl5.Text = "“Connection Attempt Time-out” sets the amount of time before a connection attemp" +
    "t is abandoned and the next server in turn is tried.";
            // 
            // grpConnectionAttemptTimeout
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpConnectionAttemptTimeout, DevExpress.Utils.DefaultBoolean.Default);
            this.grpConnectionAttemptTimeout.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.grpConnectionAttemptTimeout.Controls.Add(this.lblTimeOutSeconds);
            this.grpConnectionAttemptTimeout.Controls.Add(this.edtTimeOut);
            this.grpConnectionAttemptTimeout.Location = new System.Drawing.Point(32, 123);
            this.grpConnectionAttemptTimeout.LookAndFeel.SkinName = "Office 2010 Blue";
            this.grpConnectionAttemptTimeout.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpConnectionAttemptTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.grpConnectionAttemptTimeout.Name = "grpConnectionAttemptTimeout";
            this.grpConnectionAttemptTimeout.Size = new System.Drawing.Size(484, 64);
            this.grpConnectionAttemptTimeout.TabIndex = 29;
            this.grpConnectionAttemptTimeout.Text = "Connection Attempt Time-out";
            // 
            // lblTimeOutSeconds
            // 
            this.lblTimeOutSeconds.Location = new System.Drawing.Point(259, 35);
            this.lblTimeOutSeconds.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTimeOutSeconds.Margin = new System.Windows.Forms.Padding(4);
            this.lblTimeOutSeconds.Name = "lblTimeOutSeconds";
            this.lblTimeOutSeconds.Size = new System.Drawing.Size(46, 16);
            this.lblTimeOutSeconds.TabIndex = 20;
            this.lblTimeOutSeconds.Text = "seconds";
            // 
            // edtTimeOut
            // 
            this.edtTimeOut.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.edtTimeOut.Location = new System.Drawing.Point(149, 32);
            this.edtTimeOut.Margin = new System.Windows.Forms.Padding(4);
            this.edtTimeOut.Name = "edtTimeOut";
            this.edtTimeOut.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtTimeOut.Properties.IsFloatValue = false;
            this.edtTimeOut.Properties.Mask.EditMask = "N00";
            this.edtTimeOut.Size = new System.Drawing.Size(100, 22);
            this.edtTimeOut.TabIndex = 19;
            this.edtTimeOut.EditValueChanged += new System.EventHandler(this.timeEditSingleUpdateTime_EditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(21, 208);
            this.labelControl14.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl14.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(485, 51);
            this.labelControl14.TabIndex = 28;
            this.labelControl14.Text = "Select the server to be tried first for an update. “Default”  tries the server l" +
    "ocated nearest to you first. Selection of a specific server is maintained until" +
    " the program is re-started.";
            // 
            // groupControl3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl3, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupControl3.Controls.Add(this.rdoServer4);
            this.groupControl3.Controls.Add(this.rdoServer3);
            this.groupControl3.Controls.Add(this.rdoServer2);
            this.groupControl3.Controls.Add(this.rdoServer1);
            this.groupControl3.Controls.Add(this.rdoServerDefault);
            this.groupControl3.Location = new System.Drawing.Point(32, 249);
            this.groupControl3.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl3.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(484, 99);
            this.groupControl3.TabIndex = 27;
            this.groupControl3.Text = "Server Selection";
            // 
            // rdoServer4
            // 
            this.rdoServer4.Location = new System.Drawing.Point(237, 74);
            this.rdoServer4.Name = "rdoServer4";
            this.rdoServer4.Properties.Caption = "Server 4";
            this.rdoServer4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoServer4.Properties.RadioGroupIndex = 4;
            this.rdoServer4.Size = new System.Drawing.Size(156, 21);
            this.rdoServer4.TabIndex = 4;
            this.rdoServer4.TabStop = false;
            this.rdoServer4.CheckedChanged += new System.EventHandler(this.rdoServerDefault_CheckedChanged);
            // 
            // rdoServer3
            // 
            this.rdoServer3.Location = new System.Drawing.Point(100, 74);
            this.rdoServer3.Name = "rdoServer3";
            this.rdoServer3.Properties.Caption = "Server 3";
            this.rdoServer3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoServer3.Properties.RadioGroupIndex = 3;
            this.rdoServer3.Size = new System.Drawing.Size(123, 21);
            this.rdoServer3.TabIndex = 3;
            this.rdoServer3.TabStop = false;
            this.rdoServer3.CheckedChanged += new System.EventHandler(this.rdoServerDefault_CheckedChanged);
            // 
            // rdoServer2
            // 
            this.rdoServer2.Location = new System.Drawing.Point(237, 50);
            this.rdoServer2.Name = "rdoServer2";
            this.rdoServer2.Properties.Caption = "Server 2";
            this.rdoServer2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoServer2.Properties.RadioGroupIndex = 2;
            this.rdoServer2.Size = new System.Drawing.Size(156, 21);
            this.rdoServer2.TabIndex = 2;
            this.rdoServer2.TabStop = false;
            this.rdoServer2.CheckedChanged += new System.EventHandler(this.rdoServerDefault_CheckedChanged);
            // 
            // rdoServer1
            // 
            this.rdoServer1.Location = new System.Drawing.Point(100, 50);
            this.rdoServer1.Name = "rdoServer1";
            this.rdoServer1.Properties.Caption = "Server 1";
            this.rdoServer1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoServer1.Properties.RadioGroupIndex = 1;
            this.rdoServer1.Size = new System.Drawing.Size(123, 21);
            this.rdoServer1.TabIndex = 1;
            this.rdoServer1.TabStop = false;
            this.rdoServer1.CheckedChanged += new System.EventHandler(this.rdoServerDefault_CheckedChanged);
            // 
            // rdoServerDefault
            // 
            this.rdoServerDefault.EditValue = true;
            this.rdoServerDefault.Location = new System.Drawing.Point(132, 26);
            this.rdoServerDefault.Name = "rdoServerDefault";
            this.rdoServerDefault.Properties.Caption = "Default (recommended)";
            this.rdoServerDefault.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoServerDefault.Properties.RadioGroupIndex = 0;
            this.rdoServerDefault.Size = new System.Drawing.Size(258, 21);
            this.rdoServerDefault.TabIndex = 0;
            this.rdoServerDefault.CheckedChanged += new System.EventHandler(this.rdoServerDefault_CheckedChanged);
            // 
            // groupControl2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl2, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupControl2.Controls.Add(this.chkScheduledUpdateRelatedDBS);
            this.groupControl2.Controls.Add(this.labelControl19);
            this.groupControl2.Controls.Add(this.timeEditSingleUpdateTime);
            this.groupControl2.Controls.Add(this.labelUpdateChoiceOR);
            this.groupControl2.Controls.Add(this.radioGroupUpdateChoice);
            this.groupControl2.Location = new System.Drawing.Point(33, 106);
            this.groupControl2.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(484, 150);
            this.groupControl2.TabIndex = 26;
            this.groupControl2.Text = "groupControl2";
            // 
            // chkScheduledUpdateRelatedDBS
            // 
            this.chkScheduledUpdateRelatedDBS.EditValue = true;
            this.chkScheduledUpdateRelatedDBS.Enabled = false;
            this.chkScheduledUpdateRelatedDBS.Location = new System.Drawing.Point(92, 123);
            this.chkScheduledUpdateRelatedDBS.Margin = new System.Windows.Forms.Padding(4);
            this.chkScheduledUpdateRelatedDBS.Name = "chkScheduledUpdateRelatedDBS";
            this.chkScheduledUpdateRelatedDBS.Properties.Caption = "Synchronize Related Databases at the same time";
            this.chkScheduledUpdateRelatedDBS.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkScheduledUpdateRelatedDBS.Size = new System.Drawing.Size(386, 22);
            this.chkScheduledUpdateRelatedDBS.TabIndex = 19;
            this.chkScheduledUpdateRelatedDBS.EditValueChanged += new System.EventHandler(this.chkScheduledUpdateRelatedDBS_EditValueChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl19.Location = new System.Drawing.Point(195, 59);
            this.labelControl19.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl19.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(21, 17);
            this.labelControl19.TabIndex = 17;
            this.labelControl19.Text = "OR";
            // 
            // timeEditSingleUpdateTime
            // 
            this.timeEditSingleUpdateTime.EditValue = new System.DateTime(2008, 10, 16, 0, 0, 0, 0);
            this.timeEditSingleUpdateTime.Enabled = false;
            this.timeEditSingleUpdateTime.Location = new System.Drawing.Point(148, 99);
            this.timeEditSingleUpdateTime.Margin = new System.Windows.Forms.Padding(4);
            this.timeEditSingleUpdateTime.Name = "timeEditSingleUpdateTime";
            this.timeEditSingleUpdateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditSingleUpdateTime.Size = new System.Drawing.Size(156, 22);
            this.timeEditSingleUpdateTime.TabIndex = 3;
            this.timeEditSingleUpdateTime.EditValueChanged += new System.EventHandler(this.timeEditSingleUpdateTime_EditValueChanged);
            // 
            // labelUpdateChoiceOR
            // 
            this.labelUpdateChoiceOR.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelUpdateChoiceOR.Location = new System.Drawing.Point(195, 24);
            this.labelUpdateChoiceOR.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelUpdateChoiceOR.Margin = new System.Windows.Forms.Padding(4);
            this.labelUpdateChoiceOR.Name = "labelUpdateChoiceOR";
            this.labelUpdateChoiceOR.Size = new System.Drawing.Size(21, 17);
            this.labelUpdateChoiceOR.TabIndex = 4;
            this.labelUpdateChoiceOR.Text = "OR";
            // 
            // radioGroupUpdateChoice
            // 
            this.radioGroupUpdateChoice.EditValue = 3;
            this.radioGroupUpdateChoice.Location = new System.Drawing.Point(126, -7);
            this.radioGroupUpdateChoice.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupUpdateChoice.Name = "radioGroupUpdateChoice";
            this.radioGroupUpdateChoice.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupUpdateChoice.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupUpdateChoice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupUpdateChoice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Update Automatically"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Update Manually"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Update at a Scheduled Time")});
            this.radioGroupUpdateChoice.Size = new System.Drawing.Size(269, 114);
            this.radioGroupUpdateChoice.TabIndex = 3;
            this.radioGroupUpdateChoice.SelectedIndexChanged += new System.EventHandler(this.radioGroupUpdateChoice_SelectedIndexChanged);
            // 
            // pictureBox8
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox8, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox8.Image = global::Alvolix.Properties.Resources.globe_process1;
            this.pictureBox8.Location = new System.Drawing.Point(385, 16);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(64, 64);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 23;
            this.pictureBox8.TabStop = false;
            // 
            // labelControl28
            // 
            this.labelControl28.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl28.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl28.Location = new System.Drawing.Point(104, 46);
            this.labelControl28.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl28.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(402, 51);
            this.labelControl28.TabIndex = 25;
            this.labelControl28.Text = "Select the method of updating the Master Database.\r\nNote: Server Selection is di" +
    "sabled unless the method is set to “Update Manually”.\r\n";
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl29.Location = new System.Drawing.Point(104, 16);
            this.labelControl29.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl29.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(134, 24);
            this.labelControl29.TabIndex = 24;
            this.labelControl29.Text = "Update Mode";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton2.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton2.Location = new System.Drawing.Point(382, 371);
            this.simpleButton2.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton2.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(124, 50);
            this.simpleButton2.TabIndex = 19;
            this.simpleButton2.Text = "Back";
            this.simpleButton2.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // pageSettingProgRun
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingProgRun, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingProgRun.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingProgRun.Controls.Add(this.panelControl8);
            this.pageSettingProgRun.Location = new System.Drawing.Point(4, 25);
            this.pageSettingProgRun.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingProgRun.Name = "pageSettingProgRun";
            this.pageSettingProgRun.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingProgRun.Size = new System.Drawing.Size(537, 429);
            this.pageSettingProgRun.TabIndex = 5;
            this.pageSettingProgRun.Text = "set-progrun";
            // 
            // panelControl8
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl8, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl8.Controls.Add(this.groupControl12);
            this.panelControl8.Controls.Add(this.groupControl10);
            this.panelControl8.Controls.Add(this.groupControl8);
            this.panelControl8.Controls.Add(this.pictureBox9);
            this.panelControl8.Controls.Add(this.labelControl30);
            this.panelControl8.Controls.Add(this.labelControl31);
            this.panelControl8.Controls.Add(this.simpleButton3);
            this.panelControl8.Location = new System.Drawing.Point(-1, 0);
            this.panelControl8.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl8.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(538, 429);
            this.panelControl8.TabIndex = 1;
            // 
            // groupControl12
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl12, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl12.Anchor = System.Windows.Forms.AnchorStyles.None;
        }
    }
}
