/*
 * A Windows Forms user control that shows AmiBroker status as HTML and lets the user reset symbol
 * mappings, rescan installations or add an installation folder. Each button calls a static
 * AmiBrokerTools method, and then UpdateGUI or a fixed message refreshes the HTML editor through
 * SetHtmlPanel. UpdateGUI builds its report from AmiBroker.Status and raises
 * DoCallbackToMainAssembly_UpdateGUI before loading it. UpdateGUI and SetHtmlPanel each marshal
 * themselves onto the UI thread with Invoke when called from another thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Alvolix;
using Alvolix.Utils.MessageBoxExLib;
using AmiBroker = Alvolix.Distribution.AmiBrokerTools;

namespace ElvoniaThirdPartyAmibroker.UserForms
{
    public partial class UserFormThirdPartyAmiBroker : UserControl
    {
        #region Events etc.

        /// <summary>
        /// Matches UpdateGUI's signature so UpdateGUI can be passed to Invoke.
        /// </summary>
        public delegate void GenericEmptyHandler();

        public delegate void CallbackToMainAssembly_UpdateGUIEvent();
        /// <summary>
        /// Raised on every UpdateGUI pass, on the UI thread, before the panel is reloaded; it is
        /// skipped when no handler is attached.
        /// </summary>
        public event CallbackToMainAssembly_UpdateGUIEvent DoCallbackToMainAssembly_UpdateGUI;


        #endregion Events etc.


        public UserFormThirdPartyAmiBroker()
        {
            InitializeComponent();
        }

        private void btnAmiBrokerForceDBResync_Click(object sender, EventArgs e)
        {
            // The panel shows a fixed instruction afterwards rather than a rebuilt status report.
            AmiBroker.ResetABMappings();
            var report = "AmiBroker mappings reset - go to the Update tab and click the Synchronize button";
            SetHtmlPanel(htmlEditorAmiBroker, report, 0);
        }

        /// <summary>
        /// Off the UI thread, it re-calls itself through a blocking Invoke with the same arguments,
        /// so the delegate type must keep this signature. The tag is stored on the editor, and
        /// every caller here passes 0.
        /// </summary>
        private void SetHtmlPanel(onlyconnect.HtmlEditor panel, string data, int tag)
        {
            if (panel.InvokeRequired)
            {
                WebPageLoadClass.SetHtmlPanelCallback d = SetHtmlPanel;
                Invoke(d, new object[] { panel, data, tag });
            }
            else
            {
                panel.Tag = tag;
                panel.LoadDocument(data);
            }
        }

        private void bntReinstallAmiBroker_Click(object sender, EventArgs e)
        {
            // The notice is shown before the scan starts, with a 3000 timeout.
            NorMsgBoxEx.Show("Searching for additional AmiBroker installations", "Searching...", MessageBoxButtons.OK, MessageBoxExIcon.Information, 3000, TimeoutResult.Default, true);
            // A rescan refreshes AmiBroker.Status, which UpdateGUI then reads.
            AmiBroker.UpdatePluginInstallations(AmiBroker.SearchType.Scan);
            UpdateGUI();
        }

        public void UpdateGUI()
        {
            // The return after Invoke makes the body run only once, on the UI thread.
            if (InvokeRequired)
            {
                GenericEmptyHandler d = UpdateGUI;
                Invoke(d);
                return;
            }

            string report;
            // A null Status gives a one-line message instead of the table.
            if (AmiBroker.Status != null)
                report = getAmiBrokerStatusInfo(true);
            else
                report = "No AmiBroker Plug-in could be found";

            if (DoCallbackToMainAssembly_UpdateGUI != null)
                DoCallbackToMainAssembly_UpdateGUI();

            SetHtmlPanel(htmlEditorAmiBroker, report, 0);

        }

        /// <summary>
        /// Builds the report by concatenation. The inHtml flag only switches line breaks and colour
        /// spans. With false they become "\n" and empty strings, while the headings and table stay
        /// HTML.
        /// </summary>
        private string getAmiBrokerStatusInfo(bool inHtml)
        {
            var report = "";
            var _newLine = "\n";
            var _redText = "";
            var _greenText = "";
            var _eSpanHTML = "";

            if (inHtml)
            {
                _newLine = "</br>";
                _redText = "<span style=\"color:red\">";
                _greenText = "<span style=\"color:green\">";
                _eSpanHTML = "</span>";
            }

            // An exception here ends the report silently with whatever text was appended before
            // it.
            try
            {
                report = report + "<center><b>AmiBroker Databases</b></center>";
                report = report + AmiBroker.ReportWorkspaces(inHtml);
                report = report + "<center><b>AmiBroker Programs</b></center>";
                report = report + _newLine;

                // An empty list prompts the user to add a location instead of drawing the table.
                if (AmiBroker.Status.Count > 0)
                {
                    report = report + "<table border=1 cellspacing=1 cellpadding=2 style=\"border-collapse: collapse\"><tr bgcolor=#CCCCCC><td>Location</td><td>Version</td><td>Compatibility</td><td>Data Plug-in Version</td><td>AFL Plug-in Version</td></tr>";
                    foreach (Alvolix.PluginStatus theInstall in AmiBroker.Status)
                    {
                        report = report + "<tr>";
                        report = report + "<td>" + theInstall.Folder + "</td>";
                        // For example, version 5.50 with arch 64 renders as "5.50 64bit".
                        report = report + "<td>" + theInstall.AmiBrokerVersion + " " + theInstall.AmiBrokerArch + "bit</td>";
                        // Installed chooses a green O.K. or a red Error in the Compatibility
                        // column.
                        if (theInstall.Installed)
                            report = report + "<td>" + _greenText + " O.K." + _eSpanHTML + "</td>";
                        else
                            report = report + "<td>" + _redText + " Error" + _eSpanHTML + "</td>";
                        report = report + "<td>" + theInstall.Version + "</td>";
                        report = report + "<td>" + theInstall.AFLVersion + "</td></tr>";
                    }
                    report = report + "</table>";
                }
                else
                {
                    report = report + _newLine + "AmiBroker does not appear to be installed on this computer, or is installed into a non-standard location and cannot be found.  " + _redText + "Click the Add AmiBroker Location button below." + _eSpanHTML;
                }
            }
            catch
            {
            }
            return report;
        }

        private void btnAddAmiBrokerInstallation_Click(object sender, EventArgs e)
        {
            folderBrowserDialogGeneral.RootFolder = Environment.SpecialFolder.MyComputer;
			// The browser opens at the ProgramFiles folder under My Computer.
			folderBrowserDialogGeneral.SelectedPath = Environment.GetEnvironmentVariable("ProgramFiles");
			folderBrowserDialogGeneral.Description = "Browse to the root folder of the AmiBroker installation you wish to install";
            if (folderBrowserDialogGeneral.ShowDialog() == DialogResult.OK)
            {
                var folderName = folderBrowserDialogGeneral.SelectedPath;
                // The folder is accepted only if broker.exe sits directly inside it.
                if (File.Exists(folderName + "\\broker.exe"))
                {
					// The path is stored first so the following scan includes the new folder, and
					// then the view is refreshed.
					AmiBroker.StoreABExePath(folderName);	
					AmiBroker.UpdatePluginInstallations(AmiBroker.SearchType.Scan);
					UpdateGUI();
                }
                else
                {
					NorMsgBoxEx.Show("The AmiBroker program (Broker.exe) could not be found in " + folderName, "AmiBroker not found", MessageBoxButtons.OK, MessageBoxExIcon.Asterisk, 10000, TimeoutResult.Default, true);
                }
            }
        }
    }
}
