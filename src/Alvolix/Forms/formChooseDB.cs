/*
 * Lists each distinct cleaned name from G.Cfg.MissingFiles, ticked by that entry's Active flag; on
 * OK it writes every tick back to the config and to each matching MissingFiles entry, then saves
 * the settings.
 */
using System;
using System.Windows.Forms;

namespace Alvolix.Forms
{
  /// <summary>
  /// Asked when several history databases are missing: each is ticked to be downloaded, or
  /// unticked to leave it inactive (ConfigELVONIA.SetHistoryDBActivity).
  /// </summary>
  public class formChooseDB : Form
  {
    private CheckedListBox lstDBs = new CheckedListBox();

    public formChooseDB()
    {
      Text = "Choose the databases to download";
      Size = new System.Drawing.Size(360, 320);
      lstDBs.Dock = DockStyle.Fill;
      lstDBs.CheckOnClick = true;
      // Several missing files can share one cleaned name; only the first adds a row, so its Active
      // flag sets the tick.
      foreach (HistoryToDownload h in G.Cfg.MissingFiles)
        if (!lstDBs.Items.Contains(h.CleanDBName()))
          lstDBs.Items.Add(h.CleanDBName(), h.Active);

      Button btnOK = new Button();
      btnOK.Text = "OK";
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Dock = DockStyle.Bottom;
      btnOK.Click += new EventHandler(btnOK_Click);
      Button btnCancel = new Button();
      btnCancel.Text = "Cancel";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Dock = DockStyle.Bottom;
      Controls.Add(lstDBs);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      AcceptButton = btnOK;
      CancelButton = btnCancel;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      for (int i = 0; i < lstDBs.Items.Count; i++)
      {
        bool active = lstDBs.GetItemChecked(i);
        G.Cfg.SetHistoryDBActivity((string)lstDBs.Items[i], active);
        // Every entry with the same cleaned name gets the row's state, which keeps duplicates in
        // step.
        foreach (HistoryToDownload h in G.Cfg.MissingFiles)
          if (h.CleanDBName() == (string)lstDBs.Items[i])
            h.Active = active;
      }
      // Runs once after all rows are applied, and only on OK; Cancel leaves everything unchanged.
      G.Cfg.SavePersistentSettings();
    }
  }
}
