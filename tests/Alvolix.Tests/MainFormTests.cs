using Alvolix.Flags;
using Xunit;

namespace Alvolix.Tests
{
    public class MainFormTests
    {
        private static string Text(MainForm form, string control)
        {
            return form.Controls.Find(control, true)[0].Text;
        }

        // MainProcess reports a run to the main window through these members: the status line and
        // its fix link, the message line, the progress bars, and the menu tab and page shown.
        [Fact]
        public void WhatMainProcessReportsShowsInTheControls()
        {
            TestEnv.Init();
            using (MainForm form = new MainForm())
            {
                form.SetLabelStatusTop(UpdateStateType.failedCouldNotLogin);
                form.SetLabelSystemMessage("Your account and subscriptions are valid");
                form.SetLabelWarningMessage("<b>Server maintenance</b><br>Updates are late today");
                form.pbUpdate(0, 101);
                form.pbUpdate(0, 40);
                form.ShowSubTab(SubTab.SettingUsername);
                form.SelectTab(form.tabSettings);
                form.tabcontrolMain.SelectedTab = form.pageSettingsLogin;

                Assert.Equal("Login denied! Check your log-in details.", Text(form, "labelStatusTop"));
                Assert.Equal("Click here to check your log-in details", form.labelStatusClickFix.Text);
                Assert.Equal("Server maintenance\nUpdates are late today", Text(form, "lblSystemMessage"));
                Assert.Equal(40, ((DevExpress.XtraEditors.ProgressBarControl)form.Controls.Find("pbCurrent", true)[0]).Position);
                Assert.Equal("Log-in Details", Text(form, "lblSubSettings"));
                Assert.Same(form.pageSettingsLogin, form.tabcontrolMain.SelectedTab);

                // A cleared warning gives the line back to the system message; the window's start
                // view is the Update page.
                form.SetLabelWarningMessage("");
                form.SelectMainTab();
                Assert.Equal("Your account and subscriptions are valid", Text(form, "lblSystemMessage"));
                Assert.Same(form.pageUpdate, form.tabcontrolMain.SelectedTab);
            }
        }
    }
}
