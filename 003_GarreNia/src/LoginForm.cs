/*
 * Login dialog that shows the configured server and database and, on OK, runs SignIn. SignIn
 * builds the connection string from the settings, stores the login and password in GlobalVariable,
 * and reads the user's row joined to its company from mf_User and mf_Company into GlobalVariable.
 * The dialog closes with OK only when SignIn returns null. Otherwise the message is shown and the
 * form stays open for another try.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// The login: a SQL Server login and password on the server and database of the settings.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
            labelServer.Text = Properties.Settings.Default.DataSource + " / " + Properties.Settings.Default.InitialCatalog;
        }

        /// <summary>
        /// Fills GlobalVariable as the program reads it: the connection, the login, the user and
        /// the user's company. Returns null when the login succeeded, else the server's message.
        /// </summary>
        public static string SignIn(string loginId, string password)
        {
            // GlobalVariable is written before the query runs, so a failed attempt still leaves
            // its connection string, login and password there.
            GlobalVariable.DataConnString = "Data Source=" + Properties.Settings.Default.DataSource + ";Initial Catalog=" + Properties.Settings.Default.InitialCatalog + ";";
            GlobalVariable.LoginId = loginId;
            GlobalVariable.LoginPassword = password;
            try
            {
                using (SqlConnection conn = new SqlConnection(GlobalVariable.DataConnString))
                using (SqlCommand cmd = new SqlCommand("SELECT u.UserID, c.CoID, c.CoAlias, c.CoName, c.CoAddress, c.CoTIN FROM mf_User u INNER JOIN mf_Company c ON c.CoID = u.CoID WHERE u.LoginID = @LoginID", conn))
                {
                    // The login goes in as a parameter, not as text pasted into the query.
                    cmd.Parameters.AddWithValue("@LoginID", loginId);
                    DataTable dt = new DataTable();
                    new SqlDataAdapter(cmd).Fill(dt);
                    // A login with no matching row is reported as a message, not an exception;
                    // with several rows only the first is read.
                    if (dt.Rows.Count == 0)
                        return "No user is set up for the login " + loginId + ".";
                    DataRow dr = dt.Rows[0];
                    // Values are read with ToString, so a DBNull column is stored as an empty
                    // string.
                    GlobalVariable.UserId = dr["UserID"].ToString();
                    GlobalVariable.CoID = dr["CoID"].ToString();
                    GlobalVariable.CoAlias = dr["CoAlias"].ToString();
                    GlobalVariable.CoName = dr["CoName"].ToString();
                    GlobalVariable.CoAddress = dr["CoAddress"].ToString();
                    GlobalVariable.CoTIN = dr["CoTIN"].ToString();
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is turned into a message; any other exception reaches the
                // caller.
                return ex.Message;
            }
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The login is trimmed but the password is passed exactly as typed.
            string message = SignIn(textBoxLogin.Text.Trim(), textBoxPassword.Text);
            Cursor.Current = Cursors.Default;
            if (message == null)
                this.DialogResult = DialogResult.OK;
            else
                MessageBox.Show(message, "Login");
        }
    }
}
