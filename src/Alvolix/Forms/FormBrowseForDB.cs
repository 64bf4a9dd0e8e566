/*
 * Lets the user pick the data folder: the text box starts at G.Cfg.DataPth, Browse replaces it
 * from a folder dialog, and OK saves whatever the box holds and passes that folder's bin subfolder
 * to NgUtils.ChkDir.
 */
using System;
using System.Windows.Forms;
using Alvolix.Utils;

namespace Alvolix.Forms
{
  /// <summary>
  /// Chooses the data folder (registry value DataPath, read by ConfigELVONIA at start); the
  /// program restarts to use it.
  /// </summary>
  public class FormBrowseForDB : Form
  {
    /// <summary>
    /// Single source of the chosen path, so a typed path counts as much as a browsed one.
    /// </summary>
    private TextBox txtPath = new TextBox();

    /// <param name="notFound">true when the current data folder could not be read</param>
    public FormBrowseForDB(bool notFound)
    {
      Size = new System.Drawing.Size(480, 150);
      Label lbl = new Label();
      lbl.Text = notFound ? "The data folder could not be found. Please choose the data folder:" : "Please choose the data folder:";
      lbl.Dock = DockStyle.Top;
      txtPath.Dock = DockStyle.Top;
      txtPath.Text = G.Cfg.DataPth;
      Button btnBrowse = new Button();
      btnBrowse.Text = "Browse...";
      btnBrowse.Dock = DockStyle.Top;
      btnBrowse.Click += new EventHandler(btnBrowse_Click);
      Button btnOK = new Button();
      btnOK.Text = "OK";
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Dock = DockStyle.Bottom;
      btnOK.Click += new EventHandler(btnOK_Click);
      // Top-docked controls stack in reverse of the order they are added, so the label ends up
      // above the text box and Browse below it.
      Controls.Add(btnBrowse);
      Controls.Add(txtPath);
      Controls.Add(lbl);
      Controls.Add(btnOK);
      AcceptButton = btnOK;
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog dlg = new FolderBrowserDialog();
      dlg.SelectedPath = txtPath.Text;
      if (dlg.ShowDialog(this) == DialogResult.OK)
        txtPath.Text = dlg.SelectedPath;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // The text is saved without any check, so an empty path is written too.
      ElvoniaRegFuncs.WriteElvoniaTradApps("DataPath", txtPath.Text);
      NgUtils.ChkDir(NgUtils.AppendTrailingChar(txtPath.Text, '\\') + @"bin\");
    }
  }
}
