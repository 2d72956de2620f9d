/*
 * Edits two backup settings: the exit-time auto backup row of the Display table, and the login
 * reminder flag kept under CheckLimit in Settings. The constructor loads both, from
 * Utils.DisplayData and from the latest CheckLimit row. Save writes both back and then reloads
 * Utils.DisplayData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// تنظیمات پشتیبان‌گیری خودکار هنگام خروج (DataAccess.RunAutoBackup: سطر ۵ جدول Display) و یادآوری پشتیبان‌گیری
    /// هنگام ورود (DataAccess.GetBackupStatus: کلید CheckLimit جدول Settings)
    /// </summary>
    public class AutoBackupForm : LocalForm
    {
        /// <summary>
        /// Saving appends a new CheckLimit row instead of updating one, so reading takes the row
        /// with the highest ID to get the latest value.
        /// </summary>
        private const string CheckLimitQuery = "Select TOP 1 [value] from [Settings] where (SettingKey='CheckLimit') order by ID Desc";

        public AutoBackupForm()
        {
            InitializeComponent();
            chkAuto.Checked = Utils.DisplayData.BackupAuto;
            numDays.Value = Utils.DisplayData.BackupDays;
            txtPath.Text = Utils.DisplayData.BackupPath;
            Utils.OpenConnection();
            object checkLimit = DataAccess.ExecuteScalar3(CheckLimitQuery);
            DataAccess.MainConnection.Close();
            // Only a stored "false", in any letter case, unticks the box; a null result or any
            // other text ticks it, so the reminder defaults to on.
            chkCheckLimit.Checked = checkLimit == null || checkLimit.ToString().ToLower() != "false";
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                txtPath.Text = folderBrowserDialog1.SelectedPath;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // فعال#هر چند روز#پوشه
            string row = chkAuto.Checked + "#" + (int)numDays.Value + "#" + txtPath.Text;
            // Example: auto on, 7 days and folder D:\Backup give True#7#D:\Backup, which is
            // written to ShowValues of the row with ID 5.
            DataAccess.UpdateRecord(new List<DBQueryField> { new DBQueryField("ID", 5, DBDataType.Integer), new DBQueryField("ShowValues", row, DBDataType.String) }, "Display");
            Utils.OpenConnection();
            // The box's bool becomes the text True or False, which the constructor's check reads
            // back later.
            DataAccess.ExecuteNonQuery3("INSERT INTO Settings (SettingKey, [Value]) VALUES ('CheckLimit', '" + chkCheckLimit.Checked + "')");
            DataAccess.MainConnection.Close();
            Utils.ReadDisplayInfo();
            MessageBoxFa.Show("تنظیمات پشتیبان‌گیری خودکار ذخیره شد", "پشتیبان‌گیری خودکار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        private GroupBox grpAuto;
        private CheckBox chkAuto, chkCheckLimit;
        private NumericUpDown numDays;
        private TextBox txtPath;
        private Button btBrowse, btnSave, btnCancel;
        private FolderBrowserDialog folderBrowserDialog1;

        private void InitializeComponent()
        {
            folderBrowserDialog1 = new FolderBrowserDialog();
            grpAuto = new GroupBox { Location = new Point(12, 12), Size = new Size(360, 170), Text = "پشتیبان‌گیری خودکار" };
            chkAuto = new CheckBox { AutoSize = true, Location = new Point(17, 26), Name = "chkAuto", TabIndex = 0, Text = "هنگام خروج از برنامه نسخه پشتیبان تهیه شود" };
            grpAuto.Controls.Add(new Label { AutoSize = true, Location = new Point(17, 58), Text = "هر چند روز یک بار (۰: هر بار)" });
            numDays = new NumericUpDown { Location = new Point(238, 56), Size = new Size(100, 21), Maximum = 365, Name = "numDays", RightToLeft = RightToLeft.No, TabIndex = 1 };
            grpAuto.Controls.Add(new Label { AutoSize = true, Location = new Point(17, 88), Text = "پوشه نسخه‌های پشتیبان خودکار" });
            txtPath = new TextBox { Location = new Point(123, 108), Size = new Size(215, 21), Name = "txtPath", RightToLeft = RightToLeft.No, TabIndex = 2 };
            btBrowse = new Button { Location = new Point(17, 106), Size = new Size(100, 23), TabIndex = 3, Text = "مـــرور..." };
            btBrowse.Click += btBrowse_Click;
            chkCheckLimit = new CheckBox { AutoSize = true, Location = new Point(17, 140), Name = "chkCheckLimit", TabIndex = 4, Text = "اگر یک هفته پشتیبان تهیه نشد، هنگام ورود یادآوری شود" };
            grpAuto.Controls.AddRange(new Control[] { chkAuto, numDays, txtPath, btBrowse, chkCheckLimit });
            btnSave = new Button { Location = new Point(166, 190), Size = new Size(100, 23), TabIndex = 5, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(272, 190), Size = new Size(100, 23), TabIndex = 6, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 225);
            Controls.AddRange(new Control[] { grpAuto, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "AutoBackupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "پشتیبان‌گیری خودکار";
        }
        #endregion
    }
}
