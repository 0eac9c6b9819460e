/*
 * Shows a top-most dialog where an authorizer, picked from a list filtered by the current
 * DBLinkKey, enters a password to overrule constraints for that key, and can then unlock single
 * columns in a set of grids. A successful check writes the key and the authorizer into
 * GlobalVariable, logs the event through a stored procedure and enables column unlocking. Closing
 * the form clears the overrule key again. GridArray must be assigned before a column can be
 * tracked or unlocked, because both the column name and the grid lookup read it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GarreNia
{
    public class ConstraintOverruled : Form
    {
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid[] m_GridArray;
        private Label label7;
        private Button button1;
        private TextBox textBoxPwd;
        private Label label1;
        private TextBox textBoxDBLinkKey;
        private Label label2;
        private ComboBox comboBoxAuthorizer;
        private Button button2;
        private Button buttonUnlock;
        private TextBox textBoxColumnName;
        private Label label3;

        private static ConstraintOverruled aForm = null;
        private IContainer components = null;

        /// <summary>
        /// Returns the one shared form and builds a new one when it is null or disposed, so a
        /// closed dialog is rebuilt on the next request; a minimized window is restored first.
        /// </summary>
        public static ConstraintOverruled Instance()
        {
            if (aForm == null || aForm.IsDisposed == true)
            {
                aForm = new ConstraintOverruled();
            }

            if (aForm.WindowState == FormWindowState.Minimized)
                aForm.WindowState = FormWindowState.Normal;

            return aForm;
        }

        /// <summary>
        /// Name of the grid whose column is shown in textBoxColumnName; buttonUnlock_Click uses it
        /// to find that grid in m_GridArray.
        /// </summary>
        string currentGridName = string.Empty;
        public ConstraintOverruled()
        {
            InitializeComponent();
            SetDatasource();
        }

        public void SetDatasource()
        {
            // Lists authorizers whose key is empty or equal to the current key; single quotes in
            // the key are doubled, so a key A'B is sent as 'A''B' inside the literal.
            DataTable aDataTable = DataSetFactory.ExecuteQuery<DataTable>("SELECT AuthorizerID FROM ec_ConstraintAuthorizer WHERE ISNULL(DBLinkKey,'') = '' OR ISNULL(DBLinkKey,'') = '" + (GlobalVariable.DBLinkKey ?? string.Empty).Replace("'", "''") + "'", null);
            this.comboBoxAuthorizer.DataSource = aDataTable;
            this.comboBoxAuthorizer.ValueMember = "AuthorizerID";
            this.comboBoxAuthorizer.DisplayMember = "AuthorizerID";
            this.textBoxDBLinkKey.Text = GlobalVariable.DBLinkKey;
        }

        /// <summary>
        /// Compares the trimmed key in the disabled text box, filled by SetDatasource, with the
        /// trimmed current global key; they differ only if the global key changed after the form
        /// was built.
        /// </summary>
        public bool AllowOveride()
        {
            if(this.textBoxDBLinkKey.Text.Trim() == GlobalVariable.DBLinkKey.Trim())
                    return true;
            else    return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Validate Password;
            string aPassword = DataSetFactory.ExecuteQuery<string>("SELECT TOP 1 Password FROM ec_ConstraintAuthorizer WHERE AuthorizerID='" + this.comboBoxAuthorizer.Text.Replace("'", "''") + "'", null);
            // The stored value is accepted if it equals either of two encodings of the trimmed
            // typed password; a missing authorizer row gives null and fails.
            if (aPassword != null && (aPassword == ecFunction.PasswordEncryption(this.textBoxPwd.Text.Trim()) || aPassword == EncryptionHelper.Encrypt(this.textBoxPwd.Text.Trim())))
            {
                // Records the overrule for the current key and authorizer, and swaps the button
                // states so Verify is disabled while unlocking becomes available.
                GlobalVariable.DBLinkKeyConstraintOverruled = GlobalVariable.DBLinkKey;
                GlobalVariable.Overruledby = this.comboBoxAuthorizer.Text;
                this.button1.Enabled = false;
                this.buttonUnlock.Enabled = true;
                ecFunction.MessageBoxOnTop("Constraints successfully deactivated for DBLinkKey: " + this.textBoxDBLinkKey.Text + "\n\rPress <Stop> button to reactivate constraints.", "Constraints Overruled");
            }
            else
            {
                ecFunction.MessageBoxOnTop("Invalid ID or Passord.", "Password Validation");
                return;
            }

            // Reached only after a successful check; any exception from the logging procedure is
            // discarded, so the overrule already set stays in place.
            try
            {
                string[] aParamName = { "AuthorizerID", "UserID", "DBLinkKey" };
                string[] aParamValue = { this.comboBoxAuthorizer.Text, GlobalVariable.UserId, GlobalVariable.DBLinkKey };
                DataSetFactory.ExecuteStoredProcedure<Int32>("sp_ConstraintOverruled", aParamName, aParamValue, null);
            }
            catch
            { }
        }

        private void ConstraintOveride_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Stop button only closes the form, so this handler is what clears the overrule
            // key on every way of closing.
            GlobalVariable.DBLinkKeyConstraintOverruled = string.Empty; 
        }

        private void textBoxDBLinkKey_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBoxPwd_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxPwd.Text.Length > 0)
                this.button1.Enabled = true;
            else this.button1.Enabled = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        // ********* Unlock Column
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid[] GridArray
        {
            // Subscribes to each grid's row/column change so the column box follows the user's
            // focus across all grids in the array.
            set
            {
                this.m_GridArray = value;
                for (int i = 0; i < this.m_GridArray.Length; i += 1)
                    this.m_GridArray[i].RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.ConstraintOverruled_RowColChange);
            }
        }

        private void ConstraintOverruled_RowColChange(Object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid aGrid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            currentGridName = aGrid.Name;
            this.textBoxColumnName.Text = aGrid.FocusedSplit.DisplayColumns[aGrid.Col].DataColumn.Caption;
        }

        public string SetCurrentGridName
        {
            // Selects a grid by name and shows its current column caption; GridArray must already
            // be set, and the name must match a grid in it.
            set { this.currentGridName = value;
                this.textBoxColumnName.Text = this.m_GridArray[c1TrueGridExtender.ecIndexNo(this.m_GridArray, this.currentGridName)].FocusedSplit.DisplayColumns[this.m_GridArray[c1TrueGridExtender.ecIndexNo(this.m_GridArray, this.currentGridName)].Col].DataColumn.Caption;
            }
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlocks the shown column only when its name is not found among the user trail
                // columns; any exception, such as no grid tracked yet, is swallowed.
                if (ecExtender.ecSearchString(ecFunction.GetUserTrailColumns(), this.textBoxColumnName.Text) < 0)
                    c1TrueGridExtender.ecUnlockColumn(this.m_GridArray[c1TrueGridExtender.ecIndexNo(this.m_GridArray, this.currentGridName)], new string[] { this.textBoxColumnName.Text });
            }
            catch
            { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonUnlock starts disabled and the key box is read-only, so unlocking is reachable
        /// only after button1_Click succeeds.
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new Label();
            this.button1 = new Button();
            this.textBoxPwd = new TextBox();
            this.label1 = new Label();
            this.textBoxDBLinkKey = new TextBox();
            this.label2 = new Label();
            this.comboBoxAuthorizer = new ComboBox();
            this.button2 = new Button();
            this.buttonUnlock = new Button();
            this.textBoxColumnName = new TextBox();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 15);
            this.label7.Name = "label7";
            this.label7.Size = new Size(54, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "Authorizer";
            // 
            // button1
            // 
            this.button1.Location = new Point(213, 42);
            this.button1.Name = "button1";
            this.button1.Size = new Size(57, 22);
            this.button1.TabIndex = 44;
            this.button1.Text = "Verify";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new Point(71, 44);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new Size(133, 20);
            this.textBoxPwd.TabIndex = 42;
            this.textBoxPwd.TextChanged += new EventHandler(this.textBoxPwd_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Password";
            // 
            // textBoxDBLinkKey
            // 
            this.textBoxDBLinkKey.Enabled = false;
            this.textBoxDBLinkKey.Location = new Point(276, 15);
            this.textBoxDBLinkKey.Name = "textBoxDBLinkKey";
            this.textBoxDBLinkKey.Size = new Size(71, 20);
            this.textBoxDBLinkKey.TabIndex = 45;
            this.textBoxDBLinkKey.TextChanged += new EventHandler(this.textBoxDBLinkKey_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(210, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "DBLinkKey";
            // 
            // comboBoxAuthorizer
            // 
            this.comboBoxAuthorizer.FormattingEnabled = true;
            this.comboBoxAuthorizer.Location = new Point(71, 12);
            this.comboBoxAuthorizer.Name = "comboBoxAuthorizer";
            this.comboBoxAuthorizer.Size = new Size(133, 21);
            this.comboBoxAuthorizer.TabIndex = 47;
            // 
            // button2
            // 
            this.button2.Location = new Point(291, 42);
            this.button2.Name = "button2";
            this.button2.Size = new Size(56, 22);
            this.button2.TabIndex = 48;
            this.button2.Text = "Stop";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.Enabled = false;
            this.buttonUnlock.Location = new Point(213, 70);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new Size(134, 22);
            this.buttonUnlock.TabIndex = 49;
            this.buttonUnlock.Text = "Unlocked Column";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new EventHandler(this.buttonUnlock_Click);
            // 
            // textBoxColumnName
            // 
            this.textBoxColumnName.Enabled = false;
            this.textBoxColumnName.Location = new Point(71, 70);
            this.textBoxColumnName.Name = "textBoxColumnName";
            this.textBoxColumnName.Size = new Size(133, 20);
            this.textBoxColumnName.TabIndex = 50;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Col Name";
            // 
            // ConstraintOverruled
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(368, 98);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxColumnName);
            this.Controls.Add(this.buttonUnlock);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comboBoxAuthorizer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDBLinkKey);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstraintOverruled";
            this.Text = "Constraint Overruled";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.ConstraintOveride_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
