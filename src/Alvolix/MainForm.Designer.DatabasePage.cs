using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;



namespace Alvolix
{
    partial class MainForm
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem72 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem72 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem73 = new DevExpress.Utils.ToolTipTitleItem();
            this.groupControl12.Controls.Add(this.btnResetMiniTrayWindow);
            this.groupControl12.Location = new System.Drawing.Point(26, 312);
            this.groupControl12.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl12.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl12.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl12.Name = "groupControl12";
            this.groupControl12.Size = new System.Drawing.Size(488, 92);
            this.groupControl12.TabIndex = 31;
            this.groupControl12.Text = "Mini Version";
            // 
            // btnResetMiniTrayWindow
            // 
            this.btnResetMiniTrayWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetMiniTrayWindow.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetMiniTrayWindow.Appearance.Options.UseFont = true;
            this.btnResetMiniTrayWindow.Location = new System.Drawing.Point(83, 42);
            this.btnResetMiniTrayWindow.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnResetMiniTrayWindow.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnResetMiniTrayWindow.Margin = new System.Windows.Forms.Padding(4);
            this.btnResetMiniTrayWindow.Name = "btnResetMiniTrayWindow";
            this.btnResetMiniTrayWindow.Size = new System.Drawing.Size(289, 26);
            this.btnResetMiniTrayWindow.TabIndex = 21;
            this.btnResetMiniTrayWindow.Text = "Reset Mini Tray window position";
            this.btnResetMiniTrayWindow.ToolTip = "Reset the window back to the default position";
            this.btnResetMiniTrayWindow.Click += new System.EventHandler(this.btnResetMiniTrayWindow_Click);
            // 
            // groupControl10
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl10, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupControl10.Controls.Add(this.rdoShowWindowType);
            this.groupControl10.Location = new System.Drawing.Point(26, 168);
            this.groupControl10.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl10.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(488, 126);
            this.groupControl10.TabIndex = 30;
            this.groupControl10.Text = "Show Options";
            // 
            // rdoShowWindowType
            // 
            this.rdoShowWindowType.EditValue = 0;
            this.rdoShowWindowType.Location = new System.Drawing.Point(83, 41);
            this.rdoShowWindowType.Margin = new System.Windows.Forms.Padding(4);
            this.rdoShowWindowType.Name = "rdoShowWindowType";
            this.rdoShowWindowType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdoShowWindowType.Properties.Appearance.Options.UseBackColor = true;
            this.rdoShowWindowType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoShowWindowType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Show in full"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Show mini version")});
            this.rdoShowWindowType.Size = new System.Drawing.Size(372, 70);
            this.rdoShowWindowType.TabIndex = 20;
            this.rdoShowWindowType.SelectedIndexChanged += new System.EventHandler(this.rdoShowWindowType_SelectedIndexChanged);
            // 
            // groupControl8
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl8, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupControl8.Controls.Add(this.chkShowProgramAfterLoading);
            this.groupControl8.Controls.Add(this.chkRunOnWindowsStart);
            this.groupControl8.Location = new System.Drawing.Point(26, 47);
            this.groupControl8.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl8.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.ShowCaption = false;
            this.groupControl8.Size = new System.Drawing.Size(488, 104);
            this.groupControl8.TabIndex = 29;
            this.groupControl8.Text = "groupControl8";
            // 
            // chkShowProgramAfterLoading
            // 
            this.chkShowProgramAfterLoading.Enabled = false;
            this.chkShowProgramAfterLoading.Location = new System.Drawing.Point(81, 58);
            this.chkShowProgramAfterLoading.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowProgramAfterLoading.Name = "chkShowProgramAfterLoading";
            this.chkShowProgramAfterLoading.Properties.Caption = "Show program after loading";
            this.chkShowProgramAfterLoading.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkShowProgramAfterLoading.Size = new System.Drawing.Size(368, 22);
            this.chkShowProgramAfterLoading.TabIndex = 19;
            // 
            // chkRunOnWindowsStart
            // 
            this.chkRunOnWindowsStart.EditValue = ((object)(true));
            this.chkRunOnWindowsStart.Location = new System.Drawing.Point(81, 24);
            this.chkRunOnWindowsStart.Margin = new System.Windows.Forms.Padding(4);
            this.chkRunOnWindowsStart.Name = "chkRunOnWindowsStart";
            this.chkRunOnWindowsStart.Properties.Caption = "Load on Windows start-up (recommended)";
            this.chkRunOnWindowsStart.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkRunOnWindowsStart.Size = new System.Drawing.Size(368, 22);
            this.chkRunOnWindowsStart.TabIndex = 18;
            this.chkRunOnWindowsStart.CheckedChanged += new System.EventHandler(this.chkRunOnWindowsStart_CheckedChanged);
            this.chkRunOnWindowsStart.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkRunOnWindowsStart_EditValueChanging);
            // 
            // pictureBox9
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox9, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox9.Image = global::Alvolix.Properties.Resources.folder_process;
            this.pictureBox9.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(64, 64);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox9.TabIndex = 26;
            this.pictureBox9.TabStop = false;
            // 
            // labelControl30
            // 
            this.labelControl30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl30.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl30.Location = new System.Drawing.Point(103, 46);
            this.labelControl30.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl30.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(427, 16);
            this.labelControl30.TabIndex = 28;
            this.labelControl30.Text = "Control how the program starts up.";
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl31.Location = new System.Drawing.Point(104, 16);
            this.labelControl31.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl31.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(178, 24);
            this.labelControl31.TabIndex = 27;
            this.labelControl31.Text = "Program Start-up";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton3.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton3.Appearance.Options.UseFont = true;
            this.simpleButton3.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton3.Location = new System.Drawing.Point(383, 371);
            this.simpleButton3.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton3.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(124, 50);
            this.simpleButton3.TabIndex = 19;
            this.simpleButton3.Text = "Back";
            this.simpleButton3.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // pageSettingsLogin
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingsLogin, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingsLogin.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingsLogin.Controls.Add(this.panelControl9);
            this.pageSettingsLogin.Location = new System.Drawing.Point(4, 25);
            this.pageSettingsLogin.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingsLogin.Name = "pageSettingsLogin";
            this.pageSettingsLogin.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingsLogin.Size = new System.Drawing.Size(537, 429);
            this.pageSettingsLogin.TabIndex = 7;
            this.pageSettingsLogin.Text = "set-login";
            this.pageSettingsLogin.Enter += new System.EventHandler(this.pageSettingsLogin_Enter);
            // 
            // panelControl9
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl9, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl9.Controls.Add(this.groupControl7);
            this.panelControl9.Controls.Add(this.simpleButton4);
            this.panelControl9.Controls.Add(this.pictureBox2);
            this.panelControl9.Controls.Add(this.labelControl4);
            this.panelControl9.Controls.Add(this.labelControl3);
            this.panelControl9.Location = new System.Drawing.Point(0, 0);
            this.panelControl9.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl9.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(537, 429);
            this.panelControl9.TabIndex = 2;
            // 
            // groupControl7
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl7, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupControl7.Controls.Add(this.lblPasswordWarning);
            this.groupControl7.Controls.Add(this.btnShowPasswords);
            this.groupControl7.Controls.Add(this.btnPasswordSave);
            this.groupControl7.Controls.Add(this.txtUsername);
            this.groupControl7.Controls.Add(this.lblUsername);
            this.groupControl7.Controls.Add(this.txtPassword1);
            this.groupControl7.Controls.Add(this.labelControl18);
            this.groupControl7.Controls.Add(this.lblPasswordEntry);
            this.groupControl7.Controls.Add(this.txtPassword2);
            this.groupControl7.Location = new System.Drawing.Point(32, 79);
            this.groupControl7.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl7.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(484, 123);
            this.groupControl7.TabIndex = 21;
            this.groupControl7.Text = "groupControl7";
            // 
            // lblPasswordWarning
            // 
            this.lblPasswordWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPasswordWarning.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblPasswordWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblPasswordWarning.Location = new System.Drawing.Point(115, 239);
            this.lblPasswordWarning.Margin = new System.Windows.Forms.Padding(4);
            this.lblPasswordWarning.Name = "lblPasswordWarning";
            this.lblPasswordWarning.Size = new System.Drawing.Size(216, 16);
            this.lblPasswordWarning.TabIndex = 21;
            this.lblPasswordWarning.Text = "Username/Password cannot be blank!";
            this.lblPasswordWarning.Visible = false;
            // 
            // btnShowPasswords
            // 
            this.btnShowPasswords.Location = new System.Drawing.Point(323, 204);
            this.btnShowPasswords.LookAndFeel.SkinName = "Money Twins";
            this.btnShowPasswords.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnShowPasswords.Margin = new System.Windows.Forms.Padding(4);
            this.btnShowPasswords.Name = "btnShowPasswords";
            this.btnShowPasswords.Size = new System.Drawing.Size(131, 23);
            this.btnShowPasswords.TabIndex = 20;
            this.btnShowPasswords.Text = "Show Password";
            this.btnShowPasswords.Visible = false;
            this.btnShowPasswords.Click += new System.EventHandler(this.btnShowPasswords_Click);
            // 
            // btnPasswordSave
            // 
            this.btnPasswordSave.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnPasswordSave.Appearance.Options.UseFont = true;
            this.btnPasswordSave.Enabled = false;
            this.btnPasswordSave.Image = global::Alvolix.Properties.Resources.save_32x32;
            this.btnPasswordSave.Location = new System.Drawing.Point(163, m_ExitProgram);
            this.btnPasswordSave.LookAndFeel.SkinName = "Money Twins";
            this.btnPasswordSave.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPasswordSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnPasswordSave.Name = "btnPasswordSave";
            this.btnPasswordSave.Size = new System.Drawing.Size(148, 58);
            this.btnPasswordSave.TabIndex = 19;
            this.btnPasswordSave.Text = "Save";
            this.btnPasswordSave.Visible = false;
            this.btnPasswordSave.Click += new System.EventHandler(this.btnPasswordSave_Click);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(283, 17);
            this.txtUsername.Margin = new System.Windows.Forms.Padding(4);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(171, 22);
            this.txtUsername.TabIndex = 13;
            this.txtUsername.EditValueChanged += new System.EventHandler(this.txtUsername_EditValueChanged);
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(45, 22);
            this.lblUsername.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblUsername.Margin = new System.Windows.Forms.Padding(4);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 16);
            this.lblUsername.TabIndex = 14;
            this.lblUsername.Text = "Username";
            // 
            // txtPassword1
            // 
            this.txtPassword1.EditValue = "";
            this.txtPassword1.Location = new System.Drawing.Point(283, 79);
            this.txtPassword1.Margin = new System.Windows.Forms.Padding(4);
            this.txtPassword1.Name = "txtPassword1";
            this.txtPassword1.Size = new System.Drawing.Size(171, 22);
            this.txtPassword1.TabIndex = 15;
            this.txtPassword1.EditValueChanged += new System.EventHandler(this.txtPassword1_EditValueChanged);
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(45, 177);
            this.labelControl18.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(187, 16);
            this.labelControl18.TabIndex = 18;
            this.labelControl18.Text = "Please enter the password again";
            this.labelControl18.Visible = false;
            // 
            // lblPasswordEntry
            // 
            this.lblPasswordEntry.Location = new System.Drawing.Point(45, 84);
            this.lblPasswordEntry.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblPasswordEntry.Margin = new System.Windows.Forms.Padding(4);
            this.lblPasswordEntry.Name = "lblPasswordEntry";
            this.lblPasswordEntry.Size = new System.Drawing.Size(55, 16);
            this.lblPasswordEntry.TabIndex = 16;
            this.lblPasswordEntry.Text = "Password";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Location = new System.Drawing.Point(283, 172);
            this.txtPassword2.Margin = new System.Windows.Forms.Padding(4);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.Properties.NullText = "*******";
            this.txtPassword2.Properties.PasswordChar = '*';
            this.txtPassword2.Size = new System.Drawing.Size(171, 22);
            this.txtPassword2.TabIndex = 17;
            this.txtPassword2.Visible = false;
            this.txtPassword2.EditValueChanged += new System.EventHandler(this.txtPassword1_EditValueChanged);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton4.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton4.Appearance.Options.UseFont = true;
            this.simpleButton4.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton4.Location = new System.Drawing.Point(382, 371);
            this.simpleButton4.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton4.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(124, 50);
            this.simpleButton4.TabIndex = 20;
            this.simpleButton4.Text = "Back";
            this.simpleButton4.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Location = new System.Drawing.Point(104, 16);
            this.labelControl4.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(139, 24);
            this.labelControl4.TabIndex = WM_SETREDRAW;
            this.labelControl4.Text = "Log-in Details";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(104, 47);
            this.labelControl3.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(402, 32);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Enter the username and password given to you by your service provider. ";
            // 
            // pageDatabase
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageDatabase, DevExpress.Utils.DefaultBoolean.Default);
            this.pageDatabase.BackColor = System.Drawing.SystemColors.Control;
            this.pageDatabase.Controls.Add(this.panelControl3);
            this.pageDatabase.Location = new System.Drawing.Point(4, 25);
            this.pageDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.pageDatabase.Name = "pageDatabase";
            this.pageDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.pageDatabase.Size = new System.Drawing.Size(537, 429);
            this.pageDatabase.TabIndex = 6;
            this.pageDatabase.Text = "db";
            this.pageDatabase.Enter += new System.EventHandler(this.pageDatabase_Enter);
            // 
            // panelControl3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl3, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl3.Controls.Add(this.picMasterDBHelp);
            this.panelControl3.Controls.Add(this.btnDBDelete);
            this.panelControl3.Controls.Add(this.btnDBPause);
            this.panelControl3.Controls.Add(this.btnDBDownload);
            this.panelControl3.Controls.Add(this.gridControlDatabases);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.groupControl6);
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Controls.Add(this.pictureBox1);
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(537, 429);
            this.panelControl3.TabIndex = 0;
            // 
            // picMasterDBHelp
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picMasterDBHelp, DevExpress.Utils.DefaultBoolean.Default);
            this.picMasterDBHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picMasterDBHelp.Image = ((System.Drawing.Image)(resources.GetObject("picMasterDBHelp.Image")));
            this.picMasterDBHelp.Location = new System.Drawing.Point(497, 73);
            this.picMasterDBHelp.Margin = new System.Windows.Forms.Padding(4);
            this.picMasterDBHelp.Name = "picMasterDBHelp";
            this.picMasterDBHelp.Size = new System.Drawing.Size(24, 24);
            this.picMasterDBHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            toolTipTitleItem72.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem72.Appearance.Options.UseImage = true;
            toolTipTitleItem72.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem1.Image")));
            toolTipTitleItem72.Text = "Master Database Help";
            toolTipItem72.LeftIndent = 6;
            toolTipItem72.Text = " If a database is shown as \"Missing\", it may not have been installed yet. Otherwis" +
                "e, it may have been accidentally moved, renamed or deleted.";
            toolTipTitleItem73.LeftIndent = 6;
            toolTipTitleItem73.Text = "Hint: Right-Click on the grid for a menu with more options";
            superToolTip8.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            superToolTip8.Items.Add(toolTipTitleItem72);
            superToolTip8.Items.Add(toolTipItem72);
            superToolTip8.Items.Add(toolTipTitleItem73);
            defaultToolTipController1.SetSuperTip(this.picMasterDBHelp, superToolTip8);
            this.picMasterDBHelp.TabIndex = 23;
            this.picMasterDBHelp.TabStop = false;
            // 
            // btnDBDelete
            // 
            this.btnDBDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDBDelete.Enabled = false;
            this.btnDBDelete.Image = global::Alvolix.Properties.Resources.delete;
            this.btnDBDelete.Location = new System.Drawing.Point(136, 397);
            this.btnDBDelete.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnDBDelete.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDBDelete.Margin = new System.Windows.Forms.Padding(4);
            this.btnDBDelete.Name = "btnDBDelete";
            this.btnDBDelete.Size = new System.Drawing.Size(144, 26);
            this.btnDBDelete.TabIndex = 22;
            this.btnDBDelete.Text = "Delete";
            this.btnDBDelete.Visible = false;
            this.btnDBDelete.Click += new System.EventHandler(this.btnDBDelete_Click);
            // 
            // btnDBPause
            // 
            this.btnDBPause.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDBPause.Enabled = false;
            this.btnDBPause.Image = ((System.Drawing.Image)(resources.GetObject("btnDBPause.Image")));
            this.btnDBPause.Location = new System.Drawing.Point(-16, 397);
            this.btnDBPause.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnDBPause.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDBPause.Margin = new System.Windows.Forms.Padding(4);
            this.btnDBPause.Name = "btnDBPause";
            this.btnDBPause.Size = new System.Drawing.Size(144, 26);
            this.btnDBPause.TabIndex = 21;
            this.btnDBPause.Text = "Pause/Unpause";
            this.btnDBPause.Click += new System.EventHandler(this.btnDBPause_Click);
            // 
            // btnDBDownload
            // 
            this.btnDBDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDBDownload.Image = ((System.Drawing.Image)(resources.GetObject("btnDBDownload.Image")));
            this.btnDBDownload.Location = new System.Drawing.Point(396, 397);
            this.btnDBDownload.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnDBDownload.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDBDownload.Margin = new System.Windows.Forms.Padding(4);
            this.btnDBDownload.Name = "btnDBDownload";
            this.btnDBDownload.Size = new System.Drawing.Size(144, 26);
            this.btnDBDownload.TabIndex = 20;
            this.btnDBDownload.Text = "Download";
            this.btnDBDownload.Click += new System.EventHandler(this.btnDBDownload_Click);
            // 
            // gridControlDatabases
            // 
            this.gridControlDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlDatabases.ContextMenuStrip = this.mnuDatabase;
            this.gridControlDatabases.Location = new System.Drawing.Point(WM_SETREDRAW, 179);
            this.gridControlDatabases.LookAndFeel.SkinName = "Office 2010 Blue";
            this.gridControlDatabases.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlDatabases.MainView = this.gridViewDBInfo;
            this.gridControlDatabases.Margin = new System.Windows.Forms.Padding(4);
            this.gridControlDatabases.Name = "gridControlDatabases";
            this.gridControlDatabases.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repCheckBoxActive,
            this.repositoryItemHyperLinkEdit1,
            this.repTextUneditable,
            this.repCheckBoxDisabled});
            this.gridControlDatabases.Size = new System.Drawing.Size(518, 210);
            this.gridControlDatabases.TabIndex = 2;
            this.gridControlDatabases.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDBInfo});
            // 
            // mnuDatabase
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.mnuDatabase, DevExpress.Utils.DefaultBoolean.Default);
            this.mnuDatabase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemRedownload,
            this.mnuItemDisableDB,
            this.toolStripSeparator1,
            this.mnuSelectAll,
            this.mnuUnselectAll});
            this.mnuDatabase.Name = "mnuDatabase";
            this.mnuDatabase.Size = new System.Drawing.Size(301, 106);
            this.mnuDatabase.Opening += new System.ComponentModel.CancelEventHandler(this.mnuDatabase_Opening);
            // 
            // mnuItemRedownload
            // 
            this.mnuItemRedownload.Name = "mnuItemRedownload";
            this.mnuItemRedownload.Size = new System.Drawing.Size(300, 24);
            this.mnuItemRedownload.Text = "Re-download database";
            this.mnuItemRedownload.Click += new System.EventHandler(this.mnuItemRedownload_Click);
            // 
            // mnuItemDisableDB
            // 
            this.mnuItemDisableDB.Name = "mnuItemDisableDB";
            this.mnuItemDisableDB.Size = new System.Drawing.Size(300, 24);
            this.mnuItemDisableDB.Text = "Disable updates for this database";
            this.mnuItemDisableDB.Click += new System.EventHandler(this.mnuItemDisableDB_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(297, 6);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Size = new System.Drawing.Size(300, 24);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuUnselectAll
            // 
            this.mnuUnselectAll.Name = "mnuUnselectAll";
            this.mnuUnselectAll.Size = new System.Drawing.Size(300, 24);
            this.mnuUnselectAll.Text = "Unselect All";
            this.mnuUnselectAll.Click += new System.EventHandler(this.mnuUnselectAll_Click);
            // 
            // gridViewDBInfo
            // 
            this.gridViewDBInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colFinalOnly,
            this.colDatabase,
            this.colState,
            this.colLastDate,
            this.colLastEdition,
            this.colHyperlinkAction,
            this.colOriginalName,
            this.colisvaliddb,
            this.colExtent,
            this.colSelected});
            this.gridViewDBInfo.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewDBInfo.GridControl = this.gridControlDatabases;
            this.gridViewDBInfo.Name = "gridViewDBInfo";
            this.gridViewDBInfo.OptionsCustomization.AllowFilter = false;
            this.gridViewDBInfo.OptionsCustomization.AllowGroup = false;
            this.gridViewDBInfo.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDBInfo.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDBInfo.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewDBInfo.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewDBInfo.OptionsView.ShowGroupPanel = false;
            this.gridViewDBInfo.OptionsView.ShowIndicator = false;
            this.gridViewDBInfo.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDatabase, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewDBInfo.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewDBInfo_RowCellStyle);
            this.gridViewDBInfo.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewDBInfo_CustomRowCellEdit);
            // 
            // colActive
            // 
            this.colActive.Caption = "Active";
            this.colActive.FieldName = "isactive";
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowShowHide = false;
            // 
            // colFinalOnly
            // 
            this.colFinalOnly.Caption = "Final only";
            this.colFinalOnly.ColumnEdit = this.repCheckBoxActive;
            this.colFinalOnly.FieldName = "finalonly";
            this.colFinalOnly.Name = "colFinalOnly";
            this.colFinalOnly.OptionsColumn.AllowShowHide = false;
            this.colFinalOnly.OptionsColumn.ReadOnly = true;
            this.colFinalOnly.Width = 74;
            // 
            // repCheckBoxActive
            // 
            this.repCheckBoxActive.AppearanceReadOnly.BackColor = System.Drawing.Color.Yellow;
            this.repCheckBoxActive.AppearanceReadOnly.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.repCheckBoxActive.AppearanceReadOnly.Options.UseBackColor = true;
            this.repCheckBoxActive.AutoHeight = false;
            this.repCheckBoxActive.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.repCheckBoxActive.Name = "repCheckBoxActive";
            this.repCheckBoxActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.repCheckBoxActive.ValueGrayed = false;
            this.repCheckBoxActive.EditValueChanged += new System.EventHandler(this.repCheckBoxActive_EditValueChanged);
            this.repCheckBoxActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repCheckBoxActive_EditValueChanging);
            // 
            // colDatabase
            // 
            this.colDatabase.Caption = "Database List";
            this.colDatabase.ColumnEdit = this.repTextUneditable;
            this.colDatabase.FieldName = "database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.OptionsColumn.AllowFocus = false;
            this.colDatabase.OptionsColumn.AllowShowHide = false;
            this.colDatabase.OptionsColumn.ReadOnly = true;
            this.colDatabase.ToolTip = "Shows the database name.";
            this.colDatabase.Visible = true;
            this.colDatabase.VisibleIndex = 1;
            this.colDatabase.Width = 137;
            // 
            // repTextUneditable
            // 
            this.repTextUneditable.AllowFocused = false;
            this.repTextUneditable.AutoHeight = false;
            this.repTextUneditable.Name = "repTextUneditable";
            this.repTextUneditable.ReadOnly = true;
            // 
            // colState
            // 
            this.colState.Caption = "State";
            this.colState.ColumnEdit = this.repTextUneditable;
            this.colState.FieldName = "dbstate";
            this.colState.Name = "colState";
            this.colState.OptionsColumn.AllowEdit = false;
            this.colState.OptionsColumn.AllowFocus = false;
            this.colState.OptionsColumn.AllowShowHide = false;
            this.colState.OptionsColumn.ReadOnly = true;
            this.colState.ToolTip = "Possible states are - “Active”, “Paused”, “Corrupt” or “Missing”.";
            this.colState.Visible = true;
            this.colState.VisibleIndex = 3;
            this.colState.Width = 85;
            // 
            // colLastDate
            // 
            this.colLastDate.Caption = "Last Date";
            this.colLastDate.ColumnEdit = this.repTextUneditable;
            this.colLastDate.FieldName = "lastdate";
            this.colLastDate.Name = "colLastDate";
            this.colLastDate.OptionsColumn.AllowEdit = false;
            this.colLastDate.OptionsColumn.AllowFocus = false;
            this.colLastDate.OptionsColumn.AllowShowHide = false;
            this.colLastDate.OptionsColumn.ReadOnly = true;
            this.colLastDate.Visible = true;
            this.colLastDate.VisibleIndex = 5;
            this.colLastDate.Width = 72;
            // 
            // colLastEdition
            // 
            this.colLastEdition.Caption = "Last Edition";
            this.colLastEdition.ColumnEdit = this.repTextUneditable;
            this.colLastEdition.FieldName = "lastedition";
            this.colLastEdition.Name = "colLastEdition";
            this.colLastEdition.OptionsColumn.AllowEdit = false;
            this.colLastEdition.OptionsColumn.AllowFocus = false;
            this.colLastEdition.OptionsColumn.AllowShowHide = false;
            this.colLastEdition.OptionsColumn.ReadOnly = true;
            this.colLastEdition.Visible = true;
            this.colLastEdition.VisibleIndex = 4;
            this.colLastEdition.Width = 76;
            // 
            // colHyperlinkAction
            // 
            this.colHyperlinkAction.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.colHyperlinkAction.Name = "colHyperlinkAction";
            this.colHyperlinkAction.OptionsColumn.AllowEdit = false;
            this.colHyperlinkAction.OptionsColumn.AllowFocus = false;
            this.colHyperlinkAction.OptionsColumn.AllowShowHide = false;
            this.colHyperlinkAction.OptionsColumn.ShowCaption = false;
            this.colHyperlinkAction.Width = 148;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.NullText = "Get Fresh Database";
            this.repositoryItemHyperLinkEdit1.ReadOnly = true;
            // 
            // colOriginalName
            // 
            this.colOriginalName.Caption = "Original Name";
            this.colOriginalName.ColumnEdit = this.repTextUneditable;
            this.colOriginalName.FieldName = "originalname";
            this.colOriginalName.Name = "colOriginalName";
            this.colOriginalName.OptionsColumn.AllowShowHide = false;
            this.colOriginalName.OptionsColumn.ReadOnly = true;
            // 
            // colisvaliddb
            // 
            this.colisvaliddb.Caption = "isvaliddb";
            this.colisvaliddb.FieldName = "isvaliddb";
            this.colisvaliddb.Name = "colisvaliddb";
            this.colisvaliddb.OptionsColumn.AllowShowHide = false;
            // 
            // colExtent
            // 
            this.colExtent.Caption = "Extent";
            this.colExtent.FieldName = "dbextent";
            this.colExtent.Name = "colExtent";
            this.colExtent.OptionsColumn.AllowEdit = false;
            this.colExtent.OptionsColumn.AllowShowHide = false;
            this.colExtent.ToolTip = "Identifies the database by the extent of history contained.";
            this.colExtent.UnboundExpression = "Yes";
            this.colExtent.Visible = true;
            this.colExtent.VisibleIndex = 2;
            this.colExtent.Width = 102;
            // 
            // colSelected
            // 
            this.colSelected.ColumnEdit = this.repCheckBoxActive;
            this.colSelected.FieldName = "selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.AllowShowHide = false;
            this.colSelected.OptionsColumn.ShowCaption = false;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 21;
            // 
            // repCheckBoxDisabled
            // 
            this.repCheckBoxDisabled.AllowGrayed = true;
            this.repCheckBoxDisabled.AutoHeight = false;
            this.repCheckBoxDisabled.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
            this.repCheckBoxDisabled.Name = "repCheckBoxDisabled";
            this.repCheckBoxDisabled.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repCheckBoxDisabled.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repCheckBoxDisabled.PictureChecked")));
            this.repCheckBoxDisabled.PictureGrayed = ((System.Drawing.Image)(resources.GetObject("repCheckBoxDisabled.PictureGrayed")));
            this.repCheckBoxDisabled.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("repCheckBoxDisabled.PictureUnchecked")));
            this.repCheckBoxDisabled.ValueGrayed = false;
            this.repCheckBoxDisabled.ValueUnchecked = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(104, 47);
            this.labelControl2.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(425, 32);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "The Database List describes individual databases that have been installed on your" +
                " machine or are available for Download.";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Location = new System.Drawing.Point(104, 16);
            this.labelControl6.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(169, 24);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "Master Database";
            // 
            // pageInformation
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageInformation, DevExpress.Utils.DefaultBoolean.Default);
            this.pageInformation.BackColor = System.Drawing.SystemColors.Control;
            this.pageInformation.Controls.Add(this.panelControl11);
            this.pageInformation.Location = new System.Drawing.Point(4, 25);
            this.pageInformation.Margin = new System.Windows.Forms.Padding(4);
            this.pageInformation.Name = "pageInformation";
            this.pageInformation.Padding = new System.Windows.Forms.Padding(4);
            this.pageInformation.Size = new System.Drawing.Size(537, 429);
            this.pageInformation.TabIndex = 9;
            this.pageInformation.Text = "info";
            // 
            // panelControl11
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl11, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl11.Controls.Add(this.lblWorldClock);
            this.panelControl11.Controls.Add(this.pictureWorldClock);
            this.panelControl11.Controls.Add(this.labelActivityLog);
            this.panelControl11.Controls.Add(this.pictureBoxActivityLog);
            this.panelControl11.Controls.Add(this.labelControl43);
            this.panelControl11.Controls.Add(this.pictureBox20);
            this.panelControl11.Controls.Add(this.labelControl41);
            this.panelControl11.Controls.Add(this.pictureBox19);
            this.panelControl11.Controls.Add(this.labelControl20);
            this.panelControl11.Controls.Add(this.pictureBox18);
            this.panelControl11.Controls.Add(this.labelControl37);
            this.panelControl11.Controls.Add(this.pictureBox15);
            this.panelControl11.Controls.Add(this.pictureBox5);
            this.panelControl11.Controls.Add(this.labelControl22);
            this.panelControl11.Controls.Add(this.labelControl23);
            this.panelControl11.Location = new System.Drawing.Point(0, 0);
            this.panelControl11.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl11.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl11.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(537, 429);
            this.panelControl11.TabIndex = 3;
            // 
            // lblWorldClock
            // 
            this.lblWorldClock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblWorldClock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWorldClock.Location = new System.Drawing.Point(422, 345);
            this.lblWorldClock.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblWorldClock.Margin = new System.Windows.Forms.Padding(4);
            this.lblWorldClock.Name = "lblWorldClock";
            this.lblWorldClock.Size = new System.Drawing.Size(68, 16);
            this.lblWorldClock.TabIndex = 27;
            this.lblWorldClock.Text = "World Clock";
            this.lblWorldClock.Click += new System.EventHandler(this.pictureBox26_Click);
            // 
            // pictureWorldClock
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureWorldClock, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureWorldClock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureWorldClock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureWorldClock.Image = global::Alvolix.Properties.Resources.globe_search;
            this.pictureWorldClock.Location = new System.Drawing.Point(422, 266);
            this.pictureWorldClock.Margin = new System.Windows.Forms.Padding(4);
            this.pictureWorldClock.Name = "pictureWorldClock";
            this.pictureWorldClock.Size = new System.Drawing.Size(64, 64);
            this.pictureWorldClock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureWorldClock.TabIndex = 26;
            this.pictureWorldClock.TabStop = false;
            this.pictureWorldClock.Click += new System.EventHandler(this.pictureBox26_Click);
            // 
            // labelActivityLog
            // 
            this.labelActivityLog.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelActivityLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelActivityLog.Location = new System.Drawing.Point(42, 196);
            this.labelActivityLog.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelActivityLog.Margin = new System.Windows.Forms.Padding(4);
            this.labelActivityLog.Name = "labelActivityLog";
            this.labelActivityLog.Size = new System.Drawing.Size(64, 16);
            this.labelActivityLog.TabIndex = 25;
            this.labelActivityLog.Text = "Activity Log";
            this.labelActivityLog.Click += new System.EventHandler(this.pictureBox29_Click);
            // 
            // pictureBoxActivityLog
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBoxActivityLog, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBoxActivityLog.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxActivityLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxActivityLog.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureBoxActivityLog.Location = new System.Drawing.Point(42, 119);
            this.pictureBoxActivityLog.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxActivityLog.Name = "pictureBoxActivityLog";
            this.pictureBoxActivityLog.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxActivityLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxActivityLog.TabIndex = 24;
            this.pictureBoxActivityLog.TabStop = false;
            this.pictureBoxActivityLog.Click += new System.EventHandler(this.pictureBox29_Click);
            // 
            // labelControl43
            // 
            this.labelControl43.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl43.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl43.Location = new System.Drawing.Point(48, 344);
            this.labelControl43.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl43.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(47, 16);
            this.labelControl43.TabIndex = 23;
            this.labelControl43.Text = "Holidays";
            this.labelControl43.Click += new System.EventHandler(this.pictureBox20_Click);
            // 
            // pictureBox20
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox20, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox20.Image = global::Alvolix.Properties.Resources.calendar;
            this.pictureBox20.Location = new System.Drawing.Point(42, 266);
            this.pictureBox20.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(64, 64);
            this.pictureBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox20.TabIndex = 22;
            this.pictureBox20.TabStop = false;
            this.pictureBox20.Click += new System.EventHandler(this.pictureBox20_Click);
            // 
            // labelControl41
            // 
            this.labelControl41.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl41.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl41.Location = new System.Drawing.Point(238, 196);
            this.labelControl41.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl41.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(44, 16);
            this.labelControl41.TabIndex = 21;
            this.labelControl41.Text = "Editions";
            this.labelControl41.Click += new System.EventHandler(this.pictureBox19_Click);
            // 
            // pictureBox19
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox19, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox19.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        #endregion
    }
}
