using System.Drawing;
namespace GarreNia
{
    partial class DashboardViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private C1.Win.Layout.C1DashboardLayout c1DashboardLayout1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private C1.Win.Chart.FlexChart flexChart1;
        private System.Windows.Forms.Panel panel6;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel3;
        private System.Windows.Forms.Panel panel7;
        private C1.Win.Chart.FlexPie flexPie1;
        private System.Windows.Forms.Panel panel8;
        private C1.Win.Chart.FlexRadar flexRadar1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel4;
        private System.Windows.Forms.Panel panel9;
        private C1.Win.C1Gauge.C1Gauge c1Gauge1;
        private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge1;
        private System.Windows.Forms.Panel panel10;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel5;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel6;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel7;
        private System.Data.DataTable dt = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardViewer));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            C1.Chart.ElementSize elementSize2 = new C1.Chart.ElementSize();
            C1.Win.Chart.RadarSeries radarSeries1 = new C1.Win.Chart.RadarSeries();
            C1.Win.C1Gauge.CommonColorMap commonColorMap_2 = new C1.Win.C1Gauge.CommonColorMap();
            C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment_2 = new C1.Win.C1Gauge.C1GaugeSegment();
            C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels_3 = new C1.Win.C1Gauge.C1GaugeLabels();
            C1.Win.C1Gauge.C1GaugeRange c1GaugeRange_3 = new C1.Win.C1Gauge.C1GaugeRange();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks_2 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks_3 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeSingleMark c1GaugeSingleMark_2 = new C1.Win.C1Gauge.C1GaugeSingleMark();
            C1.Win.C1Gauge.C1GaugeSingleMark c1GaugeSingleMark_3 = new C1.Win.C1Gauge.C1GaugeSingleMark();
            C1.Win.C1Gauge.C1GaugeEllipse c1GaugeEllipse_3 = new C1.Win.C1Gauge.C1GaugeEllipse();
            C1.Win.C1Gauge.C1GaugeEllipse c1GaugeEllipse_4 = new C1.Win.C1Gauge.C1GaugeEllipse();
            C1.Win.C1Gauge.C1GaugeEllipse c1GaugeEllipse_5 = new C1.Win.C1Gauge.C1GaugeEllipse();
            c1DashboardLayout1 = new C1.Win.Layout.C1DashboardLayout();
            panel5 = new System.Windows.Forms.Panel();
            flexChart1 = new C1.Win.Chart.FlexChart();
            panel1 = new System.Windows.Forms.Panel();
            c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            panel3 = new System.Windows.Forms.Panel();
            flexPie1 = new C1.Win.Chart.FlexPie();
            panel7 = new System.Windows.Forms.Panel();
            flexRadar1 = new C1.Win.Chart.FlexRadar();
            panel9 = new System.Windows.Forms.Panel();
            c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
            c1RadialGauge1 = new C1.Win.C1Gauge.C1RadialGauge();
            panel2 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            panel8 = new System.Windows.Forms.Panel();
            panel10 = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            panel13 = new System.Windows.Forms.Panel();
            c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel5 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel6 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel7 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            ((System.ComponentModel.ISupportInitialize)c1DashboardLayout1).BeginInit();
            c1DashboardLayout1.FlowLayoutControl.SuspendLayout();
            c1DashboardLayout1.GridLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1DashboardLayout1.SplitLayoutControl).BeginInit();
            c1DashboardLayout1.SplitLayoutControl.SuspendLayout();
            c1DashboardLayout1.SuspendLayout();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)flexChart1).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1FlexGrid1).BeginInit();
            panel3.SuspendLayout();
            panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)flexRadar1).BeginInit();
            panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1Gauge1).BeginInit();
            SuspendLayout();
            // 
            // c1DashboardLayout1
            // 
            c1DashboardLayout1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // c1DashboardLayout1.FlowLayoutControl
            // 
            c1DashboardLayout1.FlowLayoutControl.AutoScroll = true;
            c1DashboardLayout1.FlowLayoutControl.AutoSize = true;
            c1DashboardLayout1.FlowLayoutControl.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.FlowLayoutControl.Controls.Add(panel5);
            c1DashboardLayout1.FlowLayoutControl.Controls.Add(panel1);
            c1DashboardLayout1.FlowLayoutControl.Controls.Add(panel3);
            c1DashboardLayout1.FlowLayoutControl.Controls.Add(panel7);
            c1DashboardLayout1.FlowLayoutControl.Controls.Add(panel9);
            c1DashboardLayout1.FlowLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            c1DashboardLayout1.FlowLayoutControl.Location = new Point(10, 10);
            c1DashboardLayout1.FlowLayoutControl.Margin = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.FlowLayoutControl.Name = "FlowContentPanel";
            c1DashboardLayout1.FlowLayoutControl.Padding = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.FlowLayoutControl.Size = new System.Drawing.Size(915, 384);
            c1DashboardLayout1.FlowLayoutControl.TabIndex = 0;
            c1DashboardLayout1.FlowLayoutControl.Paint += c1DashboardLayout1_FlowLayoutControl_Paint;
            // 
            // c1DashboardLayout1.GridLayoutControl
            // 
            c1DashboardLayout1.GridLayoutControl.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.GridLayoutControl.ColumnCount = 3;
            c1DashboardLayout1.GridLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            c1DashboardLayout1.GridLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            c1DashboardLayout1.GridLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel2, 0, 0);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel4, 0, 1);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel6, 0, 1);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel8, 0, 1);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel10, 0, 1);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel12, 0, 2);
            c1DashboardLayout1.GridLayoutControl.Controls.Add(panel13, 0, 2);
            c1DashboardLayout1.GridLayoutControl.Location = new Point(0, 0);
            c1DashboardLayout1.GridLayoutControl.Margin = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.GridLayoutControl.Name = "GridContentPanel";
            c1DashboardLayout1.GridLayoutControl.Padding = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.GridLayoutControl.RowCount = 3;
            c1DashboardLayout1.GridLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            c1DashboardLayout1.GridLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            c1DashboardLayout1.GridLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            c1DashboardLayout1.GridLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            c1DashboardLayout1.GridLayoutControl.Size = new System.Drawing.Size(200, 100);
            c1DashboardLayout1.GridLayoutControl.TabIndex = 0;
            c1DashboardLayout1.LayoutType = C1.Win.Layout.LayoutType.Flow;
            c1DashboardLayout1.Location = new Point(0, 0);
            c1DashboardLayout1.Margin = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.Name = "c1DashboardLayout1";
            c1DashboardLayout1.Size = new System.Drawing.Size(935, 404);
            // 
            // c1DashboardLayout1.SplitLayoutControl
            // 
            c1DashboardLayout1.SplitLayoutControl.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            c1DashboardLayout1.SplitLayoutControl.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SplitLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            c1DashboardLayout1.SplitLayoutControl.Location = new Point(10, 10);
            c1DashboardLayout1.SplitLayoutControl.Margin = new System.Windows.Forms.Padding(5);
            c1DashboardLayout1.SplitLayoutControl.Name = "SplitContentPanel";
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel1);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel2);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel3);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel4);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel5);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel6);
            c1DashboardLayout1.SplitLayoutControl.Panels.Add(c1SplitterPanel7);
            c1DashboardLayout1.SplitLayoutControl.Size = new System.Drawing.Size(480, 280);
            c1DashboardLayout1.SplitLayoutControl.TabIndex = 0;
            c1DashboardLayout1.SplitLayoutControl.UseParentVisualStyle = false;
            c1DashboardLayout1.Styles.Common.Margins = new C1.Framework.Thickness(5, 5, 5, 5);
            c1DashboardLayout1.Styles.Common.Padding = new C1.Framework.Thickness(5, 5, 5, 5);
            c1DashboardLayout1.TabIndex = 0;
            c1DashboardLayout1.TabStop = false;
            c1DashboardLayout1.Text = "c1DashboardLayout1";
            // 
            // panel5
            // 
            panel5.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel5, null);
            panel5.Controls.Add(flexChart1);
            c1DashboardLayout1.SetId(panel5, "C1.Win.Layout.FlowLayout~2dd0a2b3-690c-4372-ad90-a8d1c363eb0b");
            panel5.Location = new Point(8, 8);
            panel5.Name = "panel5";
            panel5.Padding = new System.Windows.Forms.Padding(10);
            panel5.Size = new System.Drawing.Size(420, 320);
            panel5.TabIndex = 2;
            // 
            // flexChart1
            // 
            flexChart1.AnimationLoad.Direction = C1.Chart.AnimationDirection.XY;
            flexChart1.AnimationLoad.Duration = 400;
            flexChart1.AnimationLoad.Easing = C1.Chart.Easing.Ease;
            flexChart1.AnimationLoad.Type = C1.Chart.AnimationType.All;
            flexChart1.AnimationSettings = C1.Chart.AnimationSettings.None;
            flexChart1.AnimationUpdate.Duration = 400;
            flexChart1.AnimationUpdate.Easing = C1.Chart.Easing.Ease;
            flexChart1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            flexChart1.AxisX.Chart = flexChart1;
            flexChart1.AxisX.DataSource = null;
            flexChart1.AxisX.GroupProvider = null;
            flexChart1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            flexChart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            flexChart1.AxisX.GroupVisibilityLevel = 0;
            flexChart1.AxisX.LabelMax = false;
            flexChart1.AxisX.LabelMin = false;
            flexChart1.AxisX.PlotAreaName = null;
            flexChart1.AxisX.Position = C1.Chart.Position.Bottom;
            flexChart1.AxisX.TimeUnit = C1.Chart.TimeUnits.Seconds;
            flexChart1.AxisY.AxisLine = false;
            flexChart1.AxisY.Chart = flexChart1;
            flexChart1.AxisY.DataSource = null;
            flexChart1.AxisY.GroupProvider = null;
            flexChart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            flexChart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            flexChart1.AxisY.GroupVisibilityLevel = 0;
            flexChart1.AxisY.LabelMax = false;
            flexChart1.AxisY.LabelMin = false;
            flexChart1.AxisY.MajorGrid = true;
            flexChart1.AxisY.MajorTickMarks = C1.Chart.TickMark.None;
            flexChart1.AxisY.PlotAreaName = null;
            flexChart1.AxisY.Position = C1.Chart.Position.None;
            flexChart1.AxisY.TimeUnit = C1.Chart.TimeUnits.Seconds;
            flexChart1.DataLabel.Angle = 0;
            flexChart1.DataLabel.Border = false;
            flexChart1.DataLabel.ConnectingLine = false;
            flexChart1.DataLabel.Content = null;
            flexChart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.ValueY;
            flexChart1.DataLabel.MaxAutoLabels = 100;
            flexChart1.DataLabel.MaxLines = 0;
            flexChart1.DataLabel.MaxWidth = 0;
            flexChart1.DataLabel.Offset = 0;
            flexChart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
            flexChart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.Both;
            flexChart1.DataLabel.Position = C1.Chart.LabelPosition.Near;
            flexChart1.Legend.ItemMaxWidth = 0;
            flexChart1.Legend.Orientation = C1.Chart.Orientation.Auto;
            flexChart1.Legend.Position = C1.Chart.Position.Top;
            flexChart1.Legend.Reversed = false;
            flexChart1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
            flexChart1.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            flexChart1.Legend.Title = null;
            flexChart1.Location = new Point(10, 10);
            flexChart1.Margin = new System.Windows.Forms.Padding(10);
            flexChart1.Name = "flexChart1";
            elementSize1.SizeType = C1.Chart.ElementSizeType.Auto;
            elementSize1.Value = 70D;
            flexChart1.Options.ClusterSize = elementSize1;
            flexChart1.PlotMargin = new System.Windows.Forms.Padding(0);
            flexChart1.SelectedSeries = null;
            flexChart1.SelectionStyle.StrokeColor = Color.Red;
            series1.DataLabel = null;
            series1.Name = "Series 1";
            series1.StackingGroup = -1;
            series1.Style.StrokeWidth = 2F;
            flexChart1.Series.Add(series1);
            flexChart1.Size = new System.Drawing.Size(400, 300);
            flexChart1.TabIndex = 0;
            flexChart1.Text = "flexChart1";
            flexChart1.ToolTip.Content = "";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel1, null);
            panel1.Controls.Add(c1FlexGrid1);
            c1DashboardLayout1.SetId(panel1, "C1.Win.Layout.FlowLayout~e8398401-67dc-472c-ad23-d1cc99c254e0");
            panel1.Location = new Point(434, 8);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(10);
            panel1.Size = new System.Drawing.Size(454, 320);
            panel1.TabIndex = 0;
            // 
            // c1FlexGrid1
            // 
            c1FlexGrid1.ColumnInfo = resources.GetString("c1FlexGrid1.ColumnInfo");
            c1FlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1FlexGrid1.Location = new Point(10, 10);
            c1FlexGrid1.Name = "c1FlexGrid1";
            c1FlexGrid1.Rows.DefaultSize = 19;
            c1FlexGrid1.Size = new System.Drawing.Size(434, 300);
            c1FlexGrid1.TabIndex = 0;
            c1FlexGrid1.Click += c1FlexGrid1_Click;
            // 
            // panel3
            // 
            panel3.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel3, null);
            panel3.Controls.Add(flexPie1);
            c1DashboardLayout1.SetId(panel3, "C1.Win.Layout.FlowLayout~79cebccf-1ddf-47e7-b250-a5262efec2e9");
            panel3.Location = new Point(8, 334);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(10);
            panel3.Size = new System.Drawing.Size(256, 193);
            panel3.TabIndex = 1;
            panel3.Paint += panel3_Paint;
            // 
            // flexPie1
            // 
            flexPie1.AnimationLoad.Attributes = C1.Chart.SliceAttribute.Radius;
            flexPie1.AnimationLoad.Duration = 400;
            flexPie1.AnimationLoad.Easing = C1.Chart.Easing.Ease;
            flexPie1.AnimationLoad.Type = C1.Chart.AnimationType.All;
            flexPie1.AnimationSettings = C1.Chart.AnimationSettings.None;
            flexPie1.AnimationUpdate.Duration = 400;
            flexPie1.AnimationUpdate.Easing = C1.Chart.Easing.Ease;
            flexPie1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            flexPie1.DataLabel.Border = false;
            flexPie1.DataLabel.ConnectingLine = false;
            flexPie1.DataLabel.Content = null;
            flexPie1.DataLabel.Offset = 0;
            flexPie1.DataLabel.Overlapping = C1.Chart.PieLabelOverlapping.None;
            flexPie1.DataLabel.Position = C1.Chart.PieLabelPosition.Auto;
            flexPie1.Dock = System.Windows.Forms.DockStyle.Fill;
            flexPie1.Legend.ItemMaxWidth = 0;
            flexPie1.Legend.Orientation = C1.Chart.Orientation.Auto;
            flexPie1.Legend.Position = C1.Chart.Position.Top;
            flexPie1.Legend.Reversed = false;
            flexPie1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
            flexPie1.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            flexPie1.Legend.Title = null;
            flexPie1.Location = new Point(10, 10);
            flexPie1.Name = "flexPie1";
            flexPie1.SelectionStyle.StrokeColor = Color.Red;
            flexPie1.Size = new System.Drawing.Size(236, 173);
            flexPie1.TabIndex = 0;
            flexPie1.Text = "flexPie1";
            flexPie1.ToolTip.Content = "";
            // 
            // panel7
            // 
            panel7.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel7, null);
            panel7.Controls.Add(flexRadar1);
            c1DashboardLayout1.SetId(panel7, "C1.Win.Layout.FlowLayout~153bef2c-216c-4fe6-89f8-00acd51940cf");
            panel7.Location = new Point(270, 334);
            panel7.Name = "panel7";
            panel7.Padding = new System.Windows.Forms.Padding(10);
            panel7.Size = new System.Drawing.Size(420, 320);
            panel7.TabIndex = 3;
            // 
            // flexRadar1
            // 
            flexRadar1.AnimationLoad.Direction = C1.Chart.AnimationDirection.XY;
            flexRadar1.AnimationLoad.Duration = 400;
            flexRadar1.AnimationLoad.Easing = C1.Chart.Easing.Ease;
            flexRadar1.AnimationLoad.Type = C1.Chart.AnimationType.All;
            flexRadar1.AnimationSettings = C1.Chart.AnimationSettings.None;
            flexRadar1.AnimationUpdate.Duration = 400;
            flexRadar1.AnimationUpdate.Easing = C1.Chart.Easing.Ease;
            flexRadar1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            flexRadar1.AxisX.Chart = flexRadar1;
            flexRadar1.AxisX.DataSource = null;
            flexRadar1.AxisX.GroupProvider = null;
            flexRadar1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            flexRadar1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            flexRadar1.AxisX.GroupVisibilityLevel = 0;
            flexRadar1.AxisX.LabelMax = false;
            flexRadar1.AxisX.LabelMin = false;
            flexRadar1.AxisX.PlotAreaName = null;
            flexRadar1.AxisX.Position = C1.Chart.Position.Bottom;
            flexRadar1.AxisX.TimeUnit = C1.Chart.TimeUnits.Seconds;
            flexRadar1.AxisY.AxisLine = false;
            flexRadar1.AxisY.Chart = flexRadar1;
            flexRadar1.AxisY.DataSource = null;
            flexRadar1.AxisY.GroupProvider = null;
            flexRadar1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            flexRadar1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            flexRadar1.AxisY.GroupVisibilityLevel = 0;
            flexRadar1.AxisY.LabelMax = false;
            flexRadar1.AxisY.LabelMin = false;
            flexRadar1.AxisY.MajorGrid = true;
            flexRadar1.AxisY.MajorTickMarks = C1.Chart.TickMark.None;
            flexRadar1.AxisY.PlotAreaName = null;
            flexRadar1.AxisY.Position = C1.Chart.Position.None;
            flexRadar1.AxisY.TimeUnit = C1.Chart.TimeUnits.Seconds;
            flexRadar1.ChartType = C1.Chart.RadarChartType.Polygon;
            flexRadar1.DataLabel.Angle = 0;
            flexRadar1.DataLabel.Border = false;
            flexRadar1.DataLabel.ConnectingLine = false;
            flexRadar1.DataLabel.Content = null;
            flexRadar1.DataLabel.ContentOptions = C1.Chart.ContentOptions.ValueY;
            flexRadar1.DataLabel.MaxAutoLabels = 100;
            flexRadar1.DataLabel.MaxLines = 0;
            flexRadar1.DataLabel.MaxWidth = 0;
            flexRadar1.DataLabel.Offset = 0;
            flexRadar1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
            flexRadar1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.Both;
            flexRadar1.DataLabel.Position = C1.Chart.LabelPosition.Near;
            flexRadar1.Legend.ItemMaxWidth = 0;
            flexRadar1.Legend.Orientation = C1.Chart.Orientation.Auto;
            flexRadar1.Legend.Position = C1.Chart.Position.Top;
            flexRadar1.Legend.Reversed = false;
            flexRadar1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
            flexRadar1.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            flexRadar1.Legend.Title = null;
            flexRadar1.Location = new Point(10, 10);
            flexRadar1.Margin = new System.Windows.Forms.Padding(10);
            flexRadar1.Name = "flexRadar1";
            elementSize2.SizeType = C1.Chart.ElementSizeType.Auto;
            elementSize2.Value = 70D;
            flexRadar1.Options.ClusterSize = elementSize2;
            flexRadar1.PlotMargin = new System.Windows.Forms.Padding(0);
            flexRadar1.Reversed = false;
            flexRadar1.SelectedSeries = null;
            flexRadar1.SelectionStyle.StrokeColor = Color.Red;
            radarSeries1.ChartType = null;
            radarSeries1.DataLabel = null;
            radarSeries1.Name = "Radar 1";
            radarSeries1.StackingGroup = -1;
            radarSeries1.Style.StrokeWidth = 2F;
            flexRadar1.Series.Add(radarSeries1);
            flexRadar1.Size = new System.Drawing.Size(400, 300);
            flexRadar1.StartAngle = 0D;
            flexRadar1.TabIndex = 0;
            flexRadar1.Text = "flexRadar1";
            flexRadar1.ToolTip.Content = "";
            // 
            // panel9
            // 
            panel9.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel9, null);
            panel9.Controls.Add(c1Gauge1);
            c1DashboardLayout1.SetId(panel9, "C1.Win.Layout.FlowLayout~327c268c-abc6-44d3-8b0a-a9f3ef2c0d06");
            panel9.Location = new Point(8, 660);
            panel9.Name = "panel9";
            panel9.Padding = new System.Windows.Forms.Padding(10);
            panel9.Size = new System.Drawing.Size(220, 220);
            panel9.TabIndex = 4;
            // 
            // c1Gauge1
            // 
            c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] { c1RadialGauge1 });
            c1Gauge1.Location = new Point(10, 10);
            c1Gauge1.Name = "c1Gauge1";
            c1Gauge1.Size = new System.Drawing.Size(200, 200);
            c1Gauge1.TabIndex = 0;
            c1Gauge1.ViewTag = 637196588723464193L;
            // 
            // c1RadialGauge1
            // 
            c1RadialGauge1.Cap.Border.Color = Color.DimGray;
            c1RadialGauge1.Cap.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1RadialGauge1.Cap.Filling.Color = Color.White;
            c1RadialGauge1.Cap.Filling.Color2 = Color.FromArgb(64, 64, 64);
            c1RadialGauge1.Cap.Radius = 15D;
            c1RadialGauge1.Cap.Shadow.Visible = true;
            commonColorMap_2.Name = "RangeColors";
            commonColorMap_2.ValueColors.AddRange(new C1.Win.C1Gauge.C1GaugeValueColor[]
            {
            new C1.Win.C1Gauge.C1GaugeValueColor(0D, -1, Color.Firebrick, 1D, 669976363102050256L),
            new C1.Win.C1Gauge.C1GaugeValueColor(30D, -1, Color.Yellow, 1D, 670257838081231053L),
            new C1.Win.C1Gauge.C1GaugeValueColor(70D, -1, Color.LimeGreen, 1D, 670539313063132006L)});
            commonColorMap_2.ViewTag = 669131937972736895L;
            c1RadialGauge1.ColorMaps.AddRange(new C1.Win.C1Gauge.CommonColorMap[] { commonColorMap_2 });
            c1GaugeSegment_2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeSegment_2.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1GaugeSegment_2.Filling.Color = Color.White;
            c1GaugeSegment_2.Filling.Color2 = Color.CornflowerBlue;
            c1GaugeSegment_2.Filling.Opacity = 0.6D;
            c1GaugeSegment_2.Filling.Opacity2 = 0.1D;
            c1GaugeSegment_2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.BottomUp;
            c1GaugeSegment_2.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.Low;
            c1GaugeSegment_2.HitTestable = false;
            c1GaugeSegment_2.InnerRadius = 130D;
            c1GaugeSegment_2.SweepAngle = 190D;
            c1RadialGauge1.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] { c1GaugeSegment_2 });
            c1GaugeLabels_3.AllowFlip = true;
            c1GaugeLabels_3.FontSize = 10D;
            c1GaugeLabels_3.Interval = 10D;
            c1GaugeLabels_3.Location = 90D;
            c1GaugeLabels_3.ViewTag = 693055841415900803L;
            c1GaugeRange_3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeRange_3.ColorMapName = "RangeColors";
            c1GaugeRange_3.Location = 70D;
            c1GaugeRange_3.ViewTag = 693618791369322115L;
            c1GaugeRange_3.Width = 20D;
            c1GaugeMarks_2.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Far;
            c1GaugeMarks_2.Border.Color = Color.FromArgb(64, 64, 64);
            c1GaugeMarks_2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeMarks_2.Filling.Color = Color.Black;
            c1GaugeMarks_2.Interval = 10D;
            c1GaugeMarks_2.Length = 20D;
            c1GaugeMarks_2.Location = 60D;
            c1GaugeMarks_2.ViewTag = 695870591183007363L;
            c1GaugeMarks_2.Width = 1D;
            c1GaugeMarks_3.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Far;
            c1GaugeMarks_3.Border.Color = Color.FromArgb(64, 64, 64);
            c1GaugeMarks_3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeMarks_3.Filling.Color = Color.Black;
            c1GaugeMarks_3.Interval = 2.5D;
            c1GaugeMarks_3.Length = 10D;
            c1GaugeMarks_3.Location = 70D;
            c1GaugeMarks_3.ViewTag = 696433541136584679L;
            c1GaugeMarks_3.Width = 1D;
            c1GaugeSingleMark_2.Angle = 180D;
            c1GaugeSingleMark_2.Border.Color = Color.Gray;
            c1GaugeSingleMark_2.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1GaugeSingleMark_2.Filling.Color = Color.Gray;
            c1GaugeSingleMark_2.Filling.Color2 = Color.FromArgb(224, 224, 224);
            c1GaugeSingleMark_2.Length = 25D;
            c1GaugeSingleMark_2.Location = 65D;
            c1GaugeSingleMark_2.Shape = C1.Win.C1Gauge.C1GaugeMarkShape.Rectangle;
            c1GaugeSingleMark_2.ViewTag = 696996491090005991L;
            c1GaugeSingleMark_2.Width = 25D;
            c1GaugeSingleMark_3.Angle = 180D;
            c1GaugeSingleMark_3.Border.Color = Color.Gray;
            c1GaugeSingleMark_3.ColorMapName = "RangeColors";
            c1GaugeSingleMark_3.Length = 20D;
            c1GaugeSingleMark_3.Location = 65D;
            c1GaugeSingleMark_3.PointerIndex = 1;
            c1GaugeSingleMark_3.Shape = C1.Win.C1Gauge.C1GaugeMarkShape.Rectangle;
            c1GaugeSingleMark_3.ViewTag = 697559441043427303L;
            c1GaugeSingleMark_3.Width = 20D;
            c1RadialGauge1.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] { c1GaugeLabels_3, c1GaugeRange_3, c1GaugeMarks_2, c1GaugeMarks_3, c1GaugeSingleMark_2, c1GaugeSingleMark_3 });
            c1GaugeEllipse_3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeEllipse_3.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1GaugeEllipse_3.Filling.Color = Color.DimGray;
            c1GaugeEllipse_3.Filling.Color2 = Color.White;
            c1GaugeEllipse_3.Filling.SwapColors = true;
            c1GaugeEllipse_3.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.BottomUp;
            c1GaugeEllipse_3.Height = -1.08D;
            c1GaugeEllipse_3.HitTestable = false;
            c1GaugeEllipse_3.Width = -1.08D;
            c1GaugeEllipse_4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeEllipse_4.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1GaugeEllipse_4.Filling.Color = Color.White;
            c1GaugeEllipse_4.Filling.Color2 = Color.DimGray;
            c1GaugeEllipse_4.Filling.SwapColors = true;
            c1GaugeEllipse_4.Height = -1.02D;
            c1GaugeEllipse_4.HitTestable = false;
            c1GaugeEllipse_4.Width = -1.02D;
            c1GaugeEllipse_5.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.Dot;
            c1GaugeEllipse_5.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            c1GaugeEllipse_5.Filling.Color = Color.Silver;
            c1GaugeEllipse_5.Filling.Color2 = Color.Gray;
            c1GaugeEllipse_5.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.DiagonalRight;
            c1GaugeEllipse_5.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.Low;
            c1GaugeEllipse_5.Gradient.Focus = 0.08D;
            c1GaugeEllipse_5.HitTestable = false;
            c1RadialGauge1.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] { c1GaugeEllipse_3, c1GaugeEllipse_4, c1GaugeEllipse_5 });
            c1RadialGauge1.Name = "c1RadialGauge1";
            c1RadialGauge1.Pointer.Border.Color = Color.DimGray;
            c1RadialGauge1.Pointer.Filling.Color = Color.Gainsboro;
            c1RadialGauge1.Pointer.Filling.HatchStyle = C1.Win.C1Gauge.C1GaugeHatchStyle.Weave;
            c1RadialGauge1.Pointer.Length = 80D;
            c1RadialGauge1.Pointer.Offset = 0D;
            c1RadialGauge1.Pointer.Shadow.Visible = true;
            c1RadialGauge1.Pointer.Shape = C1.Win.C1Gauge.C1GaugePointerShape.SwordHead;
            c1RadialGauge1.Pointer.Value = 25D;
            c1RadialGauge1.Pointer.Width = 10D;
            c1RadialGauge1.Radius = 0.45D;
            c1RadialGauge1.StartAngle = -120D;
            c1RadialGauge1.SweepAngle = 240D;
            c1RadialGauge1.ViewTag = 692492891462323487L;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel2, null);
            c1DashboardLayout1.SetId(panel2, "C1.Win.Layout.GridLayout~e8398401-67dc-472c-ad23-d1cc99c254e0");
            panel2.Location = new Point(8, 8);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(10);
            panel2.Size = new System.Drawing.Size(57, 1);
            panel2.TabIndex = 0;
            // 
            // panel4
            // 
            panel4.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel4, null);
            c1DashboardLayout1.SetId(panel4, "C1.Win.Layout.GridLayout~79cebccf-1ddf-47e7-b250-a5262efec2e9");
            panel4.Location = new Point(134, 0);
            panel4.Name = "panel4";
            panel4.Padding = new System.Windows.Forms.Padding(10);
            panel4.Size = new System.Drawing.Size(57, 1);
            panel4.TabIndex = 1;
            // 
            // panel6
            // 
            panel6.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel6, null);
            c1DashboardLayout1.SetId(panel6, "C1.Win.Layout.GridLayout~2dd0a2b3-690c-4372-ad90-a8d1c363eb0b");
            panel6.Location = new Point(8, -8);
            panel6.Name = "panel6";
            panel6.Padding = new System.Windows.Forms.Padding(10);
            panel6.Size = new System.Drawing.Size(57, 100);
            panel6.TabIndex = 2;
            // 
            // panel8
            // 
            panel8.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel8, null);
            c1DashboardLayout1.SetId(panel8, "C1.Win.Layout.GridLayout~153bef2c-216c-4fe6-89f8-00acd51940cf");
            panel8.Location = new Point(8, 0);
            panel8.Name = "panel8";
            panel8.Padding = new System.Windows.Forms.Padding(10);
            panel8.Size = new System.Drawing.Size(57, 1);
            panel8.TabIndex = 3;
            // 
            // panel10
            // 
            panel10.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel10, null);
            c1DashboardLayout1.SetId(panel10, "C1.Win.Layout.GridLayout~327c268c-abc6-44d3-8b0a-a9f3ef2c0d06");
            panel10.Location = new Point(71, 0);
            panel10.Name = "panel10";
            panel10.Padding = new System.Windows.Forms.Padding(10);
            panel10.Size = new System.Drawing.Size(57, 1);
            panel10.TabIndex = 4;
            // 
            // panel12
            // 
            panel12.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel12, null);
            c1DashboardLayout1.SetId(panel12, "C1.Win.Layout.GridLayout~9b324e30-f7e9-4caf-aa44-1e0664929fe6");
            panel12.Location = new Point(134, -8);
            panel12.Name = "panel12";
            panel12.Padding = new System.Windows.Forms.Padding(10);
            panel12.Size = new System.Drawing.Size(58, 100);
            panel12.TabIndex = 5;
            // 
            // panel13
            // 
            panel13.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(panel13, null);
            c1DashboardLayout1.SetId(panel13, "C1.Win.Layout.GridLayout~e2321be2-8d52-47a1-a625-f7a127e958ea");
            panel13.Location = new Point(71, -8);
            panel13.Name = "panel13";
            panel13.Padding = new System.Windows.Forms.Padding(10);
            panel13.Size = new System.Drawing.Size(57, 100);
            panel13.TabIndex = 6;
            // 
            // c1SplitterPanel1
            // 
            c1SplitterPanel1.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel1, null);
            c1SplitterPanel1.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel1, "C1.Win.Layout.SplitLayout~e8398401-67dc-472c-ad23-d1cc99c254e0");
            c1SplitterPanel1.Location = new Point(0, 0);
            c1SplitterPanel1.Name = "c1SplitterPanel1";
            c1SplitterPanel1.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel1.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel1.TabIndex = 0;
            // 
            // c1SplitterPanel2
            // 
            c1SplitterPanel2.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel2, null);
            c1SplitterPanel2.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel2, "C1.Win.Layout.SplitLayout~79cebccf-1ddf-47e7-b250-a5262efec2e9");
            c1SplitterPanel2.Location = new Point(0, 44);
            c1SplitterPanel2.Name = "c1SplitterPanel2";
            c1SplitterPanel2.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel2.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel2.TabIndex = 1;
            // 
            // c1SplitterPanel3
            // 
            c1SplitterPanel3.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel3, null);
            c1SplitterPanel3.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel3, "C1.Win.Layout.SplitLayout~2dd0a2b3-690c-4372-ad90-a8d1c363eb0b");
            c1SplitterPanel3.Location = new Point(0, 88);
            c1SplitterPanel3.Name = "c1SplitterPanel3";
            c1SplitterPanel3.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel3.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel3.TabIndex = 2;
            // 
            // c1SplitterPanel4
            // 
            c1SplitterPanel4.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel4, null);
            c1SplitterPanel4.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel4, "C1.Win.Layout.SplitLayout~153bef2c-216c-4fe6-89f8-00acd51940cf");
            c1SplitterPanel4.Location = new Point(0, 132);
            c1SplitterPanel4.Name = "c1SplitterPanel4";
            c1SplitterPanel4.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel4.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel4.TabIndex = 3;
            // 
            // c1SplitterPanel5
            // 
            c1SplitterPanel5.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel5, null);
            c1SplitterPanel5.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel5, "C1.Win.Layout.SplitLayout~327c268c-abc6-44d3-8b0a-a9f3ef2c0d06");
            c1SplitterPanel5.Location = new Point(0, 176);
            c1SplitterPanel5.Name = "c1SplitterPanel5";
            c1SplitterPanel5.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel5.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel5.TabIndex = 4;
            // 
            // c1SplitterPanel6
            // 
            c1SplitterPanel6.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel6, null);
            c1SplitterPanel6.Height = 40;
            c1DashboardLayout1.SetId(c1SplitterPanel6, "C1.Win.Layout.SplitLayout~9b324e30-f7e9-4caf-aa44-1e0664929fe6");
            c1SplitterPanel6.Location = new Point(0, 220);
            c1SplitterPanel6.Name = "c1SplitterPanel6";
            c1SplitterPanel6.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel6.Size = new System.Drawing.Size(480, 40);
            c1SplitterPanel6.TabIndex = 5;
            // 
            // c1SplitterPanel7
            // 
            c1SplitterPanel7.BackColor = Color.FromArgb(240, 240, 240);
            c1DashboardLayout1.SetCaption(c1SplitterPanel7, null);
            c1SplitterPanel7.Height = 16;
            c1DashboardLayout1.SetId(c1SplitterPanel7, "C1.Win.Layout.SplitLayout~e2321be2-8d52-47a1-a625-f7a127e958ea");
            c1SplitterPanel7.Location = new Point(0, 264);
            c1SplitterPanel7.Name = "c1SplitterPanel7";
            c1SplitterPanel7.Padding = new System.Windows.Forms.Padding(10);
            c1SplitterPanel7.Size = new System.Drawing.Size(480, 16);
            c1SplitterPanel7.TabIndex = 6;
            // 
            // DashboardViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(935, 404);
            Controls.Add(c1DashboardLayout1);
            Name = "DashboardViewer";
            Text = "DashboardViewer";
            Load += DashboardViewer_Load;
            c1DashboardLayout1.FlowLayoutControl.ResumeLayout(false);
            c1DashboardLayout1.GridLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1DashboardLayout1.SplitLayoutControl).EndInit();
            c1DashboardLayout1.SplitLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1DashboardLayout1).EndInit();
            c1DashboardLayout1.ResumeLayout(false);
            c1DashboardLayout1.PerformLayout();
            panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)flexChart1).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1FlexGrid1).EndInit();
            panel3.ResumeLayout(false);
            panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)flexRadar1).EndInit();
            panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1Gauge1).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
