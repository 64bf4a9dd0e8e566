using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Alvolix.Tests
{
    public class StartTests
    {
        // The switches the program writes for its restarts and its Run-key entry.
        [Fact]
        public void SwitchesBecomeMainProcessArguments()
        {
            bool startUpdate;
            Assert.Equal(WindowStartStateType.Maximised, Startup.ParseSwitches(new[] { "STARTUPDATE", "ONUPGRADE=MAXIMISED" }, out startUpdate));
            Assert.True(startUpdate);
            Assert.Equal(WindowStartStateType.Minimised, Startup.ParseSwitches(new[] { "ONUPGRADE=MINIMISED" }, out startUpdate));
            Assert.False(startUpdate);
            Assert.Equal(WindowStartStateType.ObeyUserSetting, Startup.ParseSwitches(new[] { "ONWINDOWSSTART" }, out startUpdate));
            Assert.Equal(WindowStartStateType.NoneSpecified, Startup.ParseSwitches(new string[0], out startUpdate));
        }

        internal static T Field<T>(MainProcess mp, string name)
        {
            return (T)typeof(MainProcess).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mp);
        }

        // The tray icon and the main window go with the MainProcess, so none is left behind for the next test.
        internal static void Close(MainProcess mp)
        {
            foreach (string f in new[] { "m_notifyicon", "mform" })
                if (Field<System.ComponentModel.Component>(mp, f) != null)
                    Field<System.ComponentModel.Component>(mp, f).Dispose();
            mp.Dispose();
        }

        // Main's MainProcess, started minimised in manual mode after an update that found no
        // subscription: it keeps its Run-key entry, the main window opens on that update's end state, the
        // tray menu shows and hides the main window and pauses the automatic checks, and a left
        // click on the tray icon shows the main window again. (Exit ends the test host's message
        // loops, so it is not clicked here.)
        [Fact]
        public void StartKeepsTheSettingsAndTheTrayMenuActs()
        {
            TestEnv.Init();
            ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
            ElvoniaRegFuncs.WriteElvoniaTradApps("RunOnStartup", true);
            ElvoniaRegFuncs.WriteElvoniaTradApps("CurrentState", (int)Flags.UpdateStateType.failedNoSubscription);
            MainProcess mp = new MainProcess(false, WindowStartStateType.Minimised, false);
            try
            {
                Assert.Equal(G.Cfg.BinPth + "Alvolix.exe ONWINDOWSSTART", Utils.NgRegUtils.readRegValue(Microsoft.Win32.Registry.CurrentUser,
                    @"Software\Microsoft\Windows\CurrentVersion\Run", "ElvoniaStartup" + Utils.GlobalProcs.ElvoniaFlavorName, ""));
                MenuItem[] items = new MenuItem[Field<ContextMenu>(mp, "m_menu").MenuItems.Count];
                Field<ContextMenu>(mp, "m_menu").MenuItems.CopyTo(items, 0);
                MenuItem show = System.Array.Find(items, m => m.Text == "Show Main Window");
                MenuItem hide = System.Array.Find(items, m => m.Text == "Hide");
                MenuItem pause = System.Array.Find(items, m => m.Text == "Pause Automatic Checks");
                Assert.NotNull(System.Array.Find(items, m => m.Text == "Exit"));

                show.PerformClick();
                MainForm mform = Field<MainForm>(mp, "mform");
                Assert.True(mform.Visible);
                Application.DoEvents();
                Assert.Equal("No valid subscription found", InformationPageTests.Get<Control>(mform, "labelStatusTop").Text);
                hide.PerformClick();
                Assert.False(mform.Visible);
                pause.PerformClick();
                Assert.True(pause.Checked);

                // The left button let go on the icon, as Mono's tray window hands it on: Click
                // with plain EventArgs, then MouseClick.
                NotifyIcon icon = Field<NotifyIcon>(mp, "m_notifyicon");
                typeof(NotifyIcon).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.True(mform.Visible);
                Assert.True(pause.Checked);
                Assert.Same(icon, Field<NotifyIcon>(mp, "m_notifyicon"));
            }
            finally
            {
                Close(mp);
            }
        }

        // A new, empty data folder chosen in the dialog MainProcess shows when the data folder
        // cannot be read is used at the next start: Start lists its databases (none yet) and asks
        // for no folder again.
        [Fact]
        public void ANewEmptyDataFolderIsUsedAtTheNextStart()
        {
            TestEnv.Init();
            object dataPath = ElvoniaRegFuncs.ReadElvoniaTradApps("DataPath", "");
            string folder = Path.Combine(TestEnv.BasePath, "emptydata");
            Directory.CreateDirectory(folder);
            ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
            ConfigELVONIA cfg = G.Cfg;
            MainProcess mp = null;
            try
            {
                InformationPageTests.Answering(f => f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick(), delegate
                {
                    Forms.FormBrowseForDB frm = new Forms.FormBrowseForDB(true);
                    frm.Controls.OfType<TextBox>().Single().Text = folder;
                    frm.ShowDialog();
                });
                G.Cfg = null;
                Assert.Empty(InformationPageTests.Answering(f => f.DialogResult = DialogResult.Cancel,
                    () => mp = new MainProcess(false, WindowStartStateType.Minimised, false)).Where(t => t.Contains("Please choose the data folder")));
                Assert.StartsWith(folder, G.Cfg.DataPth);
                Assert.NotNull(Field<NotifyIcon>(mp, "m_notifyicon"));
            }
            finally
            {
                if (mp != null)
                {
                    if (Field<System.Timers.Timer>(mp, "timerFormRestart") != null)
                        Field<System.Timers.Timer>(mp, "timerFormRestart").Stop();
                    Close(mp);
                }
                ElvoniaRegFuncs.WriteElvoniaTradApps("DataPath", dataPath);
                G.Cfg = cfg;
            }
        }
    }
}
