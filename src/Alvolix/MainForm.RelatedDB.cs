using System;
using System.Windows.Forms;
using ELVONIA_Third_Party_Core;
using ElvoniaThirdPartyAmibroker.UserForms;

namespace Alvolix
{
    /// <summary>
    /// The Related Databases menu tab, its AmiBroker page and the Tools tab. The AmiBroker page shows
    /// the AmiBroker settings panel of the third-party part (ELVONIAThirdPartyControl.ThirdPartFormByType)
    /// in place of the designer's own copy of that panel (panelControl24); the copy's buttons pass
    /// their clicks on to the panel's buttons of the same name.
    /// </summary>
    public partial class MainForm : Form
    {
        private UserFormThirdPartyAmiBroker amiBrokerPanel;

        #region Related Databases page

        private void tabRelatedDatabase_Click(object sender, EventArgs e)
        {
            ShowRelatedDatabases();
        }

        /// <summary>
        /// Also where the AmiBroker panel's Back button (ELVONIAThirdPartyControl.DoBackButton1..3) leads.
        /// </summary>
        private void ShowRelatedDatabases()
        {
            SelectTab(this.tabRelatedDatabase);
            this.tabcontrolMain.SelectedTab = this.pageOtherDatabases;
        }

        /// <summary>
        /// The AmiBroker entry, offered (pageOtherDatabases_Enter) only where related databases and
        /// AmiBroker are allowed.
        /// </summary>
        private void picAmibroker_Click(object sender, EventArgs e)
        {
            if (!ELVONIAThirdPartyControl.IsThirdPartyAllowed() || !ELVONIAThirdPartyControl.IsThirdPartyAvaliableByType(ThirdPartySources.AmiBroker))
            {
                return;
            }
            AmiBrokerPanel();
            ShowSubTab(SubTab.AmibrokerStatus);
            SelectTab(this.tabRelatedDatabase);
            this.tabcontrolMain.SelectedTab = this.pageSubRelatedDBAmibroker;
        }

        /// <summary>
        /// The panel put on the AmiBroker page the first time it is needed; its Back button returns
        /// to the Related Databases page while this window lives.
        /// </summary>
        private UserFormThirdPartyAmiBroker AmiBrokerPanel()
        {
            if (this.amiBrokerPanel == null)
            {
                this.amiBrokerPanel = (UserFormThirdPartyAmiBroker)ELVONIAThirdPartyControl.ThirdPartFormByType(ThirdPartySources.AmiBroker);
                this.amiBrokerPanel.Dock = DockStyle.Fill;
                this.panelControl24.Visible = false;
                this.pageSubRelatedDBAmibroker.Controls.Add(this.amiBrokerPanel);
                ELVONIAThirdPartyControl.CallbackToMainAssembly_BackButtonEvent back = ShowRelatedDatabases;
                ELVONIAThirdPartyControl.DoBackButton1 += back;
                ELVONIAThirdPartyControl.DoBackButton2 += back;
                ELVONIAThirdPartyControl.DoBackButton3 += back;
                this.Disposed += delegate
                {
                    ELVONIAThirdPartyControl.DoBackButton1 -= back;
                    ELVONIAThirdPartyControl.DoBackButton2 -= back;
                    ELVONIAThirdPartyControl.DoBackButton3 -= back;
                };
            }
            return this.amiBrokerPanel;
        }

        /// <summary>
        /// The panel's report of the AmiBroker databases and installations, fresh on each visit.
        /// </summary>
        private void pageSubToolsAmibroker_Enter(object sender, EventArgs e)
        {
            AmiBrokerPanel().UpdateGUI();
        }

        private void btnAmiBrokerForceDBResync_Click(object sender, EventArgs e)
        {
            ClickAmiBrokerPanelButton(sender);
        }

        private void btnAddAmiBrokerInstallation_Click(object sender, EventArgs e)
        {
            ClickAmiBrokerPanelButton(sender);
        }

        private void bntReinstallAmiBroker_Click(object sender, EventArgs e)
        {
            ClickAmiBrokerPanelButton(sender);
        }

        private void ClickAmiBrokerPanelButton(object sender)
        {
            ((Button)AmiBrokerPanel().Controls.Find(((Control)sender).Name, true)[0]).PerformClick();
        }

        private void btnSubToolsReturn_Click(object sender, EventArgs e)
        {
            ShowRelatedDatabases();
        }

        #endregion

        #region Tools page

        private void lblTools_Click(object sender, EventArgs e)
        {
            SelectTab(this.tabTools);
            this.tabcontrolMain.SelectedTab = this.pageTools;
        }

        /// <summary>
        /// Nothing to prepare: the page's two items (Calculators, Continuous Contracts) have no
        /// handlers and show no settings.
        /// </summary>
        private void pageTools_Enter(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
