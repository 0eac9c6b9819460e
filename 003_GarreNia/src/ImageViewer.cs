/*
 * Shows one image row at a time from a collection the host assigns. The previous and next buttons
 * step through the rows, and a label gives the position as "n of total". The picture comes from
 * the column named by ImageColumnName and the caption from ImageDescriptionColumnName; either
 * column may be missing from the table. Close only raises CloseButtonClick, leaving the host to
 * hide or dispose the viewer.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Image explorer: pages through image rows (image bytes and a description column). Its
    /// controls are usually moved into a panel of the record viewer.
    /// </summary>
    public partial class ImageViewer : Form
    {
        private DataRowCollection m_DataRowImages = null;
        /// <summary>
        /// Index of the row last shown, already clamped; the navigation buttons step from it.
        /// </summary>
        private int m_CurrentImageRowIndex = 0;

        /// <summary>
        /// Raised with null event arguments.
        /// </summary>
        public event GenericEventHandler CloseButtonClick;

        public ImageViewer()
        {
            InitializeComponent();
            ImageColumnName = "Photo";
            ImageDescriptionColumnName = "PhotoDesc";
        }

        /// <summary>
        /// Assigning rows does not redraw the viewer; call DisplayImage afterwards.
        /// </summary>
        public DataRowCollection DataRowImages
        {
            get { return m_DataRowImages; }
            set { m_DataRowImages = value; }
        }

        public string ImageColumnName { get; set; }
        public string ImageDescriptionColumnName { get; set; }

        /// <summary>
        /// Shows the image row of the zero-based index, kept within the rows.
        /// </summary>
        public void DisplayImage(int imageRowIndex)
        {
            if (m_DataRowImages == null || m_DataRowImages.Count == 0)
            {
                pictureBox1.Image = null;
                labelImage.Text = string.Empty;
                labelCount.Text = "0 of 0";
                return;
            }
            // Clamped, so with 3 rows an index of -1 shows row 0 and 5 shows row 2; Previous on
            // the first image and Next on the last therefore stay put.
            imageRowIndex = Math.Max(0, Math.Min(imageRowIndex, m_DataRowImages.Count - 1));
            DataRow row = m_DataRowImages[imageRowIndex];
            object data = row.Table.Columns.Contains(ImageColumnName) ? row[ImageColumnName] : null;
            // Byte arrays are decoded directly; any other non-null value is passed on in its
            // string form.
            pictureBox1.Image = data is byte[] ? ecExtender.ecToImage((byte[])data) : (data == null ? null : ecExtender.ecToImage(data.ToString()));
            labelImage.Text = row.Table.Columns.Contains(ImageDescriptionColumnName) ? row[ImageDescriptionColumnName].ToString().Trim() : string.Empty;
            // The label counts from one, so index 0 of 3 reads "1 of 3".
            labelCount.Text = (imageRowIndex + 1).ToString() + " of " + m_DataRowImages.Count.ToString();
            m_CurrentImageRowIndex = imageRowIndex;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            DisplayImage(m_CurrentImageRowIndex - 1);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            DisplayImage(m_CurrentImageRowIndex + 1);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (CloseButtonClick != null)
                CloseButtonClick(this, null);
        }
    }
}
