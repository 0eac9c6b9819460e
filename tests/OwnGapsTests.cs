using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarreNia.Tests
{
    // The joins part 003 lacked (issue 7) as the program uses them: the settings saved and read back, the login
    // composed into the connection strings, the SelectCommand texts run against the SQL Server stand-in (started
    // through SchemaTests, the one place that knows its command line) and RecordViewer's save round trip.
    public class OwnGapsTests
    {
        // Properties.Settings is reached by reflection: its base class lives in System.Configuration.
        static readonly Type SettingsType = typeof(GlobalVariable).Assembly.GetType("GarreNia.Properties.Settings", true);
        static object Settings { get { return SettingsType.GetProperty("Default").GetValue(null); } }

        static string Default(string setting)
        {
            return (string)SettingsType.GetProperty(setting).GetCustomAttributesData()
                .Single(a => a.AttributeType.Name == "DefaultSettingValueAttribute").ConstructorArguments[0].Value;
        }

        static string AppSetting(string name)
        {
            return (string)SettingsType.GetProperty(name).GetValue(Settings);
        }

        static string Setting(DataTable settings, string name)
        {
            return (string)settings.Select("Name = '" + name + "'")[0]["Value"];
        }

        [Fact]
        public void ApplyThemeSavesTheThemeForTheNextRunAndKeepsTheOtherSettings()
        {
            string theme = GlobalVariable.Theme;
            try
            {
                // An empty theme is saved without theming any control.
                GlobalVariable.Theme = "";
                ecFunction.ApplyTheme(new Form(), null);
                SettingsType.GetMethod("Reload").Invoke(Settings, null);   // what the next run reads from user.config

                DataTable settings = ecFunction.GetSetting();
                Assert.Equal("", Setting(settings, "ThemeRoller"));
                // Mono writes a setting never read as empty: Save must keep each default.
                Assert.Equal(Default("DataSource"), Setting(settings, "DataSource"));
                Assert.Equal("True", Setting(settings, "TopPanelVisible"));
                Assert.NotEqual("", Setting(settings, "SecurityID"));
            }
            finally
            {
                GlobalVariable.Theme = theme;
                SettingsType.GetProperty("ThemeRoller").SetValue(Settings, theme);
                SettingsType.GetMethod("Save").Invoke(Settings, null);
            }
        }

        [Fact]
        public void TheLoginGoesIntoTheDataConnectionAndTheAppLoginIntoTheAppConnection()
        {
            string data = GlobalVariable.DataConnString, app = GlobalVariable.AppConnString;
            string loginId = GlobalVariable.LoginId, password = GlobalVariable.LoginPassword;
            try
            {
                GlobalVariable.DataConnString = "Data Source=127.0.0.1,14330;Initial Catalog=GarreNia";
                GlobalVariable.LoginId = "clerk";
                GlobalVariable.LoginPassword = "pw";
                Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=GarreNia;User id=clerk; Password=pw; ", GlobalVariable.DataConnString);

                // Unset (or under 5 characters): the data connection with the user's login.
                GlobalVariable.AppConnString = "";
                Assert.Equal(GlobalVariable.DataConnString, GlobalVariable.AppConnString);

                // Set: the application login of the settings, not the user's.
                GlobalVariable.AppConnString = "Data Source=127.0.0.1,14330;Initial Catalog=GarreNiaApp;";
                Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=GarreNiaApp;User id=" + AppSetting("AppLoginID") + "; Password=" + AppSetting("AppLoginPwd") + "; ",
                    GlobalVariable.AppConnString);

                // A data connection that names its own user keeps it.
                GlobalVariable.DataConnString = "Data Source=127.0.0.1,14330;User Id=sa;Password=x";
                Assert.Equal("Data Source=127.0.0.1,14330;User Id=sa;Password=x;", GlobalVariable.DataConnString);
            }
            finally
            {
                GlobalVariable.DataConnString = data;
                GlobalVariable.AppConnString = app;
                GlobalVariable.LoginId = loginId;
                GlobalVariable.LoginPassword = password;
            }
        }

        [Fact]
        public void DocumentNumberingReadsTheTableSetupAndNumbersNothingForAnUnknownTable()
        {
            using (new SchemaTests())
            {
                var jv = new DocumentNumberingSystem("JV-01");
                Assert.Equal("gl_JVHeader", jv.SourceTableName);
                Assert.Equal("C", jv.NumberingMode);
                Assert.Equal("JVNo", jv.PrimaryKey);
                Assert.Equal(6, jv.DefinedLengthPrimaryKey);

                Assert.Equal("N", new DocumentNumberingSystem("NO-SUCH").NumberingMode);
            }
        }

        [Fact]
        public void AGridWithoutASavedLayoutLoadsTheLayoutSavedForSa()
        {
            using (new SchemaTests())
            using (var saved = new C1.Win.C1TrueDBGrid.C1TrueDBGrid())
            using (var loaded = new C1.Win.C1TrueDBGrid.C1TrueDBGrid())
            {
                var dt = new DataTable("Account");
                dt.Columns.Add("AccountCode");
                dt.Columns.Add("AccountTitle");
                saved.DataSource = dt;
                loaded.DataSource = dt.Copy();
                saved.Columns["AccountTitle"].Caption = "Title";

                saved.ecSetHashTableValueToControlTag("GridGUID", "sa-COA-01");
                saved.ecSaveLayoutToDatabase();
                loaded.ecSetHashTableValueToControlTag("GridGUID", "clerk-COA-01");
                loaded.ecLoadLayoutFromDatabase(false);

                Assert.True(loaded.ecGetHashTableValueFromControlTag<bool>("LayoutLoaded"));
                Assert.Equal("Title", loaded.Columns["AccountTitle"].Caption);

                // Deleting clears AutoLoad: only a forced load reads the layout then.
                saved.ecDeleteLayoutFromDatabase();
                loaded.Columns["AccountTitle"].Caption = "AccountTitle";
                loaded.ecSetHashTableValueToControlTag("LayoutLoaded", false);
                loaded.ecLoadLayoutFromDatabase(false);
                Assert.False(loaded.ecGetHashTableValueFromControlTag<bool>("LayoutLoaded"));
            }
        }

        [Fact]
        public void SaveWritesTheViewersChangesThroughTheEventHandler()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                new RecordViewerAdapter(viewer, "VT1G", "COA", "", true);
                // The viewer's own silent mode (as the print mark uses it): no message box.
                typeof(RecordViewer).GetField("m_SaveSilently", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewer, true);

                DataRow cash = viewer.Datasource.Tables["Account"].Select("AccountCode = '1000'")[0];
                cash["AccountTitle"] = "Cash in Vault";
                viewer.Save();

                Assert.False(viewer.Datasource.HasChanges());
                Assert.Equal("Cash in Vault", DataSetFactory.ExecuteScalar<string>("SELECT AccountTitle FROM gl_Account WHERE AccountCode = '1000'"));
            }
        }
    }
}
