/*
 * Adds, edits or copies a cost entry with a cost type, date, price, bank and description. The flow
 * matches the transfer dialog. The constructors build the controls and _Load fills the cost-type
 * and bank combos from lists kept in fields. A copy is filled at once with _id at 0, while an edit
 * is fetched during the Load event. Saving validates first, builds a Cost from the combo indexes
 * into those lists, and inserts or updates according to _id. The small button beside the type
 * combo opens CostTypeAddForm, then reloads the types and selects the one with the largest ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Framework;
using Tools;
using static ValdaLor.Code.Utils;

namespace ZalteZo.Financial
{
    /// <summary>
    /// ثبت، ویرایش و کپی یک هزینه
    /// </summary>
    public class CostAddForm : LocalForm
    {
        private int _id;
        /// <summary>
        /// Kept in the same order as cmbCostType, so its SelectedIndex indexes this list;
        /// btnAddCostType_Click replaces both together.
        /// </summary>
        private List<CostType> _costTypeList;
        /// <summary>
        /// Kept in the same order as cmbBank for the same index mapping.
        /// </summary>
        private List<Bank> _bankList;

        public CostAddForm(int id)
        {
            InitializeComponent();
            _id = id;
            _Load();
        }

        public CostAddForm(Cost copy)
        {
            InitializeComponent();
            // Zero makes saving insert, so the copied cost is stored as a new row.
            _id = 0;
            _Load();
            _FillControl(copy);
        }

        /// <summary>
        /// لیست ها را پر می کند
        /// </summary>
        private void _Load()
        {
            if (DisplayData.EnterDateLanguage == 1)
                edtDate.UsePersianFormat = false;
            edtDate.Value = DateTime.Today;
            _costTypeList = CostType.GetList();
            AppHelpers.FillEntityComboBox<CostType>(_costTypeList, ref cmbCostType);
            _bankList = Bank.GetList();
            AppHelpers.FillEntityComboBox<Bank>(_bankList, ref cmbBank);
            // Preselects the first bank so a new cost needs no bank choice; _FillControl overrides
            // it for edits and copies.
            if (cmbBank.Items.Count > 0) cmbBank.SelectedIndex = 0;
        }

        /// <summary>
        /// اطلاعات یک هزینه را در فرم پر می کند
        /// </summary>
        private void _FillControl(Cost info)
        {
            // Relies on _Load having filled both lists, since IndexOfEntityId searches them.
            cmbCostType.SelectedIndex = AppHelpers.IndexOfEntityId(info.CostTypeInfo.ID, _costTypeList.ToArray());
            edtDate.Value = info.Date;
            txtPrice.Text = info.Price.ToString();
            cmbBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.BankInfo.ID, _bankList.ToArray());
            txtDesc.Text = info.Desc;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (_id != 0)
                _FillControl(Cost.Get(_id));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel, so this handler only repeats what the
            // button already does.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Indexes are safe because validation rejects a -1 selection in either combo.
            Cost info = new Cost(_id, "")
            {
                CostTypeInfo = _costTypeList[cmbCostType.SelectedIndex],
                Date = edtDate.Value.Value,
                Price = txtPrice.GetValue(),
                Type = _bankList[cmbBank.SelectedIndex].ID == 0 ? 1 : 2,
                BankInfo = _bankList[cmbBank.SelectedIndex],
                Desc = txtDesc.Text
            };
            if (_id == 0)
                Cost.Insert(info);
            else
                Cost.Update(info);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            e.PerformDefault = false;
            string lang = DisplayData.DisplayLanguageName;
            // Both required combos share one message, and the date and price share another; the
            // first matching branch wins.
            if (e.Control == cmbCostType && cmbCostType.SelectedIndex == -1 || e.Control == cmbBank && cmbBank.SelectedIndex == -1)
                e.ErrorString = Localization.Get(Loc.ChooseLocalKey, lang);
            else if (e.Control == edtDate && !edtDate.Value.HasValue || e.Control == txtPrice && txtPrice.Text == "")
                e.ErrorString = Localization.Get(Loc.EnterLocalKey, lang);
            else if (e.Control == txtPrice && txtPrice.GetValue() < 0)
                e.ErrorString = Localization.Get(Loc.NegativeLocalKey, lang);
            else
                return;
            // Reached only when a branch above set ErrorString.
            e.ValidateOK = false;
        }

        private void btnAddCostType_Click(object sender, EventArgs e)
        {
            CostTypeAddForm frm = new CostTypeAddForm(0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Refilling the combo clears its selection, so the type is reselected afterwards
                // by looking up the largest ID in the new list.
                _costTypeList = CostType.GetList();
                AppHelpers.FillEntityComboBox<CostType>(_costTypeList, ref cmbCostType);
                cmbCostType.SelectedIndex = AppHelpers.IndexOfEntityId(_costTypeList.Max(x => x.ID), _costTypeList.ToArray());
            }
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpCost;
        private ValidatorExtender valSave;
        private Button btnSave;
        private Button btnCancel;
        private Label lblCostType;
        private ComboBox cmbCostType;
        private Button btnAddCostType;
        private Label lblDate;
        private ValdaLor.EasyDateTime edtDate;
        private Label lblPrice;
        private NumericTextBox txtPrice;
        private CurrencyLabel lblCurrency;
        private Label lblBank;
        private ComboBox cmbBank;
        private Label lblDesc;
        private TextBox txtDesc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private Label NewLabel(string text, int y)
        {
            // The label text is lowered by 3 pixels to line up with the control at the same y.
            return new Label { AutoSize = true, Location = new System.Drawing.Point(270, y + 3), Text = text };
        }

        /// <summary>
        /// The resource manager is used only for the window icon; cmbCostType, edtDate, txtPrice
        /// and cmbBank are required, and txtDesc is optional.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CostAddForm));
            this.valSave = new ValidatorExtender(this.components);
            this.grpCost = new GroupBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(380, 172), Text = "اطلاعات هزینه" };
            this.lblCostType = NewLabel("نوع هزینه", 25);
            this.cmbCostType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(63, 25), Name = "cmbCostType", Size = new System.Drawing.Size(175, 21), TabIndex = 0 };
            this.btnAddCostType = new Button { Image = global::ZalteZo.Properties.Resources.Add_13, Location = new System.Drawing.Point(243, 25), Size = new System.Drawing.Size(21, 21), TabStop = false };
            this.btnAddCostType.Click += new EventHandler(this.btnAddCostType_Click);
            this.lblDate = NewLabel("تاریخ", 52);
            this.edtDate = new ValdaLor.EasyDateTime { Location = new System.Drawing.Point(63, 52), Name = "edtDate", Size = new System.Drawing.Size(175, 22), TabIndex = 1 };
            this.lblPrice = NewLabel("مبلغ", 80);
            this.txtPrice = new NumericTextBox { Location = new System.Drawing.Point(63, 80), MaxLength = 17, Name = "txtPrice", Size = new System.Drawing.Size(175, 21), TabIndex = 2 };
            this.lblCurrency = new CurrencyLabel { Location = new System.Drawing.Point(8, 83), Size = new System.Drawing.Size(55, 13) };
            this.lblBank = NewLabel("صندوق / بانک", 107);
            this.cmbBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(63, 107), Name = "cmbBank", Size = new System.Drawing.Size(175, 21), TabIndex = 3 };
            this.lblDesc = NewLabel("شرح", 134);
            this.txtDesc = new TextBox { Location = new System.Drawing.Point(8, 134), MaxLength = 255, Name = "txtDesc", Size = new System.Drawing.Size(230, 21), TabIndex = 4 };
            this.valSave.SetRequired(this.cmbCostType, true);
            this.valSave.SetRequired(this.edtDate, true);
            this.valSave.SetRequired(this.txtPrice, true);
            this.valSave.SetRequired(this.cmbBank, true);
            this.valSave.ValidatePro += new EventHandler<ValidateProEventArgs>(this.valSave_ValidatePro);
            this.grpCost.Controls.AddRange(new Control[] { this.lblCostType, this.cmbCostType, this.btnAddCostType, this.lblDate, this.edtDate, this.lblPrice, this.txtPrice,
                this.lblCurrency, this.lblBank, this.cmbBank, this.lblDesc, this.txtDesc });
            this.btnSave = new Button { Location = new System.Drawing.Point(236, 194), Size = new System.Drawing.Size(75, 23), TabIndex = 5, Text = "ثبت" };
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(317, 194), Size = new System.Drawing.Size(75, 23), TabIndex = 6, Text = "انصراف" };
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 229);
            this.Controls.AddRange(new Control[] { this.grpCost, this.btnSave, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CostAddForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "هزینه";
            this.Load += new EventHandler(this.Form_Load);
        }
        #endregion
    }
}
