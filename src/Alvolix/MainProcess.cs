/*
 * Runs a tray-resident updater as the application's context: the constructor hooks process,
 * session and power events and then calls Start, which reads persisted settings, builds the tray
 * icon, menu and timers, and may open the full window (mform) or the mini tray window (trayform).
 * An update runs as a chain of worker threads (logon, upgrade check, database download or
 * distribution, optional third-party sync, then logoff). Each worker reports back through
 * ngCallbackProc, which moves CurrentState forward via SetCurrentState and starts the next step.
 * CleanUp resets the run flags and DetermineNextUpdateTime picks the next due time, which
 * timerNextUpdateDisplay checks once a minute. Every exit path funnels into CleanUpBeforeClose,
 * which runs once and saves window, state and server settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Pelsalia.Tools;
using Alvolix.Flags;
using Alvolix.Utils;
using Alvolix.Distribution;
using Ngx = Alvolix.Utils;
using Alvolix.Utils.MessageBoxExLib;
using Alvolix.Forms;
using PopupStatus;
using Alvolix.Classes;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Timers;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using System.Globalization;


namespace Alvolix
{
    /// <summary>
    /// Both windows are created lazily and either may be null at any time, so almost every member
    /// checks mform and trayform before using them. The flags currentlyDoingUpdate,
    /// currentlyDoingThirdPartySync and Updating, together with the thread fields, are the shared
    /// state that stops two runs from overlapping.
    /// </summary>
    public class MainProcess : ApplicationContext
    {

        #region Initialisation

        /// <summary>
        /// Win32 handle value that addresses every top-level window; mform_PostNotifyMessage sends
        /// the registered message to it so any listening process sees the result code.
        /// </summary>
        private const int HWND_BROADCAST=0xffff;

        [DllImport("user32")]
        private static extern bool PostMessage(int hwnd, 
                uint msg,int wparam,int lparam);

        /// <summary>
        /// Used for the broadcast because it returns without waiting for windows owned by other
        /// threads to process the message, so a slow listener cannot stall this process.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SendNotifyMessage(IntPtr hWnd, uint msg, int wParam,int lParam);  

        /// <summary>
        /// Returns the same message ID in every process that registers the same string in the
        /// session; Start stores it in ELVONIAMessageID.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Called from ShowELVONIA with command 4 so the main window becomes visible without taking
        /// focus from the user's current window.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// OK and FAILED are never reassigned; they act as named true and false arguments for
        /// DetermineNextUpdateTime, where status == FAILED selects the retry back-off path.
        /// </summary>
        bool OK = true;

        /// <summary>
        /// Read from the registry in Start, then refreshed from mform on every animation tick while
        /// the main window exists.
        /// </summary>
        bool animateTrayIcon = true;
        /// <summary>
        /// Persisted as "Hidden" by CleanUpBeforeClose and read back in Start and ShowELVONIA;
        /// SetupFormState keeps a newly built window out of sight and out of the taskbar while it
        /// is true.
        /// </summary>
        bool hidden = false;
        /// <summary>
        /// When Start runs under ObeyUserSetting it sets createNotificationLater, and
        /// timerNextUpdateDisplay then recreates the tray icon on its second one-minute tick,
        /// counting with createNotifyCount.
        /// </summary>
        private int createNotifyCount;
        private bool createNotificationLater;
        /// <summary>
        /// Caption of the most recent edition flagged JustUpdated. It keeps its last value between
        /// ticks, so the tray form goes on showing it after the flag has cleared.
        /// </summary>
        string lastedition = "";
        bool pChecks = false;
        /// <summary>
        /// Window size, position and state. Loaded from the registry in Start with a minimum of 910
        /// by 750, refreshed on move and resize once loaded is set, and written back by
        /// CleanUpBeforeClose.
        /// </summary>
        FormDetails elvoniaFormDetails;
        /// <summary>
        /// MainForm_FormClosing cancels a close and only hides the window unless this is true. It
        /// is set by CleanUpBeforeClose, and for task-manager, shutdown and Application.Exit
        /// closes.
        /// </summary>
        public bool forcedClosedown = false;
        bool FAILED = false;
        /// <summary>
        /// Counts 0 to 7 in timerAnimateGraphics_Tick; the tray icon image changes only at 3 and 7.
        /// </summary>
        int trayIconFrame=0;

        /// <summary>
        /// Set by DistributionFinished after the first finished run of this session. DoTrayFormTick
        /// uses it to choose between "DELAYED"/"Pending" captions and "Expected on next update".
        /// </summary>
        bool doneFirstUpdate = false;
        bool inShowingELVONIA = false;
        PopupStatus.NorTrayStatusForm trayform;
        /// <summary>
        /// Set by the EnableTieOverallPBToSubPB callback. pbUpdate then derives the overall bar as
        /// tieOverallPBStart + tieOverallPBInc × pos; for example, start 40, increment 0.5 and
        /// sub-bar 60 give an overall position of 70.
        /// </summary>
        bool tieOverallPB = false;
        double tieOverallPBInc;
        int tieOverallPBStart;
        bool userForcedUpdate = false;
        /// <summary>
        /// True from toggleUpdateBegin until CleanUp or doCancelFunctions. The minute timer and the
        /// command-line timer will not start a run while it is set.
        /// </summary>
        bool Updating = false;
        /// <summary>
        /// Created on the startup thread in Start so that code running on timer threads can marshal
        /// tray-icon work back onto it with Invoke.
        /// </summary>
        System.Windows.Forms.Control invokerControl;

        /// <summary>
        /// Cached bar positions and visibility, recorded while mform is null or trayform exists.
        /// ShowELVONIA replays them when it builds the main window in the middle of a run.
        /// </summary>
        int pbOne=0;
        bool pbOneVis=false;
        int pbTwo=0;
        bool pbTwoVis=false;

        private NotifyIcon m_notifyicon;
        private ContextMenu m_menu;
        private MenuItem mnuShow;
        private MenuItem mnuHide;
        private MenuItem mnuDistribute;
        private MenuItem mnuPauseChecks;
        private MenuItem mnuPelsaliaTeam;
        /// <summary>
        /// Frame index 0 to 7 for the globe animation; reset to 0 when a run starts or is cleaned
        /// up, so each run's animation begins with the first image.
        /// </summary>
        private int globeFrame;
        /// <summary>
        /// True only for the length of SetAbortIcons; ShowToolTip shows no balloon while it is set.
        /// </summary>
        private bool inAbortState;
        /// <summary>
        /// Set at the end of SetupFormState. Until then, move and resize events do not save the
        /// window geometry, so the layout applied during setup is not recorded as a user change.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// btnUpdate_Click sets this to true before toggling, and toggleUpdateBegin resets it to
        /// false. When a cancel happens it is passed to mform.ToggleUpdateOff and decides whether
        /// the menu shows "Canceling..." or "Finishing...".
        /// </summary>
        private bool userCancelled;
        /// <summary>
        /// Requests a third-party sync once the data update succeeds. It is set by
        /// toggleThirdPartyPlusUpdateBegin and cleared by any cancel, and the success branches of
        /// ngCallbackProc read it.
        /// </summary>
        private bool doSyncAfterUpdate;
        /// <summary>
        /// When true, DistributionFinished starts timerAutomaticClose, so the process exits after
        /// the first finished run.
        /// </summary>
        public bool CloseAfterUpdate;
        public WindowStartStateType ForceWindowStateState;
        /// <summary>
        /// currentlyDoingUpdate decides whether ToggleUpdate starts or cancels a run, and it stays
        /// true during a third-party sync too. currentlyDoingThirdPartySync decides the same for
        /// btnSynchronize_Click.
        /// </summary>
        private bool currentlyDoingUpdate;
        private bool currentlyDoingThirdPartySync;
        /// <summary>
        /// Number of back-to-back failed runs that have been rescheduled with back-off.
        /// DetermineNextUpdateTime raises it up to _MAXIMUM_ALLOWED_FAILS and sets it to 0 on every
        /// other path.
        /// </summary>
        private int failedConnection;
        private DateTime nextUpdate;
        private MainForm mform;
        /// <summary>
        /// Set by CleanUp so that the first minute tick after a run returns at once instead of
        /// checking the schedule again straight away.
        /// </summary>
        private bool skipNextCheck;
        public ELVONIAFormType ElvoniaFType;
        /// <summary>
        /// Once six back-off retries have been used, the next failure is scheduled like a normal
        /// update and the count starts again from 0.
        /// </summary>
        private int _MAXIMUM_ALLOWED_FAILS = 6;
        /// <summary>
        /// DetermineNextUpdateTime never schedules an update earlier than five minutes after this
        /// moment.
        /// </summary>
        private DateTime programStartupTime = DateTime.Now;

        /// <summary>
        /// These are System.Timers timers with no synchronizing object, so their Elapsed handlers
        /// run on thread-pool threads, not on the thread that created the forms.
        /// </summary>
        private System.Timers.Timer timerWaitForThreadsToClose;
        private System.Timers.Timer timerAutomaticClose;
        private System.Timers.Timer timerAutomaticUpdates;
        private System.Timers.Timer timerFormRestart;
        private System.Timers.Timer timerFormRestartingAfterUpgrade;
        private System.Timers.Timer timerNextUpdateDisplay;
        private System.Timers.Timer timerAnimateGraphics;
        private System.Timers.Timer timerInternetConFailed;
        public System.Timers.Timer timerCommandlineStartUpdate;


        /// <summary>
        /// The setter also copies the value into mform, so the window's status labels follow the
        /// tray menu's pause toggle.
        /// </summary>
        private bool pauseChecks
        {
            get{
                return pChecks;
            }
            set{
                pChecks = value;
                if (mform != null)
                {
                    mform.PauseChecks = value;
                }
            }
        }

        UpdateStateType currentState;
        /// <summary>
        /// The setter also copies the state into mform. Assigning the currentState field directly,
        /// as CleanUpBeforeClose and Start do, skips that copy.
        /// </summary>
        private UpdateStateType CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                currentState = value;
                if (mform != null)
                {
                    mform.CurrentUpdateState = value;
                }
            }
        }


        /// <summary>
        /// Read from the registry on every access; yields DateTime.MinValue when the value is
        /// missing or the read throws.
        /// </summary>
        private DateTime lastUpdate
        {
            get
            {
                DateTime n = DateTime.MinValue;
                try
                {
                    n = ElvoniaRegFuncs.ReadElvoniaTradApps("LastUpdate", n);
                }
                catch
                {
                }
                return n;
            }
        }



        /// <summary>
        /// Each of the three balloon switches is read from the registry on every access and
        /// defaults to true, so a settings change takes effect without a restart.
        /// </summary>
        private bool popBalloonOnError
        {
            get
            {
                return Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnError", true));
            }
        }


        private bool popBalloonOnProgUpdate
        {
            get
            {
                return Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnProgUpdate", true));
            }
        }



        private bool popBalloonOnDBUpdate
        {
            get
            {
                return Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("PopUpBalloonShowOnDBUpdate", true));
            }
        }

        /// <summary>
        /// Registry value cast to ThreadPriority for each worker thread; it defaults to Normal.
        /// </summary>
        private int threadUsage
        {
            get
            {
                return Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("ThreadPriority", (int)ThreadPriority.Normal));
            }
        }

        /// <summary>
        /// Selects the update mode: 0 is manual, 1 is a daily run at userDefTime, and 2 follows the
        /// server edition schedule in DetermineNextUpdateTime. Any value outside 0 to 2, for
        /// example 5, is treated as 0.
        /// </summary>
        private int syncType
        {
            get
            {
                int x = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SyncSetting", 0));
                if (x < 0 || x > 2)
                {
                    x = 0;
                }
                return x;
            }
        }

        /// <summary>
        /// The default is 20:00 on today's date in adjusted local time. DetermineNextUpdateTime
        /// uses only the time of day, so the stored date does not matter.
        /// </summary>
        private DateTime userDefTime
        {
            get{
                DateTime d = G.Cfg.Utzi.AdjustedLocalTimeNow;
                DateTime defaultTime = new DateTime(d.Year,G.Cfg.Utzi.AdjustedLocalTimeNow.Month,G.Cfg.Utzi.AdjustedLocalTimeNow.Day, 20, 0, 0);
                DateTime storedTime = defaultTime;
                try
                {
                    storedTime = ElvoniaRegFuncs.ReadElvoniaTradApps("UserDefinedSyncTime", defaultTime);
                }
                catch
                {
                    storedTime = defaultTime;
                }
                return storedTime;
            }
        }
        private int httpServer
        {
            get
            {
                return G.Http.CurrentSvrNr;
            }
        }

        private int timeout
        {
            get
            {
                return G.Http.Timeout / 1000;
            }
        }

        #endregion

        /// <summary>
        /// Event hooks come before Start because Start may return early through the database-folder
        /// restart path. ProcessExit and ApplicationExit both lead to CleanUpBeforeClose, whose
        /// one-shot guard makes the second call do nothing.
        /// </summary>
        public MainProcess(bool closeAfterUpdate, WindowStartStateType winstart, bool startUpdate)
        {
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnApplicationExit);
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(this.SystemEvents_SessionEnding);
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);
            this.CloseAfterUpdate = closeAfterUpdate;
            this.ForceWindowStateState = winstart;
            // The three null entries create the slots that clearNextEditions and
            // AddToNextEditionList index as 0, 1 and 2. The list's capacity of 3 alone leaves
            // Count at 0, and indexing it would throw.
            nextEditions.Add(null);
            nextEditions.Add(null);
            nextEditions.Add(null);
            Start(startUpdate);
        }

        /// <summary>
        /// SystemEvents is static and holds a reference to each subscriber, so the handlers are
        /// removed here. Each removal sits in its own try, so one failure does not skip the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);
                } catch { }
                try {
                    AppDomain.CurrentDomain.ProcessExit -= new EventHandler(OnApplicationExit);
                } catch { }
                try {
                    Application.ApplicationExit -= new EventHandler(OnApplicationExit);
                } catch {}
                try {
                    Microsoft.Win32.SystemEvents.SessionEnding -= new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);
                } catch { }
            }
            base.Dispose(disposing);
        }

        bool osSuspended = false;
        /// <summary>
        /// On suspend, the minute timer stops and osSuspended blocks new runs in toggleUpdateBegin
        /// and toggleThirdPartyBegin. On resume, the clock has moved, so the next update time is
        /// recomputed before the timer starts again.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            if (e.Mode == Microsoft.Win32.PowerModes.Suspend)
            {
                osSuspended = true;
                timerNextUpdateDisplay.Stop();
            }
            else if (e.Mode == Microsoft.Win32.PowerModes.Resume)
            {
                DetermineNextUpdateTime();
                if (mform != null)
                {
                    mform.UpdateStatusLabels();
                }
                osSuspended = false;
                timerNextUpdateDisplay.Start();
            }
        }

        private void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
        {
            try
            {
                CleanUpBeforeClose();
            }
            catch{
            }finally{
                // Setting Cancel to false in finally lets the session end even when cleanup
                // throws.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Called after OnShutDown and just before the application exits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplicationExit(object sender, EventArgs e)
        {
            // Registered for both AppDomain.ProcessExit and Application.ApplicationExit;
            // exceptions are swallowed so process exit is never interrupted.
            try
            {
                CleanUpBeforeClose();
            }
            catch
            {
            }
        }

        bool AlreadyCleanedUpBeforeClose = false;
        /// <summary>
        /// Returns true only on its first call. ForceProgramClose calls Application.Exit only when
        /// it gets true, so the ApplicationExit event that Exit raises re-enters here, gets false,
        /// and does not loop.
        /// </summary>
        private bool CleanUpBeforeClose()
        {
            if (AlreadyCleanedUpBeforeClose)
            {
                return false;
            }
            AlreadyCleanedUpBeforeClose = true;
            if (timerNextUpdateDisplay != null)
            {
                timerNextUpdateDisplay.Enabled = false;
            }
            if (timerAnimateGraphics != null)
            {
                timerAnimateGraphics.Enabled = false;
            }
            // If a run is or was active, every worker thread is aborted and the UI thread pumps
            // messages for up to 5 seconds while it waits for them to end, so work that has been
            // marshalled to the UI thread can still complete.
            if (CurrentState != UpdateStateType.notStarted)
            {
                DistribAbort();
                if (logoffThread != null && logoffThread.IsAlive)
                {
                    Console.WriteLine("logoffThread thread cancel");
                    logoffThread.Abort();
                    Console.WriteLine("logoffThread thread canceled");
                }
                if (IsThreadingStillAlive() != ThreadIsAlive.No || IsLogoffThreadingStillAlive() != ThreadIsAlive.No)
                {
                    DateTime timeoutTime = DateTime.Now;
                    while (IsThreadingStillAlive() != ThreadIsAlive.No || IsLogoffThreadingStillAlive() != ThreadIsAlive.No)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (((TimeSpan)(DateTime.Now - timeoutTime)).TotalSeconds >= 5)
                        {
                            break;
                        }
                    }
                }
            }

            // The window geometry is saved only if the main window was ever built. Otherwise the
            // process is recorded as hidden, so the next Start does not reopen a window the user
            // never saw.
            if (mform != null)
            {
                GenUtils.OnFormSavePersistSizePos(ref elvoniaFormDetails, mform);
                ElvoniaRegFuncs.WriteElvoniaTradApps("FormHeight", elvoniaFormDetails.Height);
                ElvoniaRegFuncs.WriteElvoniaTradApps("FormLeft", elvoniaFormDetails.Left);
                ElvoniaRegFuncs.WriteElvoniaTradApps("FormTop", elvoniaFormDetails.Top);
                ElvoniaRegFuncs.WriteElvoniaTradApps("FormWidth", elvoniaFormDetails.Width);
                ElvoniaRegFuncs.WriteElvoniaTradApps("FormState", (int)elvoniaFormDetails.State);
                hidden = !formshowing;
            }
            else
            {
                hidden = true;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("Hidden", hidden);
            // A user abort is saved as notStarted, so the next session does not open showing an
            // aborted run.
            if (currentState == UpdateStateType.userAborted)
            {
                currentState = UpdateStateType.notStarted;
            }
            ElvoniaRegFuncs.WriteElvoniaTradApps("CurrentState", (int)currentState);
            // Start treats a CurrentSvrNr of 0 as the cue to pick a random server and turn on
            // RandomCascadeOrder.
            G.Http.CurrentSvrNr = 0;
            G.Http.SaveSettings();

            // Set before mform.ForceProgramClose so that MainForm_FormClosing lets the window
            // close instead of hiding it.
            forcedClosedown = true;
            if (trayform != null) {
                trayform.forcedClosedown = true;
            }
            if ((m_notifyicon != null)) {
                m_notifyicon.Dispose();
                m_notifyicon = null;
            }
            if (mform != null) {
                forcedClosedown = true;
                mform.ForceProgramClose();
            }
            if (trayform != null) {
                trayform.Close();
                trayform.Dispose();
            }
            return true;
        }

        #region startup already shutdown

        /// <summary>
        /// Called on shutdown after (strict) Windows tries to close the application directly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShutDown(object sender, Microsoft.Win32.SessionEndingEventArgs e)
        {
            // Registered in Start in addition to SystemEvents_SessionEnding. It acts only on a
            // system shutdown, not a log-off, and then also removes the "DeleteAfterRun" value;
            // the cleanup guard stops the second cleanup from repeating work.
            Microsoft.Win32.SessionEndReasons reason = e.Reason;

                if (reason == Microsoft.Win32.SessionEndReasons.SystemShutdown)
                {
                    CleanUpBeforeClose();
                    if (ElvoniaRegFuncs.ExistsElvoniaTradApps("DeleteAfterRun"))
                    {
                        ElvoniaRegFuncs.DeleteElvoniaTradApps("DeleteAfterRun");
                    }
                }



        }

        #endregion startup shutdown exit

        #region Start


        /// <summary>
        /// Order matters: the message ID and settings come first, then the database folder check,
        /// which may abandon startup. After that come credentials, startup registration, log
        /// migration, state restore, timers, tray icon, optional window and server choice. When
        /// startUpdating is true, the command-line timer is started last.
        /// </summary>
        public void Start(bool startUpdating)
        {
            // Window messages are Windows' own (user32); elsewhere none is registered or broadcast.
            try { ELVONIAMessageID = RegisterWindowMessage(ELVONIAMessagename); } catch (TypeLoadException) { }

            HWKeys.StoreHwKeyAndCpuInfo();

            hidden = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("Hidden", false));
            animateTrayIcon = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("AnimateTrayIcon", true));

            new G(null, false);

            System.IO.FileInfo[] fileInfo;
            // GetFiles throws when the database folder is missing or unreadable. The catch asks
            // for a new folder and restarts the program instead of continuing without databases.
            try
            {
                DirectoryInfo DBDirectory = new DirectoryInfo(G.Cfg.SqlDbPth);
                fileInfo = DBDirectory.GetFiles("*.ngdb");
            }
            catch {

                // The restart instructions are written only when the user confirms the dialog, but
                // the restart timer below runs either way, and timerFormRestart_Elapsed writes the
                // same instructions before closing.
                FormBrowseForDB frm = new FormBrowseForDB(true);
                frm.Text = G.Cfg.Agent.elvoniaProductName;
                if (frm.ShowDialog() != DialogResult.Cancel)
                {
                    ElvoniaRegFuncs.WriteElvoniaTradApps("Path", System.Windows.Forms.Application.ExecutablePath);
                    ElvoniaRegFuncs.WriteElvoniaTradApps("CommandLine", "ONUPGRADE=MAXIMISED");
                    NorMsgBoxEx.Show("The program needs to restart to access the new database folders", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OK, MessageBoxExIcon.Information, 5000, TimeoutResult.OK, true);

                }

                // A 60 ms timer defers the close until Start and the constructor have returned;
                // Start returns without creating the tray icon, menu or other timers.
                timerFormRestart = new System.Timers.Timer();
                timerFormRestart.Interval = 60;
                timerFormRestart.Elapsed += new System.Timers.ElapsedEventHandler(timerFormRestart_Elapsed);
                timerFormRestart.Start();
                return;
            }


            // Runs before anything opens the databases, so every .ngdb file is checked for its
            // header first.
            CheckandChangeNISdbHeader(fileInfo);

            Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(OnShutDown);

            {
                // Override credentials are used once: each registry value is read, applied to
                // G.Cfg, deleted, and then the settings are saved if either one was present. The
                // password goes through NgUtils.EnDeCode, as passwords entered in the login dialog
                // do.
                string overrideUserName = "";
                string overridePassword = "";
                overrideUserName = NgRegUtils.readRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\ELVONIA", "overrideusername", "").ToString();
                if (overrideUserName != "")
                {
                    G.Cfg.UserName = overrideUserName;
                    Alvolix.Utils.NgRegUtils.deleteRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\ELVONIA", "overrideusername");
                }
                overridePassword = NgRegUtils.readRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\ELVONIA", "overridepassword", "").ToString();
                if (overridePassword != "")
                {
                    G.Cfg.Password = NgUtils.EnDeCode(overridePassword);
                    Alvolix.Utils.NgRegUtils.deleteRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\ELVONIA", "overridepassword");
                }
                if (overridePassword != "" || overrideUserName != "")
                {
                    G.Cfg.SavePersistentSettings();
                }
            }

            {
                bool elvonia_RunOnStartup = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("RunOnStartup", true));

                bool elvonia_showWindowOnStarup = true;
                // Maximised always shows the window and Minimised starts in the tray only.
                // ObeyUserSetting reads ShowWindowTypeOnStartup: 0 starts hidden, 1 uses the
                // advanced window, and any other value uses the mini tray form.
                if (ForceWindowStateState == WindowStartStateType.Maximised)
                {
                    elvonia_showWindowOnStarup = true;

                }
                else if (ForceWindowStateState == WindowStartStateType.Minimised)
                {
                    elvonia_showWindowOnStarup = false;
                }
                else if (ForceWindowStateState == WindowStartStateType.ObeyUserSetting)
                {
                    int i = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("ShowWindowTypeOnStartup", 0));
                    if (i == 0)
                    {
                        elvonia_showWindowOnStarup = false;
                    }
                    else
                    {
                        elvonia_showWindowOnStarup = true;
                        if (i == 1)
                        {
                            ElvoniaFType = ELVONIAFormType.Advanced;
                        }
                        else
                        {
                            ElvoniaFType = ELVONIAFormType.Mini;
                        }
                    }
                }

                //If this is the first time ever running on this machine, we don't show minimised
                //and we immediately start an update
                bool fr = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("FirstRun", false));
                // In this class FirstRun is only ever written true, after a successful download or
                // distribution, so false means no run has yet succeeded on this machine.
                if (!fr)
                {
                    elvonia_showWindowOnStarup = true;
                    ElvoniaFType = ELVONIAFormType.Advanced;
                    startUpdating = true;
                }


                // RunOnStartup defaults to true. The startup entry is rewritten on every launch so
                // that it points at the current binary path, with the ONWINDOWSSTART argument.
                if (elvonia_RunOnStartup)
                {
                    //update startup line in registry
                    G.Cfg.ForceELVONIAIntoStartup(G.Cfg.BinPth + GlobalProcs.ProcessName + ".exe ONWINDOWSSTART");
                }
                else
                {
                    G.Cfg.RemoveELVONIAFromStartup();
                }

                // Moves a legacy XML activity log into the user log. If deserializing fails, the
                // list stays empty, nothing is copied, and the file is still deleted.
                if (File.Exists(G.Cfg.LogPth + "_elvonia.log"))
                {
                    ActivityLogList x;
                    XmlSerializer serializer;
                    TextReader reader;
                    serializer = new XmlSerializer(typeof(ActivityLogList));
                    reader = new StreamReader(G.Cfg.LogPth + "_elvonia.log");

                    x = new ActivityLogList();
                    try
                    {
                        x = (ActivityLogList)serializer.Deserialize(reader);
                    }
                    catch
                    {
                    }
                    reader.Close();

                    //copy only those entries that are less than 24 days old
                    DateTime old;
                    // Cut-off of 24 days before now. For example, an entry from 30 days ago is
                    // dropped and one from 10 days ago is copied.
                    old = (DateTime.Now).AddDays(-24);
                    foreach (ELVONIALogRec r in x.Items)
                    {
                        if (r.EventDate > old)
                        {
                            WriteToUserLog(r.EventDate, convertEventTypeToUserText(r.EventType), r.Description);
                        }
                    }

                    x.Clear();
                    System.IO.File.Delete(G.Cfg.LogPth + "_elvonia.log");
                }

                // Any restored state above notStarted that is not a success variant, such as a run
                // cut short mid-progress, is reset to notStarted. Failure states, which compare
                // below notStarted, are kept so the last failure is still shown.
                CurrentState = (UpdateStateType)ElvoniaRegFuncs.ReadElvoniaTradApps("CurrentState", UpdateStateType.notStarted);
                if (CurrentState > UpdateStateType.notStarted && CurrentState != UpdateStateType.successButSomeDBMissing && CurrentState != UpdateStateType.successButSomeDBOutOfDate && CurrentState != UpdateStateType.successButSomeNgzsNotProcessed && CurrentState != UpdateStateType.success)
                {
                    currentState = UpdateStateType.notStarted;
                }


                // Saved sizes below 910 by 750 are raised to those values, which match the
                // MinimumSize set in SetupFormState. Position and window state are used as stored.
                elvoniaFormDetails = new FormDetails();
                elvoniaFormDetails.Height = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("FormHeight", 750);
                if (elvoniaFormDetails.Height < 750)
                    elvoniaFormDetails.Height = 750;
                elvoniaFormDetails.Left = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("FormLeft", 50);
                elvoniaFormDetails.Top = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("FormTop", 50);
                elvoniaFormDetails.Width = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("FormWidth", 910);
                if (elvoniaFormDetails.Width < 910)
                    elvoniaFormDetails.Width = 910;
                elvoniaFormDetails.State = (FormWindowState)ElvoniaRegFuncs.ReadElvoniaTradApps("FormState", FormWindowState.Normal);

                // These timers are created but not started here. Their 60 to 100 ms intervals let
                // their handlers run almost at once on a timer thread after some other code starts
                // them.
                timerFormRestartingAfterUpgrade = new System.Timers.Timer();
                timerFormRestartingAfterUpgrade.Interval = 60;
                timerFormRestartingAfterUpgrade.Elapsed += new System.Timers.ElapsedEventHandler(timerFormRestartingAfterUpgrade_Tick);

                // timerAutomaticClose never stops itself. Repeated ticks do no harm, because
                // CleanUpBeforeClose returns false after its first run and ForceProgramClose then
                // skips Application.Exit.
                timerAutomaticClose = new System.Timers.Timer();
                timerAutomaticClose.Interval = 100;
                timerAutomaticClose.Elapsed += new System.Timers.ElapsedEventHandler(timerAutomaticClose_Tick);

                timerAutomaticUpdates = new System.Timers.Timer();
                timerAutomaticUpdates.Interval = 100;
                timerAutomaticUpdates.Elapsed += new System.Timers.ElapsedEventHandler(timerAutomaticUpdates_Tick);

                timerAnimateGraphics = new System.Timers.Timer();
                timerAnimateGraphics.Interval = 100;
                timerAnimateGraphics.Elapsed += new System.Timers.ElapsedEventHandler(this.timerAnimateGraphics_Tick);

                timerInternetConFailed = new System.Timers.Timer();
                timerInternetConFailed.Interval = 100;
                timerInternetConFailed.Elapsed += new System.Timers.ElapsedEventHandler(timerInternetConFailed_Tick);

                timerWaitForThreadsToClose = new System.Timers.Timer();
                timerWaitForThreadsToClose.Interval = 100;
                timerWaitForThreadsToClose.Elapsed += new System.Timers.ElapsedEventHandler(timerWaitForThreadsToClose_Elapsed);

                DetermineNextUpdateTime();

                // Plugin installations are refreshed with a simple search only for flavor names
                // with this prefix; finishedDoingUpgrade does a full scan after each upgrade
                // check.
                if (GlobalProcs.ElvoniaFlavorName.StartsWith("pelsalia", StringComparison.CurrentCultureIgnoreCase))
                {
                        Alvolix.Distribution.AmiBrokerTools.UpdatePluginInstallations(Alvolix.Distribution.AmiBrokerTools.SearchType.Simple);
                }

                // The control is created on the UI thread so its handle exists before
                // createNotificationTrayIcon checks InvokeRequired.
                invokerControl = new System.Windows.Forms.Control();
                invokerControl.CreateControl();
                createNotifyTrayMenu();
                createNotificationTrayIcon();
                // Under ObeyUserSetting the tray icon just created is rebuilt on the second minute
                // tick; see createNotificationLater.
                if (ForceWindowStateState == WindowStartStateType.ObeyUserSetting)
                {
                    createNotificationLater = true;
                }
                Application.DoEvents();

                if (elvonia_showWindowOnStarup)
                {
                    if (ElvoniaFType == ELVONIAFormType.Advanced)
                    {
                        this.ShowELVONIA();
                    }
                    else
                    {
                        this.ShowMiniTrayForm();
                    }
                }

                // Random.Next(1, 4) excludes its upper bound, so the random pick is server 1, 2 or
                // 3. startLogonThread then steps to the next server before each logon, wrapping
                // after 4.
                if (G.Http.CurrentSvrNr == 0)
                {
                    //this should only happen on a first time ever run of the PC
                    G.Cfg.RandomCascadeOrder = true;
                    Random rnd = new Random(DateTime.Now.Millisecond);

                    G.Http.CurrentSvrNr = rnd.Next(1, 4);

                }
                else
                {
                    G.Cfg.RandomCascadeOrder = false;
                }
                G.Cfg.UserSelectedServerNr = G.Http.CurrentSvrNr;

                // The minute tick refreshes status captions and decides when an automatic update
                // is due.
                timerNextUpdateDisplay = new System.Timers.Timer();
                timerNextUpdateDisplay.Interval = 60000;
                timerNextUpdateDisplay.Elapsed += new System.Timers.ElapsedEventHandler(this.timerNextUpdateDisplay_Tick);
                timerNextUpdateDisplay.Start();

                // The command-line update waits one second, which lets the context finish building
                // before the first run begins.
                timerCommandlineStartUpdate = new System.Timers.Timer();
                timerCommandlineStartUpdate.Interval = 1000;
                timerCommandlineStartUpdate.Elapsed += new System.Timers.ElapsedEventHandler(timerCommandlineStartUpdate_Elapsed);
                if (startUpdating)
                {
                    timerCommandlineStartUpdate.Start();
                }
            }
        }




        /// <summary>
        /// Menu positions are fixed indexes 0..5. "PELSALIA Team" shows only for tester category above
        /// 2. Pause shows only when updates are not manual.
        /// </summary>
        private void createNotifyTrayMenu()
        {
            m_menu = new ContextMenu();
            mnuDistribute = new MenuItem("Start Update", new EventHandler(this.Distribution_Click));
            m_menu.MenuItems.Add(0, mnuDistribute);
            mnuShow = new MenuItem("Show Main Window", new EventHandler(this.Show_Click));
            mnuShow.DefaultItem = true;
            mnuShow.Visible = true;
            mnuShow.DefaultItem = true;
            m_menu.MenuItems.Add(1, mnuShow);
            mnuHide = new MenuItem("Hide", new EventHandler(this.Hide_Click));
            mnuHide.Visible = false;
            m_menu.MenuItems.Add(2, mnuHide);
            mnuPelsaliaTeam = new MenuItem("PELSALIA Team", new EventHandler(this.Ami_Click));
            mnuPelsaliaTeam.Visible = false;
            m_menu.MenuItems.Add(3, mnuPelsaliaTeam);
            if ((G.Cfg.PS.TesterCat > 2))
            {
                mnuPelsaliaTeam.Visible = true;
            }
            mnuPauseChecks = new MenuItem("Pause Automatic Checks", new EventHandler(this.Pause_Click));
            mnuPauseChecks.Visible = syncType > 0;
            m_menu.MenuItems.Add(4, mnuPauseChecks);
            m_menu.MenuItems.Add(5, new MenuItem("Exit", new EventHandler(this.Exit_Click)));
        }


        /// <summary>
        /// Timer threads reach this method, so it re-enters on invokerControl's thread. Any
        /// existing icon is disposed first so two icons never stay in the tray.
        /// </summary>
        private void createNotificationTrayIcon() {
            if (invokerControl.InvokeRequired) {
                invokerControl.Invoke(new InvokerEmptyHandler(createNotificationTrayIcon));
                return;
            }
            try {
                if (m_notifyicon != null) {
                    m_notifyicon.Dispose();
                    m_notifyicon = null;
                }
                m_notifyicon = new NotifyIcon();
                m_notifyicon.Visible = false;
                m_notifyicon.Text = G.Cfg.Agent.elvoniaProductName;
                m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_icon;
                m_notifyicon.ContextMenu = m_menu;
                // Single and double clicks both go to the same handler, which reacts only to the
                // left button.
                m_notifyicon.MouseClick += new MouseEventHandler(m_notifyicon_DoubleClick);
                m_notifyicon.MouseDoubleClick += new MouseEventHandler(m_notifyicon_DoubleClick);
                m_notifyicon.Visible = true;
            } catch (Exception ex) {
                Console.WriteLine("Error creating the m_notifyicon");
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Stopped first so it fires only once. It records the executable path and an
        /// ONUPGRADE=MAXIMISED command line in the registry before closing the program.
        /// </summary>
        private void timerFormRestart_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerFormRestart.Stop();
            ElvoniaRegFuncs.WriteElvoniaTradApps("Path", System.Windows.Forms.Application.ExecutablePath);
            ElvoniaRegFuncs.WriteElvoniaTradApps("CommandLine", "ONUPGRADE=MAXIMISED");
            ForceProgramClose();
        }


        private string convertEventTypeToUserText(UpdateStateType updateStateType)
        {
            return NgUtils.GetEnumDesc(updateStateType);

        }
        private void WriteToUserLog(DateTime dateTime, string updateStateType, string p)
        {
            G.Cfg.AddUserLogLine(dateTime, updateStateType, p);
        }


        #endregion


        #region Timer




        /// <summary>
        /// Polls every 100 ms after a cancel or a cleanup. Only when no worker thread is alive does
        /// it re-enable the menu item, switch the window out of update mode and refresh the tray
        /// form.
        /// </summary>
        private void timerWaitForThreadsToClose_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsThreadingStillAlive() == ThreadIsAlive.No)
            {
                timerWaitForThreadsToClose.Stop();
                mnuDistribute.Text = "Check for Updates";
                mnuDistribute.Enabled = true;
                if (mform != null)
                    mform.ToggleUpdateOff(false, false);
                DoTrayFormTick();
            }
        }


        /// <summary>
        /// Runs once. The progress and callback handlers are registered before the run starts so
        /// the first reports from the logon thread have somewhere to go.
        /// </summary>
        private void timerCommandlineStartUpdate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerCommandlineStartUpdate.Stop();
            if (!Updating)
            {
                G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);
                G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
                toggleUpdateBegin();
            }
        }

        private void timerInternetConFailed_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerInternetConFailed.Stop();
            if (popBalloonOnError)
            {
                ShowToolTip(G.Cfg.Agent.elvoniaProductName + " was unable to connect to the server!", "Internet Connection Failed");
            }
            timerAnimateGraphics.Stop();
            if (mform != null)
            {
                mform.SetPictureBoxImage(Alvolix.Properties.Resources.error);
            }
            SetCurrentState(UpdateStateType.couldNotConnect_Server);
            CleanUp();
        }

        private void timerAutomaticClose_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            ForceProgramClose();
        }

        /// <summary>
        /// Started by finishedDoingUpgrade when a restart is needed. The command line it saves asks
        /// for an update after the restart and keeps the current visibility: MINIMISED while
        /// hidden, MAXIMISED otherwise.
        /// </summary>
        private void timerFormRestartingAfterUpgrade_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerFormRestartingAfterUpgrade.Stop();
            if (popBalloonOnProgUpdate)
            {
                ShowToolTip("A new version of the " + G.Cfg.Agent.elvoniaProductName + " requiring the restart was found and downloaded", "Upgrade Available");
            }
            // MINIMISED is the default and is replaced only when the window is currently showing.
            string x = "MINIMISED";
            if (!hidden)
            {
                x = "MAXIMISED";
            }

            if (mform != null)
            {
                mform.ShowProgramUpgradeMessage();
            }
            else if (trayform != null)
            {
                trayform.ShowProgramUpgradeMessage();
            }
            else
            {
                NorMsgBoxEx.Show("Re-starting the application after a major module upgrade...", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OK, MessageBoxExIcon.Information, 5000, TimeoutResult.OK, true);
            }

            ElvoniaRegFuncs.WriteElvoniaTradApps("Path", System.Windows.Forms.Application.ExecutablePath);
            ElvoniaRegFuncs.WriteElvoniaTradApps("CommandLine", "STARTUPDATE" + " ONUPGRADE=" + x);
            G.Cfg.SavePersistentSettings();
            ForceProgramClose();
        }


        /// <summary>
        /// The mode is checked again because the user may have switched to manual in the 100 ms
        /// since the minute tick started this timer.
        /// </summary>
        private void timerAutomaticUpdates_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerAutomaticUpdates.Stop();
            // A zero mode here means manual, so no automatic run starts.
            if (syncType == 0)
            {
                return;
            }
            if (!Updating)
            {
                toggleUpdateBegin();
            }

        }

        /// <summary>
        /// Fires every 60 seconds. The order is: delayed tray-icon rebuild, the one-tick skip after
        /// a run, a tray form refresh, then the due-time check. The refresh still happens while
        /// updating or paused; only the start of a new run is blocked.
        /// </summary>
        private void timerNextUpdateDisplay_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Counts ticks toward the delayed tray-icon rebuild.
            if (createNotificationLater)
            {
                createNotifyCount++;
                if (createNotifyCount >= 2)
                {
                    createNotificationLater = false;
                    createNotificationTrayIcon();
                }
            }
            // Skips the rest of this tick only; the next tick runs in full.
            if (skipNextCheck)
            {
                skipNextCheck = false;
                return;
            }
            TimeSpan toSpan;
            toSpan = nextUpdate - G.Cfg.Utzi.AdjustedLocalTimeNow;
            DoTrayFormTick();


            if (Updating || pauseChecks || syncType == 0)
            {
                return;
            }

            if (mform != null)
            {
                mform.UpdateStatusLabels();
            }
            // Due when nextUpdate has passed, or when G.Cfg.ProcessABWhen is earlier than now in
            // UTC. For example, a nextUpdate of 10:05 checked at 10:06 gives −1 minute and starts
            // a run through timerAutomaticUpdates.
            if (toSpan.TotalMinutes <= 0 || G.Cfg.ProcessABWhen < DateTime.UtcNow)
            {
                timerAutomaticUpdates.Start();
            }

        }

        /// <summary>
        /// Fills the tray form's rows in order: row 1 is the last updated edition, and rows 2
        /// onward are the up to three entries of nextEditions that are not null. Nothing happens
        /// while the tray form has not been created.
        /// </summary>
        private void DoTrayFormTick()
        {
            if (trayform != null)
            {
                string updateInfo = GetUpdateInfo(true);

                trayform.SetLabelStatusTop(CurrentState, updateInfo);
                string l = "";
                WarningStates ws = WarningStates.ClearWarning;
                int i = 1;
                // Before the first finished run of this session no edition can be JustUpdated, so
                // row 1 always shows the placeholder text.
                if (doneFirstUpdate)
                {
                    string dbname;
                    foreach (EditionClass ed in G.Cfg.PS.Editions)
                    {
                        if (ed.JustUpdated)
                        {
                            dbname = getFriendlyDBName(ed.PrimaryDB);
                            lastedition = "Last Updated:\n" + ed.LocalUpdateDateTime.ToLongTimeString() + " " + dbname + " " + ed.EditionType;
                            break;
                        }
                    }
                    if (lastedition == "")
                        trayform.SetEditionInfo(i, "No last edition known\nLast update was prior to program restart", WarningStates.Information);
                    else
                        trayform.SetEditionInfo(i, lastedition, WarningStates.ClearWarning);
                    i++;
                }
                else
                {
                    trayform.SetEditionInfo(i, "No last edition known\nLast update was prior to program restart", WarningStates.Information);
                    i++;
                }

                string dbfriendlyname;
                // Captions depend on how far an edition's time lies in the past. For example, 30
                // minutes ago becomes "DELAYED" with a warning after a run, or "Expected on next
                // update" before one; 5 minutes ago becomes "Pending"; a future time becomes
                // "Expected at".
                if (nextEditions != null)
                {
                    foreach (EditionClass editionClass in nextEditions)
                    {
                        ws = WarningStates.ClearWarning;
                        if (editionClass != null)
                        {
                            dbfriendlyname = getFriendlyDBName(editionClass.PrimaryDB);

                            l = editionClass.LocalUpdateDateTime.ToShortDateString() + " " + editionClass.LocalUpdateDateTime.ToLongTimeString() + "\n" + dbfriendlyname + " " + editionClass.EditionType;

                            // This check comes first; the one-minute check below only sees
                            // editions from 1 to 20 minutes ago.
                            if (editionClass.LocalUpdateDateTime < (DateTime.Now).AddMinutes(-20))
                            {
                                if (doneFirstUpdate)
                                {
                                    ws = WarningStates.StartWarning;
                                    l = "DELAYED: " + l;
                                }
                                else
                                {
                                    l = "Expected on next update: " + l;
                                }
                            }
                            else if (editionClass.LocalUpdateDateTime < (DateTime.Now).AddMinutes(-1))
                            {
                                if (doneFirstUpdate)
                                {
                                    ws = WarningStates.Information;
                                    l = "Pending: " + l;
                                }
                                else
                                {
                                    l = "Expected on next update: " + l;
                                }
                            }
                            else
                            {
                                l = "Expected at: " + l;
                            }


                            trayform.SetEditionInfo(i, l, ws);
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shortens a database name to a lookup key: names starting with "price" or "core" lose the
        /// "price_" and "core_" prefixes, and any other name keeps the text before its first
        /// underscore. For example, "price_xyz" and "xyz_daily" both give "xyz". The key is then
        /// replaced by its entry in DbFriendlyNames when one exists.
        /// </summary>
        private string getFriendlyDBName(string inDBName)
        {
            string x = inDBName;

            if(x.StartsWith("price") || x.StartsWith("core"))
            {
                x = x.Replace("price_", "").Replace("core_", "");
            }
            else
            {
                int pos = x.IndexOf("_");
                x = x.Substring(0, pos);
            }

            // When the key has no entry, the shortened name is returned as it is.
            if (G.Cfg.DbFriendlyNames.ContainsKey(x))
            {
                G.Cfg.DbFriendlyNames.TryGetValue(x, out x);
            }
            return x;
        }

        #endregion

        #region Icon Stuff

        private bool formshowing = false;
        /// <summary>
        /// Every process that wants to exchange notifications must register exactly this string to
        /// get the same message ID.
        /// </summary>
        private string ELVONIAMessagename="ELVONIA_CommsMessage_04BEFFF5-4D1C-475d-9950-8A72CABD38F9";
        private uint ELVONIAMessageID;

        private string GetUpdateInfo() {
            return GetUpdateInfo(false);
        }

        /// <summary>
        /// The conditions are checked in priority order: a running update, manual mode, paused
        /// checks, under one minute left, and otherwise a countdown. The short form drops the date
        /// and time so it fits the tray form.
        /// </summary>
        private string GetUpdateInfo(bool shortInfo)
        {
            string msg = "";
            TimeSpan toSpan;



            toSpan = nextUpdate - G.Cfg.Utzi.AdjustedLocalTimeNow;

            // Updating is checked before the mode, so a manual run in manual mode still reports
            // that it is updating.
            if (Updating)
            {
                msg = "Currently updating!";
            }
            else if (syncType == 0)
            {
                msg = "Set to manual updates!";
            }
            else if (pauseChecks)
            {
                msg = "Updates are paused!";
            }
            else if (toSpan.TotalMinutes < 1)
            {

                msg = "Next update check about to start";
                if (shortInfo)
                {
                    msg = "About to start";
                }
            }
            else
            {
                msg = "Due in " + NeatTimeToGo(toSpan);
                if (!shortInfo)
                {
                    msg = msg + " on " + nextUpdate.ToShortDateString() + " at " + nextUpdate.ToLongTimeString();
                }
            }
            return msg;
        }

        /// <summary>
        /// Shows the two largest units and adds an "s" only above 1. For example, 1 day 3 h 20 min
        /// gives "1 day and 3 hrs", 2 h 5 min gives "2 hrs and 5 mins", and 45 min gives "45
        /// minutes".
        /// </summary>
        private string NeatTimeToGo(TimeSpan timeToGo)
        {
            string hourSuffix;
            string daySuffix;
            string minuteSuffix;
            // Below one day, TotalMinutes decides between the hours-and-minutes form and the
            // minutes-only form.
            if (timeToGo.Days >= 1)
            {
                if (timeToGo.Days > 1)
                {
                    daySuffix = "s";
                }
                else
                {
                    daySuffix = "";
                }
                if (timeToGo.Hours > 1)
                {
                    hourSuffix = "s";
                }
                else
                {
                    hourSuffix = "";
                }
                return timeToGo.Days + " day" + daySuffix + " and " + timeToGo.Hours + " hr" + hourSuffix;

            }
            else if (timeToGo.TotalMinutes >= 60)
            {
                if (timeToGo.Hours > 1)
                {
                    hourSuffix = "s";
                }
                else
                {
                    hourSuffix = "";
                }
                if (timeToGo.Minutes > 1)
                {
                    minuteSuffix = "s";
                }
                else
                {
                    minuteSuffix = "";
                }
                return timeToGo.Hours + " hr" + hourSuffix + " and " + timeToGo.Minutes + " min" + minuteSuffix;
            }
            else
            {
                if (timeToGo.Minutes > 1)
                {
                    minuteSuffix = "s";
                }
                else
                {
                    minuteSuffix = "";
                }
                return timeToGo.Minutes + " minute" + minuteSuffix;

            }
        }

        /// <summary>
        /// The e as MouseEventArgs cast relies on both subscriptions passing MouseEventArgs. The
        /// advanced view always shows the main window, while the mini view toggles the tray form.
        /// </summary>
        private void m_notifyicon_DoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Left)
            {
                if (ElvoniaFType == ELVONIAFormType.Advanced)
                {
                    ShowELVONIA();
                }
                else
                {
                    ToggleMiniTrayForm();
                }
            }
        }

        /// <summary>
        /// A tray form that exists but is hidden counts as not visible, so it is shown again.
        /// </summary>
        private void ToggleMiniTrayForm()
        {
            if (trayform != null && trayform.Visible)
            {
                HideMiniTrayForm();
            }
            else
            {
                ShowMiniTrayForm();
            }
        }

        private void HideMiniTrayForm()
        {
            trayform.PersistTrayFormPosition();
            trayform.Hide();
        }


        /// <summary>
        /// The standard on-schedule messages, and an empty one, are shown as a green "Waiting for
        /// update". Any other warning text is shown as it is, with the warning icon.
        /// </summary>
        private void ShowMiniTrayForm()
        {
            if (trayform == null)
            {
                CreateMiniTrayForm();
            }
            string message;
            WarningIcon icon;
            // Both spellings, with and without the final period, are matched so the standard
            // message is not treated as a warning.
            if (G.Cfg.PS.WarningMessage == "" || G.Cfg.PS.WarningMessage == "Editions currently on schedule." || G.Cfg.PS.WarningMessage == "Editions currently on schedule")
            {
                message = "Waiting for update";
                icon = WarningIcon.Green;
            }
            else
            {
                message = G.Cfg.PS.WarningMessage;
                icon = WarningIcon.Warning;
            }
            trayform.Popup("...", "...", message, icon, true);
            DoTrayFormTick();

        }

        /// <summary>
        /// The tray form is built once and kept; later calls only hide and show the same instance,
        /// so its handlers are attached only once.
        /// </summary>
        private void CreateMiniTrayForm()
        {
            if (trayform == null)
            {
                trayform = new NorTrayStatusForm();
                trayform.btnSwitchToMainView.Click += new System.EventHandler(this.btnSwitchToMainView_Click);
                trayform.labelStatusClickFix.Click += new System.EventHandler(this.labelTrayFormStatusClickFix_Click);
            }
        }

        private void labelTrayFormStatusClickFix_Click(object sender, System.EventArgs e)
        {
            userForcedUpdate = true;
            G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            ToggleUpdate();
        }

        private void btnSwitchToMainView_Click(object sender, System.EventArgs e)
        {
            ElvoniaFType = ELVONIAFormType.Advanced;
            HideMiniTrayForm();
            ShowELVONIA();
        }


        protected void Distribution_Click(object sender, System.EventArgs e)
        {
            ToggleUpdate();
        }

        /// <summary>
        /// Checked and pauseChecks flip together. The property setter also pushes the new value
        /// into mform before the labels are refreshed.
        /// </summary>
        protected void Pause_Click(object sender, System.EventArgs e)
        {
            mnuPauseChecks.Checked = pauseChecks = !pauseChecks;
            if (mform != null)
            {
                mform.UpdateStatusLabels();
            }
        }


        /// <summary>
        /// States below 0 are failures. Once the current state is a failure, only a lower level
        /// replaces it. From a non-failure state, any failure replaces it, and otherwise only a
        /// higher level does. For example, with current 3, new 2 is ignored; with current −2, new
        /// −5 wins. It always returns newState, even when that state was not stored.
        /// </summary>
        private UpdateStateType SetCurrentState(UpdateStateType newState)
        {
            int currentlevel = (int)CurrentState;
            int newlevel = (int)newState;
            if (currentlevel < 0)
            {
                if (newlevel < currentlevel)
                    CurrentState = newState;
            }
            else if (newlevel < 0)
            {
                CurrentState = newState;
            }
            else if (newlevel > currentlevel)
            {
                CurrentState = newState;
            }
            return newState;
        }

        protected void Exit_Click(object sender, System.EventArgs e)
        {
            DoExitClick();
        }


        /// <summary>
        /// Asks for confirmation only in automatic or scheduled mode, because closing stops those
        /// runs. In manual mode it closes at once.
        /// </summary>
        private void DoExitClick()
        {
            if (syncType != 0)
            {
                if (NorMsgBoxEx.Show(mform, "The current Update Mode is set to either \"Automatic\" or \"Scheduled\". For this type of update to work, the application should be running at all times.\nClosing it can cause delays in automatically retrieving your data\n\nAre you sure you wish to exit the program?", "Close the program?", MessageBoxButtons.YesNo, MessageBoxExIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
            }
            ForceProgramClose();
        }

        private void labelViewActivityLog_Click(object sender, System.EventArgs e)
        {
            if (mform != null)
            {
                formActivityLog activityLogform = new formActivityLog();
                activityLogform.ShowDialog(mform);
            }
        }


        /// <summary>
        /// inShowingELVONIA blocks re-entry. DoEvents and focus changes below can raise a second show
        /// request before this one finishes.
        /// </summary>
        private void ShowELVONIA()
        {
            if (inShowingELVONIA)
            {
                return;
            }
            try
            {
                inShowingELVONIA = true;
                if (mform == null)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        System.Windows.Forms.Application.UseWaitCursor = true;

                        // Each view handler is attached once here. The window is then kept and
                        // only hidden or shown, so the handlers are never attached twice.
                        mform = new MainForm();
                        mform.FormClosing += MainForm_FormClosing;
                        mform.labelStatusClickFix.Click += new System.EventHandler(this.labelStatusClickFix_Click);
                        mform.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
                        mform.btnSynchronize.Click += new System.EventHandler(this.btnSynchronize_Click);
                        mform.ToggleUpdate += new MainForm.ToggleUpdateEvent(this.mform_ToggleUpdate);
                        mform.ExitProgram += new MainForm.UserExitProgram(this.mform_ExitProgram);
                        mform.btnSwitchToMiniView.Click += new System.EventHandler(this.btnSwitchToMiniView_Click);
                        mform.PostNotifyMessage += new MainForm.GenericIntHandler(this.mform_PostNotifyMessage);
                        mform.labelViewActivityLog.Click += new System.EventHandler(this.labelViewActivityLog_Click);
                        mform.labelActivityLog.Click += new System.EventHandler(this.labelViewActivityLog_Click);
                        mform.pictureBoxActivityLog.Click += new System.EventHandler(this.labelViewActivityLog_Click);
                        mform.Move += new System.EventHandler(this.MainForm_Move);
                        mform.ResizeBegin += new System.EventHandler(this.mform_ResizeBegin);
                        mform.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
                        mform.DoDetermineNextUpdateTime += new MainForm.DetermineNextUpdateEvent(this.DetermineNextUpdateTime);

                        mform.GetLastUpdatedEdition += new MainForm.GetLastUpdatedEditionHandler(this.GetLastUpdatedEdition);
                        mform.GetLastUpdatedEditionEx += new MainForm.GetLastUpdatedEditionExHandler(this.GetLastUpdatedEditionEx);
                        hidden = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("Hidden", false));


                        mform.CurrentUpdateState = currentState;
                        // SetupFormState calls CleanUp, which clears both run flags. They are
                        // saved before it and restored after it, so opening the window during a
                        // run does not mark the run as finished.
                        bool currentlyDoingUpdateInELVONIA = currentlyDoingUpdate;
                        bool currentlyDoingThirdPartySyncInELVONIA = currentlyDoingThirdPartySync;
                        SetupFormState();
                        currentlyDoingUpdate = currentlyDoingUpdateInELVONIA;
                        currentlyDoingThirdPartySync = currentlyDoingThirdPartySyncInELVONIA;
                        if (G.Cfg.PS.WarningMessage != "")
                        {
                            if (mform != null)
                            {
                                mform.SetLabelWarningMessage(G.Cfg.PS.WarningMessage);
                            }
                            if (trayform != null)
                            {
                                trayform.SetStatus("", G.Cfg.PS.WarningMessage, WarningStates.StartWarning);
                            }
                        }
                        // When a run is in progress, the window is switched to update mode and the
                        // bars are rebuilt from the cached positions that pbUpdate stored while
                        // the window did not exist.
                        if (currentlyDoingUpdate || currentlyDoingThirdPartySync)
                        {
                            mform.ToggleUpdateOn();
                            if (pbOneVis)
                            {
                                pbUpdate(1, 101);
                            }
                            if (pbTwoVis)
                            {
                                pbUpdate(2, 101);
                            }
                            pbUpdate(1, pbOne);
                            pbUpdate(2, pbTwo);
                        }

                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                        System.Windows.Forms.Application.UseWaitCursor = false;
                    }
                }
                try
                {
                    mform.inChangeViewState = true;
                    if (trayform != null)
                    {
                        trayform.Hide();
                    }
                    // DllNotFoundException and EntryPointNotFoundException both derive from
                    // TypeLoadException, so when the native call cannot be bound the plain managed
                    // Show is used instead.
                    try { ShowWindow(mform.Handle, 4 /* SW_SHOWNOACTIVATE */); } catch (TypeLoadException) { mform.Show(); }
                    hidden = false;
                    if (mform.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                        mform.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    mform.SelectMainTab();
                    mform.SelectTab(mform.tabUpdate);
                    mform.tabcontrolMain.SelectedTab = mform.pageUpdate;
                    mform.ShowInTaskbar = true;
                    mnuHide.Visible = true;
                    mnuShow.Visible = false;
                    mform.BringToFront();
                    // Setting TopMost and then clearing it, with DoEvents between, brings the
                    // window above other applications without leaving it pinned on top.
                    mform.TopMost = true;
                    Application.DoEvents();
                    mform.TopMost = false;
                    formshowing = true;
                    mform.UpdateStatusLabels();
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Inner Exception trying to open the main window!");
                    G.Cfg.AddLogLine(ex.ToString());
                }

                finally
                {
                    mform.inChangeViewState = false;
                    Application.UseWaitCursor = false;
                }
            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Outer Exception trying to open the main window!");
                G.Cfg.AddLogLine(ex.ToString());
            }
            finally
            {
                inShowingELVONIA = false;
            }
        }


        /// <summary>
        /// The same button starts an update followed by a sync, or cancels the sync that is
        /// running.
        /// </summary>
        private void btnSynchronize_Click(object sender, System.EventArgs e)
        {
            if (!currentlyDoingThirdPartySync)
            {
                toggleThirdPartyPlusUpdateBegin();
            }
            else
            {
                toggleThirdPartyCancel();
            }
        }
        /// <summary>
        /// Clears the queued sync as well, so cancelling cannot leave a sync waiting to start after
        /// the update.
        /// </summary>
        private void toggleThirdPartyCancel()
        {
            if (!currentlyDoingThirdPartySync)
            {
                return;
            }
            doSyncAfterUpdate = false;
            currentlyDoingThirdPartySync = false;
            currentlyDoingUpdate = false;
            doCancelFunctions();
        }

        /// <summary>
        /// Order: stop the animation, abort every worker, switch the window out of update mode, set
        /// the menu text for whether threads are still ending, then hand over to
        /// timerWaitForThreadsToClose, which re-enables the menu once all threads have ended.
        /// </summary>
        private void doCancelFunctions()
        {
            SetAbortIcons();
            DistribAbort();
            if (mform != null)
            {
                mform.ToggleUpdateOff(userCancelled, (IsThreadingStillAlive() != ThreadIsAlive.No));
            }
            if (IsThreadingStillAlive() == ThreadIsAlive.No)
            {
                mnuDistribute.Text = "Check for Updates.";
                mnuDistribute.Enabled = true;
            }
            else
            {
                if ((userCancelled))
                {
                    mnuDistribute.Text = "Canceling...";
                }
                else
                {
                    mnuDistribute.Text = "Finishing...";
                }
                mnuDistribute.Enabled = false;
            }
            // Assigned directly rather than through SetCurrentState, so the abort replaces
            // whatever level the run had reached.
            CurrentState = UpdateStateType.userAborted;
            Updating = false;
            timerWaitForThreadsToClose.Start(); //also waits for the logon thread
        }



        private void toggleThirdPartyPlusUpdateBegin()
        {
            toggleThirdPartyPlusUpdateBegin(true);
        }

        private void toggleThirdPartyPlusUpdateBegin(bool doThreadCheck)
        {
            if (currentlyDoingThirdPartySync || currentlyDoingUpdate)
            {
                return;
            }

            // The sync does not start here. doSyncAfterUpdate makes the success branches of
            // ngCallbackProc start it once the data update has succeeded.
            doSyncAfterUpdate = true;
            toggleUpdateBegin();
        }

        private void toggleThirdPartyBegin()
        {
            toggleThirdPartyBegin(true);
        }

        /// <summary>
        /// ngCallbackProc calls this with doThreadCheck false, because the callback arrives while
        /// the worker that raised it may still be alive and would otherwise block the sync.
        /// </summary>
        private void toggleThirdPartyBegin(bool doThreadCheck)
        {
            if (currentlyDoingThirdPartySync)
            {
                return;
            }
            // When the thread check is requested, any live worker, including the logon thread,
            // prevents the sync from starting.
            if (doThreadCheck && IsThreadingStillAlive() != ThreadIsAlive.No)
            {
                G.Cfg.AddLogLine("Tried to enter synchronization thread while already in a thread (initial)");
                return;
            }
            if (osSuspended)
            {
                G.Cfg.AddLogLine("Tried to toggle synchronization thread while in suspend mode (initial)");
                return;
            }

            doSyncAfterUpdate = false;
            userCancelled = false;

            currentlyDoingThirdPartySync = true;
            CurrentState = UpdateStateType.inProgress;
            mnuPauseChecks.Visible = false;
            globeFrame = 0;
            timerAnimateGraphics.Start();
            if (mform != null)
            {
                mform.ToggleThirdPartySyncOn();
            }
            DoTrayFormTick();
            SetLabelStatusTop();
            timerNextUpdateDisplay.Enabled = false;
            // currentlyDoingUpdate is also set during a sync so that ToggleUpdate and the tray
            // menu cancel it instead of starting a second run.
            currentlyDoingUpdate = true;
            mnuDistribute.Text = "Cancel Update";

            startThirdParty(doThreadCheck);

        }

        private void startThirdParty()
        {
            startThirdParty(true);
        }


        /// <summary>
        /// Passing false skips the live-thread check and starts the sync thread unconditionally.
        /// </summary>
        private void startThirdParty(bool doThreadCheck)
        {
            if (!doThreadCheck || IsThreadingStillAlive() == ThreadIsAlive.No)
            {
                G.Cfg.AddLogLine("Starting Synchronization external processes");
                startThirdPartyThread();
            }
            else
            {
                G.Cfg.AddLogLine("Tried to enter synchronization thread while already in logon thread");
                return;
            }
        }


        #endregion

        /// <summary>
        /// Switching views changes ElvoniaFType, which later tray-icon clicks use to decide which
        /// window to show.
        /// </summary>
        void btnSwitchToMiniView_Click(object sender, System.EventArgs e) {
            ElvoniaFType = ELVONIAFormType.Mini;

            HideELVONIA();
            ShowMiniTrayForm();

        }

        private void mform_ExitProgram()
        {
            DoExitClick();
        }

        /// <summary>
        /// Broadcasts ELVONIAMessageID with the given code, so other processes that registered the same
        /// message name can react. The codes used here are 1 success, 2 bad hardware key, 3
        /// upgrade, 4 failure, 5 no subscription and 10 finished without success.
        /// </summary>
        private void mform_PostNotifyMessage(int intValue)
        {
            try { SendNotifyMessage(new System.IntPtr(HWND_BROADCAST), this.ELVONIAMessageID, 0, intValue); } catch (TypeLoadException) { }
        }

        private void mform_ResizeBegin(object sender, System.EventArgs e)
        {
            if (mform != null)
            {
                mform.ResizeStarted();
            }
        }

        private void mform_ToggleUpdate()
        {
            userForcedUpdate = true;
            G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            ToggleUpdate();
        }

        /// <summary>
        /// Every message goes to the user log, and to the debug log only when writetolog is set.
        /// DoEvents keeps the window responsive during long runs, and any exception is swallowed so
        /// logging never breaks a run.
        /// </summary>
        public void AddMbLine(string msg, bool addLF, bool replaceLine, bool writetolog, UpdateStateType state, UpdateLogType ltype)
        {
            try {
                WriteToUserLog(DateTime.Now, NgUtils.GetEnumDesc(state), msg);
                if (writetolog) {
                    G.Cfg.AddLogLine(msg);
                }
                Application.DoEvents();
            } catch { }
        }



        /// <summary>
        /// Forwards a bar position to whichever windows exist. When tieOverallPB is set, it also
        /// derives an overall position from tieOverallPBStart + tieOverallPBInc × pos and sends it
        /// to mform's bar 1 and the tray form's bar 0; for example, start 20, increment 0.3 and pos
        /// 50 give 35. A pos of 101 is passed on without deriving an overall position.
        /// </summary>
        private void pbUpdate(int pbNr, int pos)
        {

            // The cache is filled whenever the main window does not exist, so ShowELVONIA can
            // restore the bars. A pos below 1 marks the bar as hidden.
            if(mform == null || trayform != null)
            {
                if (pbNr == 1)
                {
                    pbOne = pos;
                    if (pos < 1)
                        pbOneVis = false;
                    else
                        pbOneVis = true;
      
                    if (tieOverallPB)
                    {
                        pbTwo = tieOverallPBStart + (int)(tieOverallPBInc * pos);
                    }
                }

                if (pbNr == 2)
                {
                    pbTwo = pos;
                    if (pos < 1)
                        pbTwoVis = false;
                    else
                        pbTwoVis = true;
      
                }
            }


            // The main window and the tray form are each updated independently, so when both exist
            // both are updated.
            if (mform != null)
            {
                mform.pbUpdate(pbNr, pos);
                if (tieOverallPB && pos != 101)
                {
                    int overallPos = tieOverallPBStart + (int)(tieOverallPBInc * pos);
                    mform.pbUpdate(1, overallPos);
                }
            }
            if (trayform != null)
            {
                trayform.pbUpdate(pbNr, pos);
                if (tieOverallPB && pos != 101)
                {
                    int overallPos = tieOverallPBStart + (int)(tieOverallPBInc * pos);
                    trayform.pbUpdate(0, overallPos);
                }
            }

        }


        /// <summary>
        /// ResizeEnd refreshes the labels first. The geometry is saved only after SetupFormState
        /// has set loaded.
        /// </summary>
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            if (mform == null)
            {
                return;
            }
            mform.UpdateStatusLabels();
            mform.ResizeEnded();
            if (loaded)
            {
                GenUtils.OnFormSavePersistSizePos(ref elvoniaFormDetails, mform);
            }
        }

        /// <summary>
        /// Moves during a programmatic hide or show (inChangeViewState) are ignored, so temporary
        /// positions are not saved.
        /// </summary>
        private void MainForm_Move(object sender, EventArgs e)
        {
            if (mform == null)
            {
                return;
            }
            if (loaded && !mform.inChangeViewState)
            {
                GenUtils.OnFormSavePersistSizePos(ref elvoniaFormDetails, mform);
            }
        }

        #region download new db fns

        /// <summary>
        /// Returns true as soon as two consecutive entries have different CleanDBName values. For
        /// example, [a, a, b] returns true at b, while an empty list or a list with one name
        /// returns false.
        /// </summary>
        private bool HasMultipleDBs(System.Collections.Generic.List<HistoryToDownload> missingFiles)
        {
            string lastname = "";
            foreach (HistoryToDownload h in missingFiles)
            {
                if (lastname != "" && lastname != h.CleanDBName())
                {
                    return true;
                }
                lastname = h.CleanDBName();
            }
            return false;
        }

        /// <summary>
        /// Decides whether this run downloads whole databases instead of updates by setting
        /// inDownloadNewDB. It returns false only when the user declines a prompt, and
        /// finishedDoingUpgrade then treats the run as aborted.
        /// </summary>
        public bool CheckForADatabaseDownload()
        {
            bool alreadyOpenedELVONIA = false;
            bool fr = Convert.ToBoolean(ElvoniaRegFuncs.ReadElvoniaTradApps("FirstRun", false));
            if (!fr)
            {
                alreadyOpenedELVONIA = true;
            }

            Alvolix.Distribution.DownloadNewDBProcs.GetListOfMissingDBs(alreadyOpenedELVONIA);

            // Without core.ngdb the whole data set is treated as missing, and the user is asked
            // only when the run is interactive: an agent ID other than 33, manual mode and the
            // main window in focus.
            if (!System.IO.File.Exists(G.Cfg.DataPth + "bin\\core.ngdb"))
            {
                //ok we deleted all the databases, so we have to stop and ask
                if (G.Cfg.AgentID != 33 && syncType == 0 && FormHasFocus())
                {

                    // With several databases missing, the user picks them in a chooser. With one,
                    // a single OK/Cancel prompt decides. Cancelling either, or having no missing
                    // files, returns false.
                    if (HasMultipleDBs(G.Cfg.MissingFiles))
                    {
                        formChooseDB frm = new formChooseDB();
                        DialogResult dr = DialogResult.Cancel;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (mform != null)
                        {
                            dr = ShowDBForm(frm);
                        }
                        else
                        {
                            dr = frm.ShowDialog();
                        }
                        if (dr == DialogResult.Cancel)
                            return false;
                        else
                            inDownloadNewDB = true;

                    }
                    else if (G.Cfg.MissingFiles.Count > 0 && NorMsgBoxEx.Show(mform, "Information: No historical data has been found in the designated Data Folder.\nTo download all the historical data that your subscription entitles you to,click \"OK\".\n\nThe download could take 20 minutes or more to complete, depending on how much data you are entitled to receive and the speed of your internet connection. Please be patient!\nClick \"Cancel\" to download history at a later time.\n\nIf your history has been accidentally moved or deleted, you may be able to recover it.", "No Historical Data Found", MessageBoxButtons.OKCancel, MessageBoxExIcon.Warning) == DialogResult.OK)
                    {
                        inDownloadNewDB = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //ok its not a user update, so just set it going and take notice.
                    inDownloadNewDB = true;
                    // An unattended run downloads without asking and warns with a balloon only
                    // when the window is not in focus.
                    if (popBalloonOnError && (G.Cfg.AgentID == 33 || !FormHasFocus()))
                    {
                        showHistoryBalloon(36000, "No Historical data found!", "No historical data has been found in the designated Data Folder; this data will be downloaded now.\n\nThe download could take 20 minutes or more to complete, depending on how much data you are entitled to receive and the speed of your internet connection. ", System.Windows.Forms.ToolTipIcon.Warning);
                    }
                }
            }
            else
            {
                //ok they need a database download, and they don't need to be asked from the user
                if (G.Cfg.MissingFiles.Count > 0)
                {

                    // When core.ngdb exists, missing or out-of-date databases are always
                    // downloaded without a prompt. Only the balloon depends on mode and focus.
                    if (syncType == 0 && FormHasFocus())
                    {
                        inDownloadNewDB = true;
                    }
                    else
                    {
                        inDownloadNewDB = true;
                        if (popBalloonOnError && !FormHasFocus())
                        {
                            showHistoryBalloon(30, "Historical data out of date", "Some of your historical date has been found to be more than 6 months out of date.\nThis data will be downloaded now and may take 10 minutes or longer, depending on the speed of your internet connection", System.Windows.Forms.ToolTipIcon.Info);
                        }
                    }
                }
                

            }
            return true;
        }

        /// <summary>
        /// When the tray form is visible, the message goes into its status area as bold title and
        /// text. Otherwise a tray balloon is shown for the given time.
        /// </summary>
        private void showHistoryBalloon(int timeout, string title, string text, ToolTipIcon toolTipIcon)
        {
            if ((trayform != null) && trayform.Visible)
            {
                trayform.SetStatus("", "<b>" + title + "</b><br>" + text, PopupStatus.WarningStates.Information);
            }
            else
            {
                m_notifyicon.ShowBalloonTip(timeout, title, text, toolTipIcon);

            }
        }

        /// <summary>
        /// Returns No when there is no main window; CheckForADatabaseDownload only calls it after
        /// checking that mform exists.
        /// </summary>
        private DialogResult ShowDBForm(formChooseDB frm)
        {
            if (mform != null)
            {
                return mform.ShowDBForm(frm);

            }
            return DialogResult.No;
        }

        #endregion

        /// <summary>
        /// Runs after every upgrade-check result: found, none or failed. There are three outcomes:
        /// RunJailBreak launches a helper process and closes this one; a required restart closes
        /// through timerFormRestartingAfterUpgrade; otherwise the run goes on to a database
        /// download or a distribution.
        /// </summary>
        private void finishedDoingUpgrade()
        {

            //Update plugin to reference dlls
            Alvolix.Distribution.AmiBrokerTools.UpdatePluginInstallations(Distribution.AmiBrokerTools.SearchType.Scan);


            // The helper receives the user name as its argument, and the close then runs through
            // timerAutomaticClose.
            if (ElvoniaGlobals.RunJailBreak)
            {
                try
                {
                    NorMsgBoxEx.Show("Re-starting the application after a major module upgrade...", G.Cfg.Agent.elvoniaProductName, MessageBoxButtons.OK, MessageBoxExIcon.Information, 5000, TimeoutResult.OK, true);
                    G.Cfg.SavePersistentSettings();
                    Process helperProcess = new Process();
                    helperProcess.StartInfo.UseShellExecute = true;
                    helperProcess.StartInfo.FileName = G.Cfg.BinPth + "procs." + GlobalProcs.ElvoniaFlavorName + ".4.exe";
                    helperProcess.StartInfo.Arguments = G.Cfg.UserName;
                    helperProcess.Start();
                    timerAnimateGraphics.Stop();
                    timerAutomaticClose.Start();
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine(ex.Message);
                }
            }
            else if (ElvoniaGlobals.RequireRestart > 0)
            {
                // Broadcasts result code 3 before the restart. DoEvents gives the message loop a
                // chance to run before the timer takes over.
                G.Cfg.AddLogLine("===== Re-starting after module upgrade ====================");
                mform_PostNotifyMessage(3);
                timerAnimateGraphics.Stop();
                timerFormRestartingAfterUpgrade.Start();
                Application.DoEvents();
            }
            else
            {
                // Modules that need no restart are reported, and the run continues in the same
                // process.
                if (ElvoniaGlobals.UpgradeCount > 0)
                {
                    mform_PostNotifyMessage(3);
                    if(popBalloonOnProgUpdate)
                    {
                        ShowToolTip(G.Cfg.Agent.elvoniaProductName + " new module(s) were found and downloaded", "Program upgrade available");
                    }
                    
                }

                // A refused database download aborts the run, which also disables database
                // downloads for every database.
                if (!CheckForADatabaseDownload())
                {
                    DoUserAborted();
                    return;
                }

                if (inDownloadNewDB)
                {
                    startDBDownloadThread();
                }
                else
                {
                    startDistribThread();
                }

            }
        }

        /// <summary>
        /// userCancelled is set before toggling. If the click cancels a run, the window and menu
        /// show it as a user cancel; if it starts one, toggleUpdateBegin resets the flag.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            userCancelled = true;
            mform_ToggleUpdate();
        }

        #region Toggle Updates

        /// <summary>
        /// Entry point for every update run. It is refused when a run is flagged, when any worker
        /// thread is alive, or when the system is suspended. It may prompt for credentials, then
        /// resets the failure flags, switches the UI into update mode and starts the logon thread
        /// through StartUpdate.
        /// </summary>
        private void toggleUpdateBegin()
        {
            if (currentlyDoingUpdate)
            {
                return;
            }
            if (IsThreadingStillAlive() != ThreadIsAlive.No)
            {
                G.Cfg.AddLogLine("Tried to enter logon thread while already in logon thread (initial)");
                return;
            }
            if (osSuspended)
            {
                G.Cfg.AddLogLine("Tried to toggle update while in suspend mode (initial)");
                return;
            }
            userCancelled = false;
            // The run flags are set before the credentials dialog, so timers cannot start a second
            // run while the dialog is open; each way out of the dialog clears them again.
            Updating = true;
            currentlyDoingUpdate = true;
            UpdateDatabaseGrid(false);

            // The mform variant shows the dialog through the main window. Without a window it is
            // shown as a standalone modal dialog.
            if (G.Cfg.UserName.Trim().Length == 0 || G.Cfg.Password.Trim().Length == 0)
            {
                //Force dialog for login data
                FormChangePassword frmUp = new FormChangePassword(G.Cfg.UserName, G.Cfg.PS.TesterCat, G.Cfg.AgentID == 33);
                if (mform != null)
                {
                    if (mform.ShowPasswordBox(frmUp) != DialogResult.OK)
                    {
                        Updating = false;
                        currentlyDoingUpdate = false;
                        currentlyDoingThirdPartySync = false;
                        return;
                    }
                }
                else if (frmUp.ShowDialog() != DialogResult.OK)
                {
                    Updating = false;
                    currentlyDoingUpdate = false;
                    currentlyDoingThirdPartySync = false;
                    return;
                }
                G.Cfg.UserName = frmUp.Username;
                G.Cfg.Password = NgUtils.EnDeCode(frmUp.Password);
                G.Cfg.SavePersistentSettings();
            }
            // Checked again because the dialog may return OK with blank fields; that case is
            // recorded as a login failure, and badUsernamePassword sends the next status click to
            // the login settings.
            if (G.Cfg.UserName.Trim().Length == 0 || G.Cfg.Password.Trim().Length == 0)
            {
                SetCurrentState(UpdateStateType.failedCouldNotLogin);
                badUsernamePassword = true;
                Updating = false;
                currentlyDoingUpdate = false;
                currentlyDoingThirdPartySync = false;
                return;
            }
        
            // Clears the per-run failure markers that labelStatusClickFix reads, so a click after
            // this run reflects only this run's outcome.
            tieOverallPB = false;
            noSubscription = false;
            badUsernamePassword = false;
            missingDatabases = false;
            CurrentState = UpdateStateType.inProgress;
            mnuPauseChecks.Visible = false;
            globeFrame = 0;
            timerAnimateGraphics.Start();
            if (mform != null)
            {
                mform.ToggleUpdateOn();
            }
            if(trayform != null)
            {
                trayform.ToggleUpdateOn();
            }
            DoTrayFormTick();
            SetLabelStatusTop();
            // The minute timer is disabled for the length of the run; SetVisualConnectionState
            // turns it back on from CleanUp.
            timerNextUpdateDisplay.Enabled = false;
            currentlyDoingUpdate = true;
            mnuDistribute.Text = "Cancel Update";

            StartUpdate();
        }

        /// <summary>
        /// Clears the queued sync even when no run is active.
        /// </summary>
        private void toggleUpdateCancel()
        {
            doSyncAfterUpdate = false;
            if (!currentlyDoingUpdate)
            {
                return;
            }
            currentlyDoingUpdate = false;
            currentlyDoingThirdPartySync = false;
            doCancelFunctions();

        }

        /// <summary>
        /// Shared by the tray menu item and the window button: the same action starts a run or
        /// cancels the current one.
        /// </summary>
        private void ToggleUpdate()
        {
            if (!currentlyDoingUpdate)
            {
                toggleUpdateBegin();

            }
            else
            {
                toggleUpdateCancel();
            }
        }


        private void SetLabelStatusTop()
        {
            if (mform != null)
            {
                mform.SetLabelStatusTop(CurrentState);
            }
            if (trayform != null)
            {
                trayform.SetLabelStatusTop(CurrentState, GetUpdateInfo());
            }
        }

        /// <summary>
        /// Used both when the user declines a database download and when a worker reports
        /// UserAborted. Besides the state and cleanup, it disables database downloads for every
        /// database.
        /// </summary>
        private UpdateStateType DoUserAborted()
        {
            timerAnimateGraphics.Stop();

            UpdateStateType res = SetCurrentState(UpdateStateType.userAborted);
            ConnectFinished(false);
            SetLabelStatusTop();
            CleanUp();
            Alvolix.Distribution.DownloadNewDBProcs.DisableDBDownloadForAllDB();
            return res;
        }


        /// <summary>
        /// On failure, the animation stops, the state drops to couldNotConnect_Server and a balloon
        /// may appear. On either result, the current edition list is written to the registry for
        /// later sessions.
        /// </summary>
        public void ConnectFinished(bool success)
        {
            if (!success)
            {
                timerAnimateGraphics.Stop();
                SetCurrentState(UpdateStateType.couldNotConnect_Server);
                if (popBalloonOnError)
                {
                    ShowToolTip(G.Cfg.Agent.elvoniaProductName + " was unable to connect to the Server.", "Update Check Failed");
                }
            }

            //Need to store the current editions, they constantly come and go
            try
            {
                // The key is created before it is deleted because DeleteSubKeyTree throws when the
                // key does not exist. It is then recreated empty, with one numbered subkey (0, 1,
                // 2 and so on) per edition.
                Microsoft.Win32.RegistryKey baseRegKey;
                baseRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\editions");
                if (baseRegKey != null)
                {
                    baseRegKey.Close();
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree (@"Software\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\editions");
                }
                baseRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\editions");
                if (baseRegKey != null)
                {
                    int i = 0;
                    Microsoft.Win32.RegistryKey editionRegKey;
                    foreach (EditionClass ec in G.Cfg.PS.Editions)
                    {
                        editionRegKey = baseRegKey.CreateSubKey(i.ToString());
                        if (editionRegKey != null)
                        {
                            editionRegKey.SetValue("id", ec.EditionID, Microsoft.Win32.RegistryValueKind.DWord);
                            editionRegKey.SetValue("db", ec.PrimaryDB, Microsoft.Win32.RegistryValueKind.String);
                            editionRegKey.SetValue("type", ec.EditionType, Microsoft.Win32.RegistryValueKind.String);
                            // Stored as an OLE Automation date in invariant culture, so reading it
                            // back does not depend on the locale's decimal separator.
                            editionRegKey.SetValue("time", ec.ExchangeUpdateDateTime.ToOADate().ToString(CultureInfo.InvariantCulture), Microsoft.Win32.RegistryValueKind.String);
                            editionRegKey.SetValue("keycontents", ec.KeyContents, Microsoft.Win32.RegistryValueKind.String);
                            editionRegKey.SetValue("packname", ec.PackageName, Microsoft.Win32.RegistryValueKind.String);
                            editionRegKey.SetValue("tz", ec.Tzi.GetDesription(ec.ExchangeTZ), Microsoft.Win32.RegistryValueKind.String);
                            i++;
                        }
                        editionRegKey.Close();
                    }
                    baseRegKey.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Editions->Registry: " + ex.ToString());
            }

        }



        #endregion

        #region Tooltip Stuff


        /// <summary>
        /// False whenever the main window has not been built, so balloons and unattended paths
        /// treat the user as absent.
        /// </summary>
        public bool FormHasFocus()
        {
            if (mform == null)
            {
                return false;
            }
            return mform.isFocused ;
        }

        /// <summary>
        /// Unlike ShowToolTip, this ignores focus and abort state; it is suppressed only when the
        /// tray form is visible.
        /// </summary>
        private void ShowEmergencyToolTip(string msg, string header)
        {
            if ((trayform != null) && trayform.Visible)
            {
                return;
            }
            m_notifyicon.ShowBalloonTip(5000, header, msg, System.Windows.Forms.ToolTipIcon.Warning);
        }

        /// <summary>
        /// No balloon is shown during an abort, while the main window has focus, or while the tray
        /// form is visible and shows the status itself.
        /// </summary>
        private void ShowToolTip(string msg, string header)
        {
            if (inAbortState || FormHasFocus())
            {
                return;
            }
            if ((trayform != null) && trayform.Visible)
            {
                return;
            }
            m_notifyicon.ShowBalloonTip(30, header, msg, System.Windows.Forms.ToolTipIcon.Info);
        }

        #endregion

        #region distrib & login finished fns

        /// <summary>
        /// Ends every distribution or sync result, failed or successful. It closes the worker
        /// object, broadcasts code 1 on success or 10 otherwise, records LastUpdate and
        /// doneFirstUpdate, cleans up, and closes the program when CloseAfterUpdate is set.
        /// </summary>
        private void DistributionFinished()
        {
            if (Distrib != null)
            {
                Distrib.Close();
            }
            Distrib = null;
            // Only the plain success state leads to code 1; partial successes and no-update
            // results broadcast 10.
            if (CurrentState == UpdateStateType.success)
            {
                mform_PostNotifyMessage(1);


                // ServiceController.GetServices lists installed services. When one with this exact
                // name exists and is running, it receives custom command 128, from the range 128
                // to 255 that Windows reserves for service-defined commands. Any error is ignored.
                try {
                    ServiceController[] scServices;
                    scServices = ServiceController.GetServices();

                    foreach (ServiceController scTemp in scServices) {
                        if (scTemp.ServiceName == "PdVdb") {
                            ServiceController svc = new ServiceController("PdVdb");
                            if ((svc != null) && svc.Status == ServiceControllerStatus.Running) {
                                svc.ExecuteCommand(128);
                            }
                        }
                    }
                }
                catch { }

                if (popBalloonOnDBUpdate && !doSyncAfterUpdate)
                {
                    ShowToolTip(G.Cfg.Agent.elvoniaProductName + " completed an update successfully.", "Update Finished");
                }
            }
            else
            {
                mform_PostNotifyMessage(10);
            }
            G.Cfg.AddLogLine("Update Completed");
            // Set on failures too, so DoTrayFormTick switches to its after-run captions once any
            // run has finished.
            doneFirstUpdate = true;
            ElvoniaRegFuncs.WriteElvoniaTradApps("LastUpdate", G.Cfg.Utzi.AdjustedLocalTimeNow);
            timerAnimateGraphics.Stop();
            CleanUp();

            if (CloseAfterUpdate)
            {
                timerAutomaticClose.Enabled = true;
            }
        }


        bool noSubscription = false;
        bool badUsernamePassword = false;
        bool missingDatabases = false;
        Thread logonThread;
        /// <summary>
        /// The status link's action depends on the last failure: no subscription opens the support
        /// page, bad credentials open the login settings, missing databases open the database tab,
        /// and otherwise a new update starts.
        /// </summary>
        private void labelStatusClickFix_Click(object sender, System.EventArgs e)
        {
            if (noSubscription)
            {
                Process.Start(G.Cfg.Agent.supportWebPage);
            }
            else if (badUsernamePassword)
            {
                mform.ShowSubTab(SubTab.SettingUsername );
                mform.SelectTab(mform.tabSettings);
                mform.tabcontrolMain.SelectedTab = mform.pageSettingsLogin;
            }
            else if (missingDatabases)
            {
                mform.SelectTab(mform.tabDatabase);
                mform.tabcontrolMain.SelectedTab = mform.pageDatabase;
            }
            else
            {
                userForcedUpdate = true;
                G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);
                G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
                toggleUpdateBegin();
            }
        }


        /// <summary>
        /// A user closing the window only hides it and keeps the process in the tray. Task-manager,
        /// shutdown and Application.Exit closes set forcedClosedown and let it close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.ApplicationExitCall)
            {
                forcedClosedown = true;
            }

            if (!forcedClosedown)
            {
                e.Cancel = true;
                HideELVONIA();
            }
        }

    /// <summary>
    /// Goes through the one-shot cleanup first. Application.Exit is called only on the first call,
    /// because the exit raises ApplicationExit, which calls the cleanup again.
    /// </summary>
    private void ForceProgramClose()
        {
            if(CleanUpBeforeClose())
            {
                System.Windows.Forms.Application.Exit();
            }            
        }

        /// <summary>
        /// Reports the first live worker in a fixed order: logon, upgrade, distribute, third party,
        /// database download. The logoff thread is left out, so an earlier run's logoff does not
        /// block a new run; the asynchronous segmented download has no thread field and is never
        /// reported.
        /// </summary>
        private ThreadIsAlive IsThreadingStillAlive()
        {
            if (logonThread != null && logonThread.IsAlive)
            {
                return ThreadIsAlive.Login;
            }
            if (upgradeThread != null && upgradeThread.IsAlive)
            {
                return ThreadIsAlive.Upgrade;
            }
            if (distribThread != null && distribThread.IsAlive)
            {
                return ThreadIsAlive.Distribute;
            }
            if (thirdpartyThread != null && thirdpartyThread.IsAlive)
            {
                return ThreadIsAlive.ThirdParty;
            }
            if (downloadNewDBThread != null && downloadNewDBThread.IsAlive)
            {
                return ThreadIsAlive.DownloadDB;
            }
            return ThreadIsAlive.No;
        }

        /// <summary>
        /// Checked only at close, alongside IsThreadingStillAlive, so shutdown also waits for a
        /// pending logoff.
        /// </summary>
        private ThreadIsAlive IsLogoffThreadingStillAlive()
        {
            if (logoffThread != null && logoffThread.IsAlive)
            {
                return ThreadIsAlive.Logoff;
            }
            return ThreadIsAlive.No;
        }

        /// <summary>
        /// Aborts every live worker thread, cancels the asynchronous segmented download and resets
        /// the tray icon. Callers then wait for the threads to end, through the close loop or
        /// timerWaitForThreadsToClose.
        /// </summary>
        public void DistribAbort()
        {
            if (logonThread != null && logonThread.IsAlive)
            {
                System.Console.WriteLine("logon thread cancel");
                logonThread.Abort();
                System.Console.WriteLine("logon thread cancelled");
            }
            // Pauses a quarter second after the logon abort before the other threads are checked.
            Thread.Sleep(250);
            if (upgradeThread != null && upgradeThread.IsAlive)
            {
                System.Console.WriteLine("upgrade thread cancel");
                upgradeThread.Abort();
                System.Console.WriteLine("upgrade thread canceled");
            }
            if (distribThread != null && distribThread.IsAlive)
            {
                System.Console.WriteLine("distrib thread cancel");
                distribThread.Abort();
                System.Console.WriteLine("distrib thread canceled");
            }
            if (downloadNewDBThread != null && downloadNewDBThread.IsAlive)
            {
                System.Console.WriteLine("downloadnewdb thread cancel");
                downloadNewDBThread.Abort();
                System.Console.WriteLine("downloadnewdb thread canceled");
            }
            if (thirdpartyThread != null && thirdpartyThread.IsAlive)
            {
                System.Console.WriteLine("thirdparty thread cancel");
                thirdpartyThread.Abort();
                System.Console.WriteLine("thirdparty thread canceled");
            }
            if (DownloadAsyncDB != null)
            {
                DownloadAsyncDB.Cancel();
            }

            m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_icon;
        }

        /// <summary>
        /// inChangeViewState is raised during the hide so MainForm_Move does not save the moving
        /// window's geometry.
        /// </summary>
        private void HideELVONIA()
        {
            formshowing = false;
            if (mform == null)
            {
                return;
            }
            try
            {
                mform.inChangeViewState = true;
                mform.Hide();
                hidden = true;
                mnuHide.Visible = false;
                mnuShow.Visible = true;
            }
            finally
            {
                mform.inChangeViewState = false;
            }
        }


        protected void Hide_Click(object sender, System.EventArgs e)
        {
            HideELVONIA();

        }


        protected void Show_Click(object sender, System.EventArgs e)
        {
            ShowELVONIA();

        }

        protected void Ami_Click(object sender, System.EventArgs e)
        {
            FormAmibroker frm = new FormAmibroker();
            frm.ShowDialog();
        }





        private string GetAssemblyVersionString()
        {
            Assembly exeAssembly = Assembly.GetExecutingAssembly();
            return exeAssembly.GetName().Version.ToString();
        }


        #endregion

        #region Threading

        private Thread upgradeThread;
        private Thread downloadNewDBThread;
        private Thread thirdpartyThread;
        public UpgradeProcs Upgrade;
        public Alvolix.Distribution.DownloadNewDBProcs DownloadSingleDB;
        public Alvolix.Distribution.DownloadNewDBAsync DownloadAsyncDB;
        public Distribution.DistributeDataClass Distrib;
        public Distribution.LogoffClass Logoff;
        public Distribution.ThirdPartyProcs ThirdParty;

        /// <summary>
        /// With RandomCascadeOrder, each logon moves to the next of servers 1 to 4, wrapping round.
        /// For example, server 4 becomes 5, which is above 4, so 1 is used and stored as the new
        /// selection. Otherwise the user's chosen server is used unchanged.
        /// </summary>
        private void startLogonThread()
        {

            Distribution.LogonClass logonObj = new Distribution.LogonClass();
            int newsvr;
            if (G.Cfg.RandomCascadeOrder)
            {
                newsvr = G.Cfg.UserSelectedServerNr;
                newsvr += 1;
                if (newsvr > 4)
                {
                    newsvr = 1;
                }
                G.Http.CurrentSvrNr = newsvr;
                G.Cfg.UserSelectedServerNr = newsvr;
            }
            else
            {
                G.Http.CurrentSvrNr = G.Cfg.UserSelectedServerNr;
            }
            // Cleared per run; ngCallbackProc adds logged messages whose param2 is 1000.
            G.Cfg.ImportantEvents.Clear();
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);

            ThreadStart threadDelegate = new ThreadStart(logonObj.Logon);

            logonThread = new Thread(threadDelegate);
            logonThread.Priority = (ThreadPriority)threadUsage;
            logonThread.Name = "LogonToServer";
            logonThread.Start();

        }

        /// <summary>
        /// The check runs on its own thread; the result comes back as SuccessConnectUpgradeFOUNDOK,
        /// SuccessConnectUpgradeNONE or FailUpgrade, and each leads to finishedDoingUpgrade.
        /// </summary>
        private void startUpgradeThread()
        {

            Upgrade = new UpgradeProcs();
            Upgrade.callback = new NgCallbackHandler(this.ngCallbackProc);
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            G.Cfg.NgProgressProc = new NgProgressHandler(this.pbUpdate);
            ThreadStart threadDelegate = new ThreadStart(Upgrade.RunupgradeCheck);

            upgradeThread = new Thread(threadDelegate);
            upgradeThread.Priority = (ThreadPriority)threadUsage;
            upgradeThread.Name = "UpgradeCheck";
            upgradeThread.Start();


        }

        /// <summary>
        /// Reports StartedThirdPartySync, SuccessThirdPartySync or FailThirdPartyEXCEPTION through
        /// ngCallbackProc.
        /// </summary>
        private void startThirdPartyThread()
        {

            ThirdParty = new Alvolix.Distribution.ThirdPartyProcs();
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            G.Cfg.NgProgressProc = new NgProgressHandler(pbUpdate);
            ThreadStart threadDelegate = new ThreadStart(ThirdParty.ProcessThirdParty);

            thirdpartyThread = new Thread(threadDelegate);
            thirdpartyThread.Priority = (ThreadPriority)threadUsage;
            thirdpartyThread.Name = "ProcessThirdParty";
            thirdpartyThread.Start();

        }

        private  Thread logoffThread  ;
        /// <summary>
        /// Does nothing while a logoff is still running. The previous logoff object is closed
        /// before a new one replaces it.
        /// </summary>
        public void startLogoffThread()
        {
            if(logoffThread != null && logoffThread.IsAlive)
            {
                return;
            }
            if (Logoff != null)
            {
                Logoff.Close();
            }
            Logoff = new Distribution.LogoffClass();
            ThreadStart threadDelegate = new ThreadStart(Logoff.LogoffAndSendErrorLogs);

            logoffThread = new Thread(threadDelegate);
            logoffThread.Priority = (ThreadPriority)threadUsage;
            logoffThread.Name = "LogoffAndSendDErrors";
            // As a background thread it does not keep the process alive once the application
            // exits.
            logoffThread.IsBackground = true;
            logoffThread.Start();

        }

        private Thread distribThread  ;
        /// <summary>
        /// Marks the state as looking for data updates, then replaces any previous distribution
        /// object with a new one on a background thread.
        /// </summary>
        public void startDistribThread()
        {
            SetCurrentState(UpdateStateType.inProgress_LookingForDataUpdates);
            SetLabelStatusTop();
            if (Distrib != null)
            {
                Distrib.Close();
            }
            Distrib = new Alvolix.Distribution.DistributeDataClass();
            G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
            G.Cfg.NgProgressProc = new NgProgressHandler(this.pbUpdate);
            ThreadStart threadDelegate = new ThreadStart(Distrib.DistributeNgzFiles);

            distribThread = new Thread(threadDelegate);
            distribThread.Priority = (ThreadPriority)threadUsage;
            distribThread.Name = "DistribNgz";
            distribThread.IsBackground = true;
            distribThread.Start();

        }

        /// <summary>
        /// SegmentedType 0 uses the event-driven asynchronous downloader, which has no thread
        /// field, so DistribAbort cancels it separately. Any other value runs
        /// DownloadNewDBProcs.Start on its own thread.
        /// </summary>
        private void startDBDownloadThread()
        {
            SetCurrentState(UpdateStateType.inProgress_DownloadingDB);
            SetLabelStatusTop();
            inDownloadNewDB = true;
            int downloadType = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SegmentedType", 0));

            // The three event adapters below pass the downloader's events into pbUpdate and
            // ngCallbackProc, so both download paths report the same way.
            if (downloadType == 0)
            {
                DownloadAsyncDB = new DownloadNewDBAsync();
                DownloadAsyncDB.Finished += new DownloadNewDBAsync.FinishedEventHandler(this.DownloadNewDB_Finished);
                DownloadAsyncDB.ProgressChanged += new DownloadNewDBAsync.ProgressChangedEventHandler(this.DownloadNewDB_ProgressChanged);
                DownloadAsyncDB.Message += new DownloadNewDBAsync.MessageEventHandler(this.DownloadNewDB_Message);
                DownloadAsyncDB.DownloadAsyncSegmentedDBS();
            }
            else
            {
                DownloadSingleDB = new DownloadNewDBProcs();
                DownloadSingleDB.EventCallback = new NgCallbackHandler(this.ngCallbackProc);
                DownloadSingleDB.ProgBarHandle = new NgProgressHandler(this.pbUpdate);
                G.Cfg.NgCallbackProc = new NgCallbackHandler(this.ngCallbackProc);
                G.Cfg.NgProgressProc = new NgProgressHandler(this.pbUpdate);
                ThreadStart threadDelegate = new ThreadStart(DownloadSingleDB.Start);

                downloadNewDBThread = new Thread(threadDelegate);
                downloadNewDBThread.Priority = (ThreadPriority)threadUsage;
                downloadNewDBThread.Name = "DownloadNewDB";
                downloadNewDBThread.Start();
            }
        }

        /// <summary>
        /// Adapters that let the asynchronous downloader's events go through the same callback and
        /// progress handling as the thread-based workers.
        /// </summary>
        private void DownloadNewDB_Message(CallbackFlag flag, int param1, int param2, string msg, bool log)
        {
            this.ngCallbackProc(flag, param1, param2, msg, log);
        }

        private void DownloadNewDB_ProgressChanged(int progbar, int percent)
        {
            pbUpdate(progbar, percent);
        }

        private void DownloadNewDB_Finished(CallbackFlag flag)
        {
            this.ngCallbackProc(flag, 0, 0, "", false);
        }



        /// <summary>
        /// The last guard before the logon thread; a live worker here only produces a log line, and
        /// no new run starts.
        /// </summary>
        internal void StartUpdate()
        {
            if (IsThreadingStillAlive() == ThreadIsAlive.No)
            {
                G.Cfg.AddLogLine("\r\n******************************************************************************************************");
                G.Cfg.AddLogLine("Starting new Update on " + G.Cfg.Utzi.AdjustedLocalTimeNow.ToString("yyyyMMdd"));

                startLogonThread();
            }
            else
            {
                G.Cfg.AddLogLine("Tried to enter logon thread while already in logon thread");
            }
        }

        #endregion
        #region Dis1
        /// <summary>
        /// Central dispatcher for worker reports. Each case updates the state through
        /// SetCurrentState, refreshes the labels and either starts the next stage or ends the run
        /// with CleanUp or DistributionFinished. Afterwards the message is written to the user log
        /// if requested.
        /// </summary>
        public void ngCallbackProc(CallbackFlag flag, int param1, int param2, string msg, bool log)
        {
            UpdateStateType updateStateType = UpdateStateType.inProgress;
            UpdateLogType logStateType = UpdateLogType.client;
            Console.WriteLine("EVENT: " + flag.ToString());
            switch (flag)
            {
                case CallbackFlag.UpdateInformationMessage:
                    if (mform != null)
                    {
                        mform.updateInfoMessage(msg);
                    }
                    break;
                case CallbackFlag.SystemMessage:
                    if (mform != null)
                    {
                        mform.SetLabelSystemMessage(msg);
                    }
                    break;
                case CallbackFlag.WarningMessage:
                    if (mform != null)
                    {
                        mform.SetLabelWarningMessage(msg);
                    }
                    // A message containing "</b>" is shown in the tray form as a warning; any
                    // other non-empty message clears the warning style.
                    if (msg != "")
                    {
                        string wmsg = msg;
                        int endpos = wmsg.IndexOf("</b>");
                        if (endpos >= 0)
                        {
                            if (trayform != null)
                            {
                                trayform.SetStatus("", wmsg, WarningStates.StartWarning);
                            }
                        }
                        else
                        {
                            if (trayform != null)
                            {
                                trayform.SetStatus("", wmsg, WarningStates.ClearWarning);
                            }
                        }
                    }
                    break;
                case CallbackFlag.SetProgressBarLabel:
                    if (mform != null)
                    {
                        mform.SetProgressBarLabel(param1, msg);
                    }
                    if (trayform != null)
                    {
                        trayform.SetProgressBarLabel(param1, msg);
                    }
                    break;
                case CallbackFlag.PopupWarningMessageBaloon:
                    ShowEmergencyToolTip(msg, G.Cfg.Agent.elvoniaProductName + " message!");
                    break;
                // Login failure: the state records it, badUsernamePassword points the status link
                // at the login settings, and code 4 is broadcast. DetermineNextUpdateTime does not
                // use back-off retries for this state.
                case CallbackFlag.FailBadUserNamePassword:
                    updateStateType = SetCurrentState(UpdateStateType.failedCouldNotLogin);
                    ConnectFinished(false);
                    badUsernamePassword = true;
                    SetLabelStatusTop();
                    CleanUp();
                    mform_PostNotifyMessage(4);
                    break;
                // A hardware-key failure switches the program to manual updates before cleaning
                // up, so no automatic run repeats it; code 2 is broadcast.
                case CallbackFlag.FailBadHWKey:
                    updateStateType = SetCurrentState(UpdateStateType.couldNotConnect_BadHWKey);
                    DisableAutomaticRetries();
                    ConnectFinished(false);
                    SetLabelStatusTop();
                    CleanUp();
                    mform_PostNotifyMessage(2);
                    break;
                // After logon, the subscription and database views are refreshed, the editions are
                // stored in the registry, and the upgrade check starts.
                case CallbackFlag.SuccessLogon:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_LoggedOn);
                        SetLabelStatusTop();
                        if (mform != null)
                        {
                            mform.UpdateSubscriptionGrid();
                        }
                        UpdateDatabaseGrid();
                        ConnectFinished(true);
                        startUpgradeThread();
                    }
                    break;
                // Found, none and failed all go on to finishedDoingUpgrade; a failed check is
                // recorded as "no upgrades found", so the data update still runs.
                case CallbackFlag.SuccessConnectUpgradeFOUNDOK:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_UpgradesFound);
                        SetLabelStatusTop();
                        finishedDoingUpgrade();
                    }
                    break;
                case CallbackFlag.SuccessConnectUpgradeNONE:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_NoUpgradesFound);
                        SetLabelStatusTop();
                        finishedDoingUpgrade();
                    }
                    break;
                case CallbackFlag.FailUpgrade:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_NoUpgradesFound);
                        SetLabelStatusTop();
                        finishedDoingUpgrade();
                    }
                    break;
                case CallbackFlag.StartedDownloadNewDB:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_startedDownloadingDB);
                        SetLabelStatusTop();
                    }
                    break;
                // Both download-failure flags end the run without a distribution and without
                // starting the logoff thread.
                case CallbackFlag.FailedDownloadNewDBEXCEPTION:
                case CallbackFlag.FailedDownloadNewDB:
                    {
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.failedUnableToDownloadDB);
                        SetLabelStatusTop();
                        CleanUp();
                    }
                    break;
                case CallbackFlag.DownloadNewDBFileName:
                    {
                        if (mform != null)
                        {
                            mform.SetProgressBarLabel(param1, msg);
                        }
                    }
                    break;
                // With distribution, the database download hands straight over to the distribution
                // thread. Without it, this case only records success and clears inDownloadNewDB.
                case CallbackFlag.SuccessDownloadNewDbWithDistrib:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_SuccessDownloadingDB);
                        SetLabelStatusTop();
                        inDownloadNewDB = false;
                        startDistribThread();
                    }
                    break;
                case CallbackFlag.SuccessDownloadNewDbWithNoDistrib:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_SuccessDownloadingDB);
                        SetLabelStatusTop();
                        inDownloadNewDB = false;
                    }
                    break;
                // A failed data download still goes through DistributionFinished, so LastUpdate is
                // written and code 10 is broadcast before this case broadcasts 4 and starts the
                // logoff.
                case CallbackFlag.FailDownload:
                case CallbackFlag.FailDownloadEXCEPTION:
                    {
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.downloadFailed);
                        DistributionFinished();
                        SetLabelStatusTop();
                        CleanUp();
                        mform_PostNotifyMessage(4);
                        startLogoffThread();
                        break;
                    }
                // With nothing new to download, the missing-database check picks the final state:
                // some missing, some out of date, or plain no files. The first two set
                // missingDatabases for the status link.
                case CallbackFlag.FailDownloadNoNewFiles:
                    {
                        timerAnimateGraphics.Enabled = false;
                        Alvolix.Distribution.DownloadNewDBProcs.DisableDBDownloadForExistingDB();
                        bool i1;
                        bool i2;
                        Alvolix.Distribution.DownloadNewDBProcs.GetListOfMissingDBs(true, out i1, out i2);
                        if (i1)
                        {
                            updateStateType = SetCurrentState(UpdateStateType.noFileToDownloadButSomeDBMissing);
                            missingDatabases = true;
                        }
                        else if (i2)
                        {
                                updateStateType = SetCurrentState(UpdateStateType.noFileToDownloadButSomeDBOutOfDate);
                                missingDatabases = true;
                            
                        }
                        else
                        {
                            updateStateType = SetCurrentState(UpdateStateType.noFileToDownload);
                        }
                        DistributionFinished();
                        SetLabelStatusTop();
                        startLogoffThread();
                        break;
                    }
                // FirstRun is set at this point, before distribution finishes, so the first-run
                // behaviour ends once any download succeeds.
                case CallbackFlag.SuccessDownload:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_Distributing);
                        ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
                        // user has succesfully logged in at least once
                        SetLabelStatusTop();
                    }
                    break;
                case CallbackFlag.DownloadDataUpdateStarted:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_DownloadingDataUpdates);
                        SetLabelStatusTop();
                    }
                    break;
                case CallbackFlag.FailDistributionEXCEPTION:
                    {
                        G.Cfg.AddMbLine(msg, false, false, log);
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.distributionFailed);
                        DistributionFinished();
                        SetLabelStatusTop();
                        CleanUp();
                        mform_PostNotifyMessage(4);
                        startLogoffThread();
                        break;
                    }
                // Plain success and no-update success share this branch. Missing or out-of-date
                // databases outrank both, and flag then separates successNoUpdates from success.
                case CallbackFlag.SuccessDistribution:
                case CallbackFlag.SuccessDistributionNoUpdates:
                    {
                        timerAnimateGraphics.Enabled = false;
                        Alvolix.Distribution.DownloadNewDBProcs.DisableDBDownloadForExistingDB();
                        bool i;
                        bool j;
                        Alvolix.Distribution.DownloadNewDBProcs.GetListOfMissingDBs(true, out i, out j);
                        if (i)
                        {
                            updateStateType = SetCurrentState(UpdateStateType.successButSomeDBMissing);
                            missingDatabases = true;
                        }
                        else
                        {
                            if (j)
                            {
                                updateStateType = SetCurrentState(UpdateStateType.successButSomeDBOutOfDate);
                                missingDatabases = true;
                            }
                        else if (flag == CallbackFlag.SuccessDistributionNoUpdates)
                        {
                            updateStateType = SetCurrentState(UpdateStateType.successNoUpdates);
                        }
                        else
                        {
                            updateStateType = SetCurrentState(UpdateStateType.success);
                        }
                        }
                        DistributionFinished();
                        UpdateDatabaseGrid();
                        SetLabelStatusTop();
                        // success in login, and data download, first run complete
                        ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
                        try
                        {
                            if (ElvoniaRegFuncs.ExistsElvoniaTradApps("DeleteAfterRun"))
                            {
                                ElvoniaRegFuncs.DeleteElvoniaTradApps("DeleteAfterRun");
                            }
                        }
                        catch { }

                        // The synchronisation queued by toggleThirdPartyPlusUpdateBegin, or after
                        // an update at the user-set time (mode 1), starts here, without the thread check.
                        if (syncType == 1 || doSyncAfterUpdate)
                        {
                            toggleThirdPartyBegin(false);
                        }

                        startLogoffThread();
                        break;
                    }
                // Same outcome handling as a successful distribution, but with
                // successThirdPartyUserDelayed as the clean result.
                case CallbackFlag.SuccessThirdPartyUserDelayed:
                    {
                        timerAnimateGraphics.Enabled = false;
                        Alvolix.Distribution.DownloadNewDBProcs.DisableDBDownloadForExistingDB();
                        bool i;
                        bool j;
                        Alvolix.Distribution.DownloadNewDBProcs.GetListOfMissingDBs(true, out i, out j);
                        if (i)
                        {
                            updateStateType = SetCurrentState(UpdateStateType.successButSomeDBMissing);
                            missingDatabases = true;
                        }
                        else 
                        {
                            if (j)
                            {
                                updateStateType = SetCurrentState(UpdateStateType.successButSomeDBOutOfDate);
                                missingDatabases = true;
                            }
                            else
                            {
                                updateStateType = SetCurrentState(UpdateStateType.successThirdPartyUserDelayed);
                            }
                        }
                        DistributionFinished();
                        UpdateDatabaseGrid();
                        SetLabelStatusTop();
                        // success in login, and data download, first run complete
                        ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
                        try
                        {
                            if (ElvoniaRegFuncs.ExistsElvoniaTradApps("DeleteAfterRun"))
                            {
                                ElvoniaRegFuncs.DeleteElvoniaTradApps("DeleteAfterRun");
                            }
                        }
                        catch { }

                        if (syncType == 1 || doSyncAfterUpdate)
                        {
                            toggleThirdPartyBegin(false);
                        }

                        startLogoffThread();
                        break;
                    }
                // Partial distribution keeps the same missing-database precedence; the clean
                // result is successButSomeNgzsNotProcessed.
                case CallbackFlag.SuccessPartialDistribution:
                    {
                        timerAnimateGraphics.Enabled = false;
                        Alvolix.Distribution.DownloadNewDBProcs.DisableDBDownloadForExistingDB();
                        bool i;
                        bool j;
                        Alvolix.Distribution.DownloadNewDBProcs.GetListOfMissingDBs(true, out i, out j);
                        if (i)
                        {
                            updateStateType = SetCurrentState(UpdateStateType.successButSomeDBMissing);
                            missingDatabases = true;
                        }
                        else if (j)
                        {
                                updateStateType = SetCurrentState(UpdateStateType.noFileToDownloadButSomeDBOutOfDate);
                                missingDatabases = true;
                            }
                            else
                            {
                                updateStateType = SetCurrentState(UpdateStateType.successButSomeNgzsNotProcessed);
                            }
    
                        DistributionFinished();
                        UpdateDatabaseGrid();
                        SetLabelStatusTop();
                        // success in login, and data download, first run complete
                        ElvoniaRegFuncs.WriteElvoniaTradApps("FirstRun", true);
                        try
                        {
                            if (ElvoniaRegFuncs.ExistsElvoniaTradApps("DeleteAfterRun"))
                            {
                                ElvoniaRegFuncs.DeleteElvoniaTradApps("DeleteAfterRun");
                            }
                        }
                        catch { }
                        if (syncType == 1 || doSyncAfterUpdate)
                        {
                            toggleThirdPartyBegin(false);
                        }

                        startLogoffThread();
                        break;
                    }
                case CallbackFlag.DownloadFileName:
                    {
                        G.Cfg.AddMbLine("Downloading: " + msg, false, false, log);
                    }
                    break;
                case CallbackFlag.DistributeFileName:
                    {
                        G.Cfg.AddMbLine("Distributing: " + msg, false, false, true);
                        System.Console.WriteLine(msg);
                    }
                    break;
                case CallbackFlag.DistributeIgnore:
                    {
                        G.Cfg.AddMbLine("Ignoring: " + msg, false, false, true);
                    }
                    break;
                case CallbackFlag.StartedThirdPartySync:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_StartedThirdParty);
                        SetLabelStatusTop();
                    }
                    break;
                case CallbackFlag.FailThirdPartyEXCEPTION:
                    {
                        G.Cfg.AddMbLine(msg, false, false, log);
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.thirdPartyFailed);
                        DistributionFinished();
                        SetLabelStatusTop();
                        CleanUp();
                        mform_PostNotifyMessage(4);
                        startLogoffThread();
                        break;
                    }
                case CallbackFlag.SuccessThirdPartySync:
                    {
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.success_ThirdParty);
                        DistributionFinished();
                        SetLabelStatusTop();
                        CleanUp();
                        break;
                    }
                case CallbackFlag.SuccessConnect:
                    {
                        updateStateType = SetCurrentState(UpdateStateType.inProgress_ConnectSuccess);
                        SetLabelStatusTop();
                        break;
                    }
                case CallbackFlag.AgentIDHasChanged:
                    {
                        m_notifyicon.Text = G.Cfg.Agent.elvoniaProductName;
                        if (mform != null)
                        {
                            mform.SetAgentGUILabels();
                        }
                    }
                    break;
                case CallbackFlag.FailConnect:
                case CallbackFlag.FailConnectEXCEPTION:
                    {
                        timerAnimateGraphics.Enabled = false;
                        G.Cfg.AddMbLine("Failed to connect to the server", false, false, true);
                        updateStateType = SetCurrentState(UpdateStateType.couldNotConnect_Server);
                        ConnectFinished(false);
                        SetLabelStatusTop();
                        CleanUp();
                        mform_PostNotifyMessage(4);
                        break;
                    }
                case CallbackFlag.FailNoNetwork:
                    {
                        timerAnimateGraphics.Enabled = false;
                        G.Cfg.AddMbLine("Failed to connect to the network", false, false, true);
                        updateStateType = SetCurrentState(UpdateStateType.couldNotConnect_Network);
                        ConnectFinished(false);
                        SetLabelStatusTop();
                        CleanUp();
                        mform_PostNotifyMessage(4);
                        break;
                    }
                case CallbackFlag.FailConnectUserCancelled:
                    {
                        timerAnimateGraphics.Enabled = false;
                        updateStateType = SetCurrentState(UpdateStateType.couldNotConnect_UserAborted);
                        ConnectFinished(false);
                        SetLabelStatusTop();
                        CleanUp();
                        break;
                    }
                case CallbackFlag.UserAborted:
                    {
                        updateStateType = DoUserAborted();
                        break;
                    }
                // The increment arrives as text parsed in invariant culture, so "0.25" parses
                // whatever the user's locale. If parsing fails, a log line is written and the
                // previous increment stays in use.
                case CallbackFlag.EnableTieOverallPBToSubPB:
                    {
                        tieOverallPB = true;
                        tieOverallPBStart = param1;
                        try
                        {
                            tieOverallPBInc = Convert.ToDouble(msg, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            this.AddMbLine("Could not convert ToDouble value: " + msg, true, false, true, updateStateType, UpdateLogType.alvolix);
                        }
                    }
                    break;
                case CallbackFlag.DisableTieOverallPBToSubPB:
                    {
                        tieOverallPB = false;
                    }
                    break;
                // Missing subscription switches to manual updates, so no automatic run repeats the
                // failure. noSubscription points the status link at the support page, and code 5
                // is broadcast.
                case CallbackFlag.FailNoSubscription:
                    {
                        timerAnimateGraphics.Enabled = false;
                        DisableAutomaticRetries();
                        updateStateType = SetCurrentState(UpdateStateType.failedNoSubscription);
                        SetLabelStatusTop();
                        noSubscription = true;
                        CleanUp();
                        mform_PostNotifyMessage(5);
                        break;
                    }
                // Only the text that gets logged below changes; no state changes.
                case CallbackFlag.ValidUpdates:
                    {
                        msg = "Valid update files: " + msg;
                        break;
                    }
            }

            // UpdateInformationMessage is never logged, since mform already shows it; param2 ==
            // 1000 also adds the message to ImportantEvents.
            if (log || flag == CallbackFlag.Update)
            {
                if (flag != CallbackFlag.UpdateInformationMessage)
                {
                    this.AddMbLine(msg, true, false, log, updateStateType, logStateType);
                    if (param2 == 1000)
                    {
                        G.Cfg.ImportantEvents.Add(msg);
                    }
                }
            }
        }
                #endregion

        /// <summary>
        /// Writes manual mode (0) to the registry. Because syncType reads the registry on every
        /// access, automatic checks stop at once.
        /// </summary>
        private void DisableAutomaticRetries()
        {
            ElvoniaRegFuncs.WriteElvoniaTradApps("SyncSetting", 0);
        }

        /// <summary>
        /// Ends a run. A failure state schedules a back-off retry and shows the failure icon; any
        /// other state schedules normally. The run flags are then reset, the next minute tick is
        /// skipped, the menu and window return to idle, and settings are saved.
        /// </summary>
        public void CleanUp()
        {
            // userAborted also compares below notStarted but is excluded, so a cancel does not
            // count toward the retry back-off.
            if (CurrentState < UpdateStateType.notStarted && CurrentState != UpdateStateType.userAborted )
            {

                m_notifyicon.Icon = Alvolix.Properties.Resources.transmitFail;
                WriteTesterLog("CleanUp: Failed Check 1 with current state " + CurrentState.ToString());
                DetermineNextUpdateTime(FAILED);
            }
            else
            {
                m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_icon;
                DetermineNextUpdateTime();
            }

            // inDownloadNewDB is cleared here so the next run decides afresh whether to download
            // whole databases.
            Updating = false;
            skipNextCheck = true;
            inDownloadNewDB = false;
            Updating = false;
            mnuDistribute.Text = "Check for Updates";
            globeFrame = 0;
            mnuPauseChecks.Visible = (syncType > 0);
            timerWaitForThreadsToClose.Start();
            if (mform != null)
            {
                mform.ToggleUpdateOff(userCancelled, false);
                mform.ToggleThirdPartyItems(true);
            }
            currentlyDoingUpdate = false;
            currentlyDoingThirdPartySync = false;
            SetVisualConnectionState();
            G.Cfg.SavePersistentSettings();
        }
        private void DetermineNextUpdateTime()
        {
            DetermineNextUpdateTime(OK);
        }

        /// <summary>
        /// A failure with tries left schedules a retry with growing back-off. Any other call
        /// follows the mode: mode 2 uses the next edition time, mode 1 the user's daily time, and
        /// mode 0 leaves nextUpdate unchanged. All results are then pushed to at least five minutes
        /// after program start.
        /// </summary>
        private void DetermineNextUpdateTime(bool status)
        {

            // Login, subscription and user-abort failures never use back-off, because retrying
            // cannot change them.
            if (status == FAILED && failedConnection < _MAXIMUM_ALLOWED_FAILS && CurrentState != UpdateStateType.failedCouldNotLogin && CurrentState != UpdateStateType.failedNoSubscription && CurrentState != UpdateStateType.userAborted)
            {
                failedConnection++;
                Random rnd = new Random();
                // Waits 2 × failedConnection minutes plus 0 to 219 random seconds. For example,
                // the first failure waits 120 to 339 s and the third 360 to 579 s.
                nextUpdate = G.Cfg.Utzi.AdjustedLocalTimeNow.AddSeconds(60 * (failedConnection + failedConnection) + rnd.Next(0, 220));
                WriteTesterLog("DetermineNextUpdateTime(" + status.ToString() + "): reason=" + CurrentState.ToString() + " with error count=" + failedConnection);
            }
            else
            {
                failedConnection = 0;

                System.TimeSpan ts;
                DateTime iServer;
        
                iServer = GetNextScheduledEdition();

                // An edition time far off is capped at UpdateCheckInterval minutes from now. If
                // the result is due within two minutes and the last update was also within two
                // minutes, it is moved 60 to 279 s ahead so the same edition is not fetched twice.
                if (syncType >= 2)
                {
                    nextUpdate = iServer;
                    nextUpdate = confirmUpdateTimeMeetsMinimums(nextUpdate);
                    ts = G.Cfg.Utzi.AdjustedLocalTimeNow - lastUpdate;
                    System.TimeSpan toSpan = nextUpdate - G.Cfg.Utzi.AdjustedLocalTimeNow;
                    if(toSpan.TotalMinutes <= 2 && ts.TotalMinutes <= 2)
                    {
                        Random rnd = new Random();
                        nextUpdate = G.Cfg.Utzi.AdjustedLocalTimeNow.AddSeconds(60 + rnd.Next(0,220));
                    }
                }
                else if (syncType == 1)
                {
                    // Today at the user's time, or tomorrow if that time has passed. For example,
                    // 20:00 checked at 21:15 gives 20:00 tomorrow.
                    DateTime d;
                    d = DateTime.Now.Date + userDefTime.TimeOfDay;
                    if (d < DateTime.Now)
                    {
                        d = DateTime.Now.Date.AddDays(1) + d.TimeOfDay;
                    }
                    nextUpdate = d;
                    if (mform != null)
                    {
                        mform.SetBtnUpdateTooltip("Next Update to take place on " + d.ToShortDateString() + " " + d.ToLongTimeString());
                    }
                }
            }

            // For example, with a program start of 09:00, a computed time of 09:02 becomes 09:05,
            // while 09:07 stays as it is.
            if ((nextUpdate - programStartupTime).TotalMinutes < 5)
            {
                nextUpdate = programStartupTime.AddMinutes(5);
            }

            if (mform != null)
            {
                mform.NextUpdate = nextUpdate;
            }
        }


        /// <summary>
        /// Only caps the time; it never moves it later. For example, with an interval of 30
        /// minutes, an edition due in 90 minutes gives now + 30 minutes, and one due in 10 minutes
        /// stays at 10.
        /// </summary>
        private DateTime confirmUpdateTimeMeetsMinimums(DateTime nextUpdate)
        {
            if ((nextUpdate - G.Cfg.Utzi.AdjustedLocalTimeNow).TotalMinutes > G.Cfg.PS.UpdateCheckInterval)
            {
                nextUpdate = G.Cfg.Utzi.AdjustedLocalTimeNow.AddMinutes(G.Cfg.PS.UpdateCheckInterval);
            }
            return nextUpdate;
        }

        /// <summary>
        /// Writes to the log only when the tester category is 3 or higher; for everyone else these
        /// diagnostics do nothing.
        /// </summary>
        private void WriteTesterLog(string logEntry)
        {
            if (G.Cfg.PS.TesterCat >= 3)
            {
                AddMbLine(logEntry, false, false, true, UpdateStateType.inProgress, UpdateLogType.alvolix);
            }
        }

        private void UpdateDatabaseGrid()
        {
            UpdateDatabaseGrid(true);
        }

        /// <summary>
        /// Sets dbMalformed when an active database file is missing or reads as corrupt. Reading
        /// each file also lets GetLastUpdatedEditionEx set dbOutOfDate. The window grid is
        /// refreshed only when updateDBGrid is true, and any exception ends the scan quietly.
        /// </summary>
        private void UpdateDatabaseGrid(bool updateDBGrid)
        {
            if (updateDBGrid && mform != null)
            {
                mform.UpdateDatabaseGrid();
            }
            try
            {
                string dbname;
                foreach (ValidDBClass dbc in G.Cfg.PS.ValidHistoryDBs)
                {
                    if (dbc.DBName != "")
                    {
                        dbname = G.Cfg.SqlDbPth + dbc.DBName + ".ngdb";
                        string latestEdition = "DB Missing!";
                        DateTime latestDate = DateTime.MinValue;
                        if (System.IO.File.Exists(dbname))
                        {
                            string lastUpdatedResult;
                            lastUpdatedResult = GetLastUpdatedEdition(dbc.DBName, dbc.TypeOfDB, dbc.Active, out latestDate, out latestEdition);
                            if (lastUpdatedResult == "Corrupt" && dbc.Active == true)
                            {
                                dbMalformed = true;
                            }
                        }
                        else if ((dbc.Active))
                        {
                            dbMalformed = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// inDownloadNewDB is set by CheckForADatabaseDownload and the download thread, and cleared
        /// by a finished download or CleanUp. The two database flags are only ever set to true in
        /// this class.
        /// </summary>
        private bool inDownloadNewDB = false;
        bool dbOutOfDate = false;
        bool dbMalformed = false;

        private string GetLastUpdatedEdition(string dbname, DBType typeofdb, bool active, out DateTime lastDate, out string lastEditionName)
        {
            int retval = -1;
            return GetLastUpdatedEditionEx(dbname, typeofdb, active, out lastDate, out lastEditionName, out retval);
        }

        /// <summary>
        /// Reads the edition, friendly name and last trading date from the database's lastupdate
        /// table, and dborder from databaseinfo when that table exists, defaulting to 1. Any
        /// failure while reading marks the file as corrupt and returns "Corrupt".
        /// </summary>
        private string GetLastUpdatedEditionEx(string dbname, DBType typeofdb, bool active, out DateTime lastDate, out string lastEditionName, out int dbOrder)
        {
            dbOrder = 1;
            string thisMonth = "unknown";
            string friendlyEdition = "";

            DateTime? lastTradingDayFromDB = (DateTime?)DateTime.MinValue;

            string DBfile = G.Cfg.SqlDbPth + dbname + ".ngdb";
            bool corrupt = false;
            if (System.IO.File.Exists(DBfile))
            {
                NGDB ngdb = null;
                NGTable ngt = null;
                try
                {
                    ngdb = new NGDB(DBfile);
                    // Single quotes in the lookup name are doubled so the value stays one SQL
                    // string literal.
                    string query = "select edition, friendlyedition, lastdate from lastupdate where item = '" + ElvoniaGlobals.GetLastUpdatedFieldName(dbname).Replace("'", "''") + "';";
                    ngt = ngdb.GetTable(query);
                    if (!ngt.EOF)
                    {
                        ngt.FieldAsDouble(0);
                        friendlyEdition = ngt.FieldNAsString(1);
                        lastTradingDayFromDB = ngt.FieldNAsDateTime(2);
                    }
                    ngt.Close();
                    // Files without a databaseinfo table keep the default order of 1.
                    if (ngdb.ExistsTable("databaseinfo"))
                    {
                        query = "select dborder from databaseinfo ;";
                        ngt = ngdb.GetTable(query);
                        if (!ngt.EOF)
                        {
                            dbOrder = ngt.FieldAsInteger(0);
                        }
                    }
                }
                catch
                {
                    corrupt = true;
                }
                finally
                {
                    if (ngt != null)
                    {
                        ngt.Close();
                    }
                    if (ngdb != null)
                    {
                        ngdb.Close();
                    }
                }
            }
            else if (active)
            {
                dbOutOfDate = true;
            }
            // A corrupt file also counts as out of date.
            if (corrupt)
            {
                dbOutOfDate = true;
                lastDate = DateTime.MinValue;
                lastEditionName = "Corrupt!";
                return "Corrupt";
            }
            // Only active price databases can be marked out of date: a last date more than six
            // months before now sets dbOutOfDate.
            if (lastTradingDayFromDB.HasValue && lastTradingDayFromDB != DateTime.MinValue)
            {
                if (typeofdb == DBType.price)
                {
                    if (active)
                    {
                        DateTime sixMonthEarlier = System.DateTime.Now.AddMonths(-6);
                        if (sixMonthEarlier > lastTradingDayFromDB)
                        {
                            dbOutOfDate = true;
                        }
                    }
                }
                // The result takes the form "<short date> (<friendly edition>)"; when no date was
                // read, only the friendly edition is returned, which may be empty.
                thisMonth = lastTradingDayFromDB.Value.ToShortDateString() + " (" + friendlyEdition + ")";
            }
            else
            {
                thisMonth = friendlyEdition;
            }
            if (lastTradingDayFromDB.HasValue)
            {
                lastDate = lastTradingDayFromDB.Value;
            }
            else
            {
                lastDate = DateTime.MinValue;
            }
            lastEditionName = friendlyEdition;
            return thisMonth;
        }


        #region Visual updates

        /// <summary>
        /// Resets the normal tray icon, turns the minute timer back on (toggleUpdateBegin disabled
        /// it) and refreshes the window labels. CleanUp calls it last.
        /// </summary>
        public void SetVisualConnectionState()
        {
            m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_icon;
            if(timerNextUpdateDisplay != null)
            {
                timerNextUpdateDisplay.Enabled = true;
            }
            if (mform != null)
            {
                mform.UpdateStatusLabels();
            }
        }

        /// <summary>
        /// Picks the edition with the smallest LocalUpdateDateTime − now among those whose database
        /// file exists and that allow downloads, and rebuilds nextEditions along the way. Past
        /// editions give negative minutes and so win over future ones. When none qualify, it
        /// returns now + 25 minutes.
        /// </summary>
        private DateTime GetNextScheduledEdition() {


            //search through all databases to find the edition closest to expiring
            EditionClass closestEdition = null;
            Double bestTime = Double.MaxValue;
            DateTime bestTimeForDisplay = DateTime.MaxValue;
            clearNextEditions();
            foreach (EditionClass ed in G.Cfg.PS.Editions)
            {
                string d = G.Cfg.SqlDbPth + ed.PrimaryDB + ".ngdb";
                // Editions whose database is absent or excluded from downloads affect neither the
                // schedule nor the tray list.
                if (File.Exists(d) && G.Cfg.AllowNgzDownload(ed.PrimaryDB))
                {
                    TimeSpan ts = ed.LocalUpdateDateTime - G.Cfg.Utzi.AdjustedLocalTimeNow;
                    if (bestTime > ts.TotalMinutes)
                    {
                        bestTime = ts.TotalMinutes;
                        closestEdition = ed;
                        bestTimeForDisplay = ed.LocalUpdateDateTime;
                    }
                    AddToNextEditionList(ed);
                }
            }
            if (closestEdition != null)
            {
                WriteTesterLog("Decided next edition was : " + closestEdition.PackageName + " " + closestEdition.LocalUpdateDateTime + " " + closestEdition.PrimaryDB);
                if (mform != null)
                {
                    string fn;
                    fn = closestEdition.PackageName + ' ' + closestEdition.EditionType;
                    if (mform != null)
                    {
                        mform.SetBtnUpdateTooltip("Next Server Scheduled Update on " + bestTimeForDisplay.ToShortDateString() + " " + bestTimeForDisplay.ToLongTimeString() + "\n\n" + fn);
                    }
                }
                return closestEdition.LocalUpdateDateTime;
            }
            else
            {
                WriteTesterLog("GetNextScheduledEdition: Unable to find a best case scenario edition");
                if (mform != null)
                {
                    mform.SetBtnUpdateTooltip("Unable to find a best case scenario edition!");
                }
                return G.Cfg.Utzi.AdjustedLocalTimeNow.AddMinutes(25);
            }
        }


        private void clearNextEditions()
        {
            nextEditions[0] = null;
            nextEditions[1] = null;
            nextEditions[2] = null;
        }

        /// <summary>
        /// Keeps the three entries with the smallest TotalTimeToNext in ascending order, skipping
        /// an edition whose package, type and time text match a stored one. For example, [10, 30,
        /// empty] plus 20 becomes [10, 20, 30], and the entry that was in the third slot is
        /// dropped.
        /// </summary>
        private void AddToNextEditionList(EditionClass edi)
        {
            if (nextEditions[0] != null)
            {
                string c = nextEditions[0].PackageName + ' ' + nextEditions[0].EditionType + ' ' + nextEditions[0].LocalUpdateDateTime;
                if (c == (edi.PackageName + ' ' + edi.EditionType + ' ' + edi.LocalUpdateDateTime))
                {
                    return;
                }
            }
            if (nextEditions[1] != null)
            {
                string c = nextEditions[1].PackageName + ' ' + nextEditions[1].EditionType + ' ' + nextEditions[1].LocalUpdateDateTime;
                if (c == (edi.PackageName + ' ' + edi.EditionType + ' ' + edi.LocalUpdateDateTime))
                {
                    return;
                }
            }
            if (nextEditions[2] != null)
            {
                string c = nextEditions[2].PackageName + ' ' + nextEditions[2].EditionType + ' ' + nextEditions[2].LocalUpdateDateTime;
                if (c == (edi.PackageName + ' ' + edi.EditionType + ' ' + edi.LocalUpdateDateTime))
                {
                    return;
                }
            }
            // Each insertion shifts the later slots down by one, so the list stays sorted without
            // a separate sort.
            if (nextEditions[0] == null || nextEditions[0].TotalTimeToNext > edi.TotalTimeToNext)
            {
                nextEditions[2] = nextEditions[1];
                nextEditions[1] = nextEditions[0];
                nextEditions[0] = edi;
            }
            else if (nextEditions[1] == null || nextEditions[1].TotalTimeToNext > edi.TotalTimeToNext)
            {
                nextEditions[2] = nextEditions[1];
                nextEditions[1] = edi;
            }
            else if (nextEditions[2] == null || nextEditions[2].TotalTimeToNext > edi.TotalTimeToNext)
            {
                nextEditions[2] = edi;
            }
        }


        #endregion Visual updates

        #region Form events

        /// <summary>
        /// Slots 0 to 2 hold the next editions, ordered by time to next update; empty slots are
        /// null. The constructor adds the three entries.
        /// </summary>
        List<EditionClass> nextEditions = new List<EditionClass>(3);



        /// <summary>
        /// CleanUp runs first so the window starts in the idle state. The saved window state is put
        /// back after the layout is applied, because applying it may overwrite elvoniaFormDetails.
        /// </summary>
        private void SetupFormState()
        {
            CleanUp();
            // The saved state is kept aside while the layout is applied and written back into
            // elvoniaFormDetails afterwards.
            FormWindowState hackwindowstate = elvoniaFormDetails.State;
            if (mform != null)
            {
                GenUtils.OnFormLoadPersistSizePos(elvoniaFormDetails, mform);
                mform.MinimumSize = new System.Drawing.Size(910, 750);
                mform.ResizeEnded();
            }
            elvoniaFormDetails.State = hackwindowstate;


            // A window created while the process is marked hidden stays out of sight and off the
            // taskbar, and the tray menu offers Show instead of Hide.
            if (hidden) {
                mnuHide.Visible = false;
                mnuShow.Visible = true;
                if (mform != null) {
                    mform.ShowInTaskbar = false;
                    mform.Visible = false;
                }
            }

            loaded = true;
        }

        #endregion



        /// <summary>
        /// Runs every 100 ms during a run. The tray icon changes every fourth tick, alternating
        /// between two images: frames 0 to 2 only count, 3 sets the first image and moves to 4, and
        /// 7 sets the second and returns to 0. The globe image cycles through eight frames.
        /// </summary>
        private void timerAnimateGraphics_Tick(object sender, System.EventArgs e)
        {
            System.Drawing.Image thisimage = null;

            if (mform != null)
            {
                animateTrayIcon = mform.GetAnimateTrayIconState();
            }
            if (animateTrayIcon == true && m_notifyicon != null)
            {
                // trayIconFrame moves past 3 here, so the first image is set only once per cycle.
                if (trayIconFrame == 3)
                {
                    trayIconFrame++;
                    m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_w1;
                }
                else if (trayIconFrame == 7)
                {
                    trayIconFrame = 0;
                    m_notifyicon.Icon = Alvolix.Properties.Resources.transmit_w2;
                }
                else
                {
                    trayIconFrame++;
                }
            }

            // Frame 0 and any out-of-range value show the first globe image.
            switch (globeFrame)
            {
                case 1: { thisimage = Alvolix.Properties.Resources.globe2; break; }
                case 2: { thisimage = Alvolix.Properties.Resources.globe3; break; }
                case 3: { thisimage = Alvolix.Properties.Resources.globe4; break; }
                case 4: { thisimage = Alvolix.Properties.Resources.globe5; break; }
                case 5: { thisimage = Alvolix.Properties.Resources.globe6; break; }
                case 6: { thisimage = Alvolix.Properties.Resources.globe7; break; }
                case 7: { thisimage = Alvolix.Properties.Resources.globe8; break; }
                default: { thisimage = Alvolix.Properties.Resources.globe1; break; }
            }

            globeFrame++;
            if (globeFrame > 7)
            {
                globeFrame = 0;
            }

            if (mform != null && thisimage != null)
            {
                mform.SetPictureBoxImage(thisimage);
            }
        }

        /// <summary>
        /// For each .ngdb file, reads the first 15 characters. When they are exactly the standard
        /// SQLite header, they are overwritten with toHeader, which is also 15 characters. Opening
        /// with FileMode.Open writes from the start without truncating, so the file size is
        /// unchanged. A failure is logged and the loop goes on to the next file.
        /// </summary>
        private void CheckandChangeNISdbHeader(FileInfo[] ngdbfiles)
        {
            string toHeader = "Alvolix SAFS 31";
            string fromHeader = "SQLite format 3";


            BinaryReader binReader = null;
            BinaryWriter binWriter = null;
            foreach (FileInfo EachFile in ngdbfiles)
            {
                try
                {
                    binReader = new BinaryReader(File.Open(EachFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                    // PeekChar returns −1 for an empty file, which is left untouched.
                    if (binReader.PeekChar() != -1)
                    {
                        char[] chars = binReader.ReadChars(15);
                        string fileHeaderString = new string(chars);
                        binReader.Close();
                        // Files already carrying toHeader, or any other header, are left as they
                        // are; only the exact SQLite header is replaced.
                        if (fileHeaderString != toHeader && fileHeaderString == fromHeader)
                        {
                            binWriter = new BinaryWriter(File.Open(EachFile.FullName, System.IO.FileMode.Open));
                            chars = toHeader.ToCharArray();
                            binWriter.Write(chars);
                            binWriter.Close();
                            G.Cfg.AddLogLine("CheckandChangeNISdbHeader: Changed header for " + EachFile.Name);
                        }
                    }
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("CheckandChangeNISdbHeader: Unable to change header in " + EachFile.FullName + " " + ex.Message);

                }
                finally
                {
                    if(binReader != null)
                    {
                        binReader.Close();
                    }
                    if (binWriter != null)
                    {
                        binWriter.Close();
                    }
                }

            }
        }

        private delegate void SetItemCallback_NoParams();

        /// <summary>
        /// inAbortState is true only for the length of this call, so only balloons raised during
        /// mform.SetAbortIcons are suppressed; the globe animation is stopped either way.
        /// </summary>
        public void SetAbortIcons()
        {
            try
            {
                inAbortState = true;
                if (mform != null)
                {
                    mform.SetAbortIcons();
                }
                timerAnimateGraphics.Stop();
            }
            finally
            {
                inAbortState = false;
            }
        }

        private delegate void SetItemCallback(string text);

        public delegate void InvokerEmptyHandler();
    }
}
