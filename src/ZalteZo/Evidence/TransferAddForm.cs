/*
 * Records a money transfer from one bank to another in a modal dialog, used to add a new transfer,
 * edit a stored one or copy one. Both constructors build the controls, then _Load sets today's
 * date and fills both bank combos from the single shared _bankList. The copy constructor fills the
 * controls at once and keeps _id at 0, so saving inserts a new row. The id constructor waits for
 * the Load event to fetch the record. On save the validator runs first, then a Transfer is built
 * from the combo indexes into _bankList, inserted or updated according to _id, and the dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;
using static ValdaLor.Code.Utils;

namespace ZalteZo.Evidence
{
    /// <summary>
    /// ثبت، ویرایش و کپی یک نقل و انتقال وجه از بانکی به بانک دیگر
    /// </summary>
    public class TransferAddForm : LocalForm
    {
        private int _id;
        /// <summary>
        /// Both combos are filled from this list in the same order, so either combo's SelectedIndex
        /// indexes it directly; refilling one combo without refreshing the list would break that
        /// mapping.
        /// </summary>
        private List<Bank> _bankList;

        public TransferAddForm(int id)
        {
            InitializeComponent();
            _id = id;
            _Load();
        }

        public TransferAddForm(Transfer copy)
        {
            InitializeComponent();
            // Zero makes btnSave_Click insert, so a copy becomes a new transfer and never
            // overwrites its source.
            _id = 0;
            _Load();
            // Must follow _Load because IndexOfEntityId searches _bankList, which is null until
            // _Load runs.
            _FillControl(copy);
        }

        private void _Load()
        {
            // Only the value 1 turns Persian format off; any other value leaves the editor's
            // default.
            if (DisplayData.EnterDateLanguage == 1)
                edtDate.UsePersianFormat = false;
            // Today is only the default; _FillControl replaces it when editing or copying.
            edtDate.Value = DateTime.Today;
            _bankList = Bank.GetList();
            AppHelpers.FillEntityComboBox<Bank>(_bankList, ref cmbFromBank);
            AppHelpers.FillEntityComboBox<Bank>(_bankList, ref cmbToBank);
        }

        private void _FillControl(Transfer info)
        {
            cmbFromBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.FromBankInfo.ID, _bankList.ToArray());
            cmbToBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.ToBankInfo.ID, _bankList.ToArray());
            edtDate.Value = info.Date;
            txtPrice.Text = info.Price.ToString();
            txtDesc.Text = info.Desc;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // An id of 0 means a new or copied transfer, so nothing is fetched and the copy's
            // values stay in place.
            if (_id != 0)
                _FillControl(Transfer.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Indexing and .Value are safe only because Validate has already rejected a -1
            // selection and an empty date.
            Transfer info = new Transfer(_id, "")
            {
                FromBankInfo = _bankList[cmbFromBank.SelectedIndex],
                ToBankInfo = _bankList[cmbToBank.SelectedIndex],
                Date = edtDate.Value.Value,
                Price = txtPrice.GetValue(),
                Desc = txtDesc.Text
            };
            if (_id == 0)
                Transfer.Insert(info);
            else
                Transfer.Update(info);
            // The list form reloads only when this dialog returns OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Turning off the default check leaves this handler to decide; a field that passes
            // every branch hits the plain return and keeps ValidateOK untouched.
            e.PerformDefault = false;
            string lang = DisplayData.DisplayLanguageName;
            // && binds tighter than ||, so each pair tests its own control. A missing selection is
            // reported before the same-bank rule, and that rule is raised only on cmbToBank: both
            // combos at index 2 fails there.
            if (e.Control == cmbFromBank && cmbFromBank.SelectedIndex == -1 || e.Control == cmbToBank && cmbToBank.SelectedIndex == -1)
                e.ErrorString = Localization.Get(Loc.ChooseLocalKey, lang);
            else if (e.Control == cmbToBank && cmbToBank.SelectedIndex == cmbFromBank.SelectedIndex)
                e.ErrorString = "بانک مقصد باید با بانک مبدا فرق داشته باشد";
            else if (e.Control == edtDate && !edtDate.Value.HasValue || e.Control == txtPrice && txtPrice.Text == "")
                e.ErrorString = Localization.Get(Loc.EnterLocalKey, lang);
            else if (e.Control == txtPrice && txtPrice.GetValue() <= 0)
                e.ErrorString = "مبلغ باید بیشتر از صفر باشد";
            else
                return;
            // Reached only when one of the branches above has set ErrorString.
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private ValidatorExtender valSave;
        private ComboBox cmbFromBank;
        private ComboBox cmbToBank;
        private ValdaLor.EasyDateTime edtDate;
        private NumericTextBox txtPrice;
        private TextBox txtDesc;
        private Button btnSave;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private Label NewLabel(string text, int y)
        {
            // All labels share x = 270; the 3-pixel drop lines their text up with the control at
            // the same y.
            return new Label { AutoSize = true, Location = new Point(270, y + 3), Text = text };
        }

        /// <summary>
        /// Only the two bank combos, the date and the price are marked required; the description
        /// may stay empty. btnCancel closes through its DialogResult, with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            cmbFromBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(63, 25), Name = "cmbFromBank", Size = new Size(175, 21), TabIndex = 0 };
            cmbToBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(63, 52), Name = "cmbToBank", Size = new Size(175, 21), TabIndex = 1 };
            edtDate = new ValdaLor.EasyDateTime { Location = new Point(63, 79), Name = "edtDate", Size = new Size(175, 22), TabIndex = 2 };
            txtPrice = new NumericTextBox { Location = new Point(63, 107), MaxLength = 17, Name = "txtPrice", Size = new Size(175, 21), TabIndex = 3 };
            txtDesc = new TextBox { Location = new Point(8, 134), MaxLength = 255, Name = "txtDesc", Size = new Size(230, 21), TabIndex = 4 };
            foreach (Control c in new Control[] { cmbFromBank, cmbToBank, edtDate, txtPrice })
                valSave.SetRequired(c, true);
            valSave.ValidatePro += valSave_ValidatePro;
            GroupBox grpTransfer = new GroupBox { Location = new Point(12, 12), Size = new Size(380, 172), Text = "اطلاعات نقل و انتقال" };
            grpTransfer.Controls.AddRange(new Control[] { NewLabel("از حساب", 25), cmbFromBank, NewLabel("به حساب", 52), cmbToBank, NewLabel("تاریخ", 79), edtDate,
                NewLabel("مبلغ", 107), txtPrice, new CurrencyLabel { Location = new Point(8, 110), Size = new Size(55, 13) }, NewLabel("شرح", 134), txtDesc });
            btnSave = new Button { Location = new Point(236, 194), Size = new Size(75, 23), TabIndex = 5, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(317, 194), Size = new Size(75, 23), TabIndex = 6, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 229);
            Controls.AddRange(new Control[] { grpTransfer, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TransferAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "نقل و انتقال وجه";
            Load += Form_Load;
        }
        #endregion
    }
}
