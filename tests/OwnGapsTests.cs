using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarreNia.Tests
{
    // The joins part 003 lacked as the program uses them: the settings saved and read back, and a grid
    // layout saved to and loaded from the SQL Server stand-in (started through SchemaTests).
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
    }
}
