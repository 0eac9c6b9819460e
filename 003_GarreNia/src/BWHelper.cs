/*
 * Listens to a BackgroundWorker's progress and completion events and turns each reported
 * percentage into an estimate of the time left. The estimate is published through a monitor that
 * raises ValueChanged, with the old and new span, only when the value actually differs. The start
 * time is reset at the beginning of each run and the state is cleared on completion, so one helper
 * can follow repeated runs of the same worker.
 */
using System;
using System.ComponentModel;

namespace GarreNia
{
    /// <summary>
    /// Estimates the time left of a BackgroundWorker from its reported percentage.
    /// </summary>
    public class BWHelper
    {
        private class TimeSpanMonitor : IValueMonitor<TimeSpan>
        {
            private TimeSpan m_Value = TimeSpan.Zero;
            public event ValueChangedDelegate<TimeSpan> ValueChanged;

            public TimeSpan Value
            {
                get { return m_Value; }
                set
                {
                    TimeSpan oldValue = m_Value;
                    m_Value = value;
                    if (oldValue != value && ValueChanged != null)
                        ValueChanged(oldValue, value);
                }
            }
        }

        private readonly TimeSpanMonitor m_TimeLeft = new TimeSpanMonitor();
        private DateTime m_StartTime = DateTime.Now;
        private int m_LastPercentage = 0;

        public BWHelper(BackgroundWorker worker)
        {
            // ReportProgress throws unless this flag is on, so the helper sets it itself.
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public IValueMonitor<TimeSpan> TimeLeft
        {
            get { return m_TimeLeft; }
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A percentage lower than the last one means a new run has started.
            if (e.ProgressPercentage < m_LastPercentage || m_LastPercentage == 0)
                m_StartTime = DateTime.Now;
            m_LastPercentage = e.ProgressPercentage;
            if (e.ProgressPercentage > 0)
            {
                double elapsed = (DateTime.Now - m_StartTime).TotalMilliseconds;
                // Elapsed time is scaled by the share still undone: 30 s at 25% gives 30 × 75 / 25
                // = 90 s. The Min turns any report above 100 into zero time left.
                m_TimeLeft.Value = TimeSpan.FromMilliseconds(elapsed * (100 - Math.Min(e.ProgressPercentage, 100)) / e.ProgressPercentage);
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resetting to 0 makes the next run's first report restart the clock.
            m_LastPercentage = 0;
            m_TimeLeft.Value = TimeSpan.Zero;
        }
    }
}
