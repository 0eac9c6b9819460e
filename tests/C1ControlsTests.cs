// Tests of the replacement containers, input panel and chart (stubs/C1Controls) as part 003 uses them.
// Needs GarreNia.csproj to embed src/Properties/Resources.resx and src/ViewerTemplateC1P1G2.resx and to give
// InternalsVisibleTo("GarreNia.Tests") (c1InputPanelAdapter and DashboardAdapter are internal). The two adapters read
// their catalogue from the database first; these tests hand their own setup methods a small DataTable instead, so no
// database is needed.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1InputPanel;
using C1.Win.C1SplitContainer;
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

        // ViewerTemplateC1P1G2.InitializeComponent stacks three splitter panels (SizeRatio 21.972 and 57.143, the
        // last filling the rest), each holding a docking tab with one page around a grid.
        [Fact]
        public void ViewerTemplateC1P1G2_LaysOutSplitterPanelsAndDockingTabPages()
        {
            using (ViewerTemplateC1P1G2 form = new ViewerTemplateC1P1G2())
            {
                form.Show();
                Application.DoEvents();
                Control[] panels = Enumerable.Range(1, 3).Select(i => form.FindControlRecursively("c1SplitterPanel" + i)).ToArray();
                C1SplitContainer split = (C1SplitContainer)form.FindControlRecursively("c1SplitContainer1");
                int h = split.ClientSize.Height;

                Assert.InRange(panels[0].Height, (int)(h * 0.20), (int)(h * 0.24));
                Assert.True(panels[1].Top > panels[0].Bottom && panels[2].Top > panels[1].Bottom);
                Assert.InRange(panels[1].Height, (int)((h - panels[1].Top) * 0.55), (int)((h - panels[1].Top) * 0.59));
                Assert.Equal(h, panels[2].Bottom);

                C1DockingTab tab = (C1DockingTab)form.FindControlRecursively("c1DockingTab1");
                Assert.Equal(1, tab.TabCount);
                Assert.Same(form.FindControlRecursively("c1DockingTabPage1"), tab.SelectedTab);
                Assert.Equal("dockingtabpage", tab.TabPages[0].CaptionText);
                Assert.True(tab.SelectedTab.FindControlRecursively("c1TrueDBGrid1").Visible);
            }
        }

        // ViewerTemplateBIRForm1701.InitializeComponent adds 13 pages, then sets SelectedIndex = 13 (past the last): the
        // template opens as RecordViewer.Template shows it, on its first page. (Failed while the index was kept.)
        [Fact]
        public void ViewerTemplateBIRForm1701_OpensWithSelectedIndexPastLastPage()
        {
            using (ViewerTemplateBIRForm1701 form = new ViewerTemplateBIRForm1701 { TopLevel = false })
            {
                form.Show();
                C1DockingTab tab = (C1DockingTab)form.FindControlRecursively("c1DockingTab1");
                Assert.Equal(13, tab.TabCount);
                Assert.Same(tab.TabPages[0], tab.SelectedTab);
            }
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

        // DashboardAdapter.SetupFlexChart binds the chart to the table named in its ec_Chart row, one series per
        // Binding entry; the picture it saves has one column per data row.
        [Fact]
        public void DashboardAdapter_BoundChartShowsOnePointPerRow()
        {
            DataSet ds = new DataSet();
            DataTable data = ds.Tables.Add("Sales");
            data.Columns.Add("Code");
            data.Columns.Add("Amount", typeof(decimal));
            foreach (int i in new[] { 5, 6, 7 })
                data.Rows.Add("A" + i, i);
            DataTable chartRow = new DataTable("ec_Chart");
            foreach (string c in new[] { "DatasourceName", "ChartType", "Binding", "BindingName", "BindingX", "Header", "Footer", "AxisXTitle",
                "AxisYTitle", "Legend", "LegendPosition", "Palette", "Stacking", "DataLabelContent", "DataLabelPosition" })
                chartRow.Columns.Add(c);
            chartRow.Rows.Add("Sales", "Column", "Amount", "Amount", "Code", "", "", "", "", "", "", "", "", "", "");

            using (C1.Win.Chart.FlexChart chart = new C1.Win.Chart.FlexChart())
            using (MemoryStream png = new MemoryStream())
            {
                CallPrivate(typeof(DashboardAdapter), "SetupFlexChart", chart, ds, chartRow.Rows[0]);
                Assert.Equal(1, chart.Series.Count);

                chart.SaveImage(png, C1.Win.Chart.ImageFormat.Png, 500, 800);
                using (Bitmap bmp = new Bitmap(png))
                {
                    // Coloured runs along a line just above the x axis labels, one per column.
                    int runs = 0;
                    bool inRun = false;
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        Color p = bmp.GetPixel(x, bmp.Height - 60);
                        bool coloured = Math.Max(p.R, Math.Max(p.G, p.B)) - Math.Min(p.R, Math.Min(p.G, p.B)) > 60;
                        if (coloured && !inRun)
                            runs++;
                        inRun = coloured;
                    }
                    Assert.Equal(data.Rows.Count, runs);
                }
            }
        }
    }
}
