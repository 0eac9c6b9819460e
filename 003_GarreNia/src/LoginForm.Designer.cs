namespace GarreNia
{
    partial class LoginForm
    {
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.labelLogin = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelLogin.Location = new System.Drawing.Point(12, 15);
            this.labelLogin.Size = new System.Drawing.Size(70, 20);
            this.labelLogin.Text = "Login";
            this.textBoxLogin.Location = new System.Drawing.Point(90, 12);
            this.textBoxLogin.Size = new System.Drawing.Size(180, 20);
            this.textBoxLogin.Name = "textBoxLogin";
            this.labelPassword.Location = new System.Drawing.Point(12, 45);
            this.labelPassword.Size = new System.Drawing.Size(70, 20);
            this.labelPassword.Text = "Password";
            this.textBoxPassword.Location = new System.Drawing.Point(90, 42);
            this.textBoxPassword.Size = new System.Drawing.Size(180, 20);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.labelServer.Location = new System.Drawing.Point(12, 75);
            this.labelServer.Size = new System.Drawing.Size(258, 20);
            this.buttonOK.Location = new System.Drawing.Point(114, 100);
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new System.Drawing.Point(195, 100);
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 137);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelLogin, this.textBoxLogin, this.labelPassword, this.textBoxPassword, this.labelServer, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "LoginForm";
            this.Text = "GarreNia Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
