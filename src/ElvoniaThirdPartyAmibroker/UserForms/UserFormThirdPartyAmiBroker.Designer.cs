namespace ElvoniaThirdPartyAmibroker.UserForms
{
    partial class UserFormThirdPartyAmiBroker
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFormThirdPartyAmiBroker));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.panelControl24 = new DevExpress.XtraEditors.PanelControl();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.htmlEditorAmiBroker = new onlyconnect.HtmlEditor();
            this.btnAmiBrokerForceDBResync = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAmiBrokerInstallation = new DevExpress.XtraEditors.SimpleButton();
            this.bntReinstallAmiBroker = new DevExpress.XtraEditors.SimpleButton();
            this.btnSubToolsReturn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl88 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl89 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.folderBrowserDialogGeneral = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl24)).BeginInit();
            this.panelControl24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl24
            // 
            this.panelControl24.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl24.Controls.Add(this.groupControl9);
            this.panelControl24.Controls.Add(this.btnAmiBrokerForceDBResync);
            this.panelControl24.Controls.Add(this.btnAddAmiBrokerInstallation);
            this.panelControl24.Controls.Add(this.bntReinstallAmiBroker);
            this.panelControl24.Controls.Add(this.btnSubToolsReturn);
            this.panelControl24.Controls.Add(this.labelControl88);
            this.panelControl24.Controls.Add(this.labelControl89);
            this.panelControl24.Controls.Add(this.pictureBox34);
            this.panelControl24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl24.Location = new System.Drawing.Point(0, 0);
            this.panelControl24.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl24.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl24.Name = "panelControl24";
            this.panelControl24.Size = new System.Drawing.Size(450, 434);
            this.panelControl24.TabIndex = 6;
            // 
            // groupControl9
            // 
            this.groupControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl9.Controls.Add(this.htmlEditorAmiBroker);
            this.groupControl9.Location = new System.Drawing.Point(8, 109);
            this.groupControl9.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(419, 244);
            this.groupControl9.TabIndex = 36;
            // 
            // htmlEditorAmiBroker
            // 
            this.htmlEditorAmiBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlEditorAmiBroker.BackColor = System.Drawing.SystemColors.Window;
            this.htmlEditorAmiBroker.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
            this.htmlEditorAmiBroker.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htmlEditorAmiBroker.DefaultComposeSettings.Enabled = true;
            this.htmlEditorAmiBroker.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
            this.htmlEditorAmiBroker.DefaultPreamble = onlyconnect.EncodingType.UTF8;
            this.htmlEditorAmiBroker.DocumentEncoding = onlyconnect.EncodingType.UTF8NoBOM;
            this.htmlEditorAmiBroker.IsActivationEnabled = false;
            this.htmlEditorAmiBroker.IsActiveContentEnabled = false;
            this.htmlEditorAmiBroker.IsContextMenuEnabled = false;
            this.htmlEditorAmiBroker.Location = new System.Drawing.Point(2, 20);
            this.htmlEditorAmiBroker.Name = "htmlEditorAmiBroker";
            this.htmlEditorAmiBroker.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.htmlEditorAmiBroker.SelectionBackColor = System.Drawing.Color.Empty;
            this.htmlEditorAmiBroker.SelectionBullets = false;
            this.htmlEditorAmiBroker.SelectionFont = null;
            this.htmlEditorAmiBroker.SelectionForeColor = System.Drawing.Color.Empty;
            this.htmlEditorAmiBroker.SelectionNumbering = false;
            this.htmlEditorAmiBroker.Size = new System.Drawing.Size(416, 223);
            this.htmlEditorAmiBroker.TabIndex = 25;
            this.htmlEditorAmiBroker.Text = "htmlEditor1";
            // 
            // btnAmiBrokerForceDBResync
            // 
            this.btnAmiBrokerForceDBResync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAmiBrokerForceDBResync.Image = ((System.Drawing.Image)(resources.GetObject("btnAmiBrokerForceDBResync.Image")));
            this.btnAmiBrokerForceDBResync.Location = new System.Drawing.Point(8, 359);
            this.btnAmiBrokerForceDBResync.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnAmiBrokerForceDBResync.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAmiBrokerForceDBResync.Name = "btnAmiBrokerForceDBResync";
            this.btnAmiBrokerForceDBResync.Size = new System.Drawing.Size(158, 21);
            toolTipTitleItem1.Text = "Reset AmiBroker Symbols";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnAmiBrokerForceDBResync.SuperTip = superToolTip1;
            this.btnAmiBrokerForceDBResync.TabIndex = 35;
            this.btnAmiBrokerForceDBResync.Text = "Reset AmiBroker Symbols";
            this.btnAmiBrokerForceDBResync.Click += new System.EventHandler(this.btnAmiBrokerForceDBResync_Click);
            // 
            // btnAddAmiBrokerInstallation
            // 
            this.btnAddAmiBrokerInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAmiBrokerInstallation.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAmiBrokerInstallation.Image")));
            this.btnAddAmiBrokerInstallation.Location = new System.Drawing.Point(8, 386);
            this.btnAddAmiBrokerInstallation.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnAddAmiBrokerInstallation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAddAmiBrokerInstallation.Name = "btnAddAmiBrokerInstallation";
            this.btnAddAmiBrokerInstallation.Size = new System.Drawing.Size(165, 21);
            toolTipTitleItem2.Text = "Add AmiBroker Location";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "This button allows you add a custom Location for AmiBroker if it is not already found above";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnAddAmiBrokerInstallation.SuperTip = superToolTip2;
            this.btnAddAmiBrokerInstallation.TabIndex = 34;
            this.btnAddAmiBrokerInstallation.Text = "Add AmiBroker Location";
            this.btnAddAmiBrokerInstallation.Click += new System.EventHandler(this.btnAddAmiBrokerInstallation_Click);
            // 
            // bntReinstallAmiBroker
            // 
            this.bntReinstallAmiBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.bntReinstallAmiBroker.Image = ((System.Drawing.Image)(resources.GetObject("bntReinstallAmiBroker.Image")));
            this.bntReinstallAmiBroker.Location = new System.Drawing.Point(194, 359);
            this.bntReinstallAmiBroker.LookAndFeel.SkinName = "Office 2010 Blue";
            this.bntReinstallAmiBroker.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bntReinstallAmiBroker.Name = "bntReinstallAmiBroker";
            this.bntReinstallAmiBroker.Size = new System.Drawing.Size(90, 21);
            toolTipTitleItem3.Text = "Refresh";
            toolTipItem3.Appearance.Options.UseImage = true;
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Press to recheck the status of AmiBroker, plugins and databases";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.bntReinstallAmiBroker.SuperTip = superToolTip3;
            this.bntReinstallAmiBroker.TabIndex = 32;
            this.bntReinstallAmiBroker.Text = "Refresh";
            this.bntReinstallAmiBroker.Click += new System.EventHandler(this.bntReinstallAmiBroker_Click);
            // 
            // btnSubToolsReturn
            // 
            this.btnSubToolsReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubToolsReturn.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnSubToolsReturn.Appearance.Options.UseFont = true;
            this.btnSubToolsReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnSubToolsReturn.Image")));
            this.btnSubToolsReturn.Location = new System.Drawing.Point(334, 386);
            this.btnSubToolsReturn.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnSubToolsReturn.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSubToolsReturn.Name = "btnSubToolsReturn";
            this.btnSubToolsReturn.Size = new System.Drawing.Size(93, 41);
            this.btnSubToolsReturn.TabIndex = 30;
            this.btnSubToolsReturn.Text = "Back";
            // 
            // labelControl88
            // 
            this.labelControl88.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl88.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl88.Location = new System.Drawing.Point(78, 38);
            this.labelControl88.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl88.Name = "labelControl88";
            this.labelControl88.Size = new System.Drawing.Size(365, 65);
            this.labelControl88.TabIndex = 9;
            this.labelControl88.Text = resources.GetString("labelControl88.Text");
            // 
            // labelControl89
            // 
            this.labelControl89.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl89.Location = new System.Drawing.Point(78, 13);
            this.labelControl89.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl89.Name = "labelControl89";
            this.labelControl89.Size = new System.Drawing.Size(233, 19);
            this.labelControl89.TabIndex = 8;
            this.labelControl89.Text = "Amibroker Status && Settings";
            // 
            // pictureBox34
            // 
            this.pictureBox34.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox34.Image")));
            this.pictureBox34.Location = new System.Drawing.Point(8, 13);
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.Size = new System.Drawing.Size(64, 64);
            this.pictureBox34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox34.TabIndex = 7;
            this.pictureBox34.TabStop = false;
            // 
            // folderBrowserDialogGeneral
            // 
            this.folderBrowserDialogGeneral.ShowNewFolderButton = false;
            // 
            // UserFormThirdPartyAmiBroker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl24);
            this.Name = "UserFormThirdPartyAmiBroker";
            this.Size = new System.Drawing.Size(450, 434);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl24)).EndInit();
            this.panelControl24.ResumeLayout(false);
            this.panelControl24.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl24;
        private DevExpress.XtraEditors.SimpleButton btnAmiBrokerForceDBResync;
        private DevExpress.XtraEditors.SimpleButton btnAddAmiBrokerInstallation;
        private DevExpress.XtraEditors.SimpleButton bntReinstallAmiBroker;
        private DevExpress.XtraEditors.LabelControl labelControl88;
        private DevExpress.XtraEditors.LabelControl labelControl89;
        private System.Windows.Forms.PictureBox pictureBox34;
        private DevExpress.XtraEditors.GroupControl groupControl9;
        private onlyconnect.HtmlEditor htmlEditorAmiBroker;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogGeneral;
        public DevExpress.XtraEditors.SimpleButton btnSubToolsReturn;
    }
}
