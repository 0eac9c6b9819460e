/*
 * Collects taxpayer data through properties, turns it into a mail body and copy list with
 * SetupBody, and sends the message with any chosen files through an SMTP server. The sender
 * address and EmailPassword serve as the login. The sender, recipient, subject, server and port
 * properties read and write the form's controls directly, so values a caller sets are shown for
 * the user to edit before sending. Callers set the data properties before calling SetupBody, since
 * it reads them only at that moment. Instance keeps one form and builds a new one after the old
 * one is disposed.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Mails a filed return to the tax office: the company data fills the message body, the user
    /// adds the filed files and sends through the company's mail server.
    /// </summary>
    public partial class BIReSubmission : Form
    {
        private static BIReSubmission m_Instance = null;

        public BIReSubmission()
        {
            InitializeComponent();
            // Every data property starts out empty so that SetupBody can trim them even when a
            // caller has set only some of them.
            TIN = RegisteredName = LastName = FirstName = MiddleName = RegisteredAddress = FilingReferenceNo = string.Empty;
            Email2 = Email3 = EmailPassword = string.Empty;
        }

        public static BIReSubmission Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new BIReSubmission();
            return m_Instance;
        }

        public string TIN { get; set; }
        public string RegisteredName { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string RegisteredAddress { get; set; }
        public string FilingReferenceNo { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string EmailPassword { get; set; }

        /// <summary>
        /// The sender's address.
        /// </summary>
        public string Email1
        {
            get { return textBoxFrom.Text; }
            set { textBoxFrom.Text = value ?? string.Empty; }
        }

        public string EmailTo
        {
            get { return textBoxTo.Text; }
            set { textBoxTo.Text = value ?? string.Empty; }
        }

        public string EmailSubject
        {
            get { return textBoxSubject.Text; }
            set { textBoxSubject.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The mail server the return is sent through, and its port.
        /// </summary>
        public string EmailServer
        {
            get { return textBoxSmtpServer.Text; }
            set { textBoxSmtpServer.Text = value ?? string.Empty; }
        }

        public int EmailPort
        {
            get { return (int)numericSmtpPort.Value; }
            // NumericUpDown throws for values outside its range, which is 0 to 65535 here.
            set { numericSmtpPort.Value = value; }
        }

        /// <summary>
        /// Writes the taxpayer data into the message body.
        /// </summary>
        public void SetupBody()
        {
            // A registered name wins; otherwise the personal name is assembled, so Cruz, Ana with
            // an empty middle name gives "Cruz, Ana".
            string name = RegisteredName.Trim().Length > 0 ? RegisteredName.Trim() : (LastName.Trim() + ", " + FirstName.Trim() + " " + MiddleName.Trim()).Trim();
            textBoxBody.Text = "TIN: " + TIN + Environment.NewLine +
                "Registered name: " + name + Environment.NewLine +
                "Registered address: " + RegisteredAddress + Environment.NewLine +
                "Filing reference no.: " + FilingReferenceNo + Environment.NewLine;
            // Empty addresses leave stray separators, which the Trim strips. With Email2 empty and
            // Email3 set, only Email3 remains; with both empty, the Cc box ends up empty.
            textBoxCc.Text = string.Join(", ", new string[] { Email2, Email3 }).Trim(' ', ',');
        }

        private void buttonAddFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                // Chosen paths are appended to the list, so picking the same file twice lists it,
                // and later attaches it, twice.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    listBoxAttachments.Items.AddRange(dialog.FileNames);
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (MailMessage message = new MailMessage(textBoxFrom.Text.Trim(), textBoxTo.Text.Trim(), textBoxSubject.Text, textBoxBody.Text))
                using (SmtpClient client = new SmtpClient(textBoxSmtpServer.Text.Trim(), (int)numericSmtpPort.Value))
                {
                    // The user may edit the Cc box, so both commas and semicolons separate
                    // addresses, and blanks between separators are dropped.
                    foreach (string cc in textBoxCc.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        message.CC.Add(cc.Trim());
                    foreach (string file in listBoxAttachments.Items)
                        message.Attachments.Add(new Attachment(file));
                    client.EnableSsl = checkBoxSsl.Checked;
                    // The sender address doubles as the SMTP user name.
                    client.Credentials = new NetworkCredential(textBoxFrom.Text.Trim(), EmailPassword);
                    // Any failure here or above, such as a malformed address, a missing attachment
                    // file or a server error, lands in the catch. The catch shows the message and
                    // leaves the form open with its fields for another try.
                    client.Send(message);
                }
                MessageBox.Show("The return was sent.", this.Text);
                // Closing after a successful send disposes the form, so the next Instance call
                // builds a fresh one.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
