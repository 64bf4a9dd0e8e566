using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ServiceProcess;

namespace Alvolix
{
  partial class MainForm
  {
    private void InitializeComponentPart6()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.lblNASDAQTitle.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
        // 
        // lblASXTitle
        // 
        this.lblASXTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblASXTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblASXTitle.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblASXTitle.Location = new System.Drawing.Point(61, 196);
        this.lblASXTitle.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblASXTitle.Margin = new System.Windows.Forms.Padding(4);
        this.lblASXTitle.Name = "lblASXTitle";
        this.lblASXTitle.Size = new System.Drawing.Size(24, 17);
        this.lblASXTitle.TabIndex = 66;
        this.lblASXTitle.Tag = "asx";
        this.lblASXTitle.Text = "ASX";
        this.lblASXTitle.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
        // 
        // labelControl65
        // 
        this.labelControl65.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl65.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelControl65.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
        this.labelControl65.Location = new System.Drawing.Point(436, 196);
        this.labelControl65.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl65.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl65.Name = "labelControl65";
        this.labelControl65.Size = new System.Drawing.Size(33, 17);
        this.labelControl65.TabIndex = 33;
        this.labelControl65.Tag = "nyse";
        this.labelControl65.Text = "NYSE";
        this.labelControl65.Click += new System.EventHandler(this.drillDownToExchangeDisplay);
        // 
        // simpleButton7
        // 
        this.simpleButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.simpleButton7.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
        this.simpleButton7.Appearance.Options.UseFont = true;
        this.simpleButton7.Image = global::Alvolix.Properties.Resources.back;
        this.simpleButton7.Location = new System.Drawing.Point(381, 372);
        this.simpleButton7.LookAndFeel.SkinName = "Office 2010 Blue";
        this.simpleButton7.LookAndFeel.UseDefaultLookAndFeel = false;
        this.simpleButton7.Margin = new System.Windows.Forms.Padding(4);
        this.simpleButton7.Name = "simpleButton7";
        this.simpleButton7.Size = new System.Drawing.Size(124, 50);
        this.simpleButton7.TabIndex = 21;
        this.simpleButton7.Text = "Back";
        this.simpleButton7.Click += new System.EventHandler(this.lblInformation_Click);
        // 
        // labelControl44
        // 
        this.labelControl44.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl44.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.labelControl44.Location = new System.Drawing.Point(104, 47);
        this.labelControl44.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl44.Name = "labelControl44";
        this.labelControl44.Size = new System.Drawing.Size(361, 16);
        this.labelControl44.TabIndex = 9;
        this.labelControl44.Text = "Exchange Info";
        // 
        // labelControl45
        // 
        this.labelControl45.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        this.labelControl45.Location = new System.Drawing.Point(104, 16);
        this.labelControl45.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl45.Name = "labelControl45";
        this.labelControl45.Size = new System.Drawing.Size(108, 24);
        this.labelControl45.TabIndex = 8;
        this.labelControl45.Text = "Exchanges";
        // 
        // pictureBox21
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox21, DevExpress.Utils.DefaultBoolean.Default);
        this.pictureBox21.Image = global::Alvolix.Properties.Resources.exchange64;
        this.pictureBox21.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
        this.pictureBox21.Margin = new System.Windows.Forms.Padding(4);
        this.pictureBox21.Name = "pictureBox21";
        this.pictureBox21.Size = new System.Drawing.Size(64, 64);
        this.pictureBox21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pictureBox21.TabIndex = 7;
        this.pictureBox21.TabStop = false;
        // 
        // pageEditions
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pageEditions, DevExpress.Utils.DefaultBoolean.Default);
        this.pageEditions.BackColor = System.Drawing.SystemColors.Control;
        this.pageEditions.Controls.Add(this.panelControl15);
        this.pageEditions.Location = new System.Drawing.Point(4, 25);
        this.pageEditions.Margin = new System.Windows.Forms.Padding(4);
        this.pageEditions.Name = "pageEditions";
        this.pageEditions.Padding = new System.Windows.Forms.Padding(4);
        this.pageEditions.Size = new System.Drawing.Size(537, 429);
        this.pageEditions.TabIndex = 13;
        this.pageEditions.Text = "infoedi";
        this.pageEditions.Enter += new System.EventHandler(this.pageEditions_Enter);
        this.pageEditions.Leave += new System.EventHandler(this.pageEditions_Leave);
        // 
        // panelControl15
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.panelControl15, DevExpress.Utils.DefaultBoolean.Default);
        this.panelControl15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelControl15.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.panelControl15.Controls.Add(this.gridControlEditionSched);
        this.panelControl15.Controls.Add(this.simpleButton8);
        this.panelControl15.Controls.Add(this.labelControl46);
        this.panelControl15.Controls.Add(this.labelControl47);
        this.panelControl15.Controls.Add(this.pictureBox22);
        this.panelControl15.Location = new System.Drawing.Point(0, 0);
        this.panelControl15.LookAndFeel.SkinName = "Office 2010 Blue";
        this.panelControl15.LookAndFeel.UseDefaultLookAndFeel = false;
        this.panelControl15.Margin = new System.Windows.Forms.Padding(4);
        this.panelControl15.Name = "panelControl15";
        this.panelControl15.Size = new System.Drawing.Size(537, 429);
        this.panelControl15.TabIndex = 3;
        // 
        // gridControlEditionSched
        // 
        this.gridControlEditionSched.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControlEditionSched.Location = new System.Drawing.Point(WM_SETREDRAW, 114);
        this.gridControlEditionSched.LookAndFeel.SkinName = "Office 2010 Blue";
        this.gridControlEditionSched.LookAndFeel.UseDefaultLookAndFeel = false;
        this.gridControlEditionSched.MainView = this.gridViewEditionInfo;
        this.gridControlEditionSched.Margin = new System.Windows.Forms.Padding(4);
        this.gridControlEditionSched.Name = "gridControlEditionSched";
        this.gridControlEditionSched.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repTimeTextEdit});
        this.gridControlEditionSched.Size = new System.Drawing.Size(518, 250);
        this.gridControlEditionSched.TabIndex = 24;
        this.gridControlEditionSched.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEditionInfo});
        // 
        // gridViewEditionInfo
        // 
        this.gridViewEditionInfo.BestFitMaxRowCount = 2;
        this.gridViewEditionInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn3,
            this.gridColumn5,
            this.gridColumn6});
        this.gridViewEditionInfo.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.gridViewEditionInfo.GridControl = this.gridControlEditionSched;
        this.gridViewEditionInfo.Name = "gridViewEditionInfo";
        this.gridViewEditionInfo.OptionsCustomization.AllowColumnMoving = false;
        this.gridViewEditionInfo.OptionsCustomization.AllowGroup = false;
        this.gridViewEditionInfo.OptionsMenu.EnableColumnMenu = false;
        this.gridViewEditionInfo.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridViewEditionInfo.OptionsSelection.EnableAppearanceFocusedRow = false;
        this.gridViewEditionInfo.OptionsView.EnableAppearanceEvenRow = true;
        this.gridViewEditionInfo.OptionsView.RowAutoHeight = true;
        this.gridViewEditionInfo.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.gridViewEditionInfo.OptionsView.ShowGroupPanel = false;
        this.gridViewEditionInfo.OptionsView.ShowIndicator = false;
        this.gridViewEditionInfo.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn4, DevExpress.Data.ColumnSortOrder.Ascending)});
        // 
        // gridColumn4
        // 
        this.gridColumn4.Caption = "Time";
        this.gridColumn4.ColumnEdit = this.repTimeTextEdit;
        this.gridColumn4.FieldName = "editime";
        this.gridColumn4.Name = "gridColumn4";
        this.gridColumn4.OptionsColumn.AllowEdit = false;
        this.gridColumn4.OptionsColumn.AllowFocus = false;
        this.gridColumn4.OptionsColumn.AllowShowHide = false;
        this.gridColumn4.OptionsColumn.ReadOnly = true;
        this.gridColumn4.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.DateSmart;
        this.gridColumn4.Visible = true;
        this.gridColumn4.VisibleIndex = 0;
        this.gridColumn4.Width = 134;
        // 
        // repTimeTextEdit
        // 
        this.repTimeTextEdit.AutoHeight = false;
        this.repTimeTextEdit.Name = "repTimeTextEdit";
        this.repTimeTextEdit.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repTimeTextEdit_FormatEditValue);
        // 
        // gridColumn3
        // 
        this.gridColumn3.Caption = "Database";
        this.gridColumn3.ColumnEdit = this.repositoryItemTextEdit1;
        this.gridColumn3.FieldName = "edidatabase";
        this.gridColumn3.Name = "gridColumn3";
        this.gridColumn3.OptionsColumn.AllowEdit = false;
        this.gridColumn3.OptionsColumn.AllowFocus = false;
        this.gridColumn3.OptionsColumn.AllowShowHide = false;
        this.gridColumn3.OptionsColumn.ReadOnly = true;
        this.gridColumn3.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
        this.gridColumn3.Visible = true;
        this.gridColumn3.VisibleIndex = 1;
        this.gridColumn3.Width = 109;
        // 
        // repositoryItemTextEdit1
        // 
        this.repositoryItemTextEdit1.AllowFocused = false;
        this.repositoryItemTextEdit1.AutoHeight = false;
        this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        this.repositoryItemTextEdit1.ReadOnly = true;
        // 
        // gridColumn5
        // 
        this.gridColumn5.Caption = "Type";
        this.gridColumn5.ColumnEdit = this.repositoryItemTextEdit1;
        this.gridColumn5.FieldName = "editype";
        this.gridColumn5.Name = "gridColumn5";
        this.gridColumn5.OptionsColumn.AllowEdit = false;
        this.gridColumn5.OptionsColumn.AllowFocus = false;
        this.gridColumn5.OptionsColumn.AllowShowHide = false;
        this.gridColumn5.OptionsColumn.ReadOnly = true;
        this.gridColumn5.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
        this.gridColumn5.Visible = true;
        this.gridColumn5.VisibleIndex = 2;
        this.gridColumn5.Width = 60;
        // 
        // gridColumn6
        // 
        this.gridColumn6.Caption = "Key Contents";
        this.gridColumn6.ColumnEdit = this.repositoryItemTextEdit1;
        this.gridColumn6.FieldName = "edikeycontents";
        this.gridColumn6.Name = "gridColumn6";
        this.gridColumn6.OptionsColumn.AllowEdit = false;
        this.gridColumn6.OptionsColumn.AllowFocus = false;
        this.gridColumn6.OptionsColumn.AllowShowHide = false;
        this.gridColumn6.OptionsColumn.ReadOnly = true;
        this.gridColumn6.OptionsFilter.AllowAutoFilter = false;
        this.gridColumn6.OptionsFilter.AllowFilter = false;
        this.gridColumn6.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
        this.gridColumn6.Visible = true;
        this.gridColumn6.VisibleIndex = 3;
        this.gridColumn6.Width = 204;
        // 
        // simpleButton8
        // 
        this.simpleButton8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.simpleButton8.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
        this.simpleButton8.Appearance.Options.UseFont = true;
        this.simpleButton8.Image = global::Alvolix.Properties.Resources.back;
        this.simpleButton8.Location = new System.Drawing.Point(382, 371);
        this.simpleButton8.LookAndFeel.SkinName = "Office 2010 Blue";
        this.simpleButton8.LookAndFeel.UseDefaultLookAndFeel = false;
        this.simpleButton8.Margin = new System.Windows.Forms.Padding(4);
        this.simpleButton8.Name = "simpleButton8";
        this.simpleButton8.Size = new System.Drawing.Size(124, 50);
        this.simpleButton8.TabIndex = 21;
        this.simpleButton8.Text = "Back";
        this.simpleButton8.Click += new System.EventHandler(this.lblInformation_Click);
        // 
        // labelControl46
        // 
        this.labelControl46.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl46.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.labelControl46.Location = new System.Drawing.Point(104, 47);
        this.labelControl46.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl46.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl46.Name = "labelControl46";
        this.labelControl46.Size = new System.Drawing.Size(437, 80);
        this.labelControl46.TabIndex = 9;
        this.labelControl46.Text = resources.GetString("labelControl46.Text");
        // 
        // labelControl47
        // 
        this.labelControl47.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        this.labelControl47.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.labelControl47.Location = new System.Drawing.Point(104, 16);
        this.labelControl47.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl47.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl47.Name = "labelControl47";
        this.labelControl47.Size = new System.Drawing.Size(80, 24);
        this.labelControl47.TabIndex = 8;
        this.labelControl47.Text = "Editions";
        // 
        // pictureBox22
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox22, DevExpress.Utils.DefaultBoolean.Default);
        this.pictureBox22.Image = global::Alvolix.Properties.Resources.editions64;
        this.pictureBox22.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
        this.pictureBox22.Margin = new System.Windows.Forms.Padding(4);
        this.pictureBox22.Name = "pictureBox22";
        this.pictureBox22.Size = new System.Drawing.Size(64, 64);
        this.pictureBox22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pictureBox22.TabIndex = 7;
        this.pictureBox22.TabStop = false;
        // 
        // pageHolidays
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pageHolidays, DevExpress.Utils.DefaultBoolean.Default);
        this.pageHolidays.BackColor = System.Drawing.SystemColors.Control;
        this.pageHolidays.Controls.Add(this.panelControl14);
        this.pageHolidays.Location = new System.Drawing.Point(4, 25);
        this.pageHolidays.Margin = new System.Windows.Forms.Padding(4);
        this.pageHolidays.Name = "pageHolidays";
        this.pageHolidays.Padding = new System.Windows.Forms.Padding(4);
        this.pageHolidays.Size = new System.Drawing.Size(537, 429);
        this.pageHolidays.TabIndex = 14;
        this.pageHolidays.Text = "infohols";
        this.pageHolidays.Enter += new System.EventHandler(this.pageHolidays_Enter);
        this.pageHolidays.Leave += new System.EventHandler(this.pageHolidays_Leave);
        // 
        // panelControl14
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.panelControl14, DevExpress.Utils.DefaultBoolean.Default);
        this.panelControl14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelControl14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.panelControl14.Controls.Add(this.gridControlHolidays);
        this.panelControl14.Controls.Add(this.simpleButton9);
        this.panelControl14.Controls.Add(this.labelControl48);
        this.panelControl14.Controls.Add(this.labelControl49);
        this.panelControl14.Controls.Add(this.pictureBox23);
        this.panelControl14.Location = new System.Drawing.Point(0, 0);
        this.panelControl14.LookAndFeel.SkinName = "Office 2010 Blue";
        this.panelControl14.LookAndFeel.UseDefaultLookAndFeel = false;
        this.panelControl14.Margin = new System.Windows.Forms.Padding(4);
        this.panelControl14.Name = "panelControl14";
        this.panelControl14.Size = new System.Drawing.Size(537, 429);
        this.panelControl14.TabIndex = 3;
        // 
        // gridControlHolidays
        // 
        this.gridControlHolidays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControlHolidays.Location = new System.Drawing.Point(WM_SETREDRAW, 114);
        this.gridControlHolidays.LookAndFeel.SkinName = "Office 2010 Blue";
        this.gridControlHolidays.LookAndFeel.UseDefaultLookAndFeel = false;
        this.gridControlHolidays.MainView = this.gridViewHolidays;
        this.gridControlHolidays.Margin = new System.Windows.Forms.Padding(4);
        this.gridControlHolidays.Name = "gridControlHolidays";
        this.gridControlHolidays.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit2,
            this.repositoryItemDateEdit1});
        this.gridControlHolidays.Size = new System.Drawing.Size(518, 250);
        this.gridControlHolidays.TabIndex = 25;
        this.gridControlHolidays.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHolidays});
        // 
        // gridViewHolidays
        // 
        this.gridViewHolidays.BestFitMaxRowCount = 2;
        this.gridViewHolidays.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridHolColumnDate,
            this.gridHolColumnHoliday,
            this.gridHolColumnExchange,
            this.gridHolColumnOther});
        this.gridViewHolidays.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.gridViewHolidays.GridControl = this.gridControlHolidays;
        this.gridViewHolidays.Name = "gridViewHolidays";
        this.gridViewHolidays.OptionsCustomization.AllowColumnMoving = false;
        this.gridViewHolidays.OptionsCustomization.AllowGroup = false;
        this.gridViewHolidays.OptionsMenu.EnableColumnMenu = false;
        this.gridViewHolidays.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridViewHolidays.OptionsSelection.EnableAppearanceFocusedRow = false;
        this.gridViewHolidays.OptionsView.EnableAppearanceEvenRow = true;
        this.gridViewHolidays.OptionsView.RowAutoHeight = true;
        this.gridViewHolidays.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.gridViewHolidays.OptionsView.ShowGroupPanel = false;
        this.gridViewHolidays.OptionsView.ShowIndicator = false;
        this.gridViewHolidays.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridHolColumnDate, DevExpress.Data.ColumnSortOrder.Ascending)});
        // 
        // gridHolColumnDate
        // 
        this.gridHolColumnDate.Caption = "Date";
        this.gridHolColumnDate.ColumnEdit = this.repositoryItemDateEdit1;
        this.gridHolColumnDate.DisplayFormat.FormatString = "d";
        this.gridHolColumnDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.gridHolColumnDate.FieldName = "edidate";
        this.gridHolColumnDate.Name = "gridHolColumnDate";
        this.gridHolColumnDate.OptionsColumn.AllowEdit = false;
        this.gridHolColumnDate.OptionsColumn.AllowFocus = false;
        this.gridHolColumnDate.OptionsColumn.AllowShowHide = false;
        this.gridHolColumnDate.OptionsColumn.ReadOnly = true;
        this.gridHolColumnDate.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
        this.gridHolColumnDate.Visible = true;
        this.gridHolColumnDate.VisibleIndex = 0;
        this.gridHolColumnDate.Width = 101;
        // 
        // repositoryItemDateEdit1
        // 
        this.repositoryItemDateEdit1.AutoHeight = false;
        this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
        this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        // 
        // gridHolColumnHoliday
        // 
        this.gridHolColumnHoliday.Caption = "Holiday";
        this.gridHolColumnHoliday.ColumnEdit = this.repositoryItemTextEdit3;
        this.gridHolColumnHoliday.FieldName = "ediholiday";
        this.gridHolColumnHoliday.Name = "gridHolColumnHoliday";
        this.gridHolColumnHoliday.OptionsColumn.AllowEdit = false;
        this.gridHolColumnHoliday.OptionsColumn.AllowFocus = false;
        this.gridHolColumnHoliday.OptionsColumn.AllowShowHide = false;
        this.gridHolColumnHoliday.OptionsColumn.ReadOnly = true;
        this.gridHolColumnHoliday.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
        this.gridHolColumnHoliday.Visible = true;
        this.gridHolColumnHoliday.VisibleIndex = 1;
        this.gridHolColumnHoliday.Width = 162;
        // 
        // repositoryItemTextEdit3
        // 
        this.repositoryItemTextEdit3.AllowFocused = false;
        this.repositoryItemTextEdit3.AutoHeight = false;
        this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
        this.repositoryItemTextEdit3.ReadOnly = true;
        // 
        // gridHolColumnExchange
        // 
        this.gridHolColumnExchange.Caption = "Exchange";
        this.gridHolColumnExchange.ColumnEdit = this.repositoryItemTextEdit3;
        this.gridHolColumnExchange.FieldName = "ediexchange";
        this.gridHolColumnExchange.Name = "gridHolColumnExchange";
        this.gridHolColumnExchange.OptionsColumn.AllowEdit = false;
        this.gridHolColumnExchange.OptionsColumn.AllowFocus = false;
        this.gridHolColumnExchange.OptionsColumn.AllowShowHide = false;
        this.gridHolColumnExchange.OptionsColumn.ReadOnly = true;
        this.gridHolColumnExchange.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
        this.gridHolColumnExchange.Visible = true;
        this.gridHolColumnExchange.VisibleIndex = 2;
        this.gridHolColumnExchange.Width = 191;
        // 
        // gridHolColumnOther
        // 
        this.gridHolColumnOther.Caption = "Other";
        this.gridHolColumnOther.ColumnEdit = this.repositoryItemTextEdit3;
        this.gridHolColumnOther.FieldName = "edipartial";
        this.gridHolColumnOther.Name = "gridHolColumnOther";
        this.gridHolColumnOther.OptionsColumn.AllowEdit = false;
        this.gridHolColumnOther.OptionsColumn.AllowFocus = false;
        this.gridHolColumnOther.OptionsColumn.AllowShowHide = false;
        this.gridHolColumnOther.OptionsColumn.ReadOnly = true;
        this.gridHolColumnOther.OptionsFilter.AllowAutoFilter = false;
        this.gridHolColumnOther.OptionsFilter.AllowFilter = false;
        this.gridHolColumnOther.Visible = true;
        this.gridHolColumnOther.VisibleIndex = 3;
        this.gridHolColumnOther.Width = 53;
        // 
        // repositoryItemTextEdit2
        // 
        this.repositoryItemTextEdit2.AutoHeight = false;
        this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
        // 
        // simpleButton9
        // 
        this.simpleButton9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.simpleButton9.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
        this.simpleButton9.Appearance.Options.UseFont = true;
        this.simpleButton9.Image = global::Alvolix.Properties.Resources.back;
        this.simpleButton9.Location = new System.Drawing.Point(382, 371);
        this.simpleButton9.LookAndFeel.SkinName = "Office 2010 Blue";
        this.simpleButton9.LookAndFeel.UseDefaultLookAndFeel = false;
        this.simpleButton9.Margin = new System.Windows.Forms.Padding(4);
        this.simpleButton9.Name = "simpleButton9";
        this.simpleButton9.Size = new System.Drawing.Size(124, 50);
        this.simpleButton9.TabIndex = 21;
        this.simpleButton9.Text = "Back";
        this.simpleButton9.Click += new System.EventHandler(this.lblInformation_Click);
        // 
        // labelControl48
        // 
        this.labelControl48.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl48.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.labelControl48.Location = new System.Drawing.Point(104, 47);
        this.labelControl48.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl48.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl48.Name = "labelControl48";
        this.labelControl48.Size = new System.Drawing.Size(427, 64);
        this.labelControl48.TabIndex = 9;
        this.labelControl48.Text = "Holiday Information\r\n\r\nTo filter the list by Date, Holiday name or Exchange, cli" +
            "ck the filter icon on the top-right corner of the corresponding header cell.";
        // 
        // labelControl49
        // 
        this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        this.labelControl49.Location = new System.Drawing.Point(104, 16);
        this.labelControl49.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl49.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl49.Name = "labelControl49";
        this.labelControl49.Size = new System.Drawing.Size(86, 24);
        this.labelControl49.TabIndex = 8;
        this.labelControl49.Text = "Holidays";
        // 
        // pictureBox23
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox23, DevExpress.Utils.DefaultBoolean.Default);
        this.pictureBox23.Image = global::Alvolix.Properties.Resources.calendar;
        this.pictureBox23.Location = new System.Drawing.Point(WM_SETREDRAW, 16);
        this.pictureBox23.Margin = new System.Windows.Forms.Padding(4);
        this.pictureBox23.Name = "pictureBox23";
        this.pictureBox23.Size = new System.Drawing.Size(64, 64);
        this.pictureBox23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pictureBox23.TabIndex = 7;
        this.pictureBox23.TabStop = false;
        // 
        // pageMktStkTZ
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.pageMktStkTZ, DevExpress.Utils.DefaultBoolean.Default);
        this.pageMktStkTZ.BackColor = System.Drawing.SystemColors.Control;
        this.pageMktStkTZ.Controls.Add(this.panelControl20);
        this.pageMktStkTZ.Location = new System.Drawing.Point(4, 25);
        this.pageMktStkTZ.Margin = new System.Windows.Forms.Padding(4);
        this.pageMktStkTZ.Name = "pageMktStkTZ";
        this.pageMktStkTZ.Padding = new System.Windows.Forms.Padding(4);
        this.pageMktStkTZ.Size = new System.Drawing.Size(537, 429);
        this.pageMktStkTZ.TabIndex = 16;
        this.pageMktStkTZ.Text = "mktStkTZ";
        this.pageMktStkTZ.Enter += new System.EventHandler(this.mktStkTZ_Enter);
        this.pageMktStkTZ.Leave += new System.EventHandler(this.mktStkTZ_Leave);
        // 
        // panelControl20
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.panelControl20, DevExpress.Utils.DefaultBoolean.Default);
        this.panelControl20.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelControl20.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.panelControl20.Controls.Add(this.panelControl21);
        this.panelControl20.Controls.Add(this.btnBackMarketInfo);
        this.panelControl20.Controls.Add(this.labelControl55);
        this.panelControl20.Controls.Add(this.labelControl56);
        this.panelControl20.Controls.Add(this.pictureBox25);
        this.panelControl20.Location = new System.Drawing.Point(1, 0);
        this.panelControl20.LookAndFeel.SkinName = "Office 2010 Blue";
        this.panelControl20.LookAndFeel.UseDefaultLookAndFeel = false;
        this.panelControl20.Margin = new System.Windows.Forms.Padding(4);
        this.panelControl20.Name = "panelControl20";
        this.panelControl20.Size = new System.Drawing.Size(536, 429);
        this.panelControl20.TabIndex = 3;
        // 
        // panelControl21
        // 
        this.defaultToolTipController1.SetAllowHtmlText(this.panelControl21, DevExpress.Utils.DefaultBoolean.Default);
        this.panelControl21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.panelControl21.Controls.Add(this.lblTZ_Wellington);
        this.panelControl21.Controls.Add(this.labelControl67);
        this.panelControl21.Controls.Add(this.lblTZ_Frankfurt);
        this.panelControl21.Controls.Add(this.lblTZ_Dubai);
        this.panelControl21.Controls.Add(this.labelControl76);
        this.panelControl21.Controls.Add(this.labelControl77);
        this.panelControl21.Controls.Add(this.lblTZ_Rio);
        this.panelControl21.Controls.Add(this.labelControl79);
        this.panelControl21.Controls.Add(this.lblTZ_fKansas);
        this.panelControl21.Controls.Add(this.lblTZ_fChicago);
        this.panelControl21.Controls.Add(this.lblTZ_fMontreal);
        this.panelControl21.Controls.Add(this.lblTZ_fJhb);
        this.panelControl21.Controls.Add(this.labelControl97);
        this.panelControl21.Controls.Add(this.labelControl98);
        this.panelControl21.Controls.Add(this.labelControl86);
        this.panelControl21.Controls.Add(this.labelControl82);
        this.panelControl21.Controls.Add(this.lblTZ_Toronto);
        this.panelControl21.Controls.Add(this.lblTZ_NewYork);
        this.panelControl21.Controls.Add(this.lblTZ_London);
        this.panelControl21.Controls.Add(this.lblTZ_Paris);
        this.panelControl21.Controls.Add(this.lblTZ_Bombay);
        this.panelControl21.Controls.Add(this.lblTZ_Taipei);
        this.panelControl21.Controls.Add(this.labelControl70);
        this.panelControl21.Controls.Add(this.labelControl71);
        this.panelControl21.Controls.Add(this.labelControl72);
        this.panelControl21.Controls.Add(this.labelControl73);
        this.panelControl21.Controls.Add(this.labelControl74);
        this.panelControl21.Controls.Add(this.labelControl75);
        this.panelControl21.Controls.Add(this.lblTZ_Shanghai);
        this.panelControl21.Controls.Add(this.lblTZ_Singapore);
        this.panelControl21.Controls.Add(this.lblTZ_HongKong);
        this.panelControl21.Controls.Add(this.lblTZ_Seoul);
        this.panelControl21.Controls.Add(this.lblTZ_Tokyo);
        this.panelControl21.Controls.Add(this.lblTZ_Sydney);
        this.panelControl21.Controls.Add(this.labelControl63);
        this.panelControl21.Controls.Add(this.labelControl62);
        this.panelControl21.Controls.Add(this.labelControl61);
        this.panelControl21.Controls.Add(this.labelControl60);
        this.panelControl21.Controls.Add(this.labelControl59);
        this.panelControl21.Controls.Add(this.labelControl58);
        this.panelControl21.Location = new System.Drawing.Point(43, 111);
        this.panelControl21.LookAndFeel.SkinName = "Office 2010 Blue";
        this.panelControl21.LookAndFeel.UseDefaultLookAndFeel = false;
        this.panelControl21.Margin = new System.Windows.Forms.Padding(4);
        this.panelControl21.Name = "panelControl21";
        this.panelControl21.Size = new System.Drawing.Size(463, 253);
        this.panelControl21.TabIndex = 23;
        // 
        // lblTZ_Wellington
        // 
        this.lblTZ_Wellington.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Wellington.Location = new System.Drawing.Point(65, -25);
        this.lblTZ_Wellington.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Wellington.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Wellington.Name = "lblTZ_Wellington";
        this.lblTZ_Wellington.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Wellington.TabIndex = 41;
        this.lblTZ_Wellington.Text = "dd/mm hh:mm";
        // 
        // labelControl67
        // 
        this.labelControl67.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl67.Location = new System.Drawing.Point(-24, -25);
        this.labelControl67.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl67.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl67.Name = "labelControl67";
        this.labelControl67.Size = new System.Drawing.Size(65, 16);
        this.labelControl67.TabIndex = 40;
        this.labelControl67.Text = "Wellington:";
        // 
        // lblTZ_Frankfurt
        // 
        this.lblTZ_Frankfurt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Frankfurt.Location = new System.Drawing.Point(360, 39);
        this.lblTZ_Frankfurt.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Frankfurt.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Frankfurt.Name = "lblTZ_Frankfurt";
        this.lblTZ_Frankfurt.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Frankfurt.TabIndex = 39;
        this.lblTZ_Frankfurt.Text = "dd/mm hh:mm";
        // 
        // lblTZ_Dubai
        // 
        this.lblTZ_Dubai.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Dubai.Location = new System.Drawing.Point(65, 263);
        this.lblTZ_Dubai.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Dubai.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Dubai.Name = "lblTZ_Dubai";
        this.lblTZ_Dubai.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Dubai.TabIndex = 38;
        this.lblTZ_Dubai.Text = "dd/mm hh:mm";
        // 
        // labelControl76
        // 
        this.labelControl76.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl76.Location = new System.Drawing.Point(274, 39);
        this.labelControl76.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl76.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl76.Name = "labelControl76";
        this.labelControl76.Size = new System.Drawing.Size(61, 16);
        this.labelControl76.TabIndex = 37;
        this.labelControl76.Text = "Frankfurt: ";
        // 
        // labelControl77
        // 
        this.labelControl77.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl77.Location = new System.Drawing.Point(6, 263);
        this.labelControl77.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl77.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl77.Name = "labelControl77";
        this.labelControl77.Size = new System.Drawing.Size(37, 16);
        this.labelControl77.TabIndex = 36;
        this.labelControl77.Text = "Dubai:";
        // 
        // lblTZ_Rio
        // 
        this.lblTZ_Rio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Rio.Location = new System.Drawing.Point(360, 103);
        this.lblTZ_Rio.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Rio.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Rio.Name = "lblTZ_Rio";
        this.lblTZ_Rio.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Rio.TabIndex = 35;
        this.lblTZ_Rio.Text = "dd/mm hh:mm";
        // 
        // labelControl79
        // 
        this.labelControl79.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl79.Location = new System.Drawing.Point(246, 103);
        this.labelControl79.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl79.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl79.Name = "labelControl79";
        this.labelControl79.Size = new System.Drawing.Size(86, 16);
        this.labelControl79.TabIndex = 34;
        this.labelControl79.Text = "Rio de Janeiro:";
        // 
        // lblTZ_fKansas
        // 
        this.lblTZ_fKansas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_fKansas.Location = new System.Drawing.Point(360, 231);
        this.lblTZ_fKansas.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_fKansas.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_fKansas.Name = "lblTZ_fKansas";
        this.lblTZ_fKansas.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_fKansas.TabIndex = 33;
        this.lblTZ_fKansas.Text = "dd/mm hh:mm";
        // 
        // lblTZ_fChicago
        // 
        this.lblTZ_fChicago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_fChicago.Location = new System.Drawing.Point(360, 263);
        this.lblTZ_fChicago.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_fChicago.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_fChicago.Name = "lblTZ_fChicago";
        this.lblTZ_fChicago.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_fChicago.TabIndex = 32;
        this.lblTZ_fChicago.Text = "dd/mm hh:mm";
        // 
        // lblTZ_fMontreal
        // 
        this.lblTZ_fMontreal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_fMontreal.Location = new System.Drawing.Point(360, 199);
        this.lblTZ_fMontreal.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_fMontreal.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_fMontreal.Name = "lblTZ_fMontreal";
        this.lblTZ_fMontreal.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_fMontreal.TabIndex = 31;
        this.lblTZ_fMontreal.Text = "dd/mm hh:mm";
        // 
        // lblTZ_fJhb
        // 
        this.lblTZ_fJhb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_fJhb.Location = new System.Drawing.Point(360, -25);
        this.lblTZ_fJhb.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_fJhb.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_fJhb.Name = "lblTZ_fJhb";
        this.lblTZ_fJhb.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_fJhb.TabIndex = 30;
        this.lblTZ_fJhb.Text = "dd/mm hh:mm";
        // 
        // labelControl97
        // 
        this.labelControl97.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl97.Location = new System.Drawing.Point(248, -25);
        this.labelControl97.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl97.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl97.Name = "labelControl97";
        this.labelControl97.Size = new System.Drawing.Size(84, 16);
        this.labelControl97.TabIndex = 29;
        this.labelControl97.Text = "Johannesburg:";
        // 
        // labelControl98
        // 
        this.labelControl98.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl98.Location = new System.Drawing.Point(282, 199);
        this.labelControl98.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl98.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl98.Name = "labelControl98";
        this.labelControl98.Size = new System.Drawing.Size(55, 16);
        this.labelControl98.TabIndex = 28;
        this.labelControl98.Text = "Montreal:";
        // 
        // labelControl86
        // 
        this.labelControl86.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl86.Location = new System.Drawing.Point(260, 231);
        this.labelControl86.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl86.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl86.Name = "labelControl86";
        this.labelControl86.Size = new System.Drawing.Size(74, 16);
        this.labelControl86.TabIndex = 26;
        this.labelControl86.Text = "Kansas City: ";
        // 
        // labelControl82
        // 
        this.labelControl82.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl82.Location = new System.Drawing.Point(286, 263);
        this.labelControl82.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl82.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl82.Name = "labelControl82";
        this.labelControl82.Size = new System.Drawing.Size(50, 16);
        this.labelControl82.TabIndex = 24;
        this.labelControl82.Text = "Chicago:";
        // 
        // lblTZ_Toronto
        // 
        this.lblTZ_Toronto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Toronto.Location = new System.Drawing.Point(360, 167);
        this.lblTZ_Toronto.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Toronto.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Toronto.Name = "lblTZ_Toronto";
        this.lblTZ_Toronto.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Toronto.TabIndex = 23;
        this.lblTZ_Toronto.Text = "dd/mm hh:mm";
        // 
        // lblTZ_NewYork
        // 
        this.lblTZ_NewYork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_NewYork.Location = new System.Drawing.Point(360, 135);
        this.lblTZ_NewYork.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_NewYork.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_NewYork.Name = "lblTZ_NewYork";
        this.lblTZ_NewYork.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_NewYork.TabIndex = 22;
        this.lblTZ_NewYork.Text = "dd/mm hh:mm";
        // 
        // lblTZ_London
        // 
        this.lblTZ_London.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_London.Location = new System.Drawing.Point(360, 71);
        this.lblTZ_London.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_London.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_London.Name = "lblTZ_London";
        this.lblTZ_London.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_London.TabIndex = 21;
        this.lblTZ_London.Text = "dd/mm hh:mm";
        // 
        // lblTZ_Paris
        // 
        this.lblTZ_Paris.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Paris.Location = new System.Drawing.Point(360, 7);
        this.lblTZ_Paris.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Paris.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Paris.Name = "lblTZ_Paris";
        this.lblTZ_Paris.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Paris.TabIndex = 20;
        this.lblTZ_Paris.Text = "dd/mm hh:mm";
        // 
        // lblTZ_Bombay
        // 
        this.lblTZ_Bombay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Bombay.Location = new System.Drawing.Point(65, 231);
        this.lblTZ_Bombay.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Bombay.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Bombay.Name = "lblTZ_Bombay";
        this.lblTZ_Bombay.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Bombay.TabIndex = 19;
        this.lblTZ_Bombay.Text = "dd/mm hh:mm";
        // 
        // lblTZ_Taipei
        // 
        this.lblTZ_Taipei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.lblTZ_Taipei.Location = new System.Drawing.Point(65, 199);
        this.lblTZ_Taipei.LookAndFeel.SkinName = "Office 2010 Blue";
        this.lblTZ_Taipei.Margin = new System.Windows.Forms.Padding(4);
        this.lblTZ_Taipei.Name = "lblTZ_Taipei";
        this.lblTZ_Taipei.Size = new System.Drawing.Size(86, 16);
        this.lblTZ_Taipei.TabIndex = 18;
        this.lblTZ_Taipei.Text = "dd/mm hh:mm";
        // 
        // labelControl70
        // 
        this.labelControl70.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl70.Location = new System.Drawing.Point(290, 71);
        this.labelControl70.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl70.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl70.Name = "labelControl70";
        this.labelControl70.Size = new System.Drawing.Size(46, 16);
        this.labelControl70.TabIndex = 17;
        this.labelControl70.Text = "London:";
        // 
        // labelControl71
        // 
        this.labelControl71.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl71.Location = new System.Drawing.Point(273, 135);
        this.labelControl71.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl71.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl71.Name = "labelControl71";
        this.labelControl71.Size = new System.Drawing.Size(63, 16);
        this.labelControl71.TabIndex = 16;
        this.labelControl71.Text = "New York: ";
        // 
        // labelControl72
        // 
        this.labelControl72.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl72.Location = new System.Drawing.Point(288, 167);
        this.labelControl72.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl72.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl72.Name = "labelControl72";
        this.labelControl72.Size = new System.Drawing.Size(50, 16);
        this.labelControl72.TabIndex = 15;
        this.labelControl72.Text = "Toronto:";
        // 
        // labelControl73
        // 
        this.labelControl73.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
        this.labelControl73.Location = new System.Drawing.Point(306, 7);
        this.labelControl73.LookAndFeel.SkinName = "Office 2010 Blue";
        this.labelControl73.Margin = new System.Windows.Forms.Padding(4);
        this.labelControl73.Name = "labelControl73";
        this.labelControl73.Size = new System.Drawing.Size(33, 16);
        this.labelControl73.TabIndex = 14;
        this.labelControl73.Text = "Paris:";
    }
  }
}
