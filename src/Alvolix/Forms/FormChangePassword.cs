/*
 * Dialog asking for a user name and a password typed twice, with OK enabled only when the user
 * name and the first password both hold non-blank text. The second password box re-runs that check
 * but is not part of it. A toggle button shows or masks both password boxes.
 */
using System;
using System.Windows.Forms;

namespace Alvolix.Forms
{
  public partial class FormChangePassword : Form
  {
    public FormChangePassword()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The log-in dialog of an update run: opens with the stored user name filled in.
    /// </summary>
    public FormChangePassword(string username, byte testerCat, bool fixedAgent)
      : this()
    {
      Username = username;
    }

    public string Username
    {
      get { return txtUsername.Text; }
      set { txtUsername.Text = value; }
    }

    public string Password
    {
      get { return txtPassword.Text; }
    }

    private void txtUsername_EditValueChanged(object sender, EventArgs e)
    {
      SetOKButtonState();
    }

    private void SetOKButtonState()
    {
      // Trim keeps whitespace-only input from counting, so "   " gives length 0 and OK stays
      // disabled.
      btnOK.Enabled = (txtUsername.Text.Trim().Length > 0 && txtPassword.Text.Trim().Length > 0);
    }

    private void txtPassword_EditValueChanged(object sender, EventArgs e)
    {
      SetOKButtonState();
    }

    private void txtPassword2_EditValueChanged(object sender, EventArgs e)
    {
      SetOKButtonState();
    }

    private void btnShowPasswords_Click(object sender, EventArgs e)
    {
      // The button's own caption holds the toggle state; PasswordChar '\0' shows the typed text,
      // '*' masks it again.
      if (btnShowPasswords.Text == "Show Password")
      {
        btnShowPasswords.Text = "Hide Password";
        txtPassword.Properties.PasswordChar = '\0';
        txtPassword2.Properties.PasswordChar = '\0';
      }
      else
      {
        btnShowPasswords.Text = "Show Password";
        txtPassword.Properties.PasswordChar = '*';
        txtPassword2.Properties.PasswordChar = '*';
      }
    }
  }
}
