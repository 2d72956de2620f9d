/*
 * Shows a batch of SMS messages, one row each, and sends them in order when Send is pressed. Each
 * SMS.SendSMS result goes into the fourth column of its row while the progress bar advances.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;

namespace ZalteZo.Tools
{
    /// <summary>
    /// ارسال گروهی پیامک‌ها با نمایش نتیجه هر پیامک
    /// </summary>
    public class SMSSendingForm : ValdaLor.Forms.LocalForm
    {
        private readonly List<SMSMessage> messages;
        private ListView listMessages;
        private Button btnSend;
        private ProgressBar progressBar;

        public SMSSendingForm(List<SMSMessage> messages)
        {
            this.messages = messages;
            InitializeComponent();
            // Rows are added in message order with an empty result column, so row i matches
            // messages[i] in the send loop.
            foreach (SMSMessage m in messages)
                listMessages.Items.Add(new ListViewItem(new[] { m.Name, m.Mobile, m.Text, "" }));
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            // Never re-enabled, so each form sends its batch only once.
            btnSend.Enabled = false;
            progressBar.Maximum = messages.Count;
            for (int i = 0; i < messages.Count; i++)
            {
                string result;
                SMS.SendSMS(messages[i].Mobile, messages[i].Text, out result);
                listMessages.Items[i].SubItems[3].Text = result;
                progressBar.Value = i + 1;
                // Lets the form repaint each result and the progress between sends, which all run
                // on the UI thread.
                Application.DoEvents();
            }
        }

        private void InitializeComponent()
        {
            listMessages = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listMessages.Columns.Add("نام", 120);
            listMessages.Columns.Add("همراه", 100);
            listMessages.Columns.Add("متن پیامک", 250);
            listMessages.Columns.Add("نتیجه", 150);
            progressBar = new ProgressBar { Dock = DockStyle.Bottom };
            btnSend = new Button { Text = "ارسال", Dock = DockStyle.Bottom };
            btnSend.Click += btnSend_Click;
            Controls.Add(listMessages);
            Controls.Add(progressBar);
            Controls.Add(btnSend);
            Text = "ارسال پیامک";
            ClientSize = new System.Drawing.Size(640, 400);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
