/*
 * Fills a three-column list from the user log file when the form loads, reading the whole file and
 * walking its lines from last to first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Alvolix.Forms
{
  /// <summary>
  /// Shows the user log (G.Cfg.UserLogFn): each line is an OLE Automation date, the state and the
  /// text, split by " [,] ", as ConfigELVONIA.AddUserLogLine writes them. Newest first.
  /// </summary>
  public class formActivityLog : Form
  {
    private ListView lvLog;

    public formActivityLog()
    {
      lvLog = new ListView();
      lvLog.Dock = DockStyle.Fill;
      lvLog.View = View.Details;
      lvLog.FullRowSelect = true;
      lvLog.Columns.Add("Date", 140);
      lvLog.Columns.Add("Status", 140);
      lvLog.Columns.Add("Description", 400);
      Controls.Add(lvLog);
      Text = "Activity Log";
      Size = new System.Drawing.Size(720, 420);
      StartPosition = FormStartPosition.CenterParent;
      Load += new EventHandler(formActivityLog_Load);
    }

    private void formActivityLog_Load(object sender, EventArgs e)
    {
      // With no log file yet, the list stays empty.
      if (!File.Exists(G.Cfg.UserLogFn))
        return;
      string[] lines = File.ReadAllLines(G.Cfg.UserLogFn);
      for (int i = lines.Length - 1; i >= 0; i--)
      {
        // The limit of 3 keeps any further separators inside the description, e.g. "a [,] b [,] c
        // [,] d" gives "a", "b" and "c [,] d".
        string[] parts = lines[i].Split(new string[] { " [,] " }, 3, StringSplitOptions.None);
        double oaDate;
        // Lines with fewer than three fields, or whose date does not parse under the current
        // culture, are skipped rather than shown.
        if (parts.Length < 3 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.CurrentCulture, out oaDate))
          continue;
        lvLog.Items.Add(new ListViewItem(new string[] { DateTime.FromOADate(oaDate).ToString("g"), parts[1], parts[2] }));
      }
    }
  }
}
