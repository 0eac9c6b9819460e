/*
 * Configures ComponentOne FlexChart and FlexPie controls on a form from rows of the ec_Chart
 * table. SetDashboardChart reads every active row for a group, finds the named control on the
 * viewer form and sends it to SetupFlexChart or SetupFlexPie with the caller's DataSet. Those two
 * methods bind the control to a table of that DataSet and apply each optional column through small
 * helpers. The helpers map stored strings to library enum values by exact, case-sensitive
 * comparison. FlexCharts also get a double-click handler that offers to save the chart as an image
 * file.
 */
using System;
using C1.C1Report;
using System.Data;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using System.IO;
using System.Data.SqlClient;
using Google.Apis.Download;
using C1.Win.Chart;
using C1.Chart;

namespace GarreNia
{
    /// <summary>
    /// Keeps no fields, so every chart's settings come only from its ec_Chart row and the DataSet
    /// passed in.
    /// </summary>
    class DashboardAdapter
    {
        /// <summary>
        /// The DataSet must already hold tables whose names match the DatasourceName column,
        /// because the setup methods look tables up by that name.
        /// </summary>
        public void SetDashboardChart(IRecordViewer viewer1, DataSet ds, string groupId)
        {
            string ssqlx = "SELECT ChartControlName, DatasourceName, ChartType, Caption, Header, Footer, AxisXTitle, AxisYTitle, \r\n                                         Series, Legend, LegendPosition, Binding, BindingName, BindingX, LegendToggle, Palette, \r\n                                         Stacking, PieOffset, PieInnerRadius, GaugeMin, GaugeMax, \r\n                                         DataLabelContent, DataLabelPosition \r\n                                        FROM ec_Chart ";
            // A null groupId becomes an empty string, and each single quote is doubled so the
            // value stays inside the SQL literal. Rows whose Status is NULL count as 'A' through
            // ISNULL, so only rows with some other status are excluded.
            ssqlx = ssqlx + " WHERE GroupID ='" + (groupId ?? "").Replace("'", "''") + "' AND ISNULL(Status,'A')='A'";
            DataTable dt = DataSetFactory.ExecuteQuery<DataTable>(ssqlx);
            for (int i = 0; i < dt.Rows.Count; i += 1)
            {
                try
                {
                    // The cast to Form throws when the viewer is not a Form; the catch below
                    // handles that per row. A control that is missing, or is neither a FlexChart
                    // nor a FlexPie, is skipped silently.
                    var ctrl = ecFunction.FindControlRecursively((Form)viewer1, dt.Rows[i]["ChartControlName"].ToString());
                    if (ctrl != null)
                    {
                        if (ctrl is FlexChart) SetupFlexChart((FlexChart)ctrl, ds, dt.Rows[i]);
                        else if (ctrl is FlexPie) SetupFlexPie((FlexPie)ctrl, ds, dt.Rows[i]);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one row never stops the loop, so later charts are still
                    // configured. The message appears only when ErrorLevelAlert is exactly "High";
                    // otherwise the error is dropped.
                    if (GlobalVariable.ErrorLevelAlert == "High") ecFunction.MessageBoxOnTop("Unable to set flex chart. " + ex.Message, "Dashboard Setup");
                }
            }
        }
        private void SetupFlexChart(FlexChart flexChart1, DataSet ds, DataRow dr)
        {
            // Double-clicking the chart leads to FlexChartSaveAs through the handler below.
            flexChart1.MouseDoubleClick += flexChart1_MouseDoubleClick;
            // The DataTableCollection indexer returns null when no table has that name, leaving
            // the chart without data.
            flexChart1.DataSource = ds.Tables[dr["DatasourceName"].ToString()];
            // Existing series are removed first so that SetBindingSeries builds the series list
            // only from this row.
            flexChart1.Series.Clear();

            SetChartType(flexChart1, dr["ChartType"].ToString());
            // Binding and BindingName are each split into arrays by ecToStringArray, giving one
            // series per Binding entry, as traced in SetBindingSeries.
            SetBindingSeries(flexChart1,
                ecExtender.ecToStringArray(dr["Binding"].ToString()),
                ecExtender.ecToStringArray(dr["BindingName"].ToString()));

            // Legend toggling is switched on for every FlexChart, whatever the row says.
            flexChart1.LegendToggle = true;
            // A NULL column reads as DBNull, whose ToString is empty, so NULL and empty values
            // both leave the chart's current setting unchanged.
            if (dr["BindingX"] != null && dr["BindingX"].ToString().Length > 0) flexChart1.BindingX = dr["BindingX"].ToString();
            if (dr["Header"] != null && dr["Header"].ToString().Length > 0) flexChart1.Header.Content = dr["Header"].ToString();
            if (dr["Footer"] != null && dr["Footer"].ToString().Length > 0) flexChart1.Footer.Content = dr["Footer"].ToString();
            if (dr["AxisXTitle"] != null && dr["AxisXTitle"].ToString().Length > 0) flexChart1.AxisX.Title = dr["AxisXTitle"].ToString();
            if (dr["AxisYTitle"] != null && dr["AxisYTitle"].ToString().Length > 0) flexChart1.AxisY.Title = dr["AxisYTitle"].ToString();
            if (dr["Legend"] != null && dr["Legend"].ToString().Length > 0) flexChart1.Legend.Title = dr["Legend"].ToString();
            if (dr["LegendPosition"] != null && dr["LegendPosition"].ToString().Length > 0) SetFlexChartLegendPosition(flexChart1, dr["LegendPosition"].ToString());
            if (dr["Palette"] != null && dr["Palette"].ToString().Length > 0) SetFlexChartPalette(flexChart1, dr["Palette"].ToString());
            if (dr["Stacking"] != null && dr["Stacking"].ToString().Length > 0) SetFlexChartStacking(flexChart1, dr["Stacking"].ToString());
            if (dr["DataLabelContent"] != null && dr["DataLabelContent"].ToString().Length > 0) SetFlexChartDataLabelContent(flexChart1, dr["DataLabelContent"].ToString());
            if (dr["DataLabelPosition"] != null && dr["DataLabelPosition"].ToString().Length > 0) SetFlexChartDataLabelPosition(flexChart1, dr["DataLabelPosition"].ToString());
        }

        private void flexChart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            FlexChartSaveAs((FlexChart)sender);
        }

        private void FlexChartSaveAs(FlexChart flexChart1)
        {
            // Only Yes continues; No and Cancel both close the prompt without saving.
            if (MessageBox.Show("Do you want to save the chart?", "Flex Chart Saving", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "PNG|*.png|JPG |*.jpg|SVG|*.svg";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    using (Stream s = sfd.OpenFile())
                    {
                        // The format comes from the text after the last dot of the chosen file
                        // name, not from the selected filter entry.
                        var filenameArray = sfd.FileName.Split('.');
                        // Parsing ignores case, so "chart.PNG" and "chart.png" both give the same
                        // enum member. An extension that names no ImageFormat member makes
                        // Enum.Parse throw after the file stream is already open.
                        var format = (C1.Win.Chart.ImageFormat)Enum.Parse(typeof(C1.Win.Chart.ImageFormat), filenameArray[filenameArray.Length - 1], true);
                        // The image is rendered at the fixed size arguments 500 and 800, whatever
                        // size the control has on screen.
                        flexChart1.SaveImage(s, format, 500, 800);
                    }
                }
            }
        }

        private void SetFlexChartStacking(FlexChart flexChart1, string stacking)
        {
            // "A" selects plain stacking and "B" selects 100 percent stacking. Any other code
            // leaves Stacking as it was.
            if (stacking == "A") flexChart1.Stacking = C1.Chart.Stacking.Stacked;
            if (stacking == "B") flexChart1.Stacking = C1.Chart.Stacking.Stacked100pc;
        }

        private void SetFlexChartPalette(FlexChart flexChart1, string palette)
        {
            // Each comparison runs, but the names differ, so at most one assignment happens. The
            // stored name "Highcontrast" maps to the HighContrast member, and an unmatched name
            // keeps the current palette.
            if (palette == "Cerulean") flexChart1.Palette = C1.Chart.Palette.Cerulean;
            if (palette == "Cocoa") flexChart1.Palette = C1.Chart.Palette.Cocoa;
            if (palette == "Coral") flexChart1.Palette = C1.Chart.Palette.Coral;
            if (palette == "Custom") flexChart1.Palette = C1.Chart.Palette.Custom;
            if (palette == "Cyborg") flexChart1.Palette = C1.Chart.Palette.Cyborg;
            if (palette == "Dark") flexChart1.Palette = C1.Chart.Palette.Dark;
            if (palette == "Darkly") flexChart1.Palette = C1.Chart.Palette.Darkly;
            if (palette == "Flatly") flexChart1.Palette = C1.Chart.Palette.Flatly;
            if (palette == "Highcontrast") flexChart1.Palette = C1.Chart.Palette.HighContrast;
            if (palette == "Light") flexChart1.Palette = C1.Chart.Palette.Light;
            if (palette == "Midnight") flexChart1.Palette = C1.Chart.Palette.Midnight;
            if (palette == "Modern") flexChart1.Palette = C1.Chart.Palette.Modern;
            if (palette == "Organic") flexChart1.Palette = C1.Chart.Palette.Organic;
            if (palette == "Slate") flexChart1.Palette = C1.Chart.Palette.Slate;
            if (palette == "Standard") flexChart1.Palette = C1.Chart.Palette.Standard;
            if (palette == "Superhero") flexChart1.Palette = C1.Chart.Palette.Superhero;
            if (palette == "Zen") flexChart1.Palette = C1.Chart.Palette.Zen;
        }

        private void SetFlexPiePalette(FlexPie flexPie1, string palette)
        {
            // Uses the same name list and rules as SetFlexChartPalette, applied to a FlexPie.
            if (palette == "Cerulean") flexPie1.Palette = C1.Chart.Palette.Cerulean;
            if (palette == "Cocoa") flexPie1.Palette = C1.Chart.Palette.Cocoa;
            if (palette == "Coral") flexPie1.Palette = C1.Chart.Palette.Coral;
            if (palette == "Custom") flexPie1.Palette = C1.Chart.Palette.Custom;
            if (palette == "Cyborg") flexPie1.Palette = C1.Chart.Palette.Cyborg;
            if (palette == "Dark") flexPie1.Palette = C1.Chart.Palette.Dark;
            if (palette == "Darkly") flexPie1.Palette = C1.Chart.Palette.Darkly;
            if (palette == "Flatly") flexPie1.Palette = C1.Chart.Palette.Flatly;
            if (palette == "Highcontrast") flexPie1.Palette = C1.Chart.Palette.HighContrast;
            if (palette == "Light") flexPie1.Palette = C1.Chart.Palette.Light;
            if (palette == "Midnight") flexPie1.Palette = C1.Chart.Palette.Midnight;
            if (palette == "Modern") flexPie1.Palette = C1.Chart.Palette.Modern;
            if (palette == "Organic") flexPie1.Palette = C1.Chart.Palette.Organic;
            if (palette == "Slate") flexPie1.Palette = C1.Chart.Palette.Slate;
            if (palette == "Standard") flexPie1.Palette = C1.Chart.Palette.Standard;
            if (palette == "Superhero") flexPie1.Palette = C1.Chart.Palette.Superhero;
            if (palette == "Zen") flexPie1.Palette = C1.Chart.Palette.Zen;
        }

        private void SetupFlexPie(FlexPie flexPie1, DataSet ds, DataRow dr)
        {
            // Unlike FlexChart, the pie takes Binding and BindingName as whole strings without
            // splitting, so a pie has a single value binding and a single name binding.
            flexPie1.DataSource = ds.Tables[dr["DatasourceName"].ToString()];
            flexPie1.Binding = dr["Binding"].ToString();
            flexPie1.BindingName = dr["BindingName"].ToString();

            if (dr["Header"] != null && dr["Header"].ToString().Length > 0) flexPie1.Header.Content = dr["Header"].ToString();
            if (dr["Footer"] != null && dr["Footer"].ToString().Length > 0) flexPie1.Footer.Content = dr["Footer"].ToString();
            if (dr["Legend"] != null && dr["Legend"].ToString().Length > 0) flexPie1.Legend.Title = dr["Legend"].ToString();
            if (dr["LegendPosition"] != null && dr["LegendPosition"].ToString().Length > 0) SetFlexPieLegendPosition(flexPie1, dr["LegendPosition"].ToString());
            // The offset is applied whenever the column holds text, so the parsed value of that
            // text is used as it comes from ecToNumber.
            if (dr["PieOffset"] != null && dr["PieOffset"].ToString().Length > 0) flexPie1.Offset = ecExtender.ecToNumber<double>(dr["PieOffset"].ToString());
            // InnerRadius is set only when the parsed value is above zero; zero or a negative
            // number keeps the control's existing radius.
            if (dr["PieInnerRadius"] != null && ecExtender.ecToNumber<double>(dr["PieInnerRadius"].ToString()) > 0) flexPie1.InnerRadius = ecExtender.ecToNumber<double>(dr["PieInnerRadius"].ToString());
            if (dr["Palette"] != null && dr["Palette"].ToString().Length > 0) SetFlexPiePalette(flexPie1, dr["Palette"].ToString());
            if (dr["DataLabelContent"] != null && dr["DataLabelContent"].ToString().Length > 0) SetFlexPieDataLabelContent(flexPie1, dr["DataLabelContent"].ToString());
            if (dr["DataLabelPosition"] != null && dr["DataLabelPosition"].ToString().Length > 0) SetFlexPieDataLabelPosition(flexPie1, dr["DataLabelPosition"].ToString());
        }

        private void SetFlexPieLegendPosition(FlexPie flexPie1, string position)
        {
            // Accepts the six names Auto, Bottom, Left, None, Right and Top, case-sensitively; any
            // other text leaves the legend where it is.
            if (position == "Auto") flexPie1.Legend.Position = C1.Chart.Position.Auto;
            if (position == "Bottom") flexPie1.Legend.Position = C1.Chart.Position.Bottom;
            if (position == "Left") flexPie1.Legend.Position = C1.Chart.Position.Left;
            if (position == "None") flexPie1.Legend.Position = C1.Chart.Position.None;
            if (position == "Right") flexPie1.Legend.Position = C1.Chart.Position.Right;
            if (position == "Top") flexPie1.Legend.Position = C1.Chart.Position.Top;
        }

        private void SetFlexChartLegendPosition(FlexChart flexChart1, string position)
        {
            if (position == "Auto") flexChart1.Legend.Position = C1.Chart.Position.Auto;
            if (position == "Bottom") flexChart1.Legend.Position = C1.Chart.Position.Bottom;
            if (position == "Left") flexChart1.Legend.Position = C1.Chart.Position.Left;
            if (position == "None") flexChart1.Legend.Position = C1.Chart.Position.None;
            if (position == "Right") flexChart1.Legend.Position = C1.Chart.Position.Right;
            if (position == "Top") flexChart1.Legend.Position = C1.Chart.Position.Top;
        }

        /// <summary>
        /// Matches names case-insensitively and trims only the requested name, not the control
        /// names, returning the first matching index. It returns -1 when the array is null or
        /// nothing matches.
        /// </summary>
        private int GetFlexChartIndex(FlexChart[] chartArray, string chartName)
        {
            if (chartArray != null)
            {
                for (int i = 0; i < chartArray.Length; i++)
                {
                    if (chartName.Trim().ToLower() == chartArray[i].Name.ToLower()) return i;
                }
            }
            return -1;
        }

        private void SetChartType(FlexChart flexChart, string type)
        {
            // A type text with no matching case leaves ChartType unchanged, so the control keeps
            // its designer or earlier value.
            switch (type)
            {
                case "Area": flexChart.ChartType = C1.Chart.ChartType.Area; break;
                case "Bar": flexChart.ChartType = C1.Chart.ChartType.Bar; break;
                case "Bubble": flexChart.ChartType = C1.Chart.ChartType.Bubble; break;
                case "Candlestick": flexChart.ChartType = C1.Chart.ChartType.Candlestick; break;
                case "Column": flexChart.ChartType = C1.Chart.ChartType.Column; break;
                case "Funnel": flexChart.ChartType = C1.Chart.ChartType.Funnel; break;
                case "HighLowOpenClose": flexChart.ChartType = C1.Chart.ChartType.HighLowOpenClose; break;
                case "Histogram": flexChart.ChartType = C1.Chart.ChartType.Histogram; break;
                case "Line": flexChart.ChartType = C1.Chart.ChartType.Line; break;
                case "LineSymbols": flexChart.ChartType = C1.Chart.ChartType.LineSymbols; break;
                case "RangedHistogram": flexChart.ChartType = C1.Chart.ChartType.RangedHistogram; break;
                case "Scatter": flexChart.ChartType = C1.Chart.ChartType.Scatter; break;
                case "Spline": flexChart.ChartType = C1.Chart.ChartType.Spline; break;
                case "SplineArea": flexChart.ChartType = C1.Chart.ChartType.SplineArea; break;
                case "SplineSymbols": flexChart.ChartType = C1.Chart.ChartType.SplineSymbols; break;
                case "Step": flexChart.ChartType = C1.Chart.ChartType.Step; break;
                case "StepArea": flexChart.ChartType = C1.Chart.ChartType.StepArea; break;
                case "StepSymbols": flexChart.ChartType = C1.Chart.ChartType.StepSymbols; break;
            }
        }

        private void SetBindingSeries(FlexChart flexChart, string[] bindings, string[] bindingNames)
        {
            // One series is created per Binding entry, and bindingNames is read at the same index,
            // so it needs at least as many entries as bindings or indexing throws. For example,
            // two Binding entries add two series, the first named by the first BindingName entry.
            for (int i = 0; i < bindings.Length; i++)
            {
                var series = new C1.Win.Chart.Series();
                series.Binding = bindings[i];
                series.Name = bindingNames[i];
                flexChart.Series.Add(series);
            }
        }

        private void SetFlexChartDataLabelContent(FlexChart flexChart1, string datalabelContent)
        {
            // Content without a leading brace is wrapped, so "value" becomes "{value}", while
            // "{y:n0}" is kept as given. Text that already starts with "{" is never altered, even
            // if more text follows it.
            if (ecExtender.ecLeft(datalabelContent, 1) != "{") flexChart1.DataLabel.Content = "{" + datalabelContent + "}"; else flexChart1.DataLabel.Content = datalabelContent;
        }

        private void SetFlexChartDataLabelPosition(FlexChart flexChart1, string datalabelPosition)
        {
            // FlexChart label positions include Center and the four sides; an unknown name keeps
            // the current position.
            if (datalabelPosition == "Auto") flexChart1.DataLabel.Position = LabelPosition.Auto;
            if (datalabelPosition == "Bottom") flexChart1.DataLabel.Position = LabelPosition.Bottom;
            if (datalabelPosition == "Center") flexChart1.DataLabel.Position = LabelPosition.Center;
            if (datalabelPosition == "Left") flexChart1.DataLabel.Position = LabelPosition.Left;
            if (datalabelPosition == "None") flexChart1.DataLabel.Position = LabelPosition.None;
            if (datalabelPosition == "Right") flexChart1.DataLabel.Position = LabelPosition.Right;
            if (datalabelPosition == "Top") flexChart1.DataLabel.Position = LabelPosition.Top;
        }

        private void SetFlexPieDataLabelContent(FlexPie flexPie1, string datalabelContent)
        {
            // Wraps pie label content in braces by the same rule as SetFlexChartDataLabelContent.
            if (ecExtender.ecLeft(datalabelContent, 1) != "{") flexPie1.DataLabel.Content = "{" + datalabelContent + "}"; else flexPie1.DataLabel.Content = datalabelContent;
        }

        private void SetFlexPieDataLabelPosition(FlexPie flexPie1, string datalabelPosition)
        {
            // Pie labels use the PieLabelPosition names Center, Circular, Inside, None, Outside
            // and Radial, which differ from the FlexChart names, so a row written for a FlexChart
            // may set nothing on a pie.
            if (datalabelPosition == "Center") flexPie1.DataLabel.Position = PieLabelPosition.Center;
            if (datalabelPosition == "Circular") flexPie1.DataLabel.Position = PieLabelPosition.Circular;
            if (datalabelPosition == "Inside") flexPie1.DataLabel.Position = PieLabelPosition.Inside;
            if (datalabelPosition == "None") flexPie1.DataLabel.Position = PieLabelPosition.None;
            if (datalabelPosition == "Outside") flexPie1.DataLabel.Position = PieLabelPosition.Outside;
            if (datalabelPosition == "Radial") flexPie1.DataLabel.Position = PieLabelPosition.Radial;
        }
    }
}
