/*
 * Drives two WinForms screens through their non-public members by reflection, without showing
 * either form. The export test writes a DataSet holding a connection string to a file. It checks
 * that the password is absent from the file and that the rows read back. The setup test runs the
 * password button's handler with the configured security ID and checks which split panel is left
 * showing.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarreNia.Tests
{
    // Faults mended in the setup-screen and data-transfer jobs, through part 003's code.
    public class JobsTests
    {
        /// <summary>
        /// GetField returns null for a name that does not match, and GetValue then throws, so a
        /// renamed designer field fails the test here.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ExportedXmlHoldsTheRowsButNotTheConnectionPassword()
        {
            DataSet screen = DataSetSqlEngineTests.OrdersAndTotals();
            screen.Tables["Orders"].ExtendedProperties.Add("DataConnection", "Data Source=127.0.0.1;User id=demo; Password=demo123; ");
            string file = System.IO.Path.GetTempFileName();
            try
            {
                using (var export = new ExportToFile())
                {
                    export.Datasource = screen;
                    // Index 1 is the format whose output DataSet.ReadXml below can parse back.
                    Field<ComboBox>(export, "comboBoxFormat").SelectedIndex = 1;
                    // Export is non-public, so it is invoked by reflection with the target path as
                    // its only argument.
                    typeof(ExportToFile).GetMethod("Export", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { file });
                }
                Assert.DoesNotContain("demo123", System.IO.File.ReadAllText(file));
                var back = new DataSet();
                back.ReadXml(file);
                // Only the row count is compared, not the values.
                Assert.Equal(screen.Tables["Orders"].Rows.Count, back.Tables["Orders"].Rows.Count);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void SetupScreenShowsItsGridsOnceTheSecurityIdIsGiven()
        {
            using (var setup = new ViewerTemplateSetupV3())
            {
                Field<TextBox>(setup, "textBoxPwd").Text = Properties.Settings.Default.SecurityID;
                // The handler runs with a null sender and empty arguments, after the text box is
                // given the saved SecurityID setting.
                typeof(ViewerTemplateSetupV3).GetMethod("buttonPwd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(setup, new object[] { null, System.EventArgs.Empty });
                SplitContainer split = Field<SplitContainer>(setup, "splitContainer1");
                // Panel1 collapsed with Panel2 shown is the unlocked layout that the test name
                // calls showing the grids.
                Assert.True(split.Panel1Collapsed);
                Assert.False(split.Panel2Collapsed);
            }
        }
    }
}
