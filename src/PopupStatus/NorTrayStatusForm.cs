/*
 * Runs a small always-on-top status window: a next-update line, an HTML bulletin, four edition
 * rows with coloured state strips, a main state icon, and a clickable update toggle label. Callers
 * on any thread use the public and internal setters, and each setter re-invokes itself on the
 * form's UI thread when needed. The isWarningState flag is shared by SetStatus and setMainIcon:
 * while it is set, Information statuses are dropped and green icon requests are ignored. Popup
 * restores the last position saved in the registry, or falls back to the bottom right of the work
 * area. A user close only hides the form, and every closing path saves the position first.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraEditors;

using Alvolix.Utils.MessageBoxExLib;

using System.Runtime.InteropServices;
using Alvolix.Flags;

namespace PopupStatus
{
    public partial class NorTrayStatusForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sent together from the MouseDown handler, these two values make the system treat a left
        /// press anywhere on the form as a press on the title bar, so the window can be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Blocking Win32 send, used only to deliver the caption-press message to this window's
        /// handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// The control under the mouse holds capture after the press; releasing it lets the
        /// system's move loop take the mouse over.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public enum ImageSelection
        {
            green = 0,
            red,
            warning
        }

        /// <summary>
        /// Used as both input and output of Screen.GetWorkingArea, so each fallback placement picks
        /// the display holding most of the previously found work area.
        /// </summary>
        protected System.Drawing.Rectangle WorkAreaRectangle;

        /// <summary>
        /// Set true on MouseEnter and false on MouseLeave of the form and pictureBox1.
        /// </summary>
        protected bool bIsMouseOverPopup;
        protected bool bKeepVisibleOnMouseOver = true;
        protected bool bReShowOnMouseOver;
        /// <summary>
        /// Holds the statusWindow argument of the last Popup call.
        /// </summary>
        protected bool bStatusWindow;

        /// <summary>
        /// While true, SetStatus ignores Information requests and setMainIcon ignores Green, so a
        /// warning stays visible until a non-Information status clears it.
        /// </summary>
        private bool isWarningState = false;

        /// <summary>
        /// Once true, FormClosing lets the close go ahead instead of turning it into a hide. Being
        /// public, it can also be set from outside the class before Close is called.
        /// </summary>
        public bool forcedClosedown;

        #region Exposed Methods

        public NorTrayStatusForm()
        {
            InitializeComponent();
        }

        #region Delegates

        /// <summary>
        /// Each private delegate matches the signature of the setter that uses it, so that setter
        /// can pass itself to Invoke when called off the UI thread.
        /// </summary>
        private delegate void SetItemCallback(string text, LabelControl lbl);
        private delegate void SetItemCallbackText(string text);
        public delegate void SetProgressBarLabelCallback(int param1, string msg);
        public delegate void NgProgressHandler(int pbNumber, int percent);
        public delegate void GenericEmptyHandler();
        /// <summary>
        /// Matches SetEditionInfo so that method can re-invoke itself on the UI thread.
        /// </summary>
        public delegate void SetItemCallbackEditionInfo(int id, string status, WarningStates warningStates);
        private delegate void SetItemCallbackState(Alvolix.Flags.UpdateStateType CurrentState, string nupdate);
        private delegate void setMainIconCallbackText(WarningIcon warn);
        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the window with fresh text. SetStatus sets the icon from the bulletin first, then
        /// warn is applied. For example, status "&lt;b&gt;Late&lt;/b&gt;" starts a warning, and a
        /// later Green warn leaves the warning icon in place, while Red or Warning replaces it.
        /// </summary>
        public void Popup(string nextupdate, string lastedition, string status, WarningIcon warn, bool statusWindow)
        {
            SetLabel(nextupdate, this.lblNextUpdate);
            // A closing bold tag anywhere in the status is what marks the bulletin as a warning.
            // Any other text clears the warning state.
            int bullet = status.IndexOf("</b>");
            if (bullet >= 0)
                SetStatus("", status, WarningStates.StartWarning);
            else
                SetStatus("", status, WarningStates.ClearWarning);

            bStatusWindow = statusWindow;
            setMainIcon(warn);

            bool bDisplayStoredPosition = true;
            try
            {
                // Passes "none" as the second argument, and the check below compares each result
                // against that same string. If either value equals it, restoring the position is
                // skipped.
                object storedTop = Alvolix.ElvoniaRegFuncs.ReadElvoniaTradApps("MiniTrayTop", "none");
                object storedLeft = Alvolix.ElvoniaRegFuncs.ReadElvoniaTradApps("MiniTrayLeft", "none");

                if ((storedTop is string && (string)storedTop == "none") || (storedLeft is string && (string)storedLeft == "none"))
                {
                    bDisplayStoredPosition = false;
                }
                else
                {
                    // Convert.ToInt32 throws on non-numeric text, and the catch then forces the
                    // default placement. Top may already be changed at that point, but the
                    // fallback overwrites both coordinates.
                    this.Top = Convert.ToInt32(storedTop);
                    this.Left = Convert.ToInt32(storedLeft);
                }

            }
            catch
            {
                //can be a problem with version conversion
                //ignore and not display
                bDisplayStoredPosition = false;
            }

            // first time show the tray panel in a good position
            if (!bDisplayStoredPosition || !IsOnScreen(this.Location, this.Size))
            { 
                // if it is not going to be displayed on the same place as the last instance, move it to the bottom right corner
                WorkAreaRectangle = Screen.GetWorkingArea(WorkAreaRectangle);
                // Example: a work area right edge of 1920 and a Width of 300 give Left = 1920 -
                // 300 - 17 = 1603.
                this.Left = WorkAreaRectangle.Right - this.Width - 17;  // added a hardcoded difference, having the window really in the right border is not visually good
                // The bottom edge sits exactly on the work area bottom. The inflate in IsOnScreen
                // is what lets this corner count as on screen.
                this.Top = WorkAreaRectangle.Bottom - this.Height;
            }

            // Shown only after Top and Left are final. The Manual start position keeps the system
            // from moving it again.
            this.Show();
        }

        /// <summary>
        /// Determines whether the rectangle given by the location and size lies on the screens,
        /// by checking its top left and bottom right corners.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="size">The size.</param>
        /// <returns>
        ///   <c>true</c> if both corners are in any of the screens, otherwise false
        /// </returns>
        private bool IsOnScreen(Point location, Size size)
        {
            // Point plus Size gives the point just past the bottom-right pixel. For example,
            // (1600,700) + (300,330) = (1900,1030). The two corners may fall on different screens.
            return IsOnScreen(location) && IsOnScreen(location + size);
        }
        /// <summary>
        /// Determines whether the specified point is in any of the screens. 
        /// The window could occupy more than one screen, so it is recommended to use the overloaded
        /// defined in this class
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>
        ///   <c>true</c> if the specified location is on any screen; otherwise, <c>false</c>.
        /// </returns>
        private bool IsOnScreen(Point location)
        {

            // Returns true at the first screen whose working area contains the point, and false if
            // none does or if there are no screens.
            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle rectArea = screen.WorkingArea;
                Rectangle rect = new Rectangle(rectArea.Location, screen.WorkingArea.Size);
                // Rectangle.Contains excludes the right and bottom edges. Growing the area by one
                // pixel on each side lets a corner lying exactly on Right or Bottom, as after the
                // default placement, still count.
                rect.Inflate(1, 1);
                if (rect.Contains(location))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the image that appears.  One of three indicating the current general state of the system 
        /// (i.e. in warning state or not).   The warning state is differentiated from the other non warning states.
        /// </summary>
        /// <param name="warn">The icon to show.</param>
        private void setMainIcon(WarningIcon warn)
        {
            // Off the UI thread, the call re-enters itself through Invoke, which blocks the caller
            // until the image is set.
            if (pictureBox1.InvokeRequired)
            {
                setMainIconCallbackText setImageText = new setMainIconCallbackText(setMainIcon);
                this.Invoke(setImageText, new object[] { warn });
            }
            else
            {
                switch (warn)
                {
                    case WarningIcon.Warning:
                        {
                            // Warning and Red replace the image even while isWarningState is true.
                            pictureBox1.Image = Alvolix.Properties.Resources.warning_32;
                        } break;
                    case WarningIcon.Red:
                        {
                            pictureBox1.Image = Alvolix.Properties.Resources.red_button_32;
                        } break;
                    case WarningIcon.Green:
                        {
                            // Green is ignored during a warning. SetStatus clears the flag before
                            // requesting Green, so its own request still applies.
                            if (!isWarningState)
                                pictureBox1.Image = Alvolix.Properties.Resources.green_button_32;
                        } break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Sets the bulletin.
        /// </summary>
        /// <param name="status">The status.</param>
        private void setBulletin(string status)
        {
            // Same marshaling pattern as setMainIcon, checked on the HTML control.
            if (htmlBulletin.InvokeRequired)
            {
                SetItemCallbackText setItemText = new SetItemCallbackText(setBulletin);
                this.Invoke(setItemText, new object[] { status });

            }
            else
            {
                // The status is inserted into the markup unescaped, so tags inside it, such as
                // <b>, render as HTML. Each call replaces the whole document.
                htmlBulletin.LoadDocument("<font size=\"1\" face=\"tahoma\" color=\"black\">" + status + "</font>");
            }
        }

        /// <summary>
        /// Thread-safe through SetLabel.
        /// </summary>
        public void SetNextUpdate(string text)
        {
            SetLabel(text, this.lblNextUpdate);
        }

        /// <summary>
        /// The order matters: the flag is changed before the icon call, because setMainIcon reads
        /// it for Green. Any state other than StartWarning, including Information when no warning
        /// is active, clears the flag and shows green.
        /// </summary>
        public void SetStatus(string title, string text, WarningStates warning)
        {
            // Information cannot downgrade an active warning; the bulletin text is also left
            // unchanged.
            if ((isWarningState) && (warning == WarningStates.Information))             // the Information state is requested, but there is a major warning
                return;

            if (warning == WarningStates.StartWarning)
            {
                isWarningState = true;
                setMainIcon(WarningIcon.Warning);
            }
            else
            {
                isWarningState = false;
                setMainIcon(WarningIcon.Green);
            }

            setBulletin(text);

        }

        /// <summary>
        /// Works for any label. The Invoke passes the same label back in, so the recursive call
        /// takes the direct branch on the UI thread.
        /// </summary>
        public void SetLabel(string text, LabelControl lbl)
        {
            if (lbl.InvokeRequired)
            {
                SetItemCallback setItemText = new SetItemCallback(SetLabel);
                this.Invoke(setItemText, new object[] { text, lbl });
            }
            else
            {
                lbl.Text = text;
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Hides Form.Hide with `new`, so calls through a Form-typed reference bind to the base
        /// method; both just hide the window.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
        }

        private void NorPopupForm_MouseEnter(object sender, EventArgs e)
        {
            bIsMouseOverPopup = true;
        }

        private void NorPopupForm_MouseLeave(object sender, EventArgs e)
        {
            bIsMouseOverPopup = false;
        }

        /// <summary>
        /// Task-manager, shutdown and Application.Exit closes are let through. Any other reason,
        /// such as a user close, is cancelled and the form is hidden, so the instance survives for
        /// the next Popup.
        /// </summary>
        private void NorPopupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // if we are forcing a shutdown by task manager this will stop it
            if ((e.CloseReason == CloseReason.TaskManagerClosing) ||
                (e.CloseReason == CloseReason.WindowsShutDown) ||
                (e.CloseReason == CloseReason.ApplicationExitCall))
            {
                forcedClosedown = true;
            }

            // Runs before the cancel decision, so the position is saved on every closing path.
            PersistTrayFormPosition();

            if (!forcedClosedown)
            {
                e.Cancel = true;
                this.Hide();
            }

        }

        /// <summary>
        /// Saves the position of the form.
        /// </summary>
        public void PersistTrayFormPosition()
        {
            // Save the location in the registry
            try
            {
                // Stored as integers under the same keys Popup reads back. Errors are swallowed,
                // which only means the next Popup uses the default corner.
                Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("MiniTrayTop", this.Top);
                Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("MiniTrayLeft", this.Left);
            }
            catch
            {
                //Do Nothing swallow exception
            }
        }

        /// <summary>
        /// Saves the position and hides directly, without going through FormClosing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            PersistTrayFormPosition();
            this.Hide();
        }

        internal void SetProgressBarLabel(int param1, string msg)
        {
        }

        public void pbUpdate(int pbNr, int pos)
        {
        }


        /// <summary>
        /// Maps an update state to the top line and icon. Error states show "Error" and a red icon.
        /// Progress states keep the "Updating" title. Completion states show "Next Update" with
        /// nupdate, a green icon and the begin-update label. A state matching no branch changes
        /// only the title to "Updating".
        /// </summary>
        internal void SetLabelStatusTop(UpdateStateType CurrentState, string nupdate)
        {
            if (lblNextUpdate.InvokeRequired)
            {
                SetItemCallbackState setItemText = new SetItemCallbackState(SetLabelStatusTop);
                this.Invoke(setItemText, new object[] { CurrentState, nupdate });
                // The return is required so the rest of the method does not also run on the
                // calling thread.
                return;
            }

        // Default title, overwritten by the error and completion branches below.
        lblNextUpdateTitle.Text = "Updating";

            if (CurrentState == UpdateStateType.couldNotConnect_Network)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Unable to connect to Internet!";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.couldNotConnect_BadHWKey)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Problem with hardware key!";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.inProgress_SuccessDownloadingDB)
            {
                lblNextUpdate.Text = "Successfully downloaded new database";
            }
            else if (CurrentState == UpdateStateType.inProgress_startedDownloadingDB)
            {
                lblNextUpdate.Text = "Downloading data history";
            }
            else if (CurrentState == UpdateStateType.failedUnableToDownloadDB)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Unable to download a new DB!";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.couldNotConnect_Server)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Unable to connect to Server.";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.couldNotConnect_UserAborted)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Unable to connect to the Server.";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.failedCouldNotLogin)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Login denied! Check login info.";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.distributionFailed)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Last distribution failed!";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.downloadFailed)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Last download failed!";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.failedNoSubscription)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "No valid subscription found";
                setMainIcon(WarningIcon.Red);
            }
            else if (CurrentState == UpdateStateType.inProgress)
            {
                lblNextUpdate.Text = "Connecting to the Internet";
            }
            else if (CurrentState == UpdateStateType.inProgress_ConnectSuccess)
            {
                lblNextUpdate.Text = "Successfully connected";
            }
            else if (CurrentState == UpdateStateType.inProgress_LoggedOn)
            {
                lblNextUpdate.Text = "Logged on";
            }
            else if (CurrentState == UpdateStateType.inProgress_ConnectSuccess)
            {
                lblNextUpdate.Text = "Successfully connected";
            }
            else if (CurrentState == UpdateStateType.inProgress_UpgradesFound)
            {
                lblNextUpdate.Text = "Program updates were found... ";
                // Green here is ignored if SetStatus has left the form in a warning state.
                setMainIcon(WarningIcon.Green);
            }
            else if (CurrentState == UpdateStateType.inProgress_LookingForDataUpdates)
            {
                lblNextUpdate.Text = "Looking for new data updates";
            }
            else if (CurrentState == UpdateStateType.inProgress_DownloadingDataUpdates)
            {
                lblNextUpdate.Text = "Downloading data updates";
            }
            else if (CurrentState == UpdateStateType.inProgress_DownloadingDB)
            {
                lblNextUpdate.Text = "Downloading data history";
            }
            else if (CurrentState == UpdateStateType.inProgress_Distributing)
            {
                lblNextUpdate.Text = "Distributing data updates";
            }
            else if (CurrentState == UpdateStateType.noFileToDownload ||
                    CurrentState == UpdateStateType.noFileToDownloadButSomeDBMissing ||
                    CurrentState == UpdateStateType.noFileToDownloadButSomeDBOutOfDate ||
                    CurrentState == default(UpdateStateType) ||
                    CurrentState == UpdateStateType.successButSomeDBMissing ||
                    CurrentState == UpdateStateType.successButSomeDBOutOfDate ||
                    CurrentState == UpdateStateType.successButSomeNgzsNotProcessed ||
                    CurrentState == UpdateStateType.userAborted ||
                    CurrentState == UpdateStateType.successNoUpdates ||
                    CurrentState == UpdateStateType.successThirdPartyUserDelayed ||
                    CurrentState == UpdateStateType.success)
            {

                lblNextUpdateTitle.Text = "Next Update";
                lblNextUpdate.Text = nupdate;
                setMainIcon(WarningIcon.Green);
                // Only this branch and the prepareFailed and thirdPartyFailed branches reset the
                // toggle label; the other error branches leave its text as it was.
                ToggleUpdateOff();
            }
            else if (CurrentState == UpdateStateType.prepareFailed)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Last distribution failed !";
                setMainIcon(WarningIcon.Red);
                ToggleUpdateOff();
            }
            else if (CurrentState == UpdateStateType.thirdPartyFailed)
            {
                lblNextUpdateTitle.Text = "Error";
                lblNextUpdate.Text = "Last 3rd party failed!";
                setMainIcon(WarningIcon.Red);
                ToggleUpdateOff();
            }
        }

        internal void ToggleUpdateOn()
        {
            // Checks both the form and the label, then marshals through the form; both belong to
            // the same thread.
            if ((this.InvokeRequired) || (labelStatusClickFix.InvokeRequired))
            {
                GenericEmptyHandler setItemText = new GenericEmptyHandler(ToggleUpdateOn);
                this.Invoke(setItemText);
            }
            else
            {
                // Paired with ToggleUpdateOff, which restores "Click to begin update". The
                // designer's starting text differs from both.
                this.labelStatusClickFix.Text = "Click to cancel update";
            }
        }

        internal void ToggleUpdateOff()
        {
            if ((this.InvokeRequired) || (labelStatusClickFix.InvokeRequired))
            {
                GenericEmptyHandler setItemText = new GenericEmptyHandler(ToggleUpdateOff);
                this.Invoke(setItemText);
            }
            else
            {
                this.labelStatusClickFix.Text = "Click to begin update";
            }
        }

        internal void ShowProgramUpgradeMessage()
        {
            // Invoke blocks the calling thread until the message box returns, and the box is shown
            // with this form as its owner.
            if (this.InvokeRequired)
            {
                GenericEmptyHandler setItemText = new GenericEmptyHandler(ShowProgramUpgradeMessage);
                this.Invoke(setItemText);
            }
            else
            {
                NorMsgBoxEx.Show(this, "Re-starting the application after a major module upgrade...",
                                   Alvolix.G.Cfg.Agent.elvoniaProductName,
                                   MessageBoxButtons.OK,
                                   MessageBoxExIcon.Information,
                                   5000,
                                   TimeoutResult.Default,
                                   true);
            }
        }


        /// <summary>
        /// Sets the text and the state color of edition row 1-4.
        /// </summary>
        /// <param name="id">The row, 1 to 4.</param>
        /// <param name="status">The text to show.</param>
        /// <param name="warningStates">The state that selects the color.</param>
        internal void SetEditionInfo(int id, string status, WarningStates warningStates)
        {

            // Only the first strip is checked, because all four rows belong to the form's thread.
            if (panelStateColor1.InvokeRequired)
            { // set the edition info to be on the correct handle
                SetItemCallbackEditionInfo setItemText = new SetItemCallbackEditionInfo(SetEditionInfo);
                this.Invoke(setItemText, new object[] { id, status, warningStates });
                return;
            }

            // Any id outside 1 to 4 matches no branch and is silently ignored.
            if (id == 1)
            {
                this.labelStateInfo1.Text = status;
                // The colour comes from getColorForError; row 4 starts as ButtonFace in the
                // designer until it is first set here.
                this.panelStateColor1.BackColor = getColorForError(warningStates);
            }
            else if (id == 2)
            {
                this.labelStateInfo2.Text = status;
                this.panelStateColor2.BackColor = getColorForError(warningStates);
            }
            else if (id == 3)
            {
                this.labelStateInfo3.Text = status;
                this.panelStateColor3.BackColor = getColorForError(warningStates);
            }
            else if (id == 4)
            {
                this.labelStateInfo4.Text = status;
                this.panelStateColor4.BackColor = getColorForError(warningStates);
            }
        }

        /// <summary>
        /// Gets the color for error.
        /// </summary>
        /// <param name="warningStates">The warning states.</param>
        /// <returns></returns>
        private Color getColorForError(WarningStates warningStates)
        {
            // ClearWarning gives green (0,192,0) and Information gives orange (255,128,0).
            // StartWarning and any other value fall through to red. These match the designer
            // colours of rows 1 to 3.
            if (warningStates == WarningStates.ClearWarning)
            {
                return Color.FromArgb(0, 192, 0);

            }
            else if (warningStates == WarningStates.Information)
            {
                return Color.FromArgb(255, 128, 00);
            }
            else
            {
                return Color.Red;
            }

        }

        /// <summary>
        /// Holding down the left mouse button lets you drag the window around.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NorTrayStatusForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons do nothing.
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    NorTrayStatusForm.ReleaseCapture();
                    // The system runs its move loop until the button is released, so this call
                    // returns only after the drag ends.
                    NorTrayStatusForm.SendMessage(this.Handle, NorTrayStatusForm.WM_NCLBUTTONDOWN, NorTrayStatusForm.HT_CAPTION, 0);
                }
                catch (TypeLoadException) { }
            }
        }


        #endregion

        #endregion
    }
}
