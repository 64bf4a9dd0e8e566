/*
 * Drives MainForm's settings pages the way a user would: controls are found by their designer
 * names, clicked through the protected Control.OnClick, or given new values directly. The tests
 * then check that the wired handlers saved each setting where the program reads it: the registry,
 * G.Cfg, or what a new ELVONIAHttp picks up. Each test writes the stored values before the form is
 * built, so it can also check what the page first shows. Two tests show the form so their controls
 * get handles; the rest work on a form that is never shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Alvolix.Utils;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace Alvolix.Tests
{
    /// <summary>
    /// Each settings page through MainForm's wired handlers: a change is saved where the program
    /// reads it at its next start, and the page shows the stored value when it opens.
    /// </summary>
    public class SettingsPageTests
    {
        private static T Find<T>(MainForm form, string name) where T : Control
        {
            // Searches every nested control; indexing [0] throws if no control has that name, and
            // the cast throws if its type differs.
            return (T)form.Controls.Find(name, true)[0];
        }

        // A click as the user gives it: the control raises Click and the wired handler runs.
        private static void Click(MainForm form, string name)
        {
            // OnClick is protected, so it is reached through reflection; it raises Click just as a
            // mouse click does, so MainForm's wired handlers run.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(form, name), new object[] { EventArgs.Empty });
        }

        private static object Reg(string item, object defVal)
        {
            // Several tests pass a default opposite to the expected value, so a setting that was
            // never written fails the assert.
            return ElvoniaRegFuncs.ReadElvoniaTradApps(item, defVal);
        }

        [Fact]
        public void MenuTabsOpenTheUpdateAndSettingsPages()
        {
            TestEnv.Init();
            // With SyncSetting 2 stored, the update page's mode label must read Automatic.
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 2);
            using (MainForm form = new MainForm())
            {
                // labelControl36 opens the start-up page, simpleButton3 returns to the main
                // settings page and hides the sub-tab strip, and lblUpdate opens the update page.
                Click(form, "labelControl36");
                Assert.Same(Find<TabPage>(form, "pageSettingProgRun"), form.tabcontrolMain.SelectedTab);
                Assert.Equal("Program Start-up", Find<Control>(form, "lblSubSettings").Text);
                Click(form, "simpleButton3");
                Assert.Same(Find<TabPage>(form, "pageSettingMain"), form.tabcontrolMain.SelectedTab);
                Assert.False(Find<Control>(form, "subTabSettings").Visible);
                Click(form, "lblUpdate");
                Assert.Same(form.pageUpdate, form.tabcontrolMain.SelectedTab);
                Assert.Equal("Automatic", Find<Control>(form, "lblUpdateMode").Text);
            }
        }

        [Fact]
        public void UpdateModeTimeoutAndServerAreSaved()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
            ElvoniaRegFuncs.WriteElvoniaTradApps("UserDefinedSyncTime", DateTime.Today.AddHours(7));
            using (MainForm form = new MainForm())
            {
                int determined = 0;
                form.DoDetermineNextUpdateTime += delegate { determined++; };
                // labelControl34 opens the update settings page. It shows stored mode 0 and 07:00,
                // with the time edit disabled in that mode.
                Click(form, "labelControl34");
                RadioGroup choice = Find<RadioGroup>(form, "radioGroupUpdateChoice");
                TimeEdit time = Find<TimeEdit>(form, "timeEditSingleUpdateTime");
                Assert.Equal(0, choice.EditValue);
                Assert.Equal(TimeSpan.FromHours(7), time.Value.TimeOfDay);
                Assert.False(time.Enabled);

                // Radio index 2 is stored as SyncSetting 1, so index and stored value differ. The
                // timeout of 40 reads back as 40000 from a new ELVONIAHttp.
                choice.SelectedIndex = 2;
                time.EditValue = DateTime.Today.AddHours(6.5);
                Find<SpinEdit>(form, "edtTimeOut").EditValue = 40;
                Assert.Equal(1, Convert.ToInt32(Reg("SyncSetting", 0)));
                Assert.Equal(TimeSpan.FromHours(6.5), ElvoniaRegFuncs.ReadElvoniaTradApps("UserDefinedSyncTime", DateTime.MinValue).TimeOfDay);
                Assert.Equal(40000, new ELVONIAHttp().Timeout);
                // DoDetermineNextUpdateTime fires twice over the three changes above.
                Assert.Equal(2, determined);
                Assert.True(time.Enabled);
                Assert.False(Find<Control>(form, "groupControl3").Enabled);

                // Picking server 3 unchecks the default, sets server 3 both for new ELVONIAHttp
                // instances and in G.Cfg, and turns random cascade off. Going back to the default
                // gives server 0 with random cascade on.
                Find<CheckEdit>(form, "rdoServer3").Checked = true;
                Assert.False(Find<CheckEdit>(form, "rdoServerDefault").Checked);
                Assert.Equal(3, new ELVONIAHttp().CurrentSvrNr);
                Assert.Equal(3, G.Cfg.UserSelectedServerNr);
                Assert.False(G.Cfg.RandomCascadeOrder);
                Find<CheckEdit>(form, "rdoServerDefault").Checked = true;
                Assert.Equal(0, new ELVONIAHttp().CurrentSvrNr);
                Assert.True(G.Cfg.RandomCascadeOrder);
            }
        }

        // The window on screen: the page shows the stored choice, and opening it (its combos made
        // then) writes nothing over it.
        [Fact]
        public void PerformanceSettingsAreShownAndSaved()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("ThreadPriority", 3);
            ElvoniaRegFuncs.WriteElvoniaTradApps("SegmentedType", 1);
            using (MainForm form = new MainForm())
            {
                // Shown so the combos get handles.
                form.Show();
                // pictureBox11 opens the performance page; DoEvents lets messages queued by
                // opening it run before the checks.
                Click(form, "pictureBox11");
                Application.DoEvents();
                ComboBoxEdit cpu = Find<ComboBoxEdit>(form, "cboThreadUsage");
                ComboBoxEdit type = Find<ComboBoxEdit>(form, "cboSegmentedDownloadType");
                Assert.True(cpu.IsHandleCreated);
                // Stored ThreadPriority 3 shows as Above Average and SegmentedType 1 as Single;
                // the registry asserts after it prove that opening the page wrote nothing over
                // them.
                Assert.Equal("Above Average", cpu.EditValue);
                Assert.Equal("Single", type.EditValue);
                Assert.Equal(3, Convert.ToInt32(Reg("ThreadPriority", 0)));
                Assert.Equal(1, Convert.ToInt32(Reg("SegmentedType", 0)));

                // Combo index 1 saves ThreadPriority.BelowNormal as an int; index 0 of the type
                // combo saves 0.
                cpu.SelectedIndex = 1;
                type.SelectedIndex = 0;
                Assert.Equal((int)System.Threading.ThreadPriority.BelowNormal, Convert.ToInt32(Reg("ThreadPriority", 2)));
                Assert.Equal(0, Convert.ToInt32(Reg("SegmentedType", 1)));
            }
        }

        [Fact]
        public void ProgramStartUpSettingsAreSaved()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("RunOnStartup", false);
            ElvoniaRegFuncs.WriteElvoniaTradApps("ShowWindowTypeOnStartup", 2);
            ElvoniaRegFuncs.WriteElvoniaTradApps("MiniTrayTop", 300);
            ElvoniaRegFuncs.WriteElvoniaTradApps("MiniTrayLeft", 400);
            // The Windows Run key; the entry's value name is built from the flavor name.
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            string entry = "ElvoniaStartup" + GlobalProcs.ElvoniaFlavorName;
            using (MainForm form = new MainForm())
            {
                // pictureBox13 opens the start-up page; stored ShowWindowTypeOnStartup 2 shows as
                // radio value 1.
                Click(form, "pictureBox13");
                CheckEdit onStart = Find<CheckEdit>(form, "chkRunOnWindowsStart");
                RadioGroup show = Find<RadioGroup>(form, "rdoShowWindowType");
                Assert.False(onStart.Checked);
                Assert.Equal(1, show.EditValue);

                // The first click stores RunOnStartup true and adds a Run entry whose command ends
                // in the exe path plus ONWINDOWSSTART; the second click removes both.
                Click(form, "chkRunOnWindowsStart");
                Assert.True(Convert.ToBoolean(Reg("RunOnStartup", false)));
                Assert.EndsWith(".exe ONWINDOWSSTART", (string)NgRegUtils.readRegValue(Registry.CurrentUser, run, entry, ""));
                Click(form, "chkRunOnWindowsStart");
                Assert.False(Convert.ToBoolean(Reg("RunOnStartup", true)));
                Assert.False(NgRegUtils.existsRegValue(Registry.CurrentUser, run, entry));

                // Radio index 0 is stored as 1, so here too the index and the stored value differ.
                show.SelectedIndex = 0;
                Assert.Equal(1, Convert.ToInt32(Reg("ShowWindowTypeOnStartup", 0)));
                // After the reset, both mini tray coordinates read back as the default passed in.
                Click(form, "btnResetMiniTrayWindow");
                Assert.Equal("none", Reg("MiniTrayTop", "none"));
                Assert.Equal("none", Reg("MiniTrayLeft", "none"));
            }
        }

        // The window on screen: an edit shows Save and the warning inside their group; focus
        // coming back to the page keeps what is being typed; a blank field saves nothing.
        [Fact]
        public void LogInDetailsAreSavedAndBlankOnesRefused()
        {
            TestEnv.Init();
            // The log-in page must show these stored values, with the password decoded and masked.
            G.Cfg.UserName = "stored user";
            G.Cfg.Password = NgUtils.EnDeCode("stored pw");
            using (MainForm form = new MainForm())
            {
                form.Show();
                // pictureBox14 opens the log-in page.
                Click(form, "pictureBox14");
                TextEdit user = Find<TextEdit>(form, "txtUsername");
                TextEdit pw = Find<TextEdit>(form, "txtPassword1");
                Control group = Find<Control>(form, "groupControl7");
                Control save = Find<Control>(form, "btnPasswordSave");
                Control warning = Find<Control>(form, "lblPasswordWarning");
                Assert.Equal("stored user", user.Text);
                Assert.Equal("stored pw", pw.Text);
                Assert.Equal('*', pw.Properties.PasswordChar);
                Assert.False(save.Visible);

                // Any edit shows Save and the warning. A blank password keeps Save disabled, and a
                // click on it anyway leaves the stored user name unchanged.
                user.Text = "new user";
                pw.Text = "";
                Assert.True(save.Visible);
                Assert.True(warning.Visible);
                Assert.False(save.Enabled);
                Assert.True(group.ClientRectangle.Contains(save.Bounds));
                Assert.True(group.ClientRectangle.Contains(warning.Bounds));
                Click(form, "btnPasswordSave");
                Assert.Equal("stored user", G.Cfg.UserName);

                pw.Text = "new";
                // Raises OnEnter on the page, as when focus returns to it; the typed text must
                // stay rather than being reloaded from G.Cfg.
                typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<TabPage>(form, "pageSettingsLogin"), new object[] { EventArgs.Empty });
                Assert.Equal("new user", user.Text);
                Assert.Equal("new", pw.Text);
                pw.Text = "new pw";
                Assert.True(save.Enabled);
                Assert.False(warning.Visible);
                Click(form, "btnPasswordSave");
                // A new ConfigELVONIA shows whether the save reached storage; its password comes
                // back encoded.
                ConfigELVONIA reloaded = new ConfigELVONIA(null);
                Assert.Equal("new user", reloaded.UserName);
                Assert.Equal("new pw", NgUtils.EnDeCode(reloaded.Password));
            }
        }

        [Fact]
        public void ProxySettingsAreSaved()
        {
            TestEnv.Init();
            // Stored PreConfig access shows as radio value 1, with the manual proxy address shown
            // but disabled.
            G.Http.AccessType = AccessTypes.PreConfig;
            G.Http.ProxyServerURI = "http://stored.proxy";
            using (MainForm form = new MainForm())
            {
                Click(form, "labelControl66");
                RadioGroup select = Find<RadioGroup>(form, "rdogrpProxySelect");
                Assert.Equal(1, select.EditValue);
                Assert.Equal("http://stored.proxy", Find<Control>(form, "txtManualProxyURI").Text);
                Assert.False(Find<Control>(form, "txtManualProxyURI").Enabled);

                // Index 2 selects a manual proxy. Each field is saved as soon as it is edited,
                // since a new ELVONIAHttp reads all of them back without any save click.
                select.SelectedIndex = 2;
                Find<Control>(form, "txtManualProxyURI").Text = "http://10.0.0.1";
                Find<SpinEdit>(form, "edtManualProxyPort").EditValue = 3128;
                Find<Control>(form, "txtManualProxyUsername").Text = "pu";
                Find<Control>(form, "txtManualProxyPassword").Text = "pp";
                Find<Control>(form, "txtManualProxyDomain").Text = "pd";
                ELVONIAHttp http = new ELVONIAHttp();
                Assert.Equal(AccessTypes.Proxy, http.AccessType);
                Assert.Equal("http://10.0.0.1", http.ProxyServerURI);
                Assert.Equal(3128, http.ProxyPort);
                Assert.Equal("pu", http.ProxyUsername);
                Assert.Equal("pp", http.ProxyPassword);
                Assert.Equal("pd", http.ProxyDomain);

                // Index 0 goes back to direct access.
                select.SelectedIndex = 0;
                Assert.Equal(AccessTypes.Direct, new ELVONIAHttp().AccessType);
            }
        }

        [Fact]
        public void BalloonAndTrayAnimationSettingsAreSaved()
        {
            TestEnv.Init();
            // All four settings are stored false first, so each click below is expected to turn
            // one to true.
            foreach (string item in new[] { "PopUpBalloonShowOnError", "PopUpBalloonShowOnDBUpdate", "PopUpBalloonShowOnProgUpdate", "AnimateTrayIcon" })
            {
                ElvoniaRegFuncs.WriteElvoniaTradApps(item, false);
            }
            using (MainForm form = new MainForm())
            {
                // From the window's first showing the tray animation follows the stored setting.
                typeof(MainForm).GetMethod("MainForm_Shown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.False(form.GetAnimateTrayIconState());
                // labelControl40 opens the notification page.
                Click(form, "labelControl40");
                Assert.False(Find<CheckEdit>(form, "chkPopBalloonOnDBUpdate").Checked);

                // Each click checks one box and saves it; the setting no click touched stays
                // false.
                Click(form, "chkPopBalloonOnError");
                Click(form, "chkAnimateTrayIcon");
                Assert.True(Convert.ToBoolean(Reg("PopUpBalloonShowOnError", false)));
                Assert.True(Convert.ToBoolean(Reg("AnimateTrayIcon", false)));
                Assert.False(Convert.ToBoolean(Reg("PopUpBalloonShowOnDBUpdate", true)));
            }
        }
    }
}
