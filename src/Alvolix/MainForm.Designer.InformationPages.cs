namespace Alvolix {
    partial class MainForm {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5() {
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = global::Alvolix.Properties.Resources.editions64;
            this.pictureBox19.Location = new System.Drawing.Point(230, 119);
            this.pictureBox19.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(64, 64);
            this.pictureBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox19.TabIndex = 20;
            this.pictureBox19.TabStop = false;
            this.pictureBox19.Click += new System.EventHandler(this.pictureBox19_Click);
            // 
            // labelControl20
            // 
            this.labelControl20.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.labelControl20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl20.Location = new System.Drawing.Point(424, 196);
            this.labelControl20.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl20.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 16);
            this.labelControl20.TabIndex = 19;
            this.labelControl20.Text = "Exchanges";
            this.labelControl20.Click += new System.EventHandler(this.pictureBox18_Click);
            // 
            // pictureBox18
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox18, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureBox18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox18.Image = global::Alvolix.Properties.Resources.exchange64;
            this.pictureBox18.Location = new System.Drawing.Point(422, 119);
            this.pictureBox18.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new System.Drawing.Size(64, 64);
            this.pictureBox18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox18.TabIndex = 18;
            this.pictureBox18.TabStop = false;
            this.pictureBox18.Click += new System.EventHandler(this.pictureBox18_Click);
            // 
            // labelControl37
            // 
            this.labelControl37.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.labelControl37.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl37.Location = new System.Drawing.Point(226, 345);
            this.labelControl37.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl37.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(76, 16);
            this.labelControl37.TabIndex = 17;
            this.labelControl37.Text = "Subscriptions";
            this.labelControl37.Click += new System.EventHandler(this.lblSubscriptions_Click);
            // 
            // pictureBox15
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox15, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox15.Image = global::Alvolix.Properties.Resources.subscriptions;
            this.pictureBox15.Location = new System.Drawing.Point(230, 266);
            this.pictureBox15.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(64, 64);
            this.pictureBox15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox15.TabIndex = 16;
            this.pictureBox15.TabStop = false;
            this.pictureBox15.Click += new System.EventHandler(this.lblSubscriptions_Click);
            // 
            // pictureBox5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox5, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox5.Image = global::Alvolix.Properties.Resources.info2;
            this.pictureBox5.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(64, 64);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 13;
            this.pictureBox5.TabStop = false;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl22.Location = new System.Drawing.Point(104, 16);
            this.labelControl22.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl22.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(122, 24);
            this.labelControl22.TabIndex = 14;
            this.labelControl22.Text = "Information";
            // 
            // labelControl23
            // 
            this.labelControl23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl23.Location = new System.Drawing.Point(104, 47);
            this.labelControl23.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl23.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(347, 16);
            this.labelControl23.TabIndex = 15;
            this.labelControl23.Text = "Information";
            // 
            // pageSubs
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSubs, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSubs.BackColor = System.Drawing.SystemColors.Control;
            this.pageSubs.Controls.Add(this.panelControl12);
            this.pageSubs.Location = new System.Drawing.Point(4, 25);
            this.pageSubs.Margin = new System.Windows.Forms.Padding(4);
            this.pageSubs.Name = "pageSubs";
            this.pageSubs.Padding = new System.Windows.Forms.Padding(4);
            this.pageSubs.Size = new System.Drawing.Size(537, 429);
            this.pageSubs.TabIndex = 10;
            this.pageSubs.Text = "subs";
            // 
            // panelControl12
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl12, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl12.Controls.Add(this.gridControlSubscriptions);
            this.panelControl12.Controls.Add(this.simpleButton5);
            this.panelControl12.Controls.Add(this.labelControl16);
            this.panelControl12.Controls.Add(this.labelControl17);
            this.panelControl12.Controls.Add(this.pictureBox4);
            this.panelControl12.Location = new System.Drawing.Point(0, 0);
            this.panelControl12.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl12.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl12.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Size = new System.Drawing.Size(537, 429);
            this.panelControl12.TabIndex = 3;
            // 
            // gridControlSubscriptions
            // 
            this.gridControlSubscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlSubscriptions.Location = new System.Drawing.Point(40, 114);
            this.gridControlSubscriptions.LookAndFeel.SkinName = "Office 2010 Blue";
            this.gridControlSubscriptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlSubscriptions.MainView = this.gridViewSubscriptionStatus;
            this.gridControlSubscriptions.Margin = new System.Windows.Forms.Padding(4);
            this.gridControlSubscriptions.Name = "gridControlSubscriptions";
            this.gridControlSubscriptions.Size = new System.Drawing.Size(466, 241);
            this.gridControlSubscriptions.TabIndex = 3;
            this.gridControlSubscriptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSubscriptionStatus});
            // 
            // gridViewSubscriptionStatus
            // 
            this.gridViewSubscriptionStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSub,
            this.gridColumnSubTo,
            this.gridColumnUpdateTo});
            this.gridViewSubscriptionStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewSubscriptionStatus.GridControl = this.gridControlSubscriptions;
            this.gridViewSubscriptionStatus.Name = "gridViewSubscriptionStatus";
            this.gridViewSubscriptionStatus.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSubscriptionStatus.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewSubscriptionStatus.OptionsCustomization.AllowFilter = false;
            this.gridViewSubscriptionStatus.OptionsCustomization.AllowGroup = false;
            this.gridViewSubscriptionStatus.OptionsCustomization.AllowSort = false;
            this.gridViewSubscriptionStatus.OptionsHint.ShowColumnHeaderHints = false;
            this.gridViewSubscriptionStatus.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSubscriptionStatus.OptionsMenu.EnableFooterMenu = false;
            this.gridViewSubscriptionStatus.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSubscriptionStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSubscriptionStatus.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewSubscriptionStatus.OptionsView.ShowGroupPanel = false;
            this.gridViewSubscriptionStatus.OptionsView.ShowIndicator = false;
            // 
            // gridColumnSub
            // 
            this.gridColumnSub.Caption = "Packages";
            this.gridColumnSub.FieldName = "Subscription";
            this.gridColumnSub.Name = "gridColumnSub";
            this.gridColumnSub.OptionsColumn.AllowEdit = false;
            this.gridColumnSub.OptionsColumn.AllowFocus = false;
            this.gridColumnSub.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSub.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnSub.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSub.OptionsColumn.AllowMove = false;
            this.gridColumnSub.OptionsColumn.AllowSize = false;
            this.gridColumnSub.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSub.OptionsColumn.ReadOnly = true;
            this.gridColumnSub.Visible = true;
            this.gridColumnSub.VisibleIndex = 0;
            // 
            // gridColumnSubTo
            // 
            this.gridColumnSubTo.Caption = "Subscription Status";
            this.gridColumnSubTo.FieldName = "SubToDate";
            this.gridColumnSubTo.Name = "gridColumnSubTo";
            this.gridColumnSubTo.OptionsColumn.AllowEdit = false;
            this.gridColumnSubTo.OptionsColumn.AllowFocus = false;
            this.gridColumnSubTo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSubTo.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnSubTo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSubTo.OptionsColumn.AllowMove = false;
            this.gridColumnSubTo.OptionsColumn.AllowSize = false;
            this.gridColumnSubTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSubTo.OptionsColumn.ReadOnly = true;
            this.gridColumnSubTo.Visible = true;
            this.gridColumnSubTo.VisibleIndex = 1;
            // 
            // gridColumnUpdateTo
            // 
            this.gridColumnUpdateTo.Caption = "Update to";
            this.gridColumnUpdateTo.FieldName = "LastUpdated";
            this.gridColumnUpdateTo.Name = "gridColumnUpdateTo";
            this.gridColumnUpdateTo.OptionsColumn.AllowEdit = false;
            this.gridColumnUpdateTo.OptionsColumn.AllowFocus = false;
            this.gridColumnUpdateTo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUpdateTo.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnUpdateTo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUpdateTo.OptionsColumn.AllowMove = false;
            this.gridColumnUpdateTo.OptionsColumn.AllowSize = false;
            this.gridColumnUpdateTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUpdateTo.OptionsColumn.ReadOnly = true;
            // 
            // simpleButton5
            // 
            this.simpleButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton5.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton5.Appearance.Options.UseFont = true;
            this.simpleButton5.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton5.Location = new System.Drawing.Point(382, 371);
            this.simpleButton5.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton5.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(124, 50);
            this.simpleButton5.TabIndex = 20;
            this.simpleButton5.Text = "Back";
            this.simpleButton5.Click += new System.EventHandler(this.lblInformation_Click);
            // 
            // labelControl16
            // 
            this.labelControl16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl16.Location = new System.Drawing.Point(104, 47);
            this.labelControl16.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl16.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(362, 16);
            this.labelControl16.TabIndex = 6;
            this.labelControl16.Text = "Subscription Info";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Location = new System.Drawing.Point(104, 16);
            this.labelControl17.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl17.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(137, 24);
            this.labelControl17.TabIndex = 5;
            this.labelControl17.Text = "Subscriptions";
            // 
            // pageSettingManualProxy
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingManualProxy, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingManualProxy.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingManualProxy.Controls.Add(this.panelControl10);
            this.pageSettingManualProxy.Location = new System.Drawing.Point(4, 25);
            this.pageSettingManualProxy.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingManualProxy.Name = "pageSettingManualProxy";
            this.pageSettingManualProxy.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingManualProxy.Size = new System.Drawing.Size(537, 429);
            this.pageSettingManualProxy.TabIndex = 8;
            this.pageSettingManualProxy.Text = "set-prox";
            this.pageSettingManualProxy.Enter += new System.EventHandler(this.pageSettingManualProxy_Enter);
            // 
            // panelControl10
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl10, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl10.Controls.Add(this.simpleButton12);
            this.panelControl10.Controls.Add(this.groupControl11);
            this.panelControl10.Controls.Add(this.pictureBox26);
            this.panelControl10.Controls.Add(this.labelControl81);
            this.panelControl10.Controls.Add(this.labelControl83);
            this.panelControl10.Location = new System.Drawing.Point(0, 0);
            this.panelControl10.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl10.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(536, 424);
            this.panelControl10.TabIndex = 2;
            // 
            // simpleButton12
            // 
            this.simpleButton12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton12.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton12.Appearance.Options.UseFont = true;
            this.simpleButton12.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton12.Location = new System.Drawing.Point(381, 367);
            this.simpleButton12.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton12.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton12.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(124, 50);
            this.simpleButton12.TabIndex = 22;
            this.simpleButton12.Text = "Back";
            this.simpleButton12.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // groupControl11
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl11, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl11.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.groupControl11.Controls.Add(this.lblManualProxyDomain);
            this.groupControl11.Controls.Add(this.txtManualProxyDomain);
            this.groupControl11.Controls.Add(this.lblManualProxyPassword);
            this.groupControl11.Controls.Add(this.txtManualProxyPassword);
            this.groupControl11.Controls.Add(this.lblManualProxyUsername);
            this.groupControl11.Controls.Add(this.txtManualProxyUsername);
            this.groupControl11.Controls.Add(this.lblManualProxyUrl);
            this.groupControl11.Controls.Add(this.edtManualProxyPort);
            this.groupControl11.Controls.Add(this.lblManualProxyPort);
            this.groupControl11.Controls.Add(this.txtManualProxyURI);
            this.groupControl11.Controls.Add(this.rdogrpProxySelect);
            this.groupControl11.Location = new System.Drawing.Point(-27, 97);
            this.groupControl11.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl11.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl11.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl11.Name = "groupControl11";
            this.groupControl11.ShowCaption = false;
            this.groupControl11.Size = new System.Drawing.Size(591, 283);
            this.groupControl11.TabIndex = 21;
            this.groupControl11.Text = "Server Selection";
            // 
            // lblManualProxyDomain
            // 
            this.lblManualProxyDomain.Location = new System.Drawing.Point(125, 235);
            this.lblManualProxyDomain.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblManualProxyDomain.Margin = new System.Windows.Forms.Padding(4);
            this.lblManualProxyDomain.Name = "lblManualProxyDomain";
            this.lblManualProxyDomain.Size = new System.Drawing.Size(43, 16);
            this.lblManualProxyDomain.TabIndex = 28;
            this.lblManualProxyDomain.Text = "Domain";
            // 
            // txtManualProxyDomain
            // 
            this.txtManualProxyDomain.Location = new System.Drawing.Point(196, 231);
            this.txtManualProxyDomain.Margin = new System.Windows.Forms.Padding(4);
            this.txtManualProxyDomain.Name = "txtManualProxyDomain";
            this.txtManualProxyDomain.Size = new System.Drawing.Size(108, 22);
            this.txtManualProxyDomain.TabIndex = 27;
            this.txtManualProxyDomain.EditValueChanged += new System.EventHandler(this.txtManualProxyURI_EditValueChanged);
            // 
            // lblManualProxyPassword
            // 
            this.lblManualProxyPassword.Location = new System.Drawing.Point(325, 194);
            this.lblManualProxyPassword.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblManualProxyPassword.Margin = new System.Windows.Forms.Padding(4);
            this.lblManualProxyPassword.Name = "lblManualProxyPassword";
            this.lblManualProxyPassword.Size = new System.Drawing.Size(55, 16);
            this.lblManualProxyPassword.TabIndex = 26;
            this.lblManualProxyPassword.Text = "Password";
            // 
            // txtManualProxyPassword
            // 
            this.txtManualProxyPassword.Location = new System.Drawing.Point(396, 191);
            this.txtManualProxyPassword.Margin = new System.Windows.Forms.Padding(4);
            this.txtManualProxyPassword.Name = "txtManualProxyPassword";
            this.txtManualProxyPassword.Size = new System.Drawing.Size(108, 22);
            this.txtManualProxyPassword.TabIndex = 25;
            this.txtManualProxyPassword.EditValueChanged += new System.EventHandler(this.txtManualProxyURI_EditValueChanged);
            // 
            // lblManualProxyUsername
            // 
            this.lblManualProxyUsername.Location = new System.Drawing.Point(125, 194);
            this.lblManualProxyUsername.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblManualProxyUsername.Margin = new System.Windows.Forms.Padding(4);
            this.lblManualProxyUsername.Name = "lblManualProxyUsername";
            this.lblManualProxyUsername.Size = new System.Drawing.Size(58, 16);
            this.lblManualProxyUsername.TabIndex = 24;
            this.lblManualProxyUsername.Text = "Username";
            // 
            // txtManualProxyUsername
            // 
            this.txtManualProxyUsername.Location = new System.Drawing.Point(196, 191);
            this.txtManualProxyUsername.Margin = new System.Windows.Forms.Padding(4);
            this.txtManualProxyUsername.Name = "txtManualProxyUsername";
            this.txtManualProxyUsername.Size = new System.Drawing.Size(108, 22);
            this.txtManualProxyUsername.TabIndex = 23;
            this.txtManualProxyUsername.EditValueChanged += new System.EventHandler(this.txtManualProxyURI_EditValueChanged);
            // 
            // lblManualProxyUrl
            // 
            this.lblManualProxyUrl.Location = new System.Drawing.Point(156, 155);
            this.lblManualProxyUrl.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblManualProxyUrl.Margin = new System.Windows.Forms.Padding(4);
            this.lblManualProxyUrl.Name = "lblManualProxyUrl";
            this.lblManualProxyUrl.Size = new System.Drawing.Size(22, 16);
            this.lblManualProxyUrl.TabIndex = 22;
            this.lblManualProxyUrl.Text = "URL";
            // 
            // edtManualProxyPort
            // 
            this.edtManualProxyPort.EditValue = new decimal(new int[] {
            8888,
            0,
            0,
            0});
            this.edtManualProxyPort.Location = new System.Drawing.Point(464, 151);
            this.edtManualProxyPort.Margin = new System.Windows.Forms.Padding(4);
            this.edtManualProxyPort.Name = "edtManualProxyPort";
            this.edtManualProxyPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtManualProxyPort.Size = new System.Drawing.Size(100, 22);
            this.edtManualProxyPort.TabIndex = 21;
            this.edtManualProxyPort.EditValueChanged += new System.EventHandler(this.txtManualProxyURI_EditValueChanged);
            // 
            // lblManualProxyPort
            // 
            this.lblManualProxyPort.Location = new System.Drawing.Point(420, 155);
            this.lblManualProxyPort.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblManualProxyPort.Margin = new System.Windows.Forms.Padding(4);
            this.lblManualProxyPort.Name = "lblManualProxyPort";
            this.lblManualProxyPort.Size = new System.Drawing.Size(23, 16);
            this.lblManualProxyPort.TabIndex = 20;
            this.lblManualProxyPort.Text = "Port";
            // 
            // txtManualProxyURI
            // 
            this.txtManualProxyURI.Location = new System.Drawing.Point(196, 151);
            this.txtManualProxyURI.Margin = new System.Windows.Forms.Padding(4);
            this.txtManualProxyURI.Name = "txtManualProxyURI";
            this.txtManualProxyURI.Size = new System.Drawing.Size(196, 22);
            this.txtManualProxyURI.TabIndex = 16;
            this.txtManualProxyURI.EditValueChanged += new System.EventHandler(this.txtManualProxyURI_EditValueChanged);
            // 
            // rdogrpProxySelect
            // 
            this.rdogrpProxySelect.EditValue = 1;
            this.rdogrpProxySelect.Location = new System.Drawing.Point(73, 15);
            this.rdogrpProxySelect.Margin = new System.Windows.Forms.Padding(4);
            this.rdogrpProxySelect.Name = "rdogrpProxySelect";
            this.rdogrpProxySelect.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdogrpProxySelect.Properties.Appearance.Options.UseBackColor = true;
            this.rdogrpProxySelect.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdogrpProxySelect.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "No proxy"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "Auto detect proxy settings (recommended)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "Manual proxy configuration:")});
            this.rdogrpProxySelect.Size = new System.Drawing.Size(339, 129);
            this.rdogrpProxySelect.TabIndex = 15;
            this.rdogrpProxySelect.SelectedIndexChanged += new System.EventHandler(this.rdogrpProxySelect_SelectedIndexChanged);
            // 
            // pictureBox26
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox26, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox26.Image = global::Alvolix.Properties.Resources.users_comments65;
            this.pictureBox26.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
            this.pictureBox26.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox26.Name = "pictureBox26";
            this.pictureBox26.Size = new System.Drawing.Size(64, 64);
            this.pictureBox26.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox26.TabIndex = 18;
            this.pictureBox26.TabStop = false;
            // 
            // labelControl81
            // 
            this.labelControl81.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl81.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl81.Location = new System.Drawing.Point(104, 46);
            this.labelControl81.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl81.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl81.Name = "labelControl81";
            this.labelControl81.Size = new System.Drawing.Size(401, 32);
            this.labelControl81.TabIndex = 20;
            this.labelControl81.Text = "Select the proxy method for connection to the Internet and doing an update.";
            // 
            // labelControl83
            // 
            this.labelControl83.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl83.Location = new System.Drawing.Point(104, 16);
            this.labelControl83.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl83.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl83.Name = "labelControl83";
            this.labelControl83.Size = new System.Drawing.Size(202, 24);
            this.labelControl83.TabIndex = 19;
            this.labelControl83.Text = "Proxy Configuration";
            // 
            // pageSettingsBaloonTips
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSettingsBaloonTips, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSettingsBaloonTips.BackColor = System.Drawing.SystemColors.Control;
            this.pageSettingsBaloonTips.Controls.Add(this.panelControl13);
            this.pageSettingsBaloonTips.Location = new System.Drawing.Point(4, 25);
            this.pageSettingsBaloonTips.Margin = new System.Windows.Forms.Padding(4);
            this.pageSettingsBaloonTips.Name = "pageSettingsBaloonTips";
            this.pageSettingsBaloonTips.Padding = new System.Windows.Forms.Padding(4);
            this.pageSettingsBaloonTips.Size = new System.Drawing.Size(537, 429);
            this.pageSettingsBaloonTips.TabIndex = WM_SETREDRAW;
            this.pageSettingsBaloonTips.Text = "set-baltip";
            // 
            // panelControl13
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl13, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl13.Controls.Add(this.groupControl4);
            this.panelControl13.Controls.Add(this.simpleButton6);
            this.panelControl13.Controls.Add(this.pictureBox16);
            this.panelControl13.Controls.Add(this.labelControl38);
            this.panelControl13.Controls.Add(this.labelControl39);
            this.panelControl13.Location = new System.Drawing.Point(0, 0);
            this.panelControl13.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl13.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl13.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl13.Name = "panelControl13";
            this.panelControl13.Size = new System.Drawing.Size(536, 429);
            this.panelControl13.TabIndex = 3;
            // 
            // groupControl4
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl4, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.groupControl4.Controls.Add(this.chkAnimateTrayIcon);
            this.groupControl4.Controls.Add(this.chkPopBalloonOnError);
            this.groupControl4.Controls.Add(this.chkPopBalloonOnDBUpdate);
            this.groupControl4.Controls.Add(this.chkPopBalloonOnProgUpdate);
            this.groupControl4.Location = new System.Drawing.Point(-28, 79);
            this.groupControl4.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(599, 258);
            this.groupControl4.TabIndex = 22;
            this.groupControl4.Text = "groupControl4";
            // 
            // chkAnimateTrayIcon
            // 
            this.chkAnimateTrayIcon.EditValue = true;
            this.chkAnimateTrayIcon.Location = new System.Drawing.Point(40, 209);
            this.chkAnimateTrayIcon.Margin = new System.Windows.Forms.Padding(4);
            this.chkAnimateTrayIcon.Name = "chkAnimateTrayIcon";
            this.chkAnimateTrayIcon.Properties.Caption = "Animate the Tray Icon when updates occur";
            this.chkAnimateTrayIcon.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkAnimateTrayIcon.Size = new System.Drawing.Size(488, 22);
            toolTipTitleItem5.Text = "Animated Tray Icon";
            toolTipItem5.LeftIndent = 6;
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.chkAnimateTrayIcon.SuperTip = superToolTip5;
            this.chkAnimateTrayIcon.TabIndex = 23;
            this.chkAnimateTrayIcon.CheckedChanged += new System.EventHandler(this.OnPopBalloonChanged);
            // 
            // chkPopBalloonOnError
            // 
            this.chkPopBalloonOnError.EditValue = true;
            this.chkPopBalloonOnError.Location = new System.Drawing.Point(40, 21);
            this.chkPopBalloonOnError.Margin = new System.Windows.Forms.Padding(4);
            this.chkPopBalloonOnError.Name = "chkPopBalloonOnError";
            this.chkPopBalloonOnError.Properties.Caption = "Pop-up a balloon if an error occurs";
            this.chkPopBalloonOnError.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkPopBalloonOnError.Size = new System.Drawing.Size(495, 22);
            toolTipTitleItem2.Text = "Pop-up error balloons";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Toggle the display of error balloons. \r\n\r\nIt is recommended that you leave this " +
    "setting on.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.chkPopBalloonOnError.SuperTip = superToolTip2;
            this.chkPopBalloonOnError.TabIndex = 22;
            this.chkPopBalloonOnError.CheckedChanged += new System.EventHandler(this.OnPopBalloonChanged);
            // 
            // chkPopBalloonOnDBUpdate
            // 
            this.chkPopBalloonOnDBUpdate.EditValue = true;
            this.chkPopBalloonOnDBUpdate.Location = new System.Drawing.Point(40, 146);
            this.chkPopBalloonOnDBUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.chkPopBalloonOnDBUpdate.Name = "chkPopBalloonOnDBUpdate";
            this.chkPopBalloonOnDBUpdate.Properties.Caption = "Pop-up a balloon when a database is updated";
            this.chkPopBalloonOnDBUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkPopBalloonOnDBUpdate.Size = new System.Drawing.Size(488, 22);
            toolTipTitleItem3.Text = "Pop-up database update balloon";
            toolTipItem3.LeftIndent = 6;
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.chkPopBalloonOnDBUpdate.SuperTip = superToolTip3;
            this.chkPopBalloonOnDBUpdate.TabIndex = 20;
            this.chkPopBalloonOnDBUpdate.CheckedChanged += new System.EventHandler(this.OnPopBalloonChanged);
            // 
            // chkPopBalloonOnProgUpdate
            // 
            this.chkPopBalloonOnProgUpdate.EditValue = true;
            this.chkPopBalloonOnProgUpdate.Location = new System.Drawing.Point(40, 84);
            this.chkPopBalloonOnProgUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.chkPopBalloonOnProgUpdate.Name = "chkPopBalloonOnProgUpdate";
            this.chkPopBalloonOnProgUpdate.Properties.Caption = "Pop-up a balloon when the application is upgraded";
            this.chkPopBalloonOnProgUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.chkPopBalloonOnProgUpdate.Size = new System.Drawing.Size(495, 22);
            toolTipTitleItem4.Text = "Pop-up upgrade balloon";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Toggle the display of a balloon when the program upgrades itself.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.chkPopBalloonOnProgUpdate.SuperTip = superToolTip4;
            this.chkPopBalloonOnProgUpdate.TabIndex = 19;
            this.chkPopBalloonOnProgUpdate.CheckedChanged += new System.EventHandler(this.OnPopBalloonChanged);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton6.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton6.Appearance.Options.UseFont = true;
            this.simpleButton6.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton6.Location = new System.Drawing.Point(381, 371);
            this.simpleButton6.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton6.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(124, 50);
            this.simpleButton6.TabIndex = 21;
            this.simpleButton6.Text = "Back";
            this.simpleButton6.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // pictureBox16
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox16, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox16.Image = global::Alvolix.Properties.Resources.comment;
            this.pictureBox16.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
            this.pictureBox16.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(64, 64);
            this.pictureBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox16.TabIndex = 13;
            this.pictureBox16.TabStop = false;
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl38.Location = new System.Drawing.Point(104, 16);
            this.labelControl38.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl38.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(122, 24);
            this.labelControl38.TabIndex = 14;
            this.labelControl38.Text = "Balloon Tips";
            // 
            // labelControl39
            // 
            this.labelControl39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl39.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl39.Location = new System.Drawing.Point(104, 47);
            this.labelControl39.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl39.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(401, 48);
            this.labelControl39.TabIndex = 15;
            this.labelControl39.Text = "A balloon tip is a small window that pops up out of the Windows System Tray to pr" +
    "ovide you with information. Use this section to control which balloon tips appe" +
    "ar.";
            // 
            // pageExchanges
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageExchanges, DevExpress.Utils.DefaultBoolean.Default);
            this.pageExchanges.BackColor = System.Drawing.SystemColors.Control;
            this.pageExchanges.Controls.Add(this.panelControl16);
            this.pageExchanges.Location = new System.Drawing.Point(4, 25);
            this.pageExchanges.Margin = new System.Windows.Forms.Padding(4);
            this.pageExchanges.Name = "pageExchanges";
            this.pageExchanges.Padding = new System.Windows.Forms.Padding(4);
            this.pageExchanges.Size = new System.Drawing.Size(537, 429);
            this.pageExchanges.TabIndex = 12;
            this.pageExchanges.Text = "infoexch";
            // 
            // panelControl16
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl16, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl16.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl16.Controls.Add(this.pictureExchDetJhb);
            this.panelControl16.Controls.Add(this.labelExchDetJhb);
            this.panelControl16.Controls.Add(this.pictureExchDetSGX);
            this.panelControl16.Controls.Add(this.pictureExchDetNyse);
            this.panelControl16.Controls.Add(this.pictureExchDetNASDAQ);
            this.panelControl16.Controls.Add(this.pictureExchDetASX);
            this.panelControl16.Controls.Add(this.lblSGXTitle);
            this.panelControl16.Controls.Add(this.lblNASDAQTitle);
            this.panelControl16.Controls.Add(this.lblASXTitle);
            this.panelControl16.Controls.Add(this.labelControl65);
            this.panelControl16.Controls.Add(this.simpleButton7);
            this.panelControl16.Controls.Add(this.labelControl44);
            this.panelControl16.Controls.Add(this.labelControl45);
            this.panelControl16.Controls.Add(this.pictureBox21);
            this.panelControl16.Location = new System.Drawing.Point(0, 0);
            this.panelControl16.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl16.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl16.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl16.Name = "panelControl16";
            this.panelControl16.Size = new System.Drawing.Size(536, 430);
            this.panelControl16.TabIndex = 3;
            // 
            // pictureExchDetJhb
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureExchDetJhb, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureExchDetJhb.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureExchDetJhb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExchDetJhb.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureExchDetJhb.Location = new System.Drawing.Point(230, 267);
            this.pictureExchDetJhb.Margin = new System.Windows.Forms.Padding(4);
            this.pictureExchDetJhb.Name = "pictureExchDetJhb";
            this.pictureExchDetJhb.Size = new System.Drawing.Size(64, 64);
            this.pictureExchDetJhb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureExchDetJhb.TabIndex = 75;
            this.pictureExchDetJhb.TabStop = false;
            this.pictureExchDetJhb.Tag = "jhb";
            this.pictureExchDetJhb.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // labelExchDetJhb
            // 
            this.labelExchDetJhb.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.labelExchDetJhb.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExchDetJhb.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelExchDetJhb.Location = new System.Drawing.Point(221, 345);
            this.labelExchDetJhb.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetJhb.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetJhb.Name = "labelExchDetJhb";
            this.labelExchDetJhb.Size = new System.Drawing.Size(87, 17);
            this.labelExchDetJhb.TabIndex = 74;
            this.labelExchDetJhb.Tag = "jhb";
            this.labelExchDetJhb.Text = "Johannesburg";
            this.labelExchDetJhb.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // pictureExchDetSGX
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureExchDetSGX, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureExchDetSGX.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureExchDetSGX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExchDetSGX.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureExchDetSGX.Location = new System.Drawing.Point(42, 267);
            this.pictureExchDetSGX.Margin = new System.Windows.Forms.Padding(4);
            this.pictureExchDetSGX.Name = "pictureExchDetSGX";
            this.pictureExchDetSGX.Size = new System.Drawing.Size(64, 64);
            this.pictureExchDetSGX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureExchDetSGX.TabIndex = 73;
            this.pictureExchDetSGX.TabStop = false;
            this.pictureExchDetSGX.Tag = "sgx";
            this.pictureExchDetSGX.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // pictureExchDetNyse
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureExchDetNyse, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureExchDetNyse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureExchDetNyse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExchDetNyse.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureExchDetNyse.Location = new System.Drawing.Point(422, 120);
            this.pictureExchDetNyse.Margin = new System.Windows.Forms.Padding(4);
            this.pictureExchDetNyse.Name = "pictureExchDetNyse";
            this.pictureExchDetNyse.Size = new System.Drawing.Size(64, 64);
            this.pictureExchDetNyse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureExchDetNyse.TabIndex = 72;
            this.pictureExchDetNyse.TabStop = false;
            this.pictureExchDetNyse.Tag = "nyse";
            this.pictureExchDetNyse.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // pictureExchDetNASDAQ
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureExchDetNASDAQ, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureExchDetNASDAQ.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureExchDetNASDAQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExchDetNASDAQ.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureExchDetNASDAQ.Location = new System.Drawing.Point(230, 120);
            this.pictureExchDetNASDAQ.Margin = new System.Windows.Forms.Padding(4);
            this.pictureExchDetNASDAQ.Name = "pictureExchDetNASDAQ";
            this.pictureExchDetNASDAQ.Size = new System.Drawing.Size(64, 64);
            this.pictureExchDetNASDAQ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureExchDetNASDAQ.TabIndex = 71;
            this.pictureExchDetNASDAQ.TabStop = false;
            this.pictureExchDetNASDAQ.Tag = "nasdaq";
            this.pictureExchDetNASDAQ.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // pictureExchDetASX
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureExchDetASX, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureExchDetASX.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureExchDetASX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureExchDetASX.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureExchDetASX.Location = new System.Drawing.Point(42, 120);
            this.pictureExchDetASX.Margin = new System.Windows.Forms.Padding(4);
            this.pictureExchDetASX.Name = "pictureExchDetASX";
            this.pictureExchDetASX.Size = new System.Drawing.Size(64, 64);
            this.pictureExchDetASX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureExchDetASX.TabIndex = 70;
            this.pictureExchDetASX.TabStop = false;
            this.pictureExchDetASX.Tag = "asx";
            this.pictureExchDetASX.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // lblSGXTitle
            // 
            this.lblSGXTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.lblSGXTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSGXTitle.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSGXTitle.Location = new System.Drawing.Point(61, 347);
            this.lblSGXTitle.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblSGXTitle.Margin = new System.Windows.Forms.Padding(4);
            this.lblSGXTitle.Name = "lblSGXTitle";
            this.lblSGXTitle.Size = new System.Drawing.Size(25, 17);
            this.lblSGXTitle.TabIndex = 68;
            this.lblSGXTitle.Tag = "sgx";
            this.lblSGXTitle.Text = "SGX";
            this.lblSGXTitle.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
            // 
            // lblNASDAQTitle
            // 
            this.lblNASDAQTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.lblNASDAQTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNASDAQTitle.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNASDAQTitle.Location = new System.Drawing.Point(236, 196);
            this.lblNASDAQTitle.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblNASDAQTitle.Margin = new System.Windows.Forms.Padding(4);
            this.lblNASDAQTitle.Name = "lblNASDAQTitle";
            this.lblNASDAQTitle.Size = new System.Drawing.Size(53, 17);
            this.lblNASDAQTitle.TabIndex = 67;
            this.lblNASDAQTitle.Tag = "nasdaq";
            this.lblNASDAQTitle.Text = "NASDAQ";
        }

        #endregion
    }
}
