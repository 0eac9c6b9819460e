/*
 * Displays a CanvasGeomModel, made of an image loaded through SetCanvasOrigFile plus items read
 * through SetCanvasXmlFile, drawn zoomed and scrolled on a double-buffered panel. Mouse handlers
 * map screen points to model coordinates with ToCanvas. Depending on which tagged toolbar button
 * is checked, they then select and drag items or add a rectangle, oval, line or text item.
 * RefreshCanvas rebuilds the side list and scroll extent after the item set or the zoom changes.
 * SaveCanvas writes the rendered image and the last item back out.
 */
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
        /// <summary>
        /// Screen pixels per model unit; both the paint matrix and ToCanvas use it.
        /// </summary>
        private float m_Zoom = 1F;
        private string m_CanvasOrigFile = string.Empty;
        private string m_CanvasXmlFile = string.Empty;
        /// <summary>
        /// Model-space points of the mouse press and of the last drag step.
        /// </summary>
        private PointF m_DownPoint;
        private PointF m_LastPoint;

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
                // Items are cleared first, so a missing or unreadable file leaves the canvas with
                // no items. Read errors are reported in a message box rather than thrown.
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
        /// Saves the image with the items drawn on it (the extension gives the format) and writes
        /// the last item back to the XML file, which holds one item.
        /// </summary>
        public void SaveCanvas(string fileName)
        {
            // Clears the selection so that no item is in the selected state when the model saves.
            SelectNone();
            m_Model.SaveToFile(fileName);
            // Without an XML file, only the image is written.
            if (m_CanvasXmlFile.Length == 0)
                return;
            // The XML file receives only the item at the highest index; when no items are left,
            // the file is deleted.
            if (m_Model.Count > 0)
                ecFunctionStatic.WriteToXmlFile(m_CanvasXmlFile, m_Model.GetByIndex(m_Model.Count - 1));
            else
                System.IO.File.Delete(m_CanvasXmlFile);
        }

        private void RefreshCanvas()
        {
            listBoxItems.Items.Clear();
            for (int i = 0; i < m_Model.Count; i++)
            {
                RectangleF box = m_Model.GetByIndex(i).boundingBox();
                // The label is the item's type name with CanvasItem removed, so a RectCanvasItem
                // at (10, 20) shows as "Rect (10, 20)".
                listBoxItems.Items.Add(m_Model.GetByIndex(i).GetType().Name.Replace("CanvasItem", "") + " (" + box.X + ", " + box.Y + ")");
            }
            RectangleF bounds = m_Model.BoundingBox();
            // The scroll extent is the model's right and bottom edges at the current zoom, so the
            // scrollbars reach the whole drawing.
            panelCanvas.AutoScrollMinSize = new Size((int)((bounds.Right) * m_Zoom), (int)((bounds.Bottom) * m_Zoom));
            panelCanvas.Invalidate();
        }

        private void panelCanvas_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(panelCanvas.BackColor);
            Matrix matrix = new Matrix();
            // Matrix operations prepend by default, so a point is scaled first and then shifted by
            // AutoScrollPosition, which is negative when scrolled: screen = model × zoom + scroll.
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

        private void SelectNone()
        {
            for (int i = 0; i < m_Model.Count; i++)
                m_Model.GetByIndex(i).select(false);
        }

        private PointF ToCanvas(Point point)
        {
            // Inverts the paint transform: at zoom 2 and scroll (-100, 0), a click at (150, 40)
            // maps to (125, 20).
            return new PointF((point.X - panelCanvas.AutoScrollPosition.X) / m_Zoom, (point.Y - panelCanvas.AutoScrollPosition.Y) / m_Zoom);
        }

        private void toolStripButtonTool_Click(object sender, EventArgs e)
        {
            // Only buttons with a Tag act as tools. The clicked one becomes checked and every
            // other tool unchecked, while the Save and zoom buttons are left alone.
            foreach (ToolStripItem item in toolStripCommand.Items)
                if (item is ToolStripButton && item.Tag != null)
                    ((ToolStripButton)item).Checked = item == sender;
        }

        private string CheckedTool()
        {
            // Returns the Tag of the first checked button; when none is checked, the select
            // behaviour applies.
            foreach (ToolStripItem item in toolStripCommand.Items)
                if (item is ToolStripButton && ((ToolStripButton)item).Checked)
                    return item.Tag.ToString();
            return "Select";
        }

        /// <summary>
        /// Select tool: a click selects the top item under the pointer (Ctrl adds it to the
        /// selection); a click on nothing clears the selection.
        /// </summary>
        private void panelCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Both points are recorded for every tool, because MouseUp needs the press point to
            // size a new item.
            m_DownPoint = m_LastPoint = ToCanvas(e.Location);
            if (e.Button != MouseButtons.Left || CheckedTool() != "Select")
                return;
            CanvasItem hit = null;
            // Searches from the highest index down and stops at the first match. The 4 / m_Zoom
            // tolerance equals 4 screen pixels at any zoom.
            for (int i = m_Model.Count - 1; i >= 0 && hit == null; i--)
                if (m_Model.GetByIndex(i).isCloseToPoint(m_DownPoint, 4 / m_Zoom))
                    hit = m_Model.GetByIndex(i);
            // Pressing on an item that is already selected keeps the whole selection, so a
            // following drag moves every selected item together.
            if (hit == null || !hit.isSelected())
            {
                if ((Control.ModifierKeys & Keys.Control) == 0)
                    SelectNone();
                if (hit != null)
                    hit.select(true);
            }
            panelCanvas.Invalidate();
        }

        private void panelCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || CheckedTool() != "Select")
                return;
            PointF point = ToCanvas(e.Location);
            // Moves by the step since the previous event rather than since the press. Updating
            // m_LastPoint each time keeps earlier steps from being applied again.
            m_Model.moveBySelected(point.X - m_LastPoint.X, point.Y - m_LastPoint.Y);
            m_LastPoint = point;
            panelCanvas.Invalidate();
        }

        /// <summary>
        /// A drawing tool adds its item between the points where the drag started and ended.
        /// </summary>
        private void panelCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = ToCanvas(e.Location);
            // Normalises the box so that a drag in any direction gives a positive size: press (50,
            // 40) and release (10, 70) give X 10, Y 40, width 40, height 30.
            RectangleF box = RectangleF.FromLTRB(Math.Min(m_DownPoint.X, point.X), Math.Min(m_DownPoint.Y, point.Y), Math.Max(m_DownPoint.X, point.X), Math.Max(m_DownPoint.Y, point.Y));
            switch (CheckedTool())
            {
                case "Rectangle":
                    m_Model.Add(new RectCanvasItem(box.X, box.Y, box.Width, box.Height));
                    break;
                case "Oval":
                    m_Model.Add(new RectCanvasItem(box.X, box.Y, box.Width, box.Height, false, true));
                    break;
                case "Line":
                    // A line keeps the raw points, so its direction follows the drag.
                    m_Model.Add(new LineCanvasItem(m_DownPoint.X, m_DownPoint.Y, point.X, point.Y));
                    break;
                case "Text":
                    // Text is anchored at the top-left corner of the dragged box.
                    TextCanvasItem text = new TextCanvasItem(toolStripTextBoxText.Text, box.X, box.Y);
                    text.m_Color = text.Icolor;
                    m_Model.Add(text);
                    break;
            }
            // With Select checked, no case matches and this call only refreshes, which brings the
            // list up to date with moved positions.
            RefreshCanvas();
        }

        private void CanvasViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Delete first. Delete is ignored while the toolbar text
            // box has focus, so erasing typed text does not delete items.
            if (e.KeyCode == Keys.Delete && !toolStripTextBoxText.Focused)
            {
                m_Model.DeleteSelected();
                RefreshCanvas();
            }
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            // Each step scales by 1.25, so one zoom in followed by one zoom out returns to the
            // same scale, up to float rounding.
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
