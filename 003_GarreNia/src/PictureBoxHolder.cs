/*
 * Shows images stored as byte arrays in a set of data rows one at a time, with a description label
 * and a position label under the picture box. A caller assigns DataRowImages and then calls
 * SlideShow, which shows row 0 and brings the form to the front. The First, Previous, Next and
 * Last buttons each call DisplayImage with a new index, stepping from currentImageRowIndex, which
 * DisplayImage updates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace GarreNia
{
	/// <summary>
	/// Summary description for PictureBoxHolder.
	/// </summary>
	public class PictureBoxHolder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Held by reference and null until a caller assigns DataRowImages; while it is null or
		/// empty, every display request returns early.
		/// </summary>
		private System.Data.DataRowCollection m_DataRowImages = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonPrevious;
		private string m_ImageColumnName = string.Empty;
		/// <summary>
		/// Starts at -1, before any image is shown; afterwards it holds the zero-based index of the
		/// row on screen.
		/// </summary>
		private int currentImageRowIndex = -1;
		private System.Windows.Forms.Button buttonFirst;
		private System.Windows.Forms.Button buttonLast;
		private System.Windows.Forms.Label labelImage;
		private System.Windows.Forms.Label labelCount;
        private string m_DescriptionColumnName = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PictureBoxHolder()
		{
			InitializeComponent();
		}

		private void pictureBoxHolder_Load(object sender, System.EventArgs e)
		{
		
		}
		public DataRowCollection DataRowImages
		{
			set 
			{
				m_DataRowImages = value;
			}
		}

		public void SlideShow()
		{
			// With no rows, the labels keep their designer text and the picture box stays empty,
			// but the form is still shown.
			if (m_DataRowImages != null && m_DataRowImages.Count > 0)
			{
				DisplayImage(0);
			}

			//To the front.
			this.Activate();
			this.Show();
		}
		/// <summary>
		/// Parameter imageRowIndex is based zero.
		/// </summary>
		/// <param name="imageRowIndex"></param>
		private void DisplayImage(int imageRowIndex)
		{
			// The column names fall back to Photo and PhotoDesc on the first display if nothing
			// has set them before.
			if (m_ImageColumnName == string.Empty) m_ImageColumnName = "Photo";
			if (m_DescriptionColumnName == string.Empty) m_DescriptionColumnName = "PhotoDesc";

			if (m_DataRowImages == null || m_DataRowImages.Count == 0) return;

			// Negative indices clamp to 0, so Previous on the first row (0 - 1 = -1) shows row 0
			// again. There is no upper clamp, so callers keep the index below Count.
			if (imageRowIndex < 0) imageRowIndex = 0;
			byte[] imageData = null;
			try
			{
				imageData = (byte[])m_DataRowImages[imageRowIndex][m_ImageColumnName];
			}
			catch(Exception ex)
			{
                // If reading the image column throws, the exception text is shown and the method
                // carries on with imageData still null.
                System.Windows.Forms.MessageBox.Show(ex.Message,
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    (MessageBoxOptions)0x40000);
			}
			labelImage.Text = m_DataRowImages[imageRowIndex][m_DescriptionColumnName].ToString().Trim();
			// The position text joins the value built from the zero-based index and the row count
			// with " of ".
			labelCount.Text = ecExtender.ecPlusOne(imageRowIndex.ToString()).Trim() + " of " + m_DataRowImages.Count.ToString().Trim();
			currentImageRowIndex = imageRowIndex;
			this.pictureBox1.Image = ecExtender.ecToImage(imageData);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Next stops at the last row: with 5 rows and index 4, the test 4 < 4 fails and
			// nothing changes.
			if (m_DataRowImages != null && currentImageRowIndex < m_DataRowImages.Count - 1)
				DisplayImage(currentImageRowIndex + 1);
		}

		private void buttonFirst_Click(object sender, System.EventArgs e)
		{
			DisplayImage(0);
		}

		private void buttonLast_Click(object sender, System.EventArgs e)
		{
			if (m_DataRowImages != null)
				DisplayImage(m_DataRowImages.Count - 1);
		}

		private void buttonPrevious_Click(object sender, System.EventArgs e)
		{
			DisplayImage(currentImageRowIndex - 1);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonFirst = new System.Windows.Forms.Button();
			this.buttonLast = new System.Windows.Forms.Button();
			this.labelImage = new System.Windows.Forms.Label();
			this.labelCount = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNext.Location = new System.Drawing.Point(92, 273);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(61, 23);
			this.buttonNext.TabIndex = 1;
			this.buttonNext.Text = "Next";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPrevious.Location = new System.Drawing.Point(174, 273);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new System.Drawing.Size(61, 23);
			this.buttonPrevious.TabIndex = 2;
			this.buttonPrevious.Text = "Previous";
			this.buttonPrevious.UseVisualStyleBackColor = true;
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(299, 226);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// buttonFirst
			// 
			this.buttonFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonFirst.Location = new System.Drawing.Point(10, 273);
			this.buttonFirst.Name = "buttonFirst";
			this.buttonFirst.Size = new System.Drawing.Size(61, 23);
			this.buttonFirst.TabIndex = 3;
			this.buttonFirst.Text = "First";
			this.buttonFirst.UseVisualStyleBackColor = true;
			this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
			// 
			// buttonLast
			// 
			this.buttonLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLast.Location = new System.Drawing.Point(251, 273);
			this.buttonLast.Name = "buttonLast";
			this.buttonLast.Size = new System.Drawing.Size(61, 23);
			this.buttonLast.TabIndex = 4;
			this.buttonLast.Text = "Last";
			this.buttonLast.UseVisualStyleBackColor = true;
			this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
			// 
			// labelImage
			// 
			this.labelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelImage.Location = new System.Drawing.Point(12, 244);
			this.labelImage.Name = "labelImage";
			this.labelImage.Size = new System.Drawing.Size(240, 12);
			this.labelImage.TabIndex = 5;
			this.labelImage.Text = "label1";
			// 
			// labelCount
			// 
			this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCount.Location = new System.Drawing.Point(258, 244);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(54, 12);
			this.labelCount.TabIndex = 6;
			this.labelCount.Text = "label1";
			this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// PictureBoxHolder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(323, 299);
			this.Controls.Add(this.labelCount);
			this.Controls.Add(this.labelImage);
			this.Controls.Add(this.buttonLast);
			this.Controls.Add(this.buttonFirst);
			this.Controls.Add(this.buttonPrevious);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.pictureBox1);
			this.Name = "PictureBoxHolder";
			this.Text = "PictureBoxHolder";
			this.Load += new System.EventHandler(this.pictureBoxHolder_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
