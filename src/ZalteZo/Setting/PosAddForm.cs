using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;
using Tools;

namespace ZalteZo.Setting
{
    /// <summary>
    /// تعریف، ویرایش و کپی دستگاه کارتخوان با اطلاعات اتصال آن
    /// </summary>
    public class PosAddForm : LocalForm
    {
        /// <summary>
        /// انواع اتصال به ترتیب Pos.ConType (1 شبکه، 2 سریال، 3 و 4 کیوسک): 1 و 3 با IP، 2 و 4 با پورت COM
        /// </summary>
        public static readonly string[] ConTypes = { "شبکه (LAN)", "پورت سریال (COM)", "کیوسک شبکه (TCP/IP)", "کیوسک سریال (COM)" };

        private int _id;
        private List<Bank> _banks;

        public PosAddForm(int id)
        {
            InitializeComponent();
            _id = id;
            _Load();
        }

        public PosAddForm(Pos copy)
        {
            InitializeComponent();
            _id = 0;
            _Load();
            Bind(copy);
        }

        private void _Load()
        {
            cmbDevice.Items.AddRange(Pos.PosDeviceList);
            cmbMethod.Items.AddRange(Pos.MethodList);
            cmbConType.Items.AddRange(ConTypes);
            _banks = Bank.GetList();
            AppHelpers.FillEntityComboBox(_banks, ref cmbBank);
        }

        private void Bind(Pos info)
        {
            txtName.Text = info.Name;
            cmbDevice.SelectedIndex = Array.FindIndex(Pos.PosDeviceList, d => d.ID == info.DeviceID);
            cmbMethod.SelectedIndex = info.MethodID > 0 && info.MethodID <= Pos.MethodList.Length ? info.MethodID - 1 : -1;
            cmbConType.SelectedIndex = info.ConType > 0 && info.ConType <= ConTypes.Length ? info.ConType - 1 : -1;
            txtIP.Text = info.IP;
            txtCom.Text = info.Com;
            txtTerminal.Text = info.Terminal;
            txtPSP.Text = info.PSPID.ToString();
            cmbBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.BankID, _banks.ToArray());
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (_id != 0)
                Bind(Pos.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            Pos info = new Pos(_id, txtName.Text)
            {
                DeviceID = Pos.PosDeviceList[cmbDevice.SelectedIndex].ID,
                MethodID = cmbMethod.SelectedIndex + 1,
                ConType = cmbConType.SelectedIndex + 1,
                IP = txtIP.Text,
                Com = txtCom.Text,
                Terminal = txtTerminal.Text,
                PSPID = (int)txtPSP.GetValue(),
                BankID = _banks[cmbBank.SelectedIndex].ID,
                Status = true
            };
            if (_id == 0)
                Pos.Insert(info);
            else
                Pos.Update(info);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            e.PerformDefault = false;
            int conType = cmbConType.SelectedIndex + 1;
            if (e.Control == txtName && txtName.Text.Trim() == "" || e.Control == txtIP && (conType == 1 || conType == 3) && txtIP.Text.Trim() == ""
                || e.Control == txtCom && (conType == 2 || conType == 4) && txtCom.Text.Trim() == "")
                e.ErrorString = Resources.EmptyError;
            else if (e.Control is ComboBox && ((ComboBox)e.Control).SelectedIndex < 0)
                e.ErrorString = "یک گزینه را انتخاب کنید";
            else if (e.Control == txtName && Pos.CheckDuplicate(_id, txtName.Text))
                e.ErrorString = Resources.DuplicateError;
            else
                return;
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpPos;
        private ValidatorExtender valSave;
        private Button btnSave, btnCancel;
        private TextBox txtName, txtIP, txtCom, txtTerminal;
        private NumericTextBox txtPSP;
        private ComboBox cmbDevice, cmbMethod, cmbConType, cmbBank;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private T Field<T>(T control, string label, string name, int row) where T : Control
        {
            int y = 25 + row * 27;
            control.Location = new Point(8, y);
            control.Size = new Size(230, 21);
            control.Name = name;
            control.TabIndex = row;
            if (control is ComboBox combo)
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            else if (control is TextBox box)
                box.MaxLength = 255;
            grpPos.Controls.Add(control);
            grpPos.Controls.Add(new Label { AutoSize = true, Location = new Point(245, y + 3), Text = label });
            return control;
        }

        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            grpPos = new GroupBox { Location = new Point(12, 12), Size = new Size(350, 272), Text = "اطلاعات کارتخوان" };
            txtName = Field(new TextBox(), "نام", "txtName", 0);
            cmbDevice = Field(new ComboBox(), "دستگاه", "cmbDevice", 1);
            cmbMethod = Field(new ComboBox(), "روش", "cmbMethod", 2);
            cmbConType = Field(new ComboBox(), "نوع اتصال", "cmbConType", 3);
            txtIP = Field(new TextBox { RightToLeft = RightToLeft.No }, "آدرس IP", "txtIP", 4);
            txtCom = Field(new TextBox { RightToLeft = RightToLeft.No }, "پورت سریال", "txtCom", 5);
            txtTerminal = Field(new TextBox { RightToLeft = RightToLeft.No }, "شماره پایانه", "txtTerminal", 6);
            txtPSP = Field(new NumericTextBox(), "کد PSP", "txtPSP", 7);
            cmbBank = Field(new ComboBox(), "بانک", "cmbBank", 8);
            foreach (Control c in new Control[] { txtName, cmbDevice, cmbConType, txtIP, txtCom, cmbBank })
                valSave.SetRequired(c, true);
            valSave.ValidatePro += valSave_ValidatePro;
            btnSave = new Button { Location = new Point(206, 294), Size = new Size(75, 23), TabIndex = 9, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(287, 294), Size = new Size(75, 23), TabIndex = 10, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(374, 329);
            Controls.AddRange(new Control[] { grpPos, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "PosAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "کارتخوان";
            Load += Form_Load;
        }
        #endregion
    }
}
