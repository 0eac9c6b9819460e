using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CanvasControl;

namespace GarreNia
{
    /// <summary>
    /// Shows an image with the canvas items of an XML file drawn over it, and saves the result.
    /// </summary>
    public partial class CanvasViewer : Form
    {
        private static CanvasViewer m_Instance = null;
        private CanvasGeomModel m_Model = new CanvasGeomModel();
        private float m_Zoom = 1F;
        private string m_CanvasOrigFile = string.Empty;
        private string m_CanvasXmlFile = string.Empty;

        public CanvasViewer()
        {
            InitializeComponent();
        }

        public static CanvasViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new CanvasViewer();
            return m_Instance;
        }

        /// <summary>
        /// Hides the list of canvas items.
        /// </summary>
        public bool HideGridPanel
        {
            get { return !listBoxItems.Visible; }
            set { listBoxItems.Visible = !value; }
        }

        /// <summary>
        /// Shows the grip that lets the user move the toolbar.
        /// </summary>
        public bool AllowFloatForCommandDock
        {
            get { return toolStripCommand.GripStyle == ToolStripGripStyle.Visible; }
            set { toolStripCommand.GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
        }

        /// <summary>
        /// The image the items are drawn on.
        /// </summary>
        public string SetCanvasOrigFile
        {
            get { return m_CanvasOrigFile; }
            set
            {
                m_CanvasOrigFile = value ?? string.Empty;
                m_Model.LoadImage(m_CanvasOrigFile);
                this.Text = "Canvas - " + System.IO.Path.GetFileName(m_CanvasOrigFile);
                RefreshCanvas();
            }
        }

        /// <summary>
        /// The XML file of the canvas item drawn over the image.
        /// </summary>
        public string SetCanvasXmlFile
        {
            get { return m_CanvasXmlFile; }
            set
            {
                m_CanvasXmlFile = value ?? string.Empty;
                m_Model.ClearItem();
                if (m_CanvasXmlFile.Length > 0 && System.IO.File.Exists(m_CanvasXmlFile))
                {
                    try
                    {
                        m_Model.Add(ecFunctionStatic.ReadFromXmlFile(m_CanvasXmlFile));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Cannot read the canvas items of " + m_CanvasXmlFile + ". " + ex.Message, "Canvas");
                    }
                }
                RefreshCanvas();
            }
        }

        /// <summary>
        /// Saves the image with the items drawn on it; the extension gives the format.
        /// </summary>
        public void SaveCanvas(string fileName)
        {
            m_Model.SaveToFile(fileName);
        }

        private void RefreshCanvas()
        {
            listBoxItems.Items.Clear();
            for (int i = 0; i < m_Model.Count; i++)
            {
                RectangleF box = m_Model.GetByIndex(i).boundingBox();
                listBoxItems.Items.Add(m_Model.GetByIndex(i).GetType().Name.Replace("CanvasItem", "") + " (" + box.X + ", " + box.Y + ")");
            }
            RectangleF bounds = m_Model.BoundingBox();
            panelCanvas.AutoScrollMinSize = new Size((int)((bounds.Right) * m_Zoom), (int)((bounds.Bottom) * m_Zoom));
            panelCanvas.Invalidate();
        }

        private void panelCanvas_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(panelCanvas.BackColor);
            Matrix matrix = new Matrix();
            matrix.Translate(panelCanvas.AutoScrollPosition.X, panelCanvas.AutoScrollPosition.Y);
            matrix.Scale(m_Zoom, m_Zoom);
            m_Model.draw(e.Graphics, matrix);
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp|GIF|*.gif|TIFF|*.tiff";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveCanvas(dialog.FileName);
            }
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            m_Zoom *= 1.25F;
            RefreshCanvas();
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            m_Zoom /= 1.25F;
            RefreshCanvas();
        }
    }
}
