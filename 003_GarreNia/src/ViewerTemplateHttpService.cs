/*
 * Downloads files listed in a grid over HTTP to local paths and writes each outcome into that
 * row's Remarks column. The Download button starts a worker thread, which first collects the
 * source path, destination path and row number of every row whose Download column is true, then
 * fetches those files one after another. Status text goes through UpdateStatusBox, which marshals
 * to the UI thread with Invoke when needed. Stop aborts the worker, and Select all sets the
 * Download column on every row.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;

using System.Threading;


using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
	public class ViewerTemplateHttpService : System.Windows.Forms.Form
	{
		private System.Data.DataTable m_DataTable;
		/// <summary>
		/// Counts the files whose download threw inside DownloadFile during the current run; Start
		/// resets it, and the final status message depends on it.
		/// </summary>
		private int withError = 0;
		private Thread downloadThread = null;
		private int totalFiles = 0;
		private int filesRead = 0;
		private string knownToken = " NAME=\"";
		private static int percentProgress;

		#region Windows Form Designer generated code

		private System.Windows.Forms.SplitContainer splitContainer1;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TextBox textStatus;
		private System.Windows.Forms.Button btnStopDownload;
		private System.Windows.Forms.ProgressBar progressDownload;
		private System.Windows.Forms.Button btnStartDownload;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ViewerTemplateHttpService()
		{
			InitializeComponent();
		}

		private void c1TrueDBGrid1_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{

		}

		/// <summary>
		/// Walks the rows from the first using MoveFirst and MoveNext, because Columns[...].Value
		/// reads the current row; the files are fetched one by one on the calling thread.
		/// </summary>
		private void buttonDownload_Click(object sender, System.EventArgs e)
		{
			c1TrueDBGrid1.MoveFirst();
			for (int i = 0; i < c1TrueDBGrid1.RowCount; i++)
            {
				if (c1TrueDBGrid1.Columns["Download"].Value.ToString().ecToBool())
					this.DownloadFile(c1TrueDBGrid1.Columns["SourceFile"].Value.ToString().ecReplaceGlobalVariables(), c1TrueDBGrid1.Columns["DestinationFile"].Value.ToString().ecReplaceGlobalVariables());
				c1TrueDBGrid1.MoveNext();

			}
		}


        private void btnStartDownload_Click(object sender, System.EventArgs e)
		{
            // The cursor is restored in finally as soon as the thread has started, so the wait
            // cursor covers only the setup, not the download itself.
            Cursor.Current = Cursors.WaitCursor;

			this.withError = 0;
            try
            {
				UpdateStatusBox("Download Starting");
				progressDownload.Value = 0;
				btnStartDownload.Enabled = false;
				// The download runs on its own thread, so Stop can abort it.
				downloadThread = new Thread(Download);
				downloadThread.Start();
			}
			finally
            {
				Cursor.Current = Cursors.Default;

			}
		}
       
        /// <summary>
        /// Integer percentage: 3 of 8 files gives 300 / 8 = 37. A totalFiles of zero throws
        /// DivideByZeroException.
        /// </summary>
        private void UpdateProgress(int filesRead, int totalFiles)
		{
			percentProgress = (filesRead * 100) / totalFiles;
			this.progressDownload.Value = percentProgress;
			UpdateStatusBox("Downloaded " + filesRead + " out of " + totalFiles + " (" + percentProgress + "%)");
		}
		private delegate void UpdateProgessCallback(int filesRead, int totalFiles);

        private void UpdateStatusBox(string statusMsg)
		{
			// Marshals to the UI thread only when called off it and the handle exists; otherwise
			// the text box is written directly and repainted at once.
			if (this.textStatus.InvokeRequired && this.textStatus.IsHandleCreated)
			{
				SetTextCallback d = new SetTextCallback(SetText);
				// Invoke blocks the worker until the UI thread has set the text, so status
				// messages appear in the order they were sent.
				this.Invoke(d, new object[] { statusMsg });
			}
			else
			{
				textStatus.Text = statusMsg;
				textStatus.Refresh();
			}

		}
		private delegate void SetTextCallback(string text);

		private void SetText(string text)
        {
			textStatus.Text = text;
		}

		

		/// <summary>
		/// Works in two passes. The first records paths and row numbers for checked rows; the
		/// second moves the grid back to each recorded row before downloading, so that
		/// DownloadFile's Remarks write lands on that row.
		/// </summary>
		private void Download()
		{
			

			var src = new StringCollection();
			var des= new StringCollection();
			var row = new StringCollection();

			c1TrueDBGrid1.MoveFirst();
			for (int i = 0; i < c1TrueDBGrid1.RowCount; i++)
			{
				// The check reads row i through the indexer, while the paths come from the current
				// row, so this relies on MoveNext keeping the current row equal to i.
				if(c1TrueDBGrid1[i, "Download"].ToString().ecToBool())
                {
					src.Add(c1TrueDBGrid1.Columns["SourceFile"].Value.ToString().ecReplaceGlobalVariables());
					des.Add(c1TrueDBGrid1.Columns["DestinationFile"].Value.ToString().ecReplaceGlobalVariables());
					// The row number is stored as text because StringCollection holds strings, and
					// it is parsed back before each download.
					row.Add(c1TrueDBGrid1.Row.ToString());
				}

				c1TrueDBGrid1.MoveNext();

			}

			UpdateStatusBox("Fetching web files...");
			
			for (int i = 0; i < src.Count; i++)
			{

				try
				{
					c1TrueDBGrid1.Row = row[i].ecToNumber<int>();
					this.DownloadFile(src[i], des[i]);

				}

				catch (System.NotSupportedException exception)
				{
					UpdateStatusBox("Exception! " + exception.Message);
				}

				catch (System.Net.WebException webException)
				{
					UpdateStatusBox("Exception! " + webException.Message);
				}

				catch (System.InvalidOperationException invalidOpException)
				{
					UpdateStatusBox("Exception! " + invalidOpException.Message);
				}
				finally
                {
					// Runs after every file, so the Start button is enabled again once the first
					// file finishes.
					if (this.textStatus.InvokeRequired && this.textStatus.IsHandleCreated)
                    {
						EnableBtnDownloadCallback d = new EnableBtnDownloadCallback(EnableBtnDownload);
						this.Invoke(d);
					}
					else
					{
						btnStartDownload.Enabled = true;
					}
				}
			}

			// withError only rises in DownloadFile's catch, so it alone chooses between the two
			// final messages.
			if(this.withError==0)
				UpdateStatusBox("Downloading successfully completed...");
			else
				UpdateStatusBox("Downloading completed with errors; see remarks column");

			c1TrueDBGrid1.MoveFirst();
			c1TrueDBGrid1.MoveLast();

		}

		private delegate void EnableBtnDownloadCallback();
		private void EnableBtnDownload()
        {
			btnStartDownload.Enabled = true;
		}

		private void DownloadFile(string downloadFileName, string localFileName)
		{
			// A source ending in // is treated as a directory: it is skipped with a warning, and
			// its Remarks cell is left unchanged.
			if (downloadFileName.EndsWith("//"))
			{
				UpdateStatusBox(string.Format("Warning: skipped \"{0}\", failed to download a directory.", downloadFileName));
			}
			else
			{
				System.IO.Stream sourceStream = null;
				System.IO.Stream targetStream = null;
				System.Net.HttpWebRequest objhttp = null;
				System.Net.HttpWebResponse resp = null;

				using (var wc = new System.Net.WebClient())
				{
					try
					{
						UpdateStatusBox("Begin downloading " + downloadFileName + "...");
						// This request's response is opened and later closed, but its body is
						// never read; the bytes come from the separate request made by
						// WebClient.OpenRead.
						objhttp = (HttpWebRequest)System.Net.HttpWebRequest.Create(downloadFileName);
						objhttp.Credentials = CredentialCache.DefaultCredentials;
						wc.Credentials = CredentialCache.DefaultCredentials;
						resp = (HttpWebResponse)objhttp.GetResponse();
						long size = resp.ContentLength;

						sourceStream = wc.OpenRead(downloadFileName);

						DirectoryInfo di = new DirectoryInfo(ecFunction.GetDirectoryFromPath(localFileName));

						// Creates missing parent folders so that the FileStream below can open a
						// new destination path; FileMode.Create then replaces any existing file.
						if (!di.Exists) di.Create();

						targetStream = new FileStream(localFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
						int bytesSize = 0;
						int totalBytes = 0;
						byte[] fileBuffer = new byte[2048];
						// Copies in 2048-byte chunks until Read returns 0 and reports the running
						// total after each chunk, so a 5000-byte file reports 2048, then 4096,
						// then 5000.
						while ((bytesSize = sourceStream.Read(fileBuffer, 0, fileBuffer.Length)) > 0)
						{
							targetStream.Write(fileBuffer, 0, bytesSize);
							totalBytes = totalBytes + bytesSize;
							UpdateStatusBox(string.Format("In progress {0} Size={1}", downloadFileName, totalBytes));
						}
						UpdateStatusBox("Done downloading " + downloadFileName + "...");

						c1TrueDBGrid1.Columns["Remarks"].Value = "Downloaded successfully";





					}
					catch (System.Exception exception)
					{
						// Any failure is written to the current row's Remarks and counted instead
						// of being rethrown, so the loop in Download moves on to the next file.
						c1TrueDBGrid1.Columns["Remarks"].Value = exception.Message;
						this.withError++;
					}
					finally
					{
						
                        // Runs in finally so the response and both streams are closed whether the
                        // copy finished or failed part way.
                        if (resp != null)
                        {
							resp.Close();
						}
						if(sourceStream!=null)
                        {
							sourceStream.Close();
						}
						
						if(targetStream!=null)
                        {
							targetStream.Close();
						}
					}
				}
				

			}
		}

		/// <summary>
		/// Aborts the worker, re-enables Start and reports the progress bar's value. It then sleeps
		/// three seconds on the UI thread, which freezes the form, before resetting the bar and the
		/// counters.
		/// </summary>
		private void btnStopDownload_Click(object sender, System.EventArgs e)
		{
            if (downloadThread != null)
            {
				downloadThread.Abort();
			}
			btnStartDownload.Enabled = true;
			UpdateStatusBox(string.Format("Download interrupted by user... {0}% done.", progressDownload.Value));

			System.Threading.Thread.Sleep(3000);
			progressDownload.Value = 0;
			totalFiles = 0;
			filesRead = 0;
		}


		private void btnExit_Click(object sender, System.EventArgs e)
        {
        }

        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			// Passes the check box state to ecReplaceAllRowsColumnValue for the Download column of
			// c1TrueDBGrid1.
			c1TrueGridExtender.ecReplaceAllRowsColumnValue(c1TrueDBGrid1, "Download", checkBoxSelectAll.Checked);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerTemplateHttpService));
			this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			btnStartDownload = new System.Windows.Forms.Button();
			btnStopDownload = new System.Windows.Forms.Button();
			textStatus = new System.Windows.Forms.TextBox();
			progressDownload = new System.Windows.Forms.ProgressBar();
			btnExit = new System.Windows.Forms.Button();
			checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.c1TrueDBGrid1);
			this.splitContainer1.Panel2.Controls.Add(checkBoxSelectAll);
			this.splitContainer1.Panel2.Controls.Add(btnExit);
			this.splitContainer1.Panel2.Controls.Add(textStatus);
			this.splitContainer1.Panel2.Controls.Add(btnStopDownload);
			this.splitContainer1.Panel2.Controls.Add(progressDownload);
			this.splitContainer1.Panel2.Controls.Add(btnStartDownload);
			this.splitContainer1.Size = new System.Drawing.Size(584, 340);
			this.splitContainer1.SplitterDistance = 174;
			this.splitContainer1.TabIndex = 1;
			// 
			// c1TrueDBGrid1
			// 
			this.c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
			this.c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";

			this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));

			this.c1TrueDBGrid1.Size = new System.Drawing.Size(584, 174);
			this.c1TrueDBGrid1.TabIndex = 1;
			this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
			this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
			// 
			// btnStartDownload
			// 
			btnStartDownload.Location = new System.Drawing.Point(179, 111);
			btnStartDownload.Name = "btnStartDownload";
			btnStartDownload.Size = new System.Drawing.Size(93, 23);
			btnStartDownload.TabIndex = 11;
			btnStartDownload.Text = "Download";
			btnStartDownload.UseVisualStyleBackColor = true;
			btnStartDownload.Click += new System.EventHandler(btnStartDownload_Click);
			// 
			// btnStopDownload
			// 
			btnStopDownload.Location = new System.Drawing.Point(290, 111);
			btnStopDownload.Name = "btnStopDownload";
			btnStopDownload.Size = new System.Drawing.Size(86, 23);
			btnStopDownload.TabIndex = 13;
			btnStopDownload.Text = "Stop";
			btnStopDownload.UseVisualStyleBackColor = true;
			btnStopDownload.Click += new System.EventHandler(btnStopDownload_Click);
			// 
			// textStatus
			// 
			textStatus.Location = new System.Drawing.Point(117, 20);
			textStatus.Multiline = true;
			textStatus.Name = "textStatus";
			textStatus.ReadOnly = true;
			textStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			textStatus.Size = new System.Drawing.Size(354, 56);
			textStatus.TabIndex = 14;
			textStatus.Text = "Click <Download> to begin...";
			// 
			// progressDownload
			// 
			progressDownload.Location = new System.Drawing.Point(117, 82);
			progressDownload.Name = "progressDownload";
			progressDownload.Size = new System.Drawing.Size(354, 23);
			progressDownload.TabIndex = 12;
			// 
			// btnExit
			// 
			btnExit.Location = new System.Drawing.Point(382, 111);
			btnExit.Name = "btnExit";
			btnExit.Size = new System.Drawing.Size(75, 23);
			btnExit.TabIndex = 15;
			btnExit.Text = "Exit";
			btnExit.UseVisualStyleBackColor = true;
			btnExit.Visible = false;
			btnExit.Click += new System.EventHandler(btnExit_Click);
			// 
			// checkBoxSelectAll
			// 
			checkBoxSelectAll.AutoSize = true;
			checkBoxSelectAll.Location = new System.Drawing.Point(12, 3);
			checkBoxSelectAll.Name = "checkBoxSelectAll";
			checkBoxSelectAll.Size = new System.Drawing.Size(69, 17);
			checkBoxSelectAll.TabIndex = 16;
			checkBoxSelectAll.Text = "Select all";
			checkBoxSelectAll.UseVisualStyleBackColor = true;
			checkBoxSelectAll.CheckedChanged += new System.EventHandler(checkBoxSelectAll_CheckedChanged);
			// 
			// ViewerTemplateHttpService
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 340);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ViewerTemplateHttpService";
			this.Text = "HttpService";

			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
