namespace PopupStatus
{
    partial class NorTrayStatusForm : DevExpress.XtraEditors.XtraForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblNextUpdateTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblNextUpdate = new DevExpress.XtraEditors.LabelControl();
            this.btnSwitchToMainView = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.htmlBulletin = new onlyconnect.HtmlEditor();
            this.labelStatusClickFix = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelStateInfo1 = new DevExpress.XtraEditors.LabelControl();
            this.panelStateColor1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelStateInfo2 = new DevExpress.XtraEditors.LabelControl();
            this.panelStateColor2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.labelStateInfo3 = new DevExpress.XtraEditors.LabelControl();
            this.panelStateColor3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.labelStateInfo4 = new DevExpress.XtraEditors.LabelControl();
            this.panelStateColor4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor4)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Alvolix.Properties.Resources.green_button_32;
            this.pictureBox1.Location = new System.Drawing.Point(6, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NorTrayStatusForm_MouseDown);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.NorPopupForm_MouseEnter);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.NorPopupForm_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.AllowFocus = false;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = global::Alvolix.Properties.Resources.delete;
            this.btnClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(274, 0);
            this.btnClose.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(16, 16);
            this.btnClose.TabIndex = 7;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblNextUpdateTitle
            // 
            this.lblNextUpdateTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.lblNextUpdateTitle.Location = new System.Drawing.Point(46, 16);
            this.lblNextUpdateTitle.LookAndFeel.SkinName = "iMaginary";
            this.lblNextUpdateTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblNextUpdateTitle.Name = "lblNextUpdateTitle";
            this.lblNextUpdateTitle.Size = new System.Drawing.Size(79, 16);
            this.lblNextUpdateTitle.TabIndex = 8;
            this.lblNextUpdateTitle.Text = "Next Update";
            this.lblNextUpdateTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NorTrayStatusForm_MouseDown);
            // 
            // lblNextUpdate
            // 
            this.lblNextUpdate.Location = new System.Drawing.Point(134, 16);
            this.lblNextUpdate.LookAndFeel.SkinName = "iMaginary";
            this.lblNextUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblNextUpdate.Name = "lblNextUpdate";
            this.lblNextUpdate.Size = new System.Drawing.Size(29, 16);
            this.lblNextUpdate.TabIndex = 9;
            this.lblNextUpdate.Text = "None";
            this.lblNextUpdate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NorTrayStatusForm_MouseDown);
            // 
            // btnSwitchToMainView
            // 
            this.btnSwitchToMainView.AllowFocus = false;
            this.btnSwitchToMainView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSwitchToMainView.Image = global::Alvolix.Properties.Resources.computers;
            this.btnSwitchToMainView.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSwitchToMainView.Location = new System.Drawing.Point(4, 54);
            this.btnSwitchToMainView.LookAndFeel.SkinName = "Money Twins";
            this.btnSwitchToMainView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSwitchToMainView.Name = "btnSwitchToMainView";
            this.btnSwitchToMainView.Size = new System.Drawing.Size(24, 24);
            this.btnSwitchToMainView.TabIndex = 32;
            this.btnSwitchToMainView.ToolTip = "Switch to the Main Window";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.btnSwitchToMainView);
            this.panelControl1.Location = new System.Drawing.Point(1, 213);
            this.panelControl1.LookAndFeel.SkinName = "Blue";
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(288, 83);
            this.panelControl1.TabIndex = 33;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Controls.Add(this.htmlBulletin);
            this.panelControl2.Location = new System.Drawing.Point(33, 3);
            this.panelControl2.LookAndFeel.SkinName = "Blue";
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(252, 76);
            this.panelControl2.TabIndex = 34;
            // 
            // htmlBulletin
            // 
            this.htmlBulletin.BackColor = System.Drawing.SystemColors.HotTrack;
            this.htmlBulletin.DefaultComposeSettings.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.htmlBulletin.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htmlBulletin.DefaultComposeSettings.Enabled = true;
            this.htmlBulletin.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
            this.htmlBulletin.DefaultPreamble = onlyconnect.EncodingType.UTF8;
            this.htmlBulletin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlBulletin.DocumentEncoding = onlyconnect.EncodingType.WindowsCurrent;
            this.htmlBulletin.IsActivationEnabled = false;
            this.htmlBulletin.IsActiveContentEnabled = false;
            this.htmlBulletin.IsContextMenuEnabled = false;
            this.htmlBulletin.Location = new System.Drawing.Point(2, 2);
            this.htmlBulletin.Name = "htmlBulletin";
            this.htmlBulletin.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.htmlBulletin.SelectionBackColor = System.Drawing.Color.Empty;
            this.htmlBulletin.SelectionBullets = false;
            this.htmlBulletin.SelectionFont = null;
            this.htmlBulletin.SelectionForeColor = System.Drawing.Color.Empty;
            this.htmlBulletin.SelectionNumbering = false;
            this.htmlBulletin.Size = new System.Drawing.Size(248, 72);
            this.htmlBulletin.TabIndex = 35;
            this.htmlBulletin.Text = "Editions on schedule";
            // 
            // labelStatusClickFix
            // 
            this.labelStatusClickFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatusClickFix.Appearance.BackColor = System.Drawing.SystemColors.Menu;
            this.labelStatusClickFix.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Underline);
            this.labelStatusClickFix.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelStatusClickFix.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelStatusClickFix.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.labelStatusClickFix.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelStatusClickFix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelStatusClickFix.Location = new System.Drawing.Point(169, 32);
            this.labelStatusClickFix.Name = "labelStatusClickFix";
            this.labelStatusClickFix.Size = new System.Drawing.Size(112, 16);
            this.labelStatusClickFix.TabIndex = 35;
            this.labelStatusClickFix.Text = "Click to update now";
            // 
            // panelControl3
            // 
            this.panelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl3.Controls.Add(this.labelStateInfo1);
            this.panelControl3.Controls.Add(this.panelStateColor1);
            this.panelControl3.Location = new System.Drawing.Point(1, 54);
            this.panelControl3.LookAndFeel.SkinName = "Blue";
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(289, 40);
            this.panelControl3.TabIndex = 36;
            // 
            // labelStateInfo1
            // 
            this.labelStateInfo1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStateInfo1.Location = new System.Drawing.Point(26, 6);
            this.labelStateInfo1.LookAndFeel.SkinName = "iMaginary";
            this.labelStateInfo1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelStateInfo1.Name = "labelStateInfo1";
            this.labelStateInfo1.Size = new System.Drawing.Size(248, 16);
            this.labelStateInfo1.TabIndex = 35;
            this.labelStateInfo1.Text = "None";
            // 
            // panelStateColor1
            // 
            this.panelStateColor1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.panelStateColor1.Appearance.Options.UseBackColor = true;
            this.panelStateColor1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStateColor1.Location = new System.Drawing.Point(2, 2);
            this.panelStateColor1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelStateColor1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelStateColor1.Name = "panelStateColor1";
            this.panelStateColor1.Size = new System.Drawing.Size(16, 36);
            this.panelStateColor1.TabIndex = 34;
            // 
            // panelControl4
            // 
            this.panelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl4.Controls.Add(this.labelStateInfo2);
            this.panelControl4.Controls.Add(this.panelStateColor2);
            this.panelControl4.Location = new System.Drawing.Point(1, 93);
            this.panelControl4.LookAndFeel.SkinName = "Blue";
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(289, 40);
            this.panelControl4.TabIndex = 37;
            // 
            // labelStateInfo2
            // 
            this.labelStateInfo2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStateInfo2.Location = new System.Drawing.Point(26, 6);
            this.labelStateInfo2.LookAndFeel.SkinName = "iMaginary";
            this.labelStateInfo2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelStateInfo2.Name = "labelStateInfo2";
            this.labelStateInfo2.Size = new System.Drawing.Size(248, 16);
            this.labelStateInfo2.TabIndex = 35;
            this.labelStateInfo2.Text = "None";
            // 
            // panelStateColor2
            // 
            this.panelStateColor2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.panelStateColor2.Appearance.Options.UseBackColor = true;
            this.panelStateColor2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStateColor2.Location = new System.Drawing.Point(2, 2);
            this.panelStateColor2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelStateColor2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelStateColor2.Name = "panelStateColor2";
            this.panelStateColor2.Size = new System.Drawing.Size(16, 36);
            this.panelStateColor2.TabIndex = 34;
            // 
            // panelControl6
            // 
            this.panelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl6.Controls.Add(this.labelStateInfo3);
            this.panelControl6.Controls.Add(this.panelStateColor3);
            this.panelControl6.Location = new System.Drawing.Point(1, 132);
            this.panelControl6.LookAndFeel.SkinName = "Blue";
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(289, 40);
            this.panelControl6.TabIndex = 38;
            // 
            // labelStateInfo3
            // 
            this.labelStateInfo3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStateInfo3.Location = new System.Drawing.Point(26, 6);
            this.labelStateInfo3.LookAndFeel.SkinName = "iMaginary";
            this.labelStateInfo3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelStateInfo3.Name = "labelStateInfo3";
            this.labelStateInfo3.Size = new System.Drawing.Size(248, 16);
            this.labelStateInfo3.TabIndex = 35;
            this.labelStateInfo3.Text = "None";
            // 
            // panelStateColor3
            // 
            this.panelStateColor3.Appearance.BackColor = System.Drawing.Color.Red;
            this.panelStateColor3.Appearance.Options.UseBackColor = true;
            this.panelStateColor3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStateColor3.Location = new System.Drawing.Point(2, 2);
            this.panelStateColor3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelStateColor3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelStateColor3.Name = "panelStateColor3";
            this.panelStateColor3.Size = new System.Drawing.Size(16, 36);
            this.panelStateColor3.TabIndex = 34;
            // 
            // panelControl8
            // 
            this.panelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl8.Controls.Add(this.labelStateInfo4);
            this.panelControl8.Controls.Add(this.panelStateColor4);
            this.panelControl8.Location = new System.Drawing.Point(1, 171);
            this.panelControl8.LookAndFeel.SkinName = "Blue";
            this.panelControl8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(289, 40);
            this.panelControl8.TabIndex = 39;
            // 
            // labelStateInfo4
            // 
            this.labelStateInfo4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStateInfo4.Location = new System.Drawing.Point(26, 6);
            this.labelStateInfo4.LookAndFeel.SkinName = "iMaginary";
            this.labelStateInfo4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelStateInfo4.Name = "labelStateInfo4";
            this.labelStateInfo4.Size = new System.Drawing.Size(248, 0);
            this.labelStateInfo4.TabIndex = 35;
            // 
            // panelStateColor4
            // 
            this.panelStateColor4.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panelStateColor4.Appearance.Options.UseBackColor = true;
            this.panelStateColor4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStateColor4.Location = new System.Drawing.Point(2, 2);
            this.panelStateColor4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelStateColor4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelStateColor4.Name = "panelStateColor4";
            this.panelStateColor4.Size = new System.Drawing.Size(16, 36);
            this.panelStateColor4.TabIndex = 34;
            // 
            // NorTrayStatusForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Menu;
            this.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.Appearance.Options.UseBackColor = true;
            this.ClientSize = new System.Drawing.Size(286, 292);
            this.ControlBox = false;
            this.Controls.Add(this.panelControl8);
            this.Controls.Add(this.panelControl6);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.labelStatusClickFix);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.lblNextUpdate);
            this.Controls.Add(this.lblNextUpdateTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NorTrayStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NorPopupForm_FormClosing);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NorTrayStatusForm_MouseDown);
            this.MouseEnter += new System.EventHandler(this.NorPopupForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.NorPopupForm_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStateColor4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl lblNextUpdateTitle;
        private DevExpress.XtraEditors.LabelControl lblNextUpdate;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private onlyconnect.HtmlEditor htmlBulletin;
        public DevExpress.XtraEditors.SimpleButton btnSwitchToMainView;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        public DevExpress.XtraEditors.LabelControl labelStatusClickFix;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelStateColor1;
        private DevExpress.XtraEditors.LabelControl labelStateInfo1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl labelStateInfo2;
        private DevExpress.XtraEditors.PanelControl panelStateColor2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelStateInfo3;
        private DevExpress.XtraEditors.PanelControl panelStateColor3;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl labelStateInfo4;
        private DevExpress.XtraEditors.PanelControl panelStateColor4;
    }
}
