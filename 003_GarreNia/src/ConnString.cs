/*
 * Lets the user edit, test and save the connection string held in an application setting named
 * after a data connection. A caller must call SetTargetPage before showing the form. SetTargetPage
 * records the name, adds a user-scoped string setting of that name when none exists, and fills the
 * text box from the setting. Test checks the typed value either as a folder path or by opening a
 * SQL Server connection. OK writes the trimmed text back and saves the settings.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarreNia.Properties;

namespace GarreNia
{
    /// <summary>
    /// Edits the connection string kept in the user setting of a named data connection (SQL1,
    /// SQL2, ...); a name with no setting yet gets a user-scoped one.
    /// </summary>
    public partial class ConnString : Form
    {
        /// <summary>
        /// Setting name shared by SetTargetPage, Test and OK; it stays empty until SetTargetPage
        /// runs.
        /// </summary>
        private string m_DataConn = string.Empty;

        public ConnString()
        {
            InitializeComponent();
        }

        public void SetTargetPage(string dataConn)
        {
            m_DataConn = dataConn;
            // A property is added only when the name is unknown, so calling again with the same
            // name keeps its stored value.
            if (Settings.Default.Properties[dataConn] == null)
            {
                SettingsProperty property = new SettingsProperty(dataConn);
                property.PropertyType = typeof(string);
                property.DefaultValue = string.Empty;
                property.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
                // The new property borrows the provider of the first existing setting, so it is
                // read and saved through the same store. The break ends the loop after one item,
                // and with no settings at all the provider stays unset.
                foreach (SettingsProperty existing in Settings.Default.Properties)
                {
                    property.Provider = existing.Provider;
                    break;
                }
                Settings.Default.Properties.Add(property);
            }
            labelDataConn.Text = "Connection string of " + dataConn;
            textBoxConnString.Text = (Settings.Default[dataConn] ?? string.Empty).ToString();
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            try
            {
                // DBASE and eBIRForms connections name a folder (see DataSetFactory.RetrieveDataset);
                // eBIRForms files are read from its profile folder (DataSetFactory.GetDataUsingEBIRForms)
                if (m_DataConn.ToLower().StartsWith("dbase") || m_DataConn.ToLower().StartsWith("ebirforms"))
                {
                    string folder = textBoxConnString.Text.Trim() + (m_DataConn.ToLower().StartsWith("ebirforms") ? "\\profile" : "");
                    if (!System.IO.Directory.Exists(folder))
                        throw new System.IO.DirectoryNotFoundException("No folder " + folder);
                }
                else
                    using (SqlConnection conn = new SqlConnection(textBoxConnString.Text))
                        conn.Open();
                MessageBox.Show("The connection works.", this.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Settings.Default[m_DataConn] = textBoxConnString.Text.Trim();
            Settings.Default.Save();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
