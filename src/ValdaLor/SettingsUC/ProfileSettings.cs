/*
 * Edits the organization's name, phone and address, and where they and the logo appear on
 * printouts. The values go into the DisplayInfo that MainSettingsForm exposes as Info. Init(form)
 * must run first: it stores the form and fills the controls. The save handler writes the three
 * texts to Display rows 1 to 3, saves the placement options through info.Save and then calls
 * Utils.ReadDisplayInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// مشخصات باشگاه یا آموزشگاه (نام، تلفن، نشانی) و جای آنها و آرم در سربرگ چاپ‌ها؛
    /// سطرهای 1 تا 3 جدول Display و گزینه‌های Logo، Name، Tel و Address در DisplayInfo
    /// </summary>
    public class ProfileSettings : UserControl
    {
        private MainSettingsForm form;
        private GroupBox grpProfile;
        private TextBox txtName, txtTel, txtAddress;
        private CheckBox chkName;
        private ComboBox cmbLogo, cmbTel, cmbAddress;
        private Button btnSave;

        public ProfileSettings()
        {
            InitializeComponent();
        }

        public void Init(MainSettingsForm form)
        {
            this.form = form;
            DisplayInfo info = form.Info;
            txtName.Text = info.NameText;
            txtTel.Text = info.TelText;
            txtAddress.Text = info.AddressText;
            // Name is stored as 2 when it is printed and 1 when it isn't.
            chkName.Checked = info.Name == 2;
            // Logo, Tel and Address are stored from 1 and the combos count from 0. For example,
            // Tel 3 selects item 2, "در پایین برگه". A stored 0 sets index -1, which leaves no
            // selection, and a save then writes 0 back.
            cmbLogo.SelectedIndex = info.Logo - 1;
            cmbTel.SelectedIndex = info.Tel - 1;
            cmbAddress.SelectedIndex = info.Address - 1;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Edits the same DisplayInfo instance that ThemeSettings also edits through form.Info.
            DisplayInfo info = form.Info;
            info.NameText = txtName.Text;
            info.TelText = txtTel.Text;
            info.AddressText = txtAddress.Text;
            info.Name = chkName.Checked ? 2 : 1;
            info.Logo = cmbLogo.SelectedIndex + 1;
            info.Tel = cmbTel.SelectedIndex + 1;
            info.Address = cmbAddress.SelectedIndex + 1;
            // The texts are saved to their own rows; info.Save stores the options.
            DisplayInfo.SaveRow(1, info.NameText);
            DisplayInfo.SaveRow(2, info.TelText);
            DisplayInfo.SaveRow(3, info.AddressText);
            info.Save();
            Utils.ReadDisplayInfo();
        }

        #region Windows Form Designer generated code
        private T Field<T>(T box, string label, int row) where T : Control => SettingsLayout.Field(grpProfile, box, label, row, 330);

        private void InitializeComponent()
        {
            Size = new Size(490, 310);
            grpProfile = new GroupBox { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(10, 10), Size = new Size(470, 250), Text = "مشخصات" };
            txtName = Field(new TextBox(), "نام", 0);
            txtTel = Field(new TextBox(), "تلفن", 1);
            txtAddress = Field(new TextBox(), "نشانی", 2);
            chkName = Field(new CheckBox { Text = "چاپ نام در سربرگ" }, "نام در چاپ", 3);
            cmbLogo = Field(SettingsLayout.Combo("بدون آرم", "آرم بالای نام", "آرم زیر نام", "آرم در چپ نام", "آرم در راست نام"), "آرم در چاپ", 4);
            string[] places = { "چاپ نشود", "در سربرگ", "در پایین برگه" };
            cmbTel = Field(SettingsLayout.Combo(places), "تلفن در چاپ", 5);
            cmbAddress = Field(SettingsLayout.Combo(places), "نشانی در چاپ", 6);
            btnSave = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(405, 270), Size = new Size(75, 23), Text = "ذخیره" };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { grpProfile, btnSave });
            Name = "ProfileSettings";
        }
        #endregion
    }
}
