using System.Windows.Forms;
using ELVONIA_Third_Party_Core;

namespace Alvolix.Forms
{
  /// <summary>
  /// The team's AmiBroker window (tray menu, testers only): the AmiBroker settings panel on a form
  /// of its own.
  /// </summary>
  public class FormAmibroker : Form
  {
    public FormAmibroker()
    {
      Control panel = ELVONIAThirdPartyControl.ThirdPartFormByType(ThirdPartySources.AmiBroker);
      Text = "AmiBroker";
      ClientSize = panel.Size;
      panel.Dock = DockStyle.Fill;
      Controls.Add(panel);
      StartPosition = FormStartPosition.CenterScreen;
    }
  }
}
