/*
 * A dialog that adds, edits or copies one receipt from a person, with date, amount, cash box or
 * bank, and description. Both constructors build the controls and load the person and bank lists.
 * The copy constructor then fills the controls while keeping the ID at 0. An existing record is
 * read in the Load event. On save, the form validates, builds a Receive whose Type comes from the
 * chosen bank's ID, inserts it or updates it, and closes with DialogResult.OK.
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
    /// ثبت، ویرایش و کپی یک دریافت از شخص
    /// </summary>
    public class ReceiveAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new record, and copies count as new. Any other value is read in Form_Load and
        /// updated on save.
        /// </summary>
        private int _id;
        /// <summary>
        /// Filled in _Load in the order used by cmbPerson, so the combo's SelectedIndex indexes
        /// this list.
        /// </summary>
        private List<Person> _personList;
        /// <summary>
        /// Filled in _Load in the order used by cmbBank, so the combo's SelectedIndex indexes this
        /// list.
        /// </summary>
        private List<Bank> _bankList;

        public ReceiveAddForm(int id)
        {
            InitializeComponent();
            _id = id;
            _Load();
        }

        /// <summary>
        /// Repeats the steps of the other constructor with _id set to 0. The lists are loaded
        /// before _FillControl looks up indexes, and saving inserts a new row.
        /// </summary>
        public ReceiveAddForm(Receive copy)
        {
            InitializeComponent();
            _id = 0;
            _Load();
            _FillControl(copy);
        }

        /// <summary>
        /// لیست اشخاص و بانک ها را پر می کند
        /// </summary>
        private void _Load()
        {
            // When EnterDateLanguage is 1, the date box stops using the Persian format. Either
            // way, the date starts at today.
            if (DisplayData.EnterDateLanguage == 1)
                edtDate.UsePersianFormat = false;
            edtDate.Value = DateTime.Today;
            _personList = Person.GetList();
            AppHelpers.FillEntityCompletionComboBox<Person>(_personList, ref cmbPerson);
            _bankList = Bank.GetList();
            AppHelpers.FillEntityComboBox<Bank>(_bankList, ref cmbBank);
            // Selects the first bank when there is at least one, so the required bank field starts
            // with a value. An empty list leaves the index at -1.
            if (cmbBank.Items.Count > 0) cmbBank.SelectedIndex = 0;
        }

        private void _FillControl(Receive info)
        {
            // Turns the stored person ID into its position in _personList.
            cmbPerson.SelectedIndex = AppHelpers.IndexOfEntityId(info.PersonInfo.ID, _personList.ToArray());
            edtDate.Value = info.Date;
            txtPrice.Text = info.Price.ToString();
            // Turns the stored bank ID into its position in _bankList.
            cmbBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.BankInfo.ID, _bankList.ToArray());
            txtDesc.Text = info.Desc;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Reads the record only when editing an existing receipt. The copy path has already
            // filled the controls in its constructor.
            if (_id != 0)
                _FillControl(Receive.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Type is 1 when the chosen bank's ID is 0 and 2 otherwise. For example, a bank with
            // ID 0 gives 1 and a bank with ID 7 gives 2. The list and date accesses rely on
            // validation having passed.
            Receive info = new Receive(_id, "")
            {
                PersonInfo = _personList[cmbPerson.SelectedIndex],
                Date = edtDate.Value.Value,
                Price = txtPrice.GetValue(),
                Type = _bankList[cmbBank.SelectedIndex].ID == 0 ? 1 : 2,
                BankInfo = _bankList[cmbBank.SelectedIndex],
                Desc = txtDesc.Text
            };
            // The choice between insert and update depends only on _id.
            if (_id == 0)
                Receive.Insert(info);
            else
                Receive.Update(info);
            // The caller refills its list only when it sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Replaces the default required check. A failing branch sets ErrorString and reaches
            // the line that marks the control invalid. A passing control returns early.
            e.PerformDefault = false;
            string lang = DisplayData.DisplayLanguageName;
            // A missing person or bank selection gets the Choose message whether or not any text
            // was typed.
            if (e.Control == cmbPerson && cmbPerson.SelectedIndex == -1 || e.Control == cmbBank && cmbBank.SelectedIndex == -1)
                e.ErrorString = Localization.Get(Loc.ChooseLocalKey, lang);
            else if (e.Control == edtDate && !edtDate.Value.HasValue || e.Control == txtPrice && txtPrice.Text == "")
                e.ErrorString = Localization.Get(Loc.EnterLocalKey, lang);
            else if (e.Control == txtPrice && txtPrice.GetValue() < 0)
                e.ErrorString = Localization.Get(Loc.NegativeLocalKey, lang);
            else
                return;
            // Reached only from one of the error branches above.
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private ValidatorExtender valSave;
        private EasyCompletionComboBox cmbPerson;
        private ValdaLor.EasyDateTime edtDate;
        private NumericTextBox txtPrice;
        private ComboBox cmbBank;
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
            // Labels sit at x 270, to the right of the controls, and are moved down 3 pixels to
            // line up with their row.
            return new Label { AutoSize = true, Location = new Point(270, y + 3), Text = text };
        }

        /// <summary>
        /// The person, date, price and bank controls are marked required. The description is
        /// optional.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            cmbPerson = new EasyCompletionComboBox { Location = new Point(63, 25), Name = "cmbPerson", Size = new Size(175, 21), TabIndex = 0 };
            edtDate = new ValdaLor.EasyDateTime { Location = new Point(63, 52), Name = "edtDate", Size = new Size(175, 22), TabIndex = 1 };
            txtPrice = new NumericTextBox { Location = new Point(63, 80), MaxLength = 17, Name = "txtPrice", Size = new Size(175, 21), TabIndex = 2 };
            cmbBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(63, 107), Name = "cmbBank", Size = new Size(175, 21), TabIndex = 3 };
            txtDesc = new TextBox { Location = new Point(8, 134), MaxLength = 255, Name = "txtDesc", Size = new Size(230, 21), TabIndex = 4 };
            foreach (Control c in new Control[] { cmbPerson, edtDate, txtPrice, cmbBank })
                valSave.SetRequired(c, true);
            valSave.ValidatePro += valSave_ValidatePro;
            GroupBox grpReceive = new GroupBox { Location = new Point(12, 12), Size = new Size(380, 172), Text = "اطلاعات دریافت" };
            grpReceive.Controls.AddRange(new Control[] { NewLabel("شخص", 25), cmbPerson, NewLabel("تاریخ", 52), edtDate, NewLabel("مبلغ", 80), txtPrice,
                new CurrencyLabel { Location = new Point(8, 83), Size = new Size(55, 13) }, NewLabel("صندوق / بانک", 107), cmbBank, NewLabel("شرح", 134), txtDesc });
            btnSave = new Button { Location = new Point(236, 194), Size = new Size(75, 23), TabIndex = 5, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(317, 194), Size = new Size(75, 23), TabIndex = 6, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 229);
            Controls.AddRange(new Control[] { grpReceive, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReceiveAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "دریافت";
            Load += Form_Load;
        }
        #endregion
    }
}
