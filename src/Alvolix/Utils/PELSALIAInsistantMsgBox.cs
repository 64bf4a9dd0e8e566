using System.Drawing;
using System.Windows.Forms;

namespace Alvolix.Utils
{
    public enum PelsaliaInsistantMsgBoxButtons
    {
        OK,
        OKCancel,
    }

    public enum PelsaliaInsistantMsgBoxStyle
    {
        Warning,
        Error,
    }

    /// <summary>
    /// PELSALIAInsistantMsgBox - a top-most message box that keeps coming back to the front
    /// until the user answers it.
    /// </summary>
    public static class PELSALIAInsistantMsgBox
    {
        private const int DefaultInsistSeconds = 20;

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, PelsaliaInsistantMsgBoxButtons.OK, PelsaliaInsistantMsgBoxStyle.Warning, DefaultInsistSeconds);
        }

        /// <param name="insistSeconds">Interval in seconds at which the box re-activates itself.</param>
        public static DialogResult Show(string text, string caption, PelsaliaInsistantMsgBoxButtons buttons,
            PelsaliaInsistantMsgBoxStyle style, int insistSeconds)
        {
            return MsgBoxForm.Show(null, text, caption,
                buttons == PelsaliaInsistantMsgBoxButtons.OKCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK,
                style == PelsaliaInsistantMsgBoxStyle.Error ? SystemIcons.Error : SystemIcons.Warning,
                0, 0, DialogResult.None, insistSeconds);
        }

    }// End PELSALIAInsistantMsgBox.
}
