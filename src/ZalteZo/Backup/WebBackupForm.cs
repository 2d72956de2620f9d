/*
 * Edits the internet backup settings (FTP or email, plus an auto flag and a day interval) and can
 * send a backup now. Load copies Utils.DisplayData into the controls, and the method combo enables
 * only the matching group box. Save joins all thirteen values into the Display row with ID 21 and
 * rereads the display data. Send builds a WebBackupLoadingForm from the values currently on
 * screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Code;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// تنظیمات پشتیبان گیری اینترنتی (FTP یا ایمیل، خودکار هر چند روز) و ارسال دستی پشتیبان
    /// </summary>
    public class WebBackupForm : LocalForm
    {
        private ComboBox cmbType;
        private CheckBox chkAuto, chkSsl;
        private NumericUpDown numDays, numPort;
        private TextBox txtFtpServer, txtFtpUser, txtFtpPass, txtMailServer, txtMailUser, txtMailPass, txtSender, txtReceiver;
        private GroupBox gbFtp, gbMail;
        private Button btnSave, btnSend, btnCancel;

        public WebBackupForm()
        {
            InitComponent();
        }

        /// <summary>
        /// Setting SelectedIndex from its starting value of -1 raises SelectedIndexChanged, which
        /// enables the right group box. The stored type must be 0 or 1, the days between 0 and 365,
        /// and the port between 1 and 65535, because ComboBox and NumericUpDown throw on values
        /// outside their range.
        /// </summary>
        private void WebBackupForm_Load(object sender, EventArgs e)
        {
            DisplayInfo d = Utils.DisplayData;
            cmbType.SelectedIndex = d.BackupWebType;
            chkAuto.Checked = d.BackupWebAuto;
            numDays.Value = d.BackupWebDays;
            txtFtpServer.Text = d.BackupWebFtpServer;
            txtFtpUser.Text = d.BackupWebFtpUser;
            txtFtpPass.Text = d.BackupWebFtpPass;
            txtMailServer.Text = d.BackupWebMailServer;
            numPort.Value = d.BackupWebPort;
            chkSsl.Checked = d.BackupWebSsl;
            txtMailUser.Text = d.BackupWebMailUser;
            txtMailPass.Text = d.BackupWebMailPass;
            txtSender.Text = d.BackupWebMailSender;
            txtReceiver.Text = d.BackupWebMailReceiver;
        }

        /// <summary>
        /// Index 0 is FTP and index 1 is email. The disabled group keeps its values, and Save
        /// stores both groups either way.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            gbFtp.Enabled = cmbType.SelectedIndex == 0;
            gbMail.Enabled = cmbType.SelectedIndex == 1;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // ردیف پشتیبان اینترنتی جدول Display، به همان ترتیبی که DisplayInfo.Read می‌خواند
            string[] values = { chkAuto.Checked.ToString(), numDays.Value.ToString(), cmbType.SelectedIndex.ToString(), txtFtpServer.Text, txtFtpUser.Text,
                txtFtpPass.Text, txtMailServer.Text, numPort.Value.ToString(), chkSsl.Checked.ToString(), txtMailUser.Text, txtMailPass.Text,
                txtSender.Text, txtReceiver.Text };
            Utils.OpenConnection();
            // Single quotes are doubled after joining so that a quote typed in any field cannot
            // end the SQL string literal: a password a'b is sent as a''b and stored as a'b. Bools
            // are written as True or False and the numbers as plain digits, such as 7 days and
            // port 587.
            DataAccess.ExecuteNonQuery3("Update Display set ShowValues ='" + string.Join(Utils.SepRows[0], values).Replace("'", "''") + "' WHERE ID=21");
            DataAccess.MainConnection.Close();
            // Rereads the saved row so Utils.DisplayData matches what was just written before the
            // dialog closes.
            Utils.DisplayData.Read();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Uses the values on screen, not the saved ones, so a send can be tried before saving.
            // Index 0 picks the FTP constructor and any other index picks the email one.
            WebBackupLoadingForm f = cmbType.SelectedIndex == 0
                ? new WebBackupLoadingForm(txtFtpServer.Text, txtFtpUser.Text, txtFtpPass.Text, true)
                : new WebBackupLoadingForm(txtMailServer.Text, (int)numPort.Value, chkSsl.Checked, txtMailUser.Text, txtMailPass.Text, txtSender.Text, txtReceiver.Text, true);
            f.ShowDialog();
        }

        /// <summary>
        /// Puts the text box on the left and its caption to its right, three pixels lower so the
        /// text lines up. The box is returned so the caller can keep it in a field.
        /// </summary>
        private TextBox AddField(GroupBox box, string label, int top, bool password)
        {
            TextBox text = new TextBox { Location = new Point(15, top), Size = new Size(220, 21), UseSystemPasswordChar = password, RightToLeft = RightToLeft.No };
            box.Controls.Add(text);
            box.Controls.Add(new Label { AutoSize = true, Location = new Point(245, top + 3), Text = label });
            return text;
        }

        private void InitComponent()
        {
            cmbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(27, 15), Size = new Size(220, 21), Name = "cmbType" };
            cmbType.Items.AddRange(new object[] { "FTP", "ایمیل" });
            cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;
            chkAuto = new CheckBox { AutoSize = true, Location = new Point(225, 45), Text = "پشتیبان گیری خودکار", Name = "chkAuto" };
            numDays = new NumericUpDown { Location = new Point(27, 44), Size = new Size(60, 21), RightToLeft = RightToLeft.No, Minimum = 0, Maximum = 365, Name = "numDays" };

            gbFtp = new GroupBox { Location = new Point(12, 75), Size = new Size(345, 110), Text = "FTP", Name = "gbFtp" };
            txtFtpServer = AddField(gbFtp, "نشانی سرور", 20, false);
            txtFtpUser = AddField(gbFtp, "نام کاربری", 47, false);
            txtFtpPass = AddField(gbFtp, "کلمه عبور", 74, true);

            gbMail = new GroupBox { Location = new Point(12, 190), Size = new Size(345, 200), Text = "ایمیل", Name = "gbMail" };
            txtMailServer = AddField(gbMail, "سرور SMTP", 20, false);
            // The port sits beside the SSL box on the group's second row, so it is placed by hand
            // rather than through AddField.
            numPort = new NumericUpDown { Location = new Point(155, 47), Size = new Size(80, 21), RightToLeft = RightToLeft.No, Minimum = 1, Maximum = 65535, Name = "numPort" };
            chkSsl = new CheckBox { AutoSize = true, Location = new Point(15, 48), Text = "SSL", Name = "chkSsl" };
            gbMail.Controls.AddRange(new Control[] { numPort, chkSsl, new Label { AutoSize = true, Location = new Point(245, 50), Text = "درگاه" } });
            txtMailUser = AddField(gbMail, "نام کاربری", 74, false);
            txtMailPass = AddField(gbMail, "کلمه عبور", 101, true);
            txtSender = AddField(gbMail, "فرستنده", 128, false);
            txtReceiver = AddField(gbMail, "گیرنده", 155, false);

            btnSave = new Button { Location = new Point(201, 400), Size = new Size(75, 23), Text = Resources.OK, Name = "btnSave", UseVisualStyleBackColor = true };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { Location = new Point(282, 400), Size = new Size(75, 23), Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Name = "btnCancel", UseVisualStyleBackColor = true };
            btnSend = new Button { Location = new Point(12, 400), Size = new Size(120, 23), Text = "ارسال پشتیبان اکنون", Name = "btnSend", UseVisualStyleBackColor = true };
            btnSend.Click += btnSend_Click;

            AcceptButton = btnSave;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(369, 435);
            Controls.AddRange(new Control[] { cmbType, new Label { AutoSize = true, Location = new Point(257, 18), Text = "روش ارسال" },
                chkAuto, numDays, new Label { AutoSize = true, Location = new Point(93, 47), Text = "هر چند روز" }, gbFtp, gbMail, btnSave, btnCancel, btnSend });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "WebBackupForm";
            Text = "پشتیبان گیری اینترنتی";
            // Load is wired here so the stored settings are copied in only after every control
            // exists.
            Load += WebBackupForm_Load;
        }
    }
}
