/*
 * Dialog that shows and edits the shared copy/paste options. It loads the delimiter, column
 * counts, header flag and do-not-ask flag from GlobalVariable when constructed, and writes all of
 * them back only when OK is pressed. A caller shows it, then reads Cancel and the Get properties
 * for the chosen values.
 */
using System;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Asks for the delimiter, the column counts and the header flag of a special copy or paste;
    /// OK keeps them in GlobalVariable.
    /// </summary>
    public partial class CopyPasteDelimeter : Form
    {
        /// <summary>
        /// Starts true, so closing the window any way other than OK, including Esc through
        /// CancelButton or the title-bar close, reports a cancel.
        /// </summary>
        private bool m_Cancel = true;

        public CopyPasteDelimeter()
        {
            InitializeComponent();
            char delimiter = GlobalVariable.CopyPasteDelimiter;
            radioButtonTab.Checked = delimiter == '\t';
            radioButtonComma.Checked = delimiter == ',';
            radioButtonSemicolon.Checked = delimiter == ';';
            // Other is checked only when the stored delimiter is none of tab, comma or semicolon,
            // so exactly one option starts checked.
            radioButtonOther.Checked = !(radioButtonTab.Checked || radioButtonComma.Checked || radioButtonSemicolon.Checked);
            textBoxOther.Text = radioButtonOther.Checked ? delimiter.ToString() : string.Empty;
            // Negative stored counts are raised to 0 (all columns), since NumericUpDown rejects a
            // Value below its Minimum, which is 0 here.
            numericColumnsToCopy.Value = Math.Max(0, GlobalVariable.CopyPasteNoOfColumnsToCopy);
            numericColumnsToPaste.Value = Math.Max(0, GlobalVariable.CopyPasteNoOfColumnsToPaste);
            checkBoxWithColumnHeader.Checked = GlobalVariable.CopyPasteWithColumnHeader;
            checkBoxDoNotShowAgain.Checked = GlobalVariable.CopyPasteDelimiterHiden;
        }

        public bool Cancel
        {
            get { return m_Cancel; }
        }

        public char GetDelimter
        {
            get
            {
                // Checks run comma, semicolon, then Other, with tab as the fallback: Other with an
                // empty box yields '\t'.
                if (radioButtonComma.Checked) return ',';
                if (radioButtonSemicolon.Checked) return ';';
                if (radioButtonOther.Checked && textBoxOther.Text.Length > 0) return textBoxOther.Text[0];
                return '\t';
            }
        }

        /// <summary>
        /// 0 means every column.
        /// </summary>
        public int GetNumberOfColumnsToCopy
        {
            get { return (int)numericColumnsToCopy.Value; }
        }

        public int GetNumberOfColumnsToPaste
        {
            get { return (int)numericColumnsToPaste.Value; }
        }

        public bool GetWithColumnHeader
        {
            get { return checkBoxWithColumnHeader.Checked; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            GlobalVariable.CopyPasteDelimiter = GetDelimter;
            GlobalVariable.CopyPasteNoOfColumnsToCopy = GetNumberOfColumnsToCopy;
            GlobalVariable.CopyPasteNoOfColumnsToPaste = GetNumberOfColumnsToPaste;
            GlobalVariable.CopyPasteWithColumnHeader = GetWithColumnHeader;
            GlobalVariable.CopyPasteDelimiterHiden = checkBoxDoNotShowAgain.Checked;
            m_Cancel = false;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_Cancel = true;
            this.Close();
        }
    }
}
