using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Alvolix.Utils.MessageBoxExLib
{
    public enum MessageBoxExIcon
    {
        Asterisk,
        Exclamation,
        Information,
        Warning,
    }

    /// <summary>
    /// What a timed-out NorMsgBoxEx returns.
    /// </summary>
    public enum TimeoutResult
    {
        /// <summary>The result of the default (first) button.</summary>
        Default,
        OK,
        Yes,
    }

    /// <summary>
    /// NorMsgBoxEx - a message box that can close itself after a timeout.
    /// </summary>
    public static class NorMsgBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, 0, TimeoutResult.Default, false);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon,
            int timeoutMs, TimeoutResult timeoutResult, bool playAlertSound)
        {
            return Show(null, text, caption, buttons, icon, timeoutMs, timeoutResult, playAlertSound);
        }

        /// <param name="timeoutMs">Close after this many ms with timeoutResult (0 = never).</param>
        /// <param name="playAlertSound">Play the system sound of the icon on showing.</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon,
            int timeoutMs, TimeoutResult timeoutResult, bool playAlertSound)
        {
            Icon sysIcon;
            SystemSound sound;
            switch (icon)
            {
                case MessageBoxExIcon.Asterisk: sysIcon = SystemIcons.Asterisk; sound = SystemSounds.Asterisk; break;
                case MessageBoxExIcon.Exclamation: sysIcon = SystemIcons.Exclamation; sound = SystemSounds.Exclamation; break;
                case MessageBoxExIcon.Warning: sysIcon = SystemIcons.Warning; sound = SystemSounds.Exclamation; break;
                default: sysIcon = SystemIcons.Information; sound = SystemSounds.Asterisk; break;
            }
            if (playAlertSound)
                sound.Play();
            DialogResult result = timeoutResult == TimeoutResult.OK ? DialogResult.OK
                : timeoutResult == TimeoutResult.Yes ? DialogResult.Yes : DialogResult.None;
            return MsgBoxForm.Show(owner, text, caption, buttons, sysIcon, 0, timeoutMs, result, 0);
        }

    }// End NorMsgBoxEx.
}
