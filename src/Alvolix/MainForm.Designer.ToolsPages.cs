/*
 * Lays out the world clock, exchange status, tools and AmiBroker pages and connects their buttons
 * to event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using System.Management;
using onlyconnect;

namespace Alvolix
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// Builds the button tooltips locally and attaches each one through the button's SuperTip.
		/// </summary>
		private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            // 
            // labelControl74
            // 
            this.labelControl74.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl74.Location = new System.Drawing.Point(-8, 231);
            this.labelControl74.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl74.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl74.Name = "labelControl74";
            this.labelControl74.Size = new System.Drawing.Size(50, 16);
            this.labelControl74.TabIndex = 13;
            this.labelControl74.Text = "Bombay:";
            // 
            // labelControl75
            // 
            this.labelControl75.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl75.Location = new System.Drawing.Point(4, 199);
            this.labelControl75.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl75.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl75.Name = "labelControl75";
            this.labelControl75.Size = new System.Drawing.Size(40, 16);
            this.labelControl75.TabIndex = 12;
            this.labelControl75.Text = "Taipei:";
            // 
            // lblTZ_Shanghai
            // 
            this.lblTZ_Shanghai.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_Shanghai.Location = new System.Drawing.Point(65, 135);
            this.lblTZ_Shanghai.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_Shanghai.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_Shanghai.Name = "lblTZ_Shanghai";
            this.lblTZ_Shanghai.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_Shanghai.TabIndex = 11;
            this.lblTZ_Shanghai.Text = "dd/mm hh:mm";
            // 
            // lblTZ_Singapore
            // 
            this.lblTZ_Singapore.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_Singapore.Location = new System.Drawing.Point(65, 167);
            this.lblTZ_Singapore.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_Singapore.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_Singapore.Name = "lblTZ_Singapore";
            this.lblTZ_Singapore.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_Singapore.TabIndex = 10;
            this.lblTZ_Singapore.Text = "dd/mm hh:mm";
            // 
            // lblTZ_HongKong
            // 
            this.lblTZ_HongKong.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_HongKong.Location = new System.Drawing.Point(65, 103);
            this.lblTZ_HongKong.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_HongKong.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_HongKong.Name = "lblTZ_HongKong";
            this.lblTZ_HongKong.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_HongKong.TabIndex = 9;
            this.lblTZ_HongKong.Text = "dd/mm hh:mm";
            // 
            // lblTZ_Seoul
            // 
            this.lblTZ_Seoul.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_Seoul.Location = new System.Drawing.Point(65, 71);
            this.lblTZ_Seoul.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_Seoul.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_Seoul.Name = "lblTZ_Seoul";
            this.lblTZ_Seoul.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_Seoul.TabIndex = 8;
            this.lblTZ_Seoul.Text = "dd/mm hh:mm";
            // 
            // lblTZ_Tokyo
            // 
            this.lblTZ_Tokyo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_Tokyo.Location = new System.Drawing.Point(65, 39);
            this.lblTZ_Tokyo.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_Tokyo.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_Tokyo.Name = "lblTZ_Tokyo";
            this.lblTZ_Tokyo.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_Tokyo.TabIndex = 7;
            this.lblTZ_Tokyo.Text = "dd/mm hh:mm";
            // 
            // lblTZ_Sydney
            // 
            this.lblTZ_Sydney.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTZ_Sydney.Location = new System.Drawing.Point(65, 7);
            this.lblTZ_Sydney.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblTZ_Sydney.Margin = new System.Windows.Forms.Padding(4);
            this.lblTZ_Sydney.Name = "lblTZ_Sydney";
            this.lblTZ_Sydney.Size = new System.Drawing.Size(86, 16);
            this.lblTZ_Sydney.TabIndex = 6;
            this.lblTZ_Sydney.Text = "dd/mm hh:mm";
            // 
            // labelControl63
            // 
            this.labelControl63.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl63.Location = new System.Drawing.Point(-27, 103);
            this.labelControl63.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl63.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(66, 16);
            this.labelControl63.TabIndex = 5;
            this.labelControl63.Text = "Hong Kong:";
            // 
            // labelControl62
            // 
            this.labelControl62.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl62.Location = new System.Drawing.Point(-23, 167);
            this.labelControl62.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl62.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(63, 16);
            this.labelControl62.TabIndex = 4;
            this.labelControl62.Text = "Singapore:";
            // 
            // labelControl61
            // 
            this.labelControl61.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl61.Location = new System.Drawing.Point(-18, 135);
            this.labelControl61.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl61.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(58, 16);
            this.labelControl61.TabIndex = 3;
            this.labelControl61.Text = "Shanghai:";
            // 
            // labelControl60
            // 
            this.labelControl60.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl60.Location = new System.Drawing.Point(8, 71);
            this.labelControl60.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl60.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(37, 16);
            this.labelControl60.TabIndex = 2;
            this.labelControl60.Text = "Seoul:";
            // 
            // labelControl59
            // 
            this.labelControl59.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl59.Location = new System.Drawing.Point(2, 39);
            this.labelControl59.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl59.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(39, 16);
            this.labelControl59.TabIndex = 1;
            this.labelControl59.Text = "Tokyo:";
            // 
            // labelControl58
            // 
            this.labelControl58.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl58.Location = new System.Drawing.Point(-7, 7);
            this.labelControl58.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl58.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(46, 16);
            this.labelControl58.TabIndex = 0;
            this.labelControl58.Text = "Sydney:";
            // 
            // btnBackMarketInfo
            // 
            this.btnBackMarketInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackMarketInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnBackMarketInfo.Appearance.Options.UseFont = true;
            this.btnBackMarketInfo.Image = global::Alvolix.Properties.Resources.back;
            this.btnBackMarketInfo.Location = new System.Drawing.Point(382, 371);
            this.btnBackMarketInfo.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnBackMarketInfo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBackMarketInfo.Margin = new System.Windows.Forms.Padding(4);
            this.btnBackMarketInfo.Name = "btnBackMarketInfo";
            this.btnBackMarketInfo.Size = new System.Drawing.Size(124, 50);
            this.btnBackMarketInfo.TabIndex = 22;
            this.btnBackMarketInfo.Text = "Back";
            this.btnBackMarketInfo.Click += new System.EventHandler(this.lblInformation_Click);
            // 
            // labelControl55
            // 
            this.labelControl55.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl55.Location = new System.Drawing.Point(104, 47);
            this.labelControl55.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl55.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(564, 16);
            this.labelControl55.TabIndex = 12;
            this.labelControl55.Text = "Local times for major market centres";
            // 
            // labelControl56
            // 
            this.labelControl56.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl56.Location = new System.Drawing.Point(104, 16);
            this.labelControl56.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl56.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(121, 24);
            this.labelControl56.TabIndex = 11;
            this.labelControl56.Text = "World Clock";
            // 
            // pictureBox25
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox25, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox25.Image = global::Alvolix.Properties.Resources.globe_search;
            this.pictureBox25.Location = new System.Drawing.Point(11, 16);
            this.pictureBox25.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.Size = new System.Drawing.Size(64, 64);
            this.pictureBox25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox25.TabIndex = 10;
            this.pictureBox25.TabStop = false;
            // 
            // pageExchangeDetail
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageExchangeDetail, DevExpress.Utils.DefaultBoolean.Default);
            this.pageExchangeDetail.BackColor = System.Drawing.SystemColors.Control;
            this.pageExchangeDetail.Controls.Add(this.panelControl22);
            this.pageExchangeDetail.Location = new System.Drawing.Point(4, 25);
            this.pageExchangeDetail.Margin = new System.Windows.Forms.Padding(4);
            this.pageExchangeDetail.Name = "pageExchangeDetail";
            this.pageExchangeDetail.Padding = new System.Windows.Forms.Padding(4);
            this.pageExchangeDetail.Size = new System.Drawing.Size(537, 429);
            this.pageExchangeDetail.TabIndex = 17;
            this.pageExchangeDetail.Text = "exchDet";
            this.pageExchangeDetail.Enter += new System.EventHandler(this.pageMktFutTZ_Enter);
            this.pageExchangeDetail.Leave += new System.EventHandler(this.pageMktFutTZ_Leave);
            // 
            // panelControl22
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl22, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl22.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl22.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl22.Controls.Add(this.panelControl23);
            this.panelControl22.Controls.Add(this.simpleButton10);
            this.panelControl22.Controls.Add(this.labelControl94);
            this.panelControl22.Controls.Add(this.labelExchDetTitle);
            this.panelControl22.Controls.Add(this.pictureBox27);
            this.panelControl22.Location = new System.Drawing.Point(1, 0);
            this.panelControl22.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl22.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl22.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl22.Name = "panelControl22";
            this.panelControl22.Size = new System.Drawing.Size(536, 429);
            this.panelControl22.TabIndex = 4;
            // 
            // panelControl23
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl23, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl23.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl23.Controls.Add(this.labelExchDetCurrentName);
            this.panelControl23.Controls.Add(this.labelExchDetNextName);
            this.panelControl23.Controls.Add(this.labelExchDetNextDesc);
            this.panelControl23.Controls.Add(this.labelExchDetCurrentDesc);
            this.panelControl23.Controls.Add(this.labelControl9);
            this.panelControl23.Controls.Add(this.labelExchDetNextStatus);
            this.panelControl23.Controls.Add(this.labelControl64);
            this.panelControl23.Controls.Add(this.labelExchDetCurrentStatus);
            this.panelControl23.Controls.Add(this.labelExhDetStatus);
            this.panelControl23.Controls.Add(this.labelControl57);
            this.panelControl23.Controls.Add(this.labelExhDetLocalTime);
            this.panelControl23.Location = new System.Drawing.Point(43, 114);
            this.panelControl23.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl23.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl23.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl23.Name = "panelControl23";
            this.panelControl23.Size = new System.Drawing.Size(463, 241);
            this.panelControl23.TabIndex = 23;
            // 
            // labelExchDetCurrentName
            // 
            this.labelExchDetCurrentName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetCurrentName.Location = new System.Drawing.Point(68, 4);
            this.labelExchDetCurrentName.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetCurrentName.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetCurrentName.Name = "labelExchDetCurrentName";
            this.labelExchDetCurrentName.Size = new System.Drawing.Size(134, 16);
            this.labelExchDetCurrentName.TabIndex = 10;
            this.labelExchDetCurrentName.Text = "Not currently supported";
            // 
            // labelExchDetNextName
            // 
            this.labelExchDetNextName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetNextName.Location = new System.Drawing.Point(68, 137);
            this.labelExchDetNextName.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetNextName.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetNextName.Name = "labelExchDetNextName";
            this.labelExchDetNextName.Size = new System.Drawing.Size(134, 16);
            this.labelExchDetNextName.TabIndex = 9;
            this.labelExchDetNextName.Text = "Not currently supported";
            // 
            // labelExchDetNextDesc
            // 
            this.labelExchDetNextDesc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetNextDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelExchDetNextDesc.Location = new System.Drawing.Point(68, 184);
            this.labelExchDetNextDesc.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetNextDesc.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetNextDesc.Name = "labelExchDetNextDesc";
            this.labelExchDetNextDesc.Size = new System.Drawing.Size(468, 16);
            this.labelExchDetNextDesc.TabIndex = 8;
            this.labelExchDetNextDesc.Text = "Not currently supported";
            // 
            // labelExchDetCurrentDesc
            // 
            this.labelExchDetCurrentDesc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetCurrentDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelExchDetCurrentDesc.Location = new System.Drawing.Point(68, 51);
            this.labelExchDetCurrentDesc.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetCurrentDesc.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetCurrentDesc.Name = "labelExchDetCurrentDesc";
            this.labelExchDetCurrentDesc.Size = new System.Drawing.Size(468, 16);
            this.labelExchDetCurrentDesc.TabIndex = 7;
            this.labelExchDetCurrentDesc.Text = "Not currently supported";
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Location = new System.Drawing.Point(-43, 137);
            this.labelControl9.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl9.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(87, 17);
            this.labelControl9.TabIndex = 6;
            this.labelControl9.Text = "Next Status:";
            // 
            // labelExchDetNextStatus
            // 
            this.labelExchDetNextStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetNextStatus.Location = new System.Drawing.Point(68, 160);
            this.labelExchDetNextStatus.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetNextStatus.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetNextStatus.Name = "labelExchDetNextStatus";
            this.labelExchDetNextStatus.Size = new System.Drawing.Size(134, 16);
            this.labelExchDetNextStatus.TabIndex = 5;
            this.labelExchDetNextStatus.Text = "Not currently supported";
            // 
            // labelControl64
            // 
            this.labelControl64.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl64.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl64.Location = new System.Drawing.Point(-66, 4);
            this.labelControl64.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl64.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(108, 17);
            this.labelControl64.TabIndex = 4;
            this.labelControl64.Text = "Current Status:";
            // 
            // labelExchDetCurrentStatus
            // 
            this.labelExchDetCurrentStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExchDetCurrentStatus.Location = new System.Drawing.Point(68, 28);
            this.labelExchDetCurrentStatus.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetCurrentStatus.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetCurrentStatus.Name = "labelExchDetCurrentStatus";
            this.labelExchDetCurrentStatus.Size = new System.Drawing.Size(134, 16);
            this.labelExchDetCurrentStatus.TabIndex = 3;
            this.labelExchDetCurrentStatus.Text = "Not currently supported";
            // 
            // labelExhDetStatus
            // 
            this.labelExhDetStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExhDetStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelExhDetStatus.Location = new System.Drawing.Point(420, -30);
            this.labelExhDetStatus.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExhDetStatus.Margin = new System.Windows.Forms.Padding(4);
            this.labelExhDetStatus.Name = "labelExhDetStatus";
            this.labelExhDetStatus.Size = new System.Drawing.Size(66, 17);
            this.labelExhDetStatus.TabIndex = 2;
            this.labelExhDetStatus.Text = "Unknown";
            // 
            // labelControl57
            // 
            this.labelControl57.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl57.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl57.Location = new System.Drawing.Point(-35, -30);
            this.labelControl57.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl57.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(77, 17);
            this.labelControl57.TabIndex = 1;
            this.labelControl57.Text = "Local Time:";
            // 
            // labelExhDetLocalTime
            // 
            this.labelExhDetLocalTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExhDetLocalTime.Location = new System.Drawing.Point(68, -30);
            this.labelExhDetLocalTime.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExhDetLocalTime.Margin = new System.Windows.Forms.Padding(4);
            this.labelExhDetLocalTime.Name = "labelExhDetLocalTime";
            this.labelExhDetLocalTime.Size = new System.Drawing.Size(132, 16);
            this.labelExhDetLocalTime.TabIndex = 0;
            this.labelExhDetLocalTime.Text = "dd/mm/yyyy hh:mm:ss";
            // 
            // simpleButton10
            // 
            this.simpleButton10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton10.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.simpleButton10.Appearance.Options.UseFont = true;
            this.simpleButton10.Image = global::Alvolix.Properties.Resources.back;
            this.simpleButton10.Location = new System.Drawing.Point(382, 371);
            this.simpleButton10.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButton10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton10.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(124, 50);
            this.simpleButton10.TabIndex = 22;
            this.simpleButton10.Text = "Back";
            this.simpleButton10.Click += new System.EventHandler(this.pictureBox18_Click);
            // 
            // labelControl94
            // 
            this.labelControl94.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl94.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl94.Location = new System.Drawing.Point(104, 47);
            this.labelControl94.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl94.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl94.Name = "labelControl94";
            this.labelControl94.Size = new System.Drawing.Size(363, 32);
            this.labelControl94.TabIndex = 12;
            this.labelControl94.Text = "Status of the exchange including the current state the exchange is in, and the ne" +
                "xt state";
            // 
            // labelExchDetTitle
            // 
            this.labelExchDetTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelExchDetTitle.Location = new System.Drawing.Point(104, 16);
            this.labelExchDetTitle.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelExchDetTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelExchDetTitle.Name = "labelExchDetTitle";
            this.labelExchDetTitle.Size = new System.Drawing.Size(233, 24);
            this.labelExchDetTitle.TabIndex = 11;
            this.labelExchDetTitle.Text = "Exchange Status Detail";
            // 
            // pictureBox27
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox27, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox27.Image = global::Alvolix.Properties.Resources.page_process;
            this.pictureBox27.Location = new System.Drawing.Point(11, 16);
            this.pictureBox27.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox27.Name = "pictureBox27";
            this.pictureBox27.Size = new System.Drawing.Size(64, 64);
            this.pictureBox27.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox27.TabIndex = 10;
            this.pictureBox27.TabStop = false;
            // 
            // pageTools
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageTools, DevExpress.Utils.DefaultBoolean.Default);
            this.pageTools.Controls.Add(this.panelControl17);
            this.pageTools.Location = new System.Drawing.Point(4, 25);
            this.pageTools.Margin = new System.Windows.Forms.Padding(4);
            this.pageTools.Name = "pageTools";
            this.pageTools.Padding = new System.Windows.Forms.Padding(4);
            this.pageTools.Size = new System.Drawing.Size(537, 429);
            this.pageTools.TabIndex = 18;
            this.pageTools.Text = "tools";
            this.pageTools.UseVisualStyleBackColor = true;
            this.pageTools.Enter += new System.EventHandler(this.pageTools_Enter);
            // 
            // panelControl17
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl17, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl17.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl17.Controls.Add(this.picCalculators);
            this.panelControl17.Controls.Add(this.lblCalculators);
            this.panelControl17.Controls.Add(this.picContContractsSettings);
            this.panelControl17.Controls.Add(this.lblContContractsSettings);
            this.panelControl17.Controls.Add(this.labelControl85);
            this.panelControl17.Controls.Add(this.labelControl87);
            this.panelControl17.Controls.Add(this.pictureBox33);
            this.panelControl17.Location = new System.Drawing.Point(0, 0);
            this.panelControl17.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl17.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl17.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl17.Name = "panelControl17";
            this.panelControl17.Size = new System.Drawing.Size(533, 430);
            this.panelControl17.TabIndex = 4;
            // 
            // picCalculators
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picCalculators, DevExpress.Utils.DefaultBoolean.Default);
            this.picCalculators.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picCalculators.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCalculators.Image = global::Alvolix.Properties.Resources.mobile_phone_search;
            this.picCalculators.Location = new System.Drawing.Point(352, 88);
            this.picCalculators.Margin = new System.Windows.Forms.Padding(4);
            this.picCalculators.Name = "picCalculators";
            this.picCalculators.Size = new System.Drawing.Size(69, 67);
            this.picCalculators.TabIndex = 74;
            this.picCalculators.TabStop = false;
            this.picCalculators.Tag = "asx";
            // 
            // lblCalculators
            // 
            this.lblCalculators.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCalculators.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalculators.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCalculators.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCalculators.Location = new System.Drawing.Point(352, 178);
            this.lblCalculators.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblCalculators.Margin = new System.Windows.Forms.Padding(4);
            this.lblCalculators.Name = "lblCalculators";
            this.lblCalculators.Size = new System.Drawing.Size(107, 17);
            this.lblCalculators.TabIndex = 73;
            this.lblCalculators.Tag = "";
            this.lblCalculators.Text = "Calculators";
            // 
            // picContContractsSettings
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.picContContractsSettings, DevExpress.Utils.DefaultBoolean.Default);
            this.picContContractsSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picContContractsSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picContContractsSettings.Image = global::Alvolix.Properties.Resources.pages_add;
            this.picContContractsSettings.Location = new System.Drawing.Point(84, 88);
            this.picContContractsSettings.Margin = new System.Windows.Forms.Padding(4);
            this.picContContractsSettings.Name = "picContContractsSettings";
            this.picContContractsSettings.Size = new System.Drawing.Size(71, 67);
            this.picContContractsSettings.TabIndex = 72;
            this.picContContractsSettings.TabStop = false;
            this.picContContractsSettings.Tag = "asx";
            // 
            // lblContContractsSettings
            // 
            this.lblContContractsSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblContContractsSettings.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContContractsSettings.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContContractsSettings.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblContContractsSettings.Location = new System.Drawing.Point(59, 178);
            this.lblContContractsSettings.LookAndFeel.SkinName = "Office 2010 Blue";
            this.lblContContractsSettings.Margin = new System.Windows.Forms.Padding(4);
            this.lblContContractsSettings.Name = "lblContContractsSettings";
            this.lblContContractsSettings.Size = new System.Drawing.Size(147, 17);
            this.lblContContractsSettings.TabIndex = 71;
            this.lblContContractsSettings.Tag = "";
            this.lblContContractsSettings.Text = "Continuous Contracts";
            // 
            // labelControl85
            // 
            this.labelControl85.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl85.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl85.Location = new System.Drawing.Point(104, 47);
            this.labelControl85.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl85.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl85.Name = "labelControl85";
            this.labelControl85.Size = new System.Drawing.Size(407, 64);
            this.labelControl85.TabIndex = 9;
            this.labelControl85.Text = "Tools\r\n\r\nChanges to these critical settings cannot be made whilst an Update is un" +
                "derway";
            // 
            // labelControl87
            // 
            this.labelControl87.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl87.Location = new System.Drawing.Point(104, 16);
            this.labelControl87.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl87.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl87.Name = "labelControl87";
            this.labelControl87.Size = new System.Drawing.Size(52, 24);
            this.labelControl87.TabIndex = 8;
            this.labelControl87.Text = "Tools";
            // 
            // pictureBox33
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox33, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox33.Image = global::Alvolix.Properties.Resources.chart64;
            this.pictureBox33.Location = new System.Drawing.Point(11, 16);
            this.pictureBox33.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox33.Name = "pictureBox33";
            this.pictureBox33.Size = new System.Drawing.Size(64, 64);
            this.pictureBox33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox33.TabIndex = 7;
            this.pictureBox33.TabStop = false;
            // 
            // pageSubRelatedDBAmibroker
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pageSubRelatedDBAmibroker, DevExpress.Utils.DefaultBoolean.Default);
            this.pageSubRelatedDBAmibroker.Controls.Add(this.panelControl24);
            this.pageSubRelatedDBAmibroker.Location = new System.Drawing.Point(4, 25);
            this.pageSubRelatedDBAmibroker.Margin = new System.Windows.Forms.Padding(4);
            this.pageSubRelatedDBAmibroker.Name = "pageSubRelatedDBAmibroker";
            this.pageSubRelatedDBAmibroker.Padding = new System.Windows.Forms.Padding(4);
            this.pageSubRelatedDBAmibroker.Size = new System.Drawing.Size(537, 429);
            this.pageSubRelatedDBAmibroker.TabIndex = 19;
            this.pageSubRelatedDBAmibroker.Text = "amibrok";
            this.pageSubRelatedDBAmibroker.UseVisualStyleBackColor = true;
            this.pageSubRelatedDBAmibroker.Enter += new System.EventHandler(this.pageSubToolsAmibroker_Enter);
            // 
            // panelControl24
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControl24, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControl24.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl24.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl24.Controls.Add(this.btnAmiBrokerForceDBResync);
            this.panelControl24.Controls.Add(this.btnAddAmiBrokerInstallation);
            this.panelControl24.Controls.Add(this.groupControl9);
            this.panelControl24.Controls.Add(this.bntReinstallAmiBroker);
            this.panelControl24.Controls.Add(this.btnSubToolsReturn);
            this.panelControl24.Controls.Add(this.labelControl88);
            this.panelControl24.Controls.Add(this.labelControl89);
            this.panelControl24.Controls.Add(this.pictureBox34);
            this.panelControl24.Location = new System.Drawing.Point(0, 0);
            this.panelControl24.LookAndFeel.SkinName = "Office 2010 Blue";
            this.panelControl24.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl24.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl24.Name = "panelControl24";
            this.panelControl24.Size = new System.Drawing.Size(537, 429);
            this.panelControl24.TabIndex = 5;
            // 
            // btnAmiBrokerForceDBResync
            // 
            this.btnAmiBrokerForceDBResync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAmiBrokerForceDBResync.Image = global::Alvolix.Properties.Resources.database_process1;
            this.btnAmiBrokerForceDBResync.Location = new System.Drawing.Point(8, 337);
            this.btnAmiBrokerForceDBResync.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnAmiBrokerForceDBResync.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAmiBrokerForceDBResync.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmiBrokerForceDBResync.Name = "btnAmiBrokerForceDBResync";
            this.btnAmiBrokerForceDBResync.Size = new System.Drawing.Size(210, 26);
            toolTipTitleItem19.Text = "Reset AmiBroker Symbols";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = resources.GetString("toolTipItem6.Text");
            superToolTip19.Items.Add(toolTipTitleItem19);
            superToolTip19.Items.Add(toolTipItem20);
            this.btnAmiBrokerForceDBResync.SuperTip = superToolTip19;
            this.btnAmiBrokerForceDBResync.TabIndex = 35;
            this.btnAmiBrokerForceDBResync.Text = "Reset AmiBroker Symbols";
            this.btnAmiBrokerForceDBResync.Click += new System.EventHandler(this.btnAmiBrokerForceDBResync_Click);
            // 
            // btnAddAmiBrokerInstallation
            // 
            this.btnAddAmiBrokerInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAmiBrokerInstallation.Image = global::Alvolix.Properties.Resources.database_search;
            this.btnAddAmiBrokerInstallation.Location = new System.Drawing.Point(10, 371);
            this.btnAddAmiBrokerInstallation.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnAddAmiBrokerInstallation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAddAmiBrokerInstallation.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddAmiBrokerInstallation.Name = "btnAddAmiBrokerInstallation";
            this.btnAddAmiBrokerInstallation.Size = new System.Drawing.Size(220, 26);
            toolTipTitleItem21.Text = "Add AmiBroker Location";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "This button allows you add a custom Location for AmiBroker if it is not already " +
                "found above";
            superToolTip21.Items.Add(toolTipTitleItem21);
            superToolTip21.Items.Add(toolTipItem22);
            this.btnAddAmiBrokerInstallation.SuperTip = superToolTip21;
            this.btnAddAmiBrokerInstallation.TabIndex = 34;
            this.btnAddAmiBrokerInstallation.Text = "Add AmiBroker Location";
            this.btnAddAmiBrokerInstallation.Click += new System.EventHandler(this.btnAddAmiBrokerInstallation_Click);
            // 
            // groupControl9
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl9, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl9.Controls.Add(this.htmlEditorAmiBroker);
            this.groupControl9.Location = new System.Drawing.Point(8, 114);
            this.groupControl9.LookAndFeel.SkinName = "Office 2010 Blue";
            this.groupControl9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl9.Margin = new System.Windows.Forms.Padding(4);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(522, 218);
            this.groupControl9.TabIndex = 33;
            // 
            // htmlEditorAmiBroker
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.htmlEditorAmiBroker, DevExpress.Utils.DefaultBoolean.Default);
            this.htmlEditorAmiBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlEditorAmiBroker.BackColor = System.Drawing.SystemColors.Window;
            this.htmlEditorAmiBroker.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
            this.htmlEditorAmiBroker.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htmlEditorAmiBroker.DefaultComposeSettings.Enabled = true;
            this.htmlEditorAmiBroker.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
            this.htmlEditorAmiBroker.DefaultPreamble = onlyconnect.EncodingType.UTF8;
            this.htmlEditorAmiBroker.DocumentEncoding = onlyconnect.EncodingType.WindowsCurrent;
            this.htmlEditorAmiBroker.IsActivationEnabled = false;
            this.htmlEditorAmiBroker.IsActiveContentEnabled = false;
            this.htmlEditorAmiBroker.IsContextMenuEnabled = false;
            this.htmlEditorAmiBroker.Location = new System.Drawing.Point(1, 23);
            this.htmlEditorAmiBroker.Margin = new System.Windows.Forms.Padding(4);
            this.htmlEditorAmiBroker.Name = "htmlEditorAmiBroker";
            this.htmlEditorAmiBroker.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.htmlEditorAmiBroker.SelectionBackColor = System.Drawing.Color.Empty;
            this.htmlEditorAmiBroker.SelectionBullets = false;
            this.htmlEditorAmiBroker.SelectionFont = null;
            this.htmlEditorAmiBroker.SelectionForeColor = System.Drawing.Color.Empty;
            this.htmlEditorAmiBroker.SelectionNumbering = false;
            this.htmlEditorAmiBroker.Size = new System.Drawing.Size(519, 192);
            this.htmlEditorAmiBroker.TabIndex = 24;
            this.htmlEditorAmiBroker.Text = "htmlEditor1";
            this.htmlEditorAmiBroker.ReadyStateChanged += new onlyconnect.ReadyStateChangedHandler(this.HtmlPanelsReadyStateChanged);
            // 
            // bntReinstallAmiBroker
            // 
            this.bntReinstallAmiBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.bntReinstallAmiBroker.Image = global::Alvolix.Properties.Resources.repeat;
            this.bntReinstallAmiBroker.Location = new System.Drawing.Point(227, 337);
            this.bntReinstallAmiBroker.LookAndFeel.SkinName = "Office 2010 Blue";
            this.bntReinstallAmiBroker.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bntReinstallAmiBroker.Margin = new System.Windows.Forms.Padding(4);
            this.bntReinstallAmiBroker.Name = "bntReinstallAmiBroker";
            this.bntReinstallAmiBroker.Size = new System.Drawing.Size(120, 26);
            toolTipTitleItem20.Text = "Refresh";
            toolTipItem21.Appearance.Image = global::Alvolix.Properties.Resources.chart_info1;
            toolTipItem21.Appearance.Options.UseImage = true;
            toolTipItem21.Image = global::Alvolix.Properties.Resources.chart_info1;
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Press to recheck the status of AmiBroker, plugins and databases";
            superToolTip20.Items.Add(toolTipTitleItem20);
            superToolTip20.Items.Add(toolTipItem21);
            this.bntReinstallAmiBroker.SuperTip = superToolTip20;
            this.bntReinstallAmiBroker.TabIndex = 32;
            this.bntReinstallAmiBroker.Text = "Refresh";
            this.bntReinstallAmiBroker.Click += new System.EventHandler(this.bntReinstallAmiBroker_Click);
            // 
            // btnSubToolsReturn
            // 
            this.btnSubToolsReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubToolsReturn.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnSubToolsReturn.Appearance.Options.UseFont = true;
            this.btnSubToolsReturn.Image = global::Alvolix.Properties.Resources.back;
            this.btnSubToolsReturn.Location = new System.Drawing.Point(383, 371);
            this.btnSubToolsReturn.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnSubToolsReturn.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSubToolsReturn.Margin = new System.Windows.Forms.Padding(4);
            this.btnSubToolsReturn.Name = "btnSubToolsReturn";
            this.btnSubToolsReturn.Size = new System.Drawing.Size(124, 50);
            this.btnSubToolsReturn.TabIndex = 30;
            this.btnSubToolsReturn.Text = "Back";
            this.btnSubToolsReturn.Click += new System.EventHandler(this.btnSubToolsReturn_Click);
            // 
            // labelControl88
            // 
            this.labelControl88.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl88.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl88.Location = new System.Drawing.Point(104, 47);
            this.labelControl88.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl88.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl88.Name = "labelControl88";
            this.labelControl88.Size = new System.Drawing.Size(424, 80);
            this.labelControl88.TabIndex = 9;
            this.labelControl88.Text = resources.GetString("labelControl88.Text");
            // 
            // labelControl89
            // 
            this.labelControl89.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl89.Location = new System.Drawing.Point(104, 16);
            this.labelControl89.LookAndFeel.SkinName = "Office 2010 Blue";
            this.labelControl89.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl89.Name = "labelControl89";
            this.labelControl89.Size = new System.Drawing.Size(287, 24);
            this.labelControl89.TabIndex = 8;
            this.labelControl89.Text = "Amibroker Status && Settings";
            // 
            // pictureBox34
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pictureBox34, DevExpress.Utils.DefaultBoolean.Default);
            this.pictureBox34.Image = global::Alvolix.Properties.Resources.chart_info;
            this.pictureBox34.Location = new System.Drawing.Point(11, 16);
            this.pictureBox34.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.Size = new System.Drawing.Size(64, 64);
            this.pictureBox34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox34.TabIndex = 7;
            this.pictureBox34.TabStop = false;
            // 
            // labelProgramName
            // 
            this.labelProgramName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelProgramName.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelProgramName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelProgramName.Location = new System.Drawing.Point(13, 23);
            this.labelProgramName.LookAndFeel.SkinName = "Metropolis";
            this.labelProgramName.Margin = new System.Windows.Forms.Padding(4);
            this.labelProgramName.Name = "labelProgramName";
            this.labelProgramName.Size = new System.Drawing.Size(212, 48);
            this.labelProgramName.TabIndex = 1;
            this.labelProgramName.Text = "SyroLor Data Updater";
            // 
            // tabSettings
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tabSettings, DevExpress.Utils.DefaultBoolean.Default);
            this.tabSettings.ContentImage = global::Alvolix.Properties.Resources.tools;
            this.tabSettings.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabSettings.Controls.Add(this.lblSettMAIN);
            this.tabSettings.Location = new System.Drawing.Point(13, 183);
            this.tabSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(208, 49);
            this.tabSettings.TabIndex = 19;
            this.tabSettings.Click += new System.EventHandler(this.lblSettMAIN_Click);
            // 
            // lblSettMAIN
            // 
            this.lblSettMAIN.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSettMAIN.Location = new System.Drawing.Point(48, 15);
            this.lblSettMAIN.Margin = new System.Windows.Forms.Padding(4);
		}
    }
}
