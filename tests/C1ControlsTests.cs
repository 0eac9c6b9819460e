// Tests of the replacement input panel and docking tab (stubs/C1Controls) as part 003 uses them: c1InputPanelAdapter reads its
// catalogue from the database first; these tests hand its own setup methods a small DataTable instead.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using C1.Win.C1InputPanel;
using GarreNia;
using Xunit;

namespace GarreNia.Tests
{
    public class C1ControlsTests
    {
        private static object CallPrivate(Type type, string method, params object[] args)
        {
            object target = FormatterServices.GetUninitializedObject(type);
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        // c1InputPanelAdapter builds the panel from its InputComponent rows and wires c1InputPanelEventHandler:
        // what is typed in a text box is what ecGetValue reads, and focusing the panel flags the empty required box.
        [Fact]
        public void InputPanelAdapter_TypedValueIsReadAndEmptyRequiredFieldIsReported()
        {
            DataTable t = new DataTable("InputComponent");
            foreach (string c in new[] { "InputComponentName", "InputComponentType", "Label", "BreakType", "Enabled", "Text", "Maximum", "Minimum",
                "Height", "Width", "PasswordChar", "ToolTipText", "ReportCatalogID", "DtsCatalogID", "ClearControlName", "ErrorExp", "Required" })
                t.Columns.Add(c);
            t.Rows.Add("Name", "InputTextBox", "Name", "Row", "Y", "", "", "", "", "", "", "", "", "", "", "", "N");
            t.Rows.Add("Code", "InputTextBox", "Code", "Row", "Y", "", "", "", "", "", "", "", "", "", "", "", "Y");

            using (Form form = new Form())
            {
                C1InputPanel panel = new C1InputPanel { Name = "c1InputPanel1", Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                CallPrivate(typeof(c1InputPanelAdapter), "SetInputComponent", panel, t.DefaultView);
                CallPrivate(typeof(c1InputPanelAdapter), "SetEventHandler", panel, t.DefaultView);

                Assert.Equal(4, panel.Items.Count); // a label before each box
                TextBox nameBox = panel.Controls.OfType<TextBox>().First();
                nameBox.Text = "Alice";
                Assert.Equal("Alice", panel.ecGetValue("Name"));
                Assert.False(panel.ecHasError());

                form.Show();
                form.ActiveControl = nameBox;
                Application.DoEvents();
                Assert.Equal("Required", panel.Items["Code"].ErrorText);
                Assert.True(panel.ecHasError());
            }
        }

        // A required box with no error expression is checked as its text changes: typing clears the error, emptying
        // the box again reports it. (Fails while TextChanged hands ecParser a null expression.)
        [Fact]
        public void InputPanelEventHandler_RequiredBoxWithoutExpression_IsCheckedAsTextChanges()
        {
            C1InputPanel panel = new C1InputPanel();
            panel.ecAddInputComponent("Code", "InputTextBox", "", "Row", "Y", "", 0, 0, 0, 0, "", "");
            new c1InputPanelEventHandler(panel).SetInputComponentErrorProvider("Code", "", true);
            TextBox box = panel.Controls.OfType<TextBox>().Single();

            box.Text = "x";
            Assert.Equal("", panel.Items["Code"].ErrorText);
            box.Text = "";
            Assert.Equal("Required", panel.Items["Code"].ErrorText);
        }

        // User preferences' "Save settings" button stores the items named as property settings, so a restart (Reload)
        // still has them; the message box that reports it is answered as it shows.
        [Fact]
        public void InputPanelEventHandler_SaveSettingsKeepsThemOverARestart()
        {
            string before = Properties.Settings.Default.Guid;
            C1InputPanel panel = new C1InputPanel();
            panel.ecAddInputComponent("Guid", "InputTextBox", "Guid", "None", "Y", "", 0, 0, 0, 0, "", "");
            panel.ecAddInputComponent("savepropertysettings", "InputButton", "", "None", "Y", "Save settings", 0, 0, 0, 0, "", "");
            new c1InputPanelEventHandler(panel).SetButtonClickEventHandler("savepropertysettings", "", "", "");
            panel.ecSetValue("Guid", "424242424242");
            Timer closer = ModalForms.CloseAsTheyShow();
            try
            {
                panel.Controls.OfType<Button>().Single().PerformClick();
                Properties.Settings.Default.Reload();
                Assert.Equal("424242424242", Properties.Settings.Default.Guid);
            }
            finally
            {
                closer.Dispose();
                Properties.Settings.Default.Guid = before;
                Properties.Settings.Default.Save();
            }
        }

        // A close mark removes its own page: an unselected one leaves the selection as it was; the selected one shows the page
        // after it, or the one before when it was the last. The click comes as the runtime delivers it, a press then a release.
        [Fact]
        public void DockingTab_ClosingTheSelectedTabShowsItsNeighbour()
        {
            using (Form form = new Form())
            {
                var tab = new C1.Win.C1Command.C1DockingTab { CanCloseTabs = true, Dock = DockStyle.Fill };
                foreach (string text in new[] { "A", "B", "C", "D" }) tab.TabPages.Add(new C1.Win.C1Command.C1DockingTabPage { Text = text });
                form.Controls.Add(tab);
                form.Show();
                tab.SelectedIndex = 2;
                Action<int> close = i =>
                {
                    var click = new MouseEventArgs(MouseButtons.Left, 1, tab.GetTabRect(i).Right - 5, tab.GetTabRect(i).Top + 5, 0);
                    foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { click });
                };

                close(0);
                Assert.Equal("C", tab.SelectedTab.Text);
                close(1);
                Assert.Equal("D", tab.SelectedTab.Text);
                Assert.True(tab.SelectedTab.Visible);
                close(1);
                Assert.Equal("B", tab.SelectedTab.Text);
                Assert.True(tab.SelectedTab.Visible);

                // Two rows: a close mark in the row away from the page closes its own tab and moves no row.
                foreach (string text in new[] { "Eeeeee", "Ffffff", "Gggggg", "Hhhhhh", "Iiiiii" }) tab.TabPages.Add(new C1.Win.C1Command.C1DockingTabPage { Text = text });
                tab.MultiLine = true;
                form.Width = 260;
                int far = Enumerable.Range(0, tab.TabCount).First(i => tab.GetTabRect(i).Top < tab.GetTabRect(0).Top);
                string closed = tab.TabPages[far].Text;
                close(far);
                Assert.Equal("B", tab.SelectedTab.Text);
                Assert.DoesNotContain(closed, ((TabControl)tab).TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }
    }
}
