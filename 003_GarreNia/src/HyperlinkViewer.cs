/*
 * A child form that shows web pages in a WebBrowser under a toolbar for print, print preview,
 * refresh, zoom and previous/next. A host sets Urls and, if needed, AuthorizationHeader, then
 * calls ShowHyperlink, or takes GetMainContainer to place the toolbar and browser in its own
 * layout. urlIndex is the shared position in m_Urls that the previous and next buttons move and
 * the counter label reports. Zoom works by sending keyboard shortcuts to the browser after
 * focusing it. Closing disposes the browser, which the host can check through
 * IsWebBrowserDisposed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GarreNia
{
    public class HyperlinkViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null means a single page: the counter is left alone, and the refresh, previous and next
        /// buttons do nothing.
        /// </summary>
        private string[] m_Urls;
        /// <summary>
        /// Empty means navigation through the Url property; any other text goes to Navigate as
        /// extra HTTP headers.
        /// </summary>
        private string m_AuthorizationHeader = String.Empty;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private System.Windows.Forms.SplitContainer splitContainerHyperlink;
        private System.Windows.Forms.LinkLabel linkLabelCloseHyperlink;
        private System.Windows.Forms.Label labelHyperlink;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.LinkLabel linkLabelPrint;
        private System.Windows.Forms.Button buttonZoomIn;
        private System.Windows.Forms.Button buttonZoomOriginal;
        private System.Windows.Forms.Button buttonZoomOut;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonPreview;
        private ToolTip toolTip1;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private int urlIndex = 0;
        private Label labelCounter;
        private Button buttonRefresh;
        private System.ComponentModel.IContainer components = null;

        public HyperlinkViewer()
        {
            InitializeComponent();
            // A form must not be top-level to be added to another control's Controls collection;
            // WinForms throws ArgumentException otherwise.
            this.TopLevel = false;

        }

        public Control GetMainContainer()
        {
            return this.splitContainerHyperlink;
        }

        public string[] Urls
        {
            set { m_Urls = value; }
        }

        /// <summary>
        /// Whatever is assigned, m_Urls is cleared and the rows are not kept.
        /// </summary>
        public System.Data.DataRowCollection DataImages
        {
            set { m_Urls = null; }
        }

        public event GenericEventHandler CloseButtonClick;

        private void linkLabelCloseHyperlink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A null event (no subscriber) throws here, and the empty catch swallows that as
                // well as any handler exception; the finally closes the form in every case.
                CloseButtonClick(this, null);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Close();
            }
        }

        public void ShowHyperlink(string url)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Focus();

                // The URL is passed through ecExtender.ecReplaceGlobalVariables before anything
                // else, so the absolute-URI parse below sees the rewritten text.
                url = ecExtender.ecReplaceGlobalVariables(url);

                // Reuse the web browser in the split container, or remove whatever else is there
                if (splitContainerHyperlink.Panel2.Controls.Count > 0)
                {
                    // Only the first child of Panel2 is checked: a WebBrowser there becomes
                    // webBrowser1, and any other control is removed.
                    if (splitContainerHyperlink.Panel2.Controls[0] is System.Windows.Forms.WebBrowser)
                        webBrowser1 = (System.Windows.Forms.WebBrowser)splitContainerHyperlink.Panel2.Controls[0];
                    else
                        splitContainerHyperlink.Panel2.Controls.RemoveAt(0);
                }
                if (this.webBrowser1 == null)
                {
                    webBrowser1 = new System.Windows.Forms.WebBrowser();
                    webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
                    webBrowser1.Name = "webBrowserHyperlink";
                    splitContainerHyperlink.Panel2.Controls.Add(this.webBrowser1);
                }

                // Shows the one-based position over the count, as 1 and 3 for urlIndex 0 in a list
                // of three.
                if (m_Urls != null) labelCounter.Text = ecFunction.ConvertNumToStr(urlIndex + 1) + "/" + ecFunction.ConvertNumToStr(m_Urls.Length);

                // The Url route needs an absolute URI and throws UriFormatException otherwise; the
                // catch rethrows it to the caller once the finally has restored the cursor.
                if (m_AuthorizationHeader.Length == 0)
                    webBrowser1.Url = new System.Uri(url, System.UriKind.Absolute);
                else
                    webBrowser1.Navigate(url, null, null, m_AuthorizationHeader);

                // Only the exact text "Y" enables the print link, which the designer leaves
                // hidden.
                if (GlobalVariable.EnableHyperlinkPrintButton == "Y") linkLabelPrint.Enabled = true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public System.Windows.Forms.WebBrowser GetWebBrowser
        {
            get { return this.webBrowser1; }
        }

        public string AuthorizationHeader
        {
            set { this.m_AuthorizationHeader = value; }
        }

        private void linkLabelHide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        private void HyperlinkViewer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This link always reloads the first URL, whatever urlIndex is.
        /// </summary>
        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHyperlink(m_Urls[0]);
        }

        private void linkLabelPrint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        private void linkLabelPrint_Enter(object sender, EventArgs e)
        {

        }

        private void HyperlinkViewer_Enter(object sender, EventArgs e)
        {

        }

        private void splitContainerHyperlink_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The browser is disposed here and again in FormClosed; afterwards IsWebBrowserDisposed
        /// returns true.
        /// </summary>
        private void HyperlinkViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            webBrowser1.Dispose();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
           
        }


        private void HyperlinkViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            webBrowser1.Dispose();
        }
        public bool  IsWebBrowserDisposed()
        {
            return webBrowser1.IsDisposed;
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            webBrowser1.Focus();
            // SendKeys goes to the focused control, hence the Focus call first. "^{+}" sends Ctrl
            // with the plus key; the braces are needed because a bare + means Shift in SendKeys
            // syntax.
            SendKeys.Send("^{+}");
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            webBrowser1.Focus();
            SendKeys.Send("^-");
        }

        private void buttonZoomOriginal_Click(object sender, EventArgs e)
        {
            webBrowser1.Focus();
            SendKeys.Send("^0");
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (m_Urls != null && m_Urls.Length > 1)
            {
                // With urlIndex at 0 nothing happens; from 2 it goes to 1 and shows m_Urls[1].
                if (urlIndex >= 1)
                {
                    urlIndex--;
                    if (urlIndex < 0) urlIndex = 0;
                    ShowHyperlink(m_Urls[urlIndex]);
                }
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (m_Urls != null && m_Urls.Length > 1)
            {
                // With three URLs and urlIndex at 2, 2 + 1 < 3 fails and nothing happens; at least
                // two URLs are needed for either arrow to act.
                if (urlIndex + 1 < m_Urls.Length)
                {
                    urlIndex++;
                    ShowHyperlink(m_Urls[urlIndex]);
                }
            }

        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintDialog();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Wired to buttonRefresh; it reloads the URL at urlIndex.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (m_Urls != null) ShowHyperlink(m_Urls[urlIndex]);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Here components holds toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.splitContainerHyperlink = new System.Windows.Forms.SplitContainer();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.labelCounter = new System.Windows.Forms.Label();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonZoomOriginal = new System.Windows.Forms.Button();
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.linkLabelPrint = new System.Windows.Forms.LinkLabel();
            this.linkLabelCloseHyperlink = new System.Windows.Forms.LinkLabel();
            this.labelHyperlink = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHyperlink)).BeginInit();
            this.splitContainerHyperlink.Panel1.SuspendLayout();
            this.splitContainerHyperlink.Panel2.SuspendLayout();
            this.splitContainerHyperlink.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.AutoSize = true;
            this.linkLabelRefresh.Enabled = false;
            this.linkLabelRefresh.Location = new System.Drawing.Point(318, 7);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(44, 13);
            this.linkLabelRefresh.TabIndex = 3;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Refresh";
            this.linkLabelRefresh.Visible = false;
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // splitContainerHyperlink
            // 
            this.splitContainerHyperlink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHyperlink.Location = new System.Drawing.Point(0, 0);
            this.splitContainerHyperlink.Name = "splitContainerHyperlink";
            this.splitContainerHyperlink.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerHyperlink.Panel1
            // 
            this.splitContainerHyperlink.Panel1.BackColor = System.Drawing.SystemColors.Info;
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonRefresh);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.labelCounter);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonPrevious);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonNext);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonPreview);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonPrint);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonZoomOriginal);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonZoomOut);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.buttonZoomIn);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.linkLabelPrint);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.linkLabelCloseHyperlink);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.linkLabelRefresh);
            this.splitContainerHyperlink.Panel1.Controls.Add(this.labelHyperlink);
            this.splitContainerHyperlink.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerHyperlink_Panel1_Paint);
            // 
            // splitContainerHyperlink.Panel2
            // 
            this.splitContainerHyperlink.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainerHyperlink.Size = new System.Drawing.Size(764, 448);
            this.splitContainerHyperlink.SplitterDistance = 25;
            this.splitContainerHyperlink.TabIndex = 2;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = global::GarreNia.Properties.Resources.refresh16x16;
            this.buttonRefresh.Location = new System.Drawing.Point(69, 3);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(27, 23);
            this.buttonRefresh.TabIndex = 16;
            this.buttonRefresh.Tag = "";
            this.toolTip1.SetToolTip(this.buttonRefresh, "Refresh");
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Location = new System.Drawing.Point(267, 8);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new System.Drawing.Size(44, 13);
            this.labelCounter.TabIndex = 20;
            this.labelCounter.Text = "Counter";
            this.labelCounter.Visible = false;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Image = global::GarreNia.Properties.Resources.PreviousDoc16x16;
            this.buttonPrevious.Location = new System.Drawing.Point(201, 3);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(27, 23);
            this.buttonPrevious.TabIndex = 19;
            this.buttonPrevious.Tag = "";
            this.toolTip1.SetToolTip(this.buttonPrevious, "Navigate Backward");
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Image = global::GarreNia.Properties.Resources.NextDoc16x16;
            this.buttonNext.Location = new System.Drawing.Point(234, 3);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(27, 23);
            this.buttonNext.TabIndex = 18;
            this.buttonNext.Tag = "";
            this.toolTip1.SetToolTip(this.buttonNext, "Navigate Forward");
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Image = global::GarreNia.Properties.Resources.PREVIEW;
            this.buttonPreview.Location = new System.Drawing.Point(36, 3);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(27, 23);
            this.buttonPreview.TabIndex = 17;
            this.buttonPreview.Tag = "";
            this.toolTip1.SetToolTip(this.buttonPreview, "Print Preview");
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Image = global::GarreNia.Properties.Resources.print_pro;
            this.buttonPrint.Location = new System.Drawing.Point(3, 3);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(27, 23);
            this.buttonPrint.TabIndex = 16;
            this.buttonPrint.Tag = "";
            this.toolTip1.SetToolTip(this.buttonPrint, "Print");
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonZoomOriginal
            // 
            this.buttonZoomOriginal.Image = global::GarreNia.Properties.Resources.zoom16x6;
            this.buttonZoomOriginal.Location = new System.Drawing.Point(103, 3);
            this.buttonZoomOriginal.Name = "buttonZoomOriginal";
            this.buttonZoomOriginal.Size = new System.Drawing.Size(27, 23);
            this.buttonZoomOriginal.TabIndex = 15;
            this.buttonZoomOriginal.Tag = "";
            this.toolTip1.SetToolTip(this.buttonZoomOriginal, "Zoom 100%");
            this.buttonZoomOriginal.UseVisualStyleBackColor = true;
            this.buttonZoomOriginal.Click += new System.EventHandler(this.buttonZoomOriginal_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonZoomOut.Image = global::GarreNia.Properties.Resources.zoom_out16x16;
            this.buttonZoomOut.Location = new System.Drawing.Point(168, 3);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(27, 23);
            this.buttonZoomOut.TabIndex = 14;
            this.buttonZoomOut.Tag = "";
            this.toolTip1.SetToolTip(this.buttonZoomOut, "Zoom-out");
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonZoomIn.Image = global::GarreNia.Properties.Resources.zoom_in16x16;
            this.buttonZoomIn.Location = new System.Drawing.Point(136, 3);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(27, 23);
            this.buttonZoomIn.TabIndex = 13;
            this.buttonZoomIn.Tag = "";
            this.toolTip1.SetToolTip(this.buttonZoomIn, "Zoom-in");
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // linkLabelPrint
            // 
            this.linkLabelPrint.AutoSize = true;
            this.linkLabelPrint.Enabled = false;
            this.linkLabelPrint.Location = new System.Drawing.Point(396, 7);
            this.linkLabelPrint.Name = "linkLabelPrint";
            this.linkLabelPrint.Size = new System.Drawing.Size(28, 13);
            this.linkLabelPrint.TabIndex = 12;
            this.linkLabelPrint.TabStop = true;
            this.linkLabelPrint.Text = "Print";
            this.linkLabelPrint.Visible = false;
            this.linkLabelPrint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPrint_LinkClicked);
            this.linkLabelPrint.Enter += new System.EventHandler(this.linkLabelPrint_Enter);
            // 
            // linkLabelCloseHyperlink
            // 
            this.linkLabelCloseHyperlink.AutoSize = true;
            this.linkLabelCloseHyperlink.Location = new System.Drawing.Point(357, 7);
            this.linkLabelCloseHyperlink.Name = "linkLabelCloseHyperlink";
            this.linkLabelCloseHyperlink.Size = new System.Drawing.Size(33, 13);
            this.linkLabelCloseHyperlink.TabIndex = 4;
            this.linkLabelCloseHyperlink.TabStop = true;
            this.linkLabelCloseHyperlink.Text = "Close";
            this.linkLabelCloseHyperlink.Visible = false;
            this.linkLabelCloseHyperlink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCloseHyperlink_LinkClicked);
            // 
            // labelHyperlink
            // 
            this.labelHyperlink.AutoSize = true;
            this.labelHyperlink.BackColor = System.Drawing.Color.Transparent;
            this.labelHyperlink.ForeColor = System.Drawing.Color.Blue;
            this.labelHyperlink.Location = new System.Drawing.Point(428, 7);
            this.labelHyperlink.Name = "labelHyperlink";
            this.labelHyperlink.Size = new System.Drawing.Size(108, 13);
            this.labelHyperlink.TabIndex = 1;
            this.labelHyperlink.Text = "T10 Hyperlink Viewer";
            this.labelHyperlink.Visible = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(764, 419);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // HyperlinkViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 448);
            this.Controls.Add(this.splitContainerHyperlink);
            this.Name = "HyperlinkViewer";
            this.Text = "T10 Hyperlink Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyperlinkViewer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HyperlinkViewer_FormClosed);
            this.Load += new System.EventHandler(this.HyperlinkViewer_Load);
            this.Enter += new System.EventHandler(this.HyperlinkViewer_Enter);
            this.splitContainerHyperlink.Panel1.ResumeLayout(false);
            this.splitContainerHyperlink.Panel1.PerformLayout();
            this.splitContainerHyperlink.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHyperlink)).EndInit();
            this.splitContainerHyperlink.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
