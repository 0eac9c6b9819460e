/*
 * A small progress window that other code drives directly. Callers get the shared form from
 * Instance, set Caption and the grid, then call ReportProgressStartZero and ReportProgress as rows
 * finish. Progress goes through the background worker and also straight onto the bar and the
 * counter label, with Refresh forcing repaints. When the worker reports completion, the form
 * resets the bar and closes itself. A time-left value from the helper is shown in a label,
 * marshalled to the UI thread when needed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreNia
{
    public partial class BWHandler : Form
    {
        private BWHelper helper;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;

        /// <summary>
        /// Single shared instance handed out by Instance.
        /// </summary>
        private static BWHandler aForm = null;

        public BWHandler()
        {
            InitializeComponent();

            CenterToScreen();

            buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            buttonStart.Enabled = true;

            this.backgroundWorkerExample.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerExample_ProgressChanged);
            this.backgroundWorkerExample.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerExample_RunWorkerCompleted);

            helper = new BWHelper(backgroundWorkerExample);
            helper.TimeLeft.ValueChanged += new ValueChangedDelegate<TimeSpan>(TimeLeft_ValueChanged);

        }

        /// <summary>
        /// Returns the shared form, building a new one when none exists or the previous one was
        /// disposed, and restores it if it is minimized.
        /// </summary>
        public static BWHandler Instance()
        {
            if (aForm == null || aForm.IsDisposed)
            {
                aForm = new BWHandler();
            }
            if (aForm.WindowState == FormWindowState.Minimized)
                aForm.WindowState = FormWindowState.Normal;
            return aForm;
        }

        public C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid
        {
            get { return grid; }
            set { grid = value; }
        }


        void backgroundWorkerExample_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelTimeLeft.Text = "Completed";
            Cursor.Current = Cursors.Default;
            this.progressBarBW.Value = 0;
            this.Close();
        }

        void backgroundWorkerExample_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarBW.Value = e.ProgressPercentage;
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.backgroundWorkerExample.CancelAsync();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Example: 37 of 200 rows gives 0.185, so aPercent is 18; the bar is set to 18 and then
        /// 17, and the label reads Completed: 37 / 200.
        /// </summary>
        public void ReportProgress(int rowsCompleted, int totalRows)
        {
            float anI = (float)rowsCompleted / totalRows;
            int aPercent = (int)(anI * 100);
            backgroundWorkerExample.ReportProgress(aPercent);
            // Only above 1, so the second assignment never takes the bar below 1.
            if (aPercent > 1)
            {
                progressBarBW.Value = aPercent;
                progressBarBW.Value = aPercent - 1;
            }
            labelCompletedRow.Text = "Completed: " + rowsCompleted.ToString().Trim() + " / " + totalRows.ToString().Trim();
            labelCompletedRow.Refresh();
        }

        public void ReportProgressStartZero(int totalRows)
        {
            backgroundWorkerExample.ReportProgress(0);
            labelCompletedRow.Text = "Completed:  0 / " + totalRows.ToString().Trim();
            labelCompletedRow.Refresh();
        }

        /// <summary>
        /// Called by the helper; off the UI thread it re-posts itself with BeginInvoke and returns,
        /// so the label is only touched on the UI thread.
        /// </summary>
        void TimeLeft_ValueChanged(TimeSpan oldValue, TimeSpan newValue)
        {
            if (labelTimeLeft.InvokeRequired)
            {
                labelTimeLeft.BeginInvoke(new ValueChangedDelegate<TimeSpan>(TimeLeft_ValueChanged), oldValue, newValue);
                return;
            }
            labelTimeLeft.Text = "Time left: " + String.Format(
                "{0} seconds", newValue.TotalSeconds);
        }

        private void buttonStart_Click_1(object sender, EventArgs e)
        {

        }

        private void progressBarBW_Click(object sender, EventArgs e)
        {

        }

        public string Caption
        {
            set { labelCaption.Text = value; labelCaption.Refresh(); }
        }

        private void BWHandler_Load(object sender, EventArgs e)
        {

        }
    }
}
