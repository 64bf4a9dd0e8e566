using System.Drawing;
using System.Windows.Forms;

namespace Alvolix.Utils
{
    /// <summary>
    /// MsgBoxRF - MessageBox.Show with a timeout: when no button is pressed in time the box
    /// closes with the default button's result.
    /// </summary>
    public static class MsgBoxRF
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, int timeoutMs)
        {
            Icon sysIcon;
            switch (icon)
            {
                case MessageBoxIcon.Error: sysIcon = SystemIcons.Error; break;            // = Hand, Stop
                case MessageBoxIcon.Question: sysIcon = SystemIcons.Question; break;
                case MessageBoxIcon.Warning: sysIcon = SystemIcons.Warning; break;        // = Exclamation
                case MessageBoxIcon.Information: sysIcon = SystemIcons.Information; break; // = Asterisk
                default: sysIcon = null; break;
            }
            int index = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : defaultButton == MessageBoxDefaultButton.Button3 ? 2 : 0;
            return MsgBoxForm.Show(null, text, caption, buttons, sysIcon, index, timeoutMs, DialogResult.None, 0);
        }

    }// End MsgBoxRF.
}
