/*
 * Lists bank-to-bank transfers in a ListForm, filtered by the date range and an optional bank, and
 * shows the row count and the total amount in the status bar. FillFilters loads banks into
 * comboBank, and FillMethod maps the combo's index back into that same list to build the search
 * filter. Add, edit and copy open TransferAddForm and reload the list only when it returns OK.
 * Delete goes through a confirmation helper, and both print buttons open FinancialPrintForm for
 * the first selected transfer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Financial;
using Formatting;
using Tools;

namespace ZalteZo.Evidence
{
    /// <summary>
    /// لیست نقل و انتقال وجه میان بانک ها با صافی بانک و جمع مبلغ
    /// </summary>
    public class TransferListForm : ListForm
    {
        List<Transfer> transfers;
        /// <summary>
        /// Filled by FillFilters in the same order as comboBank, so FillMethod can turn the combo's
        /// index into a bank ID.
        /// </summary>
        List<Bank> banks;

        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDelete;
        private ToolStripButton btnCopy;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPrintRoll;
        private EasyCompletionToolStripComboBox comboBank;

        public TransferListForm()
        {
            InitializeComponent();

            // The generated getters read the Transfer properties named by each column's
            // AspectName, so a renamed property must be matched in the column list.
            TypedObjectListView<Transfer> tlist = new TypedObjectListView<Transfer>(listView1);
            tlist.GenerateAspectGetters();

            Init(this);
        }

        protected override void FillFilters()
        {
            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref comboBank);
        }

        protected override void FillMethod()
        {
            // When nothing is chosen, the index is negative and BankID is passed as null.
            int? bankId = comboBank.SelectedIndex < 0 ? (int?)null : banks[comboBank.SelectedIndex].ID;
            transfers = Transfer.GetList(new SearchFilter() { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, BankID = bankId });
            listView1.SetObjects(transfers);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(transfers.Count.ToString());
            // Adds the Price of every loaded row, formats it with separators and appends the
            // current currency name.
            statusSum.Text = "جمع: " + Utils.ToNumberString(transfers.Sum(x => x.Price), true) + " " + CurrencyLabel.Currency;
            // The old selection refers to objects from the previous list, so it is cleared after
            // every reload.
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // btnAdd is left out: adding needs no selection, while every other button reads
            // SelectedObjects[0].
            btnPrint.Enabled = btnPrintRoll.Enabled = btnDelete.Enabled = btnEdit.Enabled = btnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // Each handler checks its own button's Enabled first, so a call made while the button
            // is disabled does nothing.
            if (btnAdd.Enabled && new TransferAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Only the first selected transfer is edited; the dialog reloads it by ID.
            if (btnEdit.Enabled && new TransferAddForm(((Transfer)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            // Passes the object itself; the dialog saves it under ID 0, so a new row is added.
            if (btnCopy.Enabled && new TransferAddForm((Transfer)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // The list is reloaded only when the helper returns true; Transfer.Delete is the
            // action handed to it, and the lambda supplies an empty string for each entity.
            if (btnDelete.Enabled && AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, id => "", Transfer.Delete))
                FillMethod();
        }

        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            // Large paper selects the Normal layout and any other paper size selects Thermal,
            // whereas btnPrintRoll always uses Thermal.
            if (btnPrint.Enabled)
                new FinancialPrintForm(((Transfer)listView1.SelectedObjects[0]).ID, Utils.DisplayData.PaperSize == PaperSizes.Large ? PrintTypes.Normal : PrintTypes.Thermal, FinanceTypes.Transfer).ShowDialog();
        }

        protected override void btnPrintRoll_Click(object sender, EventArgs e)
        {
            if (btnPrintRoll.Enabled)
                new FinancialPrintForm(((Transfer)listView1.SelectedObjects[0]).ID, PrintTypes.Thermal, FinanceTypes.Transfer).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every toolbar button shows its 48-pixel image unscaled, with the text below it.
        /// </summary>
        private ToolStripButton NewButton(string text, Image image, EventHandler click, bool enabled)
        {
            return new ToolStripButton(text, image, click) { Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        /// <summary>
        /// Only btnAdd starts enabled; ControlsEnable toggles the others. The column AspectNames
        /// must match Transfer property names for the typed getters to find them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnAdd = NewButton("افزودن", Properties.Resources.CostAdd_48, btnAdd_Click, true);
            btnEdit = NewButton("ویرایش", Properties.Resources.CostEdit_48, btnEdit_Click, false);
            btnDelete = NewButton("حذف", Properties.Resources.CostDelete_48, btnDelete_Click, false);
            btnCopy = NewButton("کپی", Properties.Resources.CostCopy_48, btnCopy_Click, false);
            btnPrint = NewButton("چاپ", Properties.Resources.CostPrint_48, btnPrint_Click, false);
            btnPrintRoll = NewButton("چاپ رسید", Properties.Resources.CostFishPrint_48, btnPrintRoll_Click, false);
            toolStrip1 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, new ToolStripSeparator(), btnPrint, btnPrintRoll });
            comboBank = new EasyCompletionToolStripComboBox { Name = "comboBank", Size = new Size(150, 25), MatchingMethod = StringMatchingMethod.UseRegexs };
            toolStrip2 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStrip2.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("صندوق / بانک"), comboBank });
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(toolStrip1);
            listView1.AllColumns.AddRange(new[] {
                new OLVColumn { AspectName = "ID", Text = "کد", Width = 60 },
                new OLVColumn { AspectName = "FromBankInfo", Text = "از حساب", Width = 140 },
                new OLVColumn { AspectName = "ToBankInfo", Text = "به حساب", Width = 140 },
                new OLVColumn { AspectName = "Date", Text = "تاریخ", Width = 100 },
                new OLVColumn { AspectName = "Price", Text = "مبلغ", Width = 120 },
                new OLVColumn { AspectName = "Desc", Text = "شرح", Width = 240 } });
            listView1.Columns.AddRange(listView1.AllColumns.ToArray());
            ActivateEnable = true;
            DisplayDate = true;
            ClientSize = new Size(925, 450);
            Name = "PgNavTransfer";
            Text = "نقل و انتقال وجه";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
    }
}
