/*
 * A dialog that adds, edits or copies one creditor record with its person, date, amount and
 * description. Each constructor builds the controls and fills the person list. For an edit, the
 * record is read in the Load event. The copy constructor fills the controls straight away but
 * keeps the ID at 0. On save, the form validates, builds a Creditor from the controls, inserts it
 * when the ID is 0 and updates it otherwise, then closes with DialogResult.OK so the caller can
 * reload.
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
    /// ثبت، ویرایش و کپی یک سند بستانکار: شخص، تاریخ، مبلغ و شرح
    /// </summary>
    public class CreditorAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new record, and copies count as new. Any other value is the ID that Form_Load
        /// reads and btnSave_Click updates.
        /// </summary>
        private int _id;
        /// <summary>
        /// btnSave_Click uses cmbPerson.SelectedIndex as an index into this list, and _FillControl
        /// searches this list for a position to select. The combo is filled from this list in
        /// _Load.
        /// </summary>
        private List<Person> _personList;

        public CreditorAddForm(int id)
        {
            InitializeComponent();
            _id = id;
            _Load();
        }

        /// <summary>
        /// Chains to this(0), so _Load has already filled _personList before _FillControl runs. _id
        /// stays 0, so saving a copy inserts a new row.
        /// </summary>
        public CreditorAddForm(Creditor copy) : this(0)
        {
            _FillControl(copy);
        }

        /// <summary>
        /// لیست اشخاص را پر می کند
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
        }

        private void _FillControl(Creditor info)
        {
            // Converts the saved person ID into the matching position in _personList for the
            // combo.
            cmbPerson.SelectedIndex = AppHelpers.IndexOfEntityId(info.PersonInfo.ID, _personList.ToArray());
            edtDate.Value = info.Date;
            txtPrice.Text = info.Price.ToString();
            txtDesc.Text = info.Desc;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, after the constructor, and only for an existing record. A
            // copy opened with this(0) is not reloaded here.
            if (_id != 0)
                _FillControl(Creditor.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Date uses .Value and the person is taken by index without checks. This works because
            // valSave.Validate has already rejected an empty date or a missing person selection.
            Creditor info = new Creditor(_id, "")
            {
                PersonInfo = _personList[cmbPerson.SelectedIndex],
                Date = edtDate.Value.Value,
                Price = txtPrice.GetValue(),
                Desc = txtDesc.Text
            };
            // The choice between insert and update depends only on _id.
            if (_id == 0)
                Creditor.Insert(info);
            else
                Creditor.Update(info);
            // The list forms check for DialogResult.OK before refilling.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Turns off the default required check, so this handler decides each error. A branch
            // that finds a problem sets ErrorString and falls through to mark the control invalid.
            // A valid control reaches the return.
            e.PerformDefault = false;
            string lang = DisplayData.DisplayLanguageName;
            // No match in the person combo gives the Enter message if the text is empty and the
            // Choose message if some text was typed. A price below zero gets the Negative message.
            if (e.Control == cmbPerson && cmbPerson.SelectedIndex == -1)
                e.ErrorString = Localization.Get(cmbPerson.Text == "" ? Loc.EnterLocalKey : Loc.ChooseLocalKey, lang);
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
        private GroupBox grpInfo;
        private ValidatorExtender valSave;
        private Button btnSave;
        private Button btnCancel;
        private EasyCompletionComboBox cmbPerson;
        private ValdaLor.EasyDateTime edtDate;
        private NumericTextBox txtPrice;
        private TextBox txtDesc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private static Label NewLabel(string text, int y)
        {
            // Labels sit at x 270, to the right of the controls. The y value is moved down 3
            // pixels to line up with the control on the same row.
            return new Label { AutoSize = true, Location = new Point(270, y + 3), Text = text };
        }

        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            grpInfo = new GroupBox { Location = new Point(12, 12), Size = new Size(380, 145), Text = "اطلاعات بستانکاری" };
            cmbPerson = new EasyCompletionComboBox { Location = new Point(8, 25), Name = "cmbPerson", Size = new Size(256, 21), TabIndex = 0, MatchingMethod = StringMatchingMethod.UseRegexs };
            edtDate = new ValdaLor.EasyDateTime { Location = new Point(89, 52), Name = "edtDate", Size = new Size(175, 22), TabIndex = 1 };
            txtPrice = new NumericTextBox { Location = new Point(89, 80), MaxLength = 17, Name = "txtPrice", Size = new Size(175, 21), TabIndex = 2 };
            txtDesc = new TextBox { Location = new Point(8, 107), MaxLength = 255, Name = "txtDesc", Size = new Size(256, 21), TabIndex = 3 };
            valSave.SetRequired(cmbPerson, true);
            valSave.SetRequired(edtDate, true);
            valSave.SetRequired(txtPrice, true);
            valSave.ValidatePro += new EventHandler<ValidateProEventArgs>(valSave_ValidatePro);
            grpInfo.Controls.AddRange(new Control[] { NewLabel("شخص", 25), cmbPerson, NewLabel("تاریخ", 52), edtDate, NewLabel("مبلغ", 80), txtPrice,
                new CurrencyLabel { Location = new Point(8, 83), Size = new Size(75, 13) }, NewLabel("شرح", 107), txtDesc });
            btnSave = new Button { Location = new Point(236, 167), Size = new Size(75, 23), TabIndex = 4, Text = "ثبت" };
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(317, 167), Size = new Size(75, 23), TabIndex = 5, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 202);
            Controls.AddRange(new Control[] { grpInfo, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "CreditorAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "بستانکار";
            Load += new EventHandler(Form_Load);
        }
        #endregion
    }
}
