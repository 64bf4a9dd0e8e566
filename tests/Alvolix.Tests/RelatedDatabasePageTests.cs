using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvolix.Distribution;
using Alvolix.Utils;
using Microsoft.Win32;
using Pelsalia.Tools;
using Xunit;
using static Alvolix.Tests.InformationPageTests;

namespace Alvolix.Tests
{
    /// <summary>
    /// MainForm's Related Databases page and its AmiBroker page, driven through their wired handlers,
    /// with an AmiBroker installation (the AmiBroker stand-in) and the user's user_amibroker.ngdb.
    /// </summary>
    [Collection("AmiBroker")]
    public class RelatedDatabasePageTests
    {
        private static string UserDb { get { return Path.Combine(TestEnv.BasePath, "data", "bin", "user_amibroker.ngdb"); } }

        private static string Report(Control panel)
        {
            return panel.Controls.Find("htmlEditorAmiBroker", true)[0].Controls[0].Text;
        }

        private static string Query(string sql)
        {
            NGDB db = new NGDB(UserDb);
            NGTable t = db.GetTable(sql);
            string value = t.EOF ? null : t.FieldAsString(0);
            t.Close();
            db.Close();
            return value;
        }

        // The AmiBroker entry opens the AmiBroker settings panel with its report: the AmiBroker
        // databases, and no AmiBroker found where this one is installed. Add Location stores its
        // folder and installs the plug-in there; Reset Symbols resets the mappings; Refresh scans
        // again (a plug-in removed from the folder comes back); Back returns to the page.
        [Fact]
        public void AmiBrokerPageShowsTheSettingsPanelAndItsButtonsAct()
        {
            AmiBrokerTests.ResetSync();
            string install = AmiBrokerTests.NewInstallation("6.0.0.6000");
            string workspace = AmiBrokerTests.NewWorkspace(1);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\TJP", false);   // installed where the program does not look
            NGDB db = new NGDB(UserDb);
            db.ExecSQL("INSERT INTO assetmapping (workspaceid, code, clientdb, assetid, assetlastupdated, issuerlastupdated) VALUES (1, 'BHP', 'abtest', 1, 7, 7)");
            db.Close();
            AmiBrokerTools.UpdatePluginInstallations(AmiBrokerTools.SearchType.Simple);   // as the program's start does
            string programFiles = Environment.GetEnvironmentVariable("ProgramFiles");
            Environment.SetEnvironmentVariable("ProgramFiles", install);   // where Add Location's folder dialog starts
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Click(form, "tabRelatedDatabase");
                    Enter(form, "pageOtherDatabases");
                    Assert.Same(Get<TabPage>(form, "pageOtherDatabases"), form.tabcontrolMain.SelectedTab);
                    Assert.True(Get<Control>(form, "picRelDBAmibroker").Visible);

                    Click(form, "picRelDBAmibroker");
                    Enter(form, "pageSubRelatedDBAmibroker");
                    Assert.Same(Get<TabPage>(form, "pageSubRelatedDBAmibroker"), form.tabcontrolMain.SelectedTab);
                    Control panel = Get<TabPage>(form, "pageSubRelatedDBAmibroker").Controls.OfType<UserControl>().Single();
                    Assert.Contains(workspace, Report(panel));
                    Assert.Contains("AmiBroker does not appear to be installed on this computer", Report(panel));

                    Answering(Ok, () => Click(form, "btnAddAmiBrokerInstallation"));
                    Assert.Equal(install, Query("SELECT abexepath FROM abexepaths"));
                    Assert.Contains(AmiBrokerTools.Status, st => st.Installed && st.Folder == NgUtils.IncludeTrailingPathDelimiter(install));
                    Assert.Contains(install, Report(panel));
                    Assert.DoesNotContain("does not appear to be installed", Report(panel));

                    Click(form, "btnAmiBrokerForceDBResync");
                    Assert.Equal("1", Query("SELECT CAST(assetlastupdated AS TEXT) FROM assetmapping"));
                    Assert.Contains("AmiBroker mappings reset", Report(panel));

                    string plugin = Path.Combine(install, "plugins", "PremiumData-AmiBroker.dll");
                    File.Delete(plugin);
                    List<string> notices = Answering(Ok, () => Click(form, "bntReinstallAmiBroker"));
                    Assert.Contains("Searching for additional AmiBroker installations", notices.Single());
                    Assert.True(File.Exists(plugin));
                    Assert.Contains(workspace, Report(panel));

                    ((Button)panel.Controls.Find("btnSubToolsReturn", true)[0]).PerformClick();
                    Assert.Same(Get<TabPage>(form, "pageOtherDatabases"), form.tabcontrolMain.SelectedTab);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramFiles", programFiles);
            }
        }
    }
}
