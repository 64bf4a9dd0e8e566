/*
 * Show builds the dialog through the private constructor, runs it modally and disposes it on
 * return. The constructor measures the text and sizes the window around the icon, the label and a
 * right-aligned row of buttons. It also picks the default and cancel buttons and wires both
 * timers. OnShown only starts the timers, so no countdown begins before the window is visible.
 * Dispose releases the timers along with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvolix.Utils
{
    /// <summary>
    /// MsgBoxForm - the message box window behind NorMsgBoxEx, MsgBoxRF and
    /// PELSALIAInsistantMsgBox: icon, wrapped text and the buttons of a MessageBoxButtons value,
    /// kept on top. It can close itself after a timeout and can bring itself back to the front
    /// at an interval.
    /// </summary>
    internal class MsgBoxForm : Form
    {
        /// <summary>
        /// WinForms timers tick on the UI thread, so their handlers can set DialogResult and
        /// activate the form directly.
        /// </summary>
        private readonly Timer timeoutTimer = new Timer();
        private readonly Timer insistTimer = new Timer();
        private readonly int timeoutMs, insistSeconds;

        /// <param name="defaultButton">0-based index of the default button.</param>
        /// <param name="timeoutMs">Close after this many ms (0 = never) ...</param>
        /// <param name="timeoutResult">... with this result; DialogResult.None means the default
        /// button's.</param>
        /// <param name="insistSeconds">Re-activate every this many seconds (0 = never).</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, Icon icon,
            int defaultButton, int timeoutMs, DialogResult timeoutResult, int insistSeconds)
        {
            using (MsgBoxForm f = new MsgBoxForm(text, caption, buttons, icon, defaultButton, timeoutMs, timeoutResult, insistSeconds))
            {
                // Without an owner the box centres on the screen and gets a taskbar button. With
                // an owner it centres on that owner and has no taskbar button.
                f.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                f.ShowInTaskbar = owner == null;
                return f.ShowDialog(owner);
            }
        }

        private MsgBoxForm(string text, string caption, MessageBoxButtons buttons, Icon icon,
            int defaultButton, int timeoutMs, DialogResult timeoutResult, int insistSeconds)
        {
            this.timeoutMs = timeoutMs;
            this.insistSeconds = insistSeconds;
            Text = caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;

            int left = 12;
            if (icon != null)
            {
                Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                // The icon sits at 12 and is 32 pixels wide, and a 12-pixel gap follows it, so the
                // text starts at 56.
                left = 56;
            }
            // Text wraps at 480 pixels wide with no height limit. Null text is measured and shown
            // as empty.
            Size textSize = TextRenderer.MeasureText(text ?? "", Font, new Size(480, int.MaxValue), TextFormatFlags.WordBreak);
            Controls.Add(new Label { Text = text ?? "", Location = new Point(left, 14), Size = new Size(textSize.Width + 4, textSize.Height + 4) });

            DialogResult[] results = buttonResults(buttons);
            const int bw = 80, bh = 26, gap = 8;
            // The width fits the wider of text and buttons. For OKCancel with 200-pixel text and
            // no icon: max(12+200+20, 2*88+16) = max(232, 192) = 232.
            int width = Math.Max(left + textSize.Width + 20, results.Length * (bw + gap) + 16);
            // Buttons sit 16 pixels below the taller of label and icon. For 13-pixel text with an
            // icon: 14 + max(17, 32) + 16 = 62, and the client height becomes 62 + 26 + 12 = 100.
            int top = 14 + Math.Max(textSize.Height + 4, icon != null ? 32 : 0) + 16;
            ClientSize = new Size(width, top + bh + 12);

            Button[] btns = new Button[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                // Buttons are placed from the right edge, 88 pixels apiece. At width 232, two
                // buttons land at x 56 and 144, leaving 8 pixels to the right. Captions are the
                // enum names, such as OK or Yes.
                btns[i] = new Button { Text = results[i].ToString(), DialogResult = results[i], Size = new Size(bw, bh),
                    Location = new Point(width - (results.Length - i) * (bw + gap), top) };
                Controls.Add(btns[i]);
                // Escape maps to the Cancel button, or to the only button when there is just one.
                // AbortRetryIgnore and YesNo get no cancel button.
                if (results[i] == DialogResult.Cancel || results.Length == 1)
                    CancelButton = btns[i];
            }
            // Out-of-range indexes are clamped, so 5 with YesNo selects No and -1 selects the
            // first button.
            defaultButton = Math.Max(0, Math.Min(defaultButton, results.Length - 1));
            AcceptButton = btns[defaultButton];
            ActiveControl = btns[defaultButton];

            if (timeoutMs > 0)
            {
                timeoutTimer.Interval = timeoutMs;
                // The timeout result is fixed once here. YesNo with default 1 and
                // DialogResult.None closes with No on timeout.
                DialogResult onTimeout = timeoutResult == DialogResult.None ? results[defaultButton] : timeoutResult;
                // Stopping first keeps the tick from firing again. Setting DialogResult ends the
                // ShowDialog call in Show.
                timeoutTimer.Tick += (s, e) => { timeoutTimer.Stop(); DialogResult = onTimeout; };
            }
            if (insistSeconds > 0)
            {
                insistTimer.Interval = insistSeconds * 1000;
                insistTimer.Tick += (s, e) => { TopMost = true; Activate(); };
            }
        }

        private static DialogResult[] buttonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timeoutTimer.Enabled = timeoutMs > 0;
            insistTimer.Enabled = insistSeconds > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timeoutTimer.Dispose();
                insistTimer.Dispose();
            }
            base.Dispose(disposing);
        }

    }// End MsgBoxForm.
}
