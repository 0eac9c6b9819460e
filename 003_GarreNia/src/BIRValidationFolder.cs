/*
 * Lets the user pick two file paths, shows them in text boxes, and stores them in application
 * settings only when Save is pressed. The constructor fills both boxes from the saved settings.
 * Each Browse handler overwrites one box from a file dialog. The save handler writes both boxes
 * back and persists them; until then, edits live only in the text boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GarreNia
{
    public partial class BIRValidationFolder : Form
    {
        public BIRValidationFolder()
        {
            InitializeComponent();
            // The relief path is read back from the SystemUrl setting; the alphalist path from
            // the T10Url setting.
            this.textBoxReliefValidationFilePath.Text = Properties.Settings.Default.SystemUrl;
            this.textBoxAlphalistValidationFilePath.Text = Properties.Settings.Default.T10Url;
        }

        /// <summary>
        /// Browse handler for the relief path; a cancelled dialog leaves the box unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog open_dialog = new OpenFileDialog(); //open dialog

            open_dialog.InitialDirectory = System.Windows.Forms.Application.ExecutablePath; //default path
            open_dialog.Filter = "Exe files (*.exe)|*.exe|All files (*.*)|*.*"; //file extension   
            // FilterIndex is one-based, so 1 makes the Exe entry of the filter string the first
            // one selected.
            open_dialog.FilterIndex = 1;
            open_dialog.RestoreDirectory = true;

            if (open_dialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxReliefValidationFilePath.Text = open_dialog.FileName; //display file path
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog open_dialog = new OpenFileDialog(); //open dialog

            open_dialog.InitialDirectory = System.Windows.Forms.Application.ExecutablePath; //default path
            open_dialog.Filter = "Exe files (*.exe)|*.exe|All files (*.*)|*.*"; //file extension   
            open_dialog.FilterIndex = 1;
            open_dialog.RestoreDirectory = true;

            if (open_dialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxAlphalistValidationFilePath.Text = open_dialog.FileName; //display file path
            }
        }

        /// <summary>
        /// Copies both text boxes into the settings, including empty text, and Save persists them
        /// so the constructor reads them back the next time the form opens.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.SystemUrl = textBoxReliefValidationFilePath.Text;
            Properties.Settings.Default.T10Url = textBoxAlphalistValidationFilePath.Text;

            Properties.Settings.Default.Save();
            MessageBox.Show("New BIR Validation File Paths were successfully saved", "BIR Validation Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
        }


    }
}
