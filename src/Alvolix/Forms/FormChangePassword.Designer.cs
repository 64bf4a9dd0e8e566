namespace Alvolix.Forms
{
  partial class FormChangePassword
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.txtUsername = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.txtPassword = new DevExpress.XtraEditors.TextEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.txtPassword2 = new DevExpress.XtraEditors.TextEdit();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnShowPasswords = new DevExpress.XtraEditors.SimpleButton();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtUsername
      // 
      this.txtUsername.Location = new System.Drawing.Point(131, 39);
      this.txtUsername.Name = "txtUsername";
      this.txtUsername.Size = new System.Drawing.Size(130, 20);
      this.txtUsername.TabIndex = 0;
      this.txtUsername.EditValueChanged += new System.EventHandler(this.txtUsername_EditValueChanged);
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(21, 42);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(48, 13);
      this.labelControl1.TabIndex = 1;
      this.labelControl1.Text = "Username";
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(21, 78);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(46, 13);
      this.labelControl2.TabIndex = 3;
      this.labelControl2.Text = "Password";
      // 
      // txtPassword
      // 
      this.txtPassword.Location = new System.Drawing.Point(131, 75);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.Properties.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(130, 20);
      this.txtPassword.TabIndex = 2;
      this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(21, 111);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(92, 13);
      this.labelControl3.TabIndex = 5;
      this.labelControl3.Text = "Re-enter password";
      // 
      // txtPassword2
      // 
      this.txtPassword2.Location = new System.Drawing.Point(131, 120);
      this.txtPassword2.Name = "txtPassword2";
      this.txtPassword2.Properties.PasswordChar = '*';
      this.txtPassword2.Size = new System.Drawing.Size(130, 20);
      this.txtPassword2.TabIndex = 4;
      this.txtPassword2.EditValueChanged += new System.EventHandler(this.txtPassword2_EditValueChanged);
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Enabled = false;
      this.btnOK.Location = new System.Drawing.Point(143, 130);
      this.btnOK.LookAndFeel.SkinName = "Money Twins";
      this.btnOK.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 6;
      this.btnOK.Text = "OK";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(224, 130);
      this.btnCancel.LookAndFeel.SkinName = "Money Twins";
      this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 7;
      this.btnCancel.Text = "Cancel";
      // 
      // btnShowPasswords
      // 
      this.btnShowPasswords.Location = new System.Drawing.Point(163, 117);
      this.btnShowPasswords.LookAndFeel.SkinName = "Money Twins";
      this.btnShowPasswords.LookAndFeel.UseDefaultLookAndFeel = false;
      this.btnShowPasswords.Name = "btnShowPasswords";
      this.btnShowPasswords.Size = new System.Drawing.Size(98, 19);
      this.btnShowPasswords.TabIndex = 8;
      this.btnShowPasswords.Text = "Show Password";
      this.btnShowPasswords.Click += new System.EventHandler(this.btnShowPasswords_Click);
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.txtPassword);
      this.groupControl1.Controls.Add(this.btnShowPasswords);
      this.groupControl1.Controls.Add(this.txtUsername);
      this.groupControl1.Controls.Add(this.txtPassword2);
      this.groupControl1.Controls.Add(this.labelControl1);
      this.groupControl1.Controls.Add(this.labelControl2);
      this.groupControl1.Controls.Add(this.labelControl3);
      this.groupControl1.Location = new System.Drawing.Point(12, 10);
      this.groupControl1.LookAndFeel.SkinName = "Money Twins";
      this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(287, 111);
      this.groupControl1.TabIndex = 9;
      this.groupControl1.Text = "Please enter your Username and Password";
      // 
      // FormChangePassword
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(311, 160);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormChangePassword";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Change Username & Password";
      ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.groupControl1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.TextEdit txtUsername;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.TextEdit txtPassword;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.TextEdit txtPassword2;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnShowPasswords;
    private DevExpress.XtraEditors.GroupControl groupControl1;
  }
}
