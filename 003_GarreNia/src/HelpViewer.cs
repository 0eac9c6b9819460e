/*
 * A help window made of a narrow strip of link labels above an embedded WebBrowser that shows one
 * of two help pages the caller supplies as absolute paths. Setting either path also enables or
 * disables its link, and clicking a link loads that page unless the browser already shows it.
 * Errors from loading are shown in a message box rather than thrown. The Close link only raises
 * CloseButtonClick, so closing the window is left to whoever handles that event. Hyperlink pairs
 * display text with a target that Activate starts as a process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreNia
{
    public class HelpViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed as the options argument of both MessageBox.Show calls below, together with the
        /// named buttons, icon and default button.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.LinkLabel linkLabelLocalHelp;
        private System.Windows.Forms.LinkLabel linkLabelCloseHelpViewer;
        private System.Windows.Forms.LinkLabel linkLabelIntegratedHelp;
        private System.Windows.Forms.Label labelLiveHelpNavigator;
        private String m_IntegratedHelpFile = String.Empty;
        private String m_LocalHelpFile = String.Empty;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.ComponentModel.IContainer components = null;

        public HelpViewer()
        {
            InitializeComponent();
        }

        private void linkLabelIntegratedHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowIntegratedHelpFile();
        }


        private void linkLabelLocalHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLocalHelpFile();
        }

        /// <summary>
        /// Write-only; the link is enabled only for a non-null, non-empty path, so setting null or
        /// "" disables it again.
        /// </summary>
        public string IntegratedHelpFile
        {
            set
            {
                this.m_IntegratedHelpFile = value;
                if (m_IntegratedHelpFile != null && m_IntegratedHelpFile.Length > 0)
                    linkLabelIntegratedHelp.Enabled = true;
                else
                    linkLabelIntegratedHelp.Enabled = false;
            }
        }

        public string LocalHelpFile
        {
            set
            {
                this.m_LocalHelpFile = value;
                if (m_LocalHelpFile != null && m_LocalHelpFile.Length > 0)
                    linkLabelLocalHelp.Enabled = true;
                else
                    linkLabelLocalHelp.Enabled = false;
            }
        }
        /// <summary>
        /// Public so a host can jump straight to the current window's page; it does nothing while
        /// no local path is set. Reload is skipped when the browser's LocalPath equals the stored
        /// path ignoring case, so "c:\help\a.htm" already loaded matches a stored "C:\Help\A.htm".
        /// A relative path fails the UriKind.Absolute parse with UriFormatException, which lands in
        /// the catch.
        /// </summary>
        public void ShowLocalHelpFile()
        {
            if (m_LocalHelpFile != null && m_LocalHelpFile.Length > 0)
            {
                try
                {
                    if (webBrowser1.Url == null || webBrowser1.Url.LocalPath.ToLower() != m_LocalHelpFile.ToLower())
                    {
                          webBrowser1.Url = new System.Uri(m_LocalHelpFile, UriKind.Absolute);
                      
                    }
                }
                catch (Exception ex)
                {
                    // The title is the running method's name found by reflection, here
                    // ShowLocalHelpFile.
                    MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                }
            }
        }

        /// <summary>
        /// Same steps as ShowLocalHelpFile but without its non-empty check; it is reached only from
        /// the Integrated Help link.
        /// </summary>
        private void ShowIntegratedHelpFile()
        {
            try
            {
                if (webBrowser1.Url == null || webBrowser1.Url.LocalPath.ToLower() != m_IntegratedHelpFile.ToLower())
                {
                    webBrowser1.Url = new System.Uri(m_IntegratedHelpFile, UriKind.Absolute);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        public event GenericEventHandler CloseButtonClick;

        private void linkLabelCloseHelpViewer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null test and the
            // call cannot leave a null to invoke.
            GenericEventHandler handler = CloseButtonClick;
            if (handler != null)
                handler(null, null);
        }

        private void labelLiveHelpNavigator_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so only base.Dispose does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.linkLabelLocalHelp = new System.Windows.Forms.LinkLabel();
            this.linkLabelCloseHelpViewer = new System.Windows.Forms.LinkLabel();
            this.linkLabelIntegratedHelp = new System.Windows.Forms.LinkLabel();
            this.labelLiveHelpNavigator = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Info;
            this.splitContainer2.Panel1.Controls.Add(this.linkLabelLocalHelp);
            this.splitContainer2.Panel1.Controls.Add(this.linkLabelCloseHelpViewer);
            this.splitContainer2.Panel1.Controls.Add(this.linkLabelIntegratedHelp);
            this.splitContainer2.Panel1.Controls.Add(this.labelLiveHelpNavigator);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer2.Size = new System.Drawing.Size(705, 533);
            this.splitContainer2.SplitterDistance = 25;
            this.splitContainer2.TabIndex = 1;
            // 
            // linkLabelLocalHelp
            // 
            this.linkLabelLocalHelp.AutoSize = true;
            this.linkLabelLocalHelp.Location = new System.Drawing.Point(194, 4);
            this.linkLabelLocalHelp.Name = "linkLabelLocalHelp";
            this.linkLabelLocalHelp.Size = new System.Drawing.Size(108, 13);
            this.linkLabelLocalHelp.TabIndex = 5;
            this.linkLabelLocalHelp.TabStop = true;
            this.linkLabelLocalHelp.Text = "Current Window Help";
            this.linkLabelLocalHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLocalHelp_LinkClicked);
            // 
            // linkLabelCloseHelpViewer
            // 
            this.linkLabelCloseHelpViewer.AutoSize = true;
            this.linkLabelCloseHelpViewer.Location = new System.Drawing.Point(326, 4);
            this.linkLabelCloseHelpViewer.Name = "linkLabelCloseHelpViewer";
            this.linkLabelCloseHelpViewer.Size = new System.Drawing.Size(33, 13);
            this.linkLabelCloseHelpViewer.TabIndex = 4;
            this.linkLabelCloseHelpViewer.TabStop = true;
            this.linkLabelCloseHelpViewer.Text = "Close";
            this.linkLabelCloseHelpViewer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCloseHelpViewer_LinkClicked);
            // 
            // linkLabelIntegratedHelp
            // 
            this.linkLabelIntegratedHelp.AutoSize = true;
            this.linkLabelIntegratedHelp.Location = new System.Drawing.Point(97, 4);
            this.linkLabelIntegratedHelp.Name = "linkLabelIntegratedHelp";
            this.linkLabelIntegratedHelp.Size = new System.Drawing.Size(80, 13);
            this.linkLabelIntegratedHelp.TabIndex = 3;
            this.linkLabelIntegratedHelp.TabStop = true;
            this.linkLabelIntegratedHelp.Text = "Integrated Help";
            this.linkLabelIntegratedHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelIntegratedHelp_LinkClicked);
            // 
            // labelLiveHelpNavigator
            // 
            this.labelLiveHelpNavigator.AutoSize = true;
            this.labelLiveHelpNavigator.BackColor = System.Drawing.Color.Transparent;
            this.labelLiveHelpNavigator.ForeColor = System.Drawing.Color.Blue;
            this.labelLiveHelpNavigator.Location = new System.Drawing.Point(5, 4);
            this.labelLiveHelpNavigator.Name = "labelLiveHelpNavigator";
            this.labelLiveHelpNavigator.Size = new System.Drawing.Size(74, 13);
            this.labelLiveHelpNavigator.TabIndex = 1;
            this.labelLiveHelpNavigator.Text = "T10 Live Help";
            this.labelLiveHelpNavigator.Visible = false;
            this.labelLiveHelpNavigator.Click += new System.EventHandler(this.labelLiveHelpNavigator_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(705, 504);
            this.webBrowser1.TabIndex = 0;
            // 
            // HelpViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 533);
            this.Controls.Add(this.splitContainer2);
            this.Name = "HelpViewer";
            this.Text = "T10 Live Help Explorer";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    #region Class Hyperlink
    /// <summary>
    /// ToString returns the display text, so a list control holding these objects shows the text
    /// rather than the target.
    /// </summary>
    internal class Hyperlink
    {
        private string _text;
        private string _link;
        private bool _visited;

        public Hyperlink(string text, string link)
        {
            _text = text;
            _link = link;
            _visited = false;
        }

        public bool Visited
        {
            get { return _visited; }
        }

        /// <summary>
        /// Visited is set before the launch, so a failed launch still counts as visited. Any
        /// exception from Process.Start is swallowed and gives null; null is also returned when
        /// Process.Start starts no new process.
        /// </summary>
        public System.Diagnostics.Process Activate()
        {
            _visited = true;

            try
            {
                return System.Diagnostics.Process.Start(_link);
            }
            catch
            {
            }

            return null;
        }

        public override string ToString()
        {
            return _text;
        }
    }
    #endregion
}
