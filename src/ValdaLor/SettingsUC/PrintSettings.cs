/*
 * Edits the signature and footer-description settings of the printed sheets. Init copies each
 * entry of Utils.DisplayData.SignDescList field by field into list. The kind combo selects an
 * entry through Kinds, and each switch first runs Keep to write the controls into the entry at
 * current, then loads the new entry into the controls. The save handler runs Keep once more, joins
 * every entry of list (including those with no combo choice) into one text, writes it to Display
 * row 19 and calls Utils.ReadDisplayInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// امضاها و توضیحات پایین برگه‌های چاپی (DisplayInfo.SignDescList، سطر 19 جدول Display)
    /// </summary>
    public class PrintSettings : UserControl
    {
        // برگه‌هایی که این نرم‌افزار چاپ می‌کند و شماره آنها در SignDescList
        private static readonly int[] Kinds = { 0, 1, 4 };
        /// <summary>
        /// Indexed like SignDescList. Only the positions listed in Kinds are shown; the others are
        /// saved back exactly as they were copied.
        /// </summary>
        private SignDesc[] list;
        /// <summary>
        /// A position in list, not a combo index. -1 means no entry is loaded, so Keep does
        /// nothing.
        /// </summary>
        private int current = -1;
        private GroupBox grpSign;
        private ComboBox cmbKind;
        private CheckBox chkSign, chkDigital, chkDesc;
        private NumericUpDown numCount;
        private TextBox[] txtSigns = new TextBox[4];
        private TextBox txtDesc;
        private Button btnSave;

        public PrintSettings()
        {
            InitializeComponent();
        }

        public void Init()
        {
            SignDesc[] saved = Utils.DisplayData.SignDescList;
            list = new SignDesc[saved.Length];
            for (int i = 0; i < saved.Length; i++)
                list[i] = new SignDesc
                {
                    SignEnable = saved[i].SignEnable, SignCount = saved[i].SignCount, Sign1 = saved[i].Sign1, Sign2 = saved[i].Sign2, Sign3 = saved[i].Sign3, Sign4 = saved[i].Sign4,
                    SignDigitalEnable = saved[i].SignDigitalEnable, DescEnable = saved[i].DescEnable, Desc = saved[i].Desc
                };
            // Current is reset before reselecting so Keep can't write the controls' old contents
            // into the fresh copies. Setting SelectedIndex raises the event only when the index
            // changes, so if it was already 0 the explicit call below is what loads the entry.
            current = -1;
            cmbKind.SelectedIndex = 0;
            cmbKind_SelectedIndexChanged(null, null);
        }

        // برگه پیشین از فرم گرفته و برگه تازه در فرم نشان داده می‌شود
        private void cmbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler can run before Init has built list.
            if (list == null) return;
            Keep();
            // For example, combo item 2 gives Kinds[2] = 4, which selects list[4].
            current = Kinds[cmbKind.SelectedIndex];
            SignDesc sd = list[current];
            chkSign.Checked = sd.SignEnable;
            // NumericUpDown only accepts values from 1 to 4, so the stored count is clamped first.
            // A stored 0 shows as 1, and a later save writes 1.
            numCount.Value = Math.Max(1, Math.Min(4, sd.SignCount));
            txtSigns[0].Text = sd.Sign1;
            txtSigns[1].Text = sd.Sign2;
            txtSigns[2].Text = sd.Sign3;
            txtSigns[3].Text = sd.Sign4;
            chkDigital.Checked = sd.SignDigitalEnable;
            chkDesc.Checked = sd.DescEnable;
            txtDesc.Text = sd.Desc;
        }

        private void Keep()
        {
            if (current < 0) return;
            SignDesc sd = list[current];
            sd.SignEnable = chkSign.Checked;
            sd.SignCount = (int)numCount.Value;
            sd.Sign1 = txtSigns[0].Text;
            sd.Sign2 = txtSigns[1].Text;
            sd.Sign3 = txtSigns[2].Text;
            sd.Sign4 = txtSigns[3].Text;
            sd.SignDigitalEnable = chkDigital.Checked;
            sd.DescEnable = chkDesc.Checked;
            sd.Desc = txtDesc.Text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Keep();
            // Entries are separated by Utils.SepRows[0] and the nine fields by Utils.SepCols[0],
            // in the order below. The bool fields are written as "True" or "False".
            string text = "";
            foreach (SignDesc sd in list)
            {
                if (text != "") text += Utils.SepRows[0];
                text += string.Join(Utils.SepCols[0], sd.SignEnable.ToString(), sd.SignCount.ToString(), sd.Sign1, sd.Sign2, sd.Sign3, sd.Sign4,
                    sd.SignDigitalEnable.ToString(), sd.DescEnable.ToString(), sd.Desc);
            }
            // Writes row 19, then calls Utils.ReadDisplayInfo so the program re-reads its display
            // data after the write.
            DisplayInfo.SaveRow(19, text);
            Utils.ReadDisplayInfo();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Places each control inside grpSign at width 260 through SettingsLayout.Field.
        /// </summary>
        private T Field<T>(T box, string label, int row) where T : Control => SettingsLayout.Field(grpSign, box, label, row, 260);

        private void InitializeComponent()
        {
            Size = new Size(420, 430);
            grpSign = new GroupBox { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(10, 10), Size = new Size(400, 370), Text = "امضا و توضیحات پایین برگه" };
            cmbKind = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "برگه چاپی", 0);
            cmbKind.Items.AddRange(new object[] { "رسیدها و اسناد مالی", "فهرست‌ها و دفترها", "گزارش‌ها" });
            cmbKind.SelectedIndexChanged += cmbKind_SelectedIndexChanged;
            chkSign = Field(new CheckBox { Text = "چاپ شود" }, "امضا", 1);
            numCount = Field(new NumericUpDown { Minimum = 1, Maximum = 4, Value = 1, RightToLeft = RightToLeft.No }, "تعداد امضا", 2);
            for (int i = 0; i < 4; i++)
                txtSigns[i] = Field(new TextBox(), "عنوان امضای " + (i + 1), 3 + i);
            chkDigital = Field(new CheckBox { Text = "تصویر امضا چاپ شود" }, "امضای دیجیتال", 7);
            chkDesc = Field(new CheckBox { Text = "چاپ شود" }, "توضیحات", 8);
            txtDesc = Field(new TextBox { Multiline = true, Height = 60 }, "متن توضیحات", 9);
            btnSave = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(335, 390), Size = new Size(75, 23), Text = "ذخیره" };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { grpSign, btnSave });
            Name = "PrintSettings";
        }
        #endregion
    }
}
