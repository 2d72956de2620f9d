/*
 * Edits the SMS gateway account and the per-section message texts. Init calls SMS.ReadDB, lists
 * the SMS.Panels providers in their original order, selects the one whose ID matches SMS.PanelID,
 * and fills a grid row for each LauncherSettings.SmsSections entry. The save handler copies the
 * controls back into SMS and the sections by position, then calls SMS.SaveDB. The layout uses a
 * local Field helper instead of SettingsLayout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Branding;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// پیامک: سامانه و حساب آن، و متن و ارسال خودکار پیامک هر بخش (SMS.ReadDB و SMS.SaveDB، جدول adms_sms)
    /// </summary>
    public class SMSSettings : UserControl
    {
        private GroupBox grpPanel;
        private CheckBox chkEnable;
        private ComboBox cmbPanel;
        private TextBox txtNumber, txtUser, txtPassword, txtApiKey;
        private DataGridView gridSections;
        private Button btnSave;

        public SMSSettings()
        {
            InitializeComponent();
        }

        public void Init()
        {
            SMS.ReadDB();
            chkEnable.Checked = SMS.Enable;
            cmbPanel.Items.Clear();
            // Items are added in SMS.Panels order, so a combo index is also an index into
            // SMS.Panels.
            foreach (SMSPanel p in SMS.Panels)
                cmbPanel.Items.Add(p.Provider);
            // FindIndex returns -1 when no panel has the stored ID, which leaves the combo
            // unselected.
            cmbPanel.SelectedIndex = SMS.Panels.FindIndex(p => p.ID == SMS.PanelID);
            txtNumber.Text = SMS.TelNumber;
            txtUser.Text = SMS.UserName;
            txtPassword.Text = SMS.Password;
            txtApiKey.Text = SMS.ApiKey;
            gridSections.Rows.Clear();
            foreach (SMSSection s in LauncherSettings.SmsSections)
                gridSections.Rows.Add(s.Title, s.Text, s.AutoSend);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SMS.Enable = chkEnable.Checked;
            // With no provider selected, -1 is stored as the panel ID.
            SMS.PanelID = cmbPanel.SelectedIndex < 0 ? -1 : SMS.Panels[cmbPanel.SelectedIndex].ID;
            SMS.TelNumber = txtNumber.Text;
            SMS.UserName = txtUser.Text;
            SMS.Password = txtPassword.Text;
            SMS.ApiKey = txtApiKey.Text;
            // EndEdit commits a cell that is still being edited, such as a checkbox just clicked,
            // so its value is read below.
            gridSections.EndEdit();
            // Row i belongs to SmsSections[i]. The grid has no add or delete, and Init must have
            // filled it first.
            for (int i = 0; i < LauncherSettings.SmsSections.Length; i++)
            {
                LauncherSettings.SmsSections[i].Text = Convert.ToString(gridSections.Rows[i].Cells[1].Value);
                // Convert.ToBoolean turns a null cell value into false.
                LauncherSettings.SmsSections[i].AutoSend = Convert.ToBoolean(gridSections.Rows[i].Cells[2].Value);
            }
            SMS.SaveDB();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Fixed layout: the control sits at x 40 with width 200, its label at x 250, and row r at
        /// y = 25 + 30r. Both are anchored top-right.
        /// </summary>
        private T Field<T>(T box, string label, int row) where T : Control
        {
            int y = 25 + row * 30;
            box.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            box.Location = new Point(40, y);
            box.Width = 200;
            grpPanel.Controls.Add(box);
            grpPanel.Controls.Add(new Label { Anchor = AnchorStyles.Top | AnchorStyles.Right, AutoSize = true, Location = new Point(250, y + 3), Text = label });
            return box;
        }

        private void InitializeComponent()
        {
            Size = new Size(360, 400);
            grpPanel = new GroupBox { Dock = DockStyle.Top, Size = new Size(360, 200), Text = "سامانه پیامک" };
            chkEnable = Field(new CheckBox { Text = "ارسال پیامک فعال باشد" }, "پیامک", 0);
            cmbPanel = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "سامانه", 1);
            txtNumber = Field(new TextBox { RightToLeft = RightToLeft.No }, "شماره فرستنده", 2);
            txtUser = Field(new TextBox { RightToLeft = RightToLeft.No }, "نام کاربری", 3);
            txtPassword = Field(new TextBox { RightToLeft = RightToLeft.No, PasswordChar = '*' }, "رمز عبور", 4);
            txtApiKey = Field(new TextBox { RightToLeft = RightToLeft.No }, "کلید API", 5);
            gridSections = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            gridSections.Columns.Add("Title", "بخش");
            gridSections.Columns.Add("Text", "متن پیامک");
            gridSections.Columns.Add(new DataGridViewCheckBoxColumn { Name = "AutoSend", HeaderText = "ارسال خودکار" });
            gridSections.Columns[0].ReadOnly = true;
            btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom };
            btnSave.Click += btnSave_Click;
            Controls.Add(gridSections);
            Controls.Add(grpPanel);
            Controls.Add(btnSave);
            Name = "SMSSettings";
        }
        #endregion
    }
}
