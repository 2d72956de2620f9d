/*
 * Lists payments, filtered by date range, person and cash box or bank, and shows the row count and
 * total amount in the status bar. The ListForm hooks fill the two filter combos and run the query.
 * The toolbar opens PayAddForm to add, edit or copy, deletes after a per-item check with
 * Pay.CanDelete, and prints through FinancialPrintForm. The dialogs refill the list only when they
 * return OK.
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
    /// لیست پرداخت ها به اشخاص با صافی شخص و بانک و جمع مبلغ
    /// </summary>
    public class PayListForm : ListForm
    {
        /// <summary>
        /// Holds the rows last loaded by FillMethod.
        /// </summary>
        List<Pay> pays;
        /// <summary>
        /// Kept in the same order as comboPerson, so its SelectedIndex indexes this list.
        /// </summary>
        List<Person> persons;
        /// <summary>
        /// Kept in the same order as comboBank, so its SelectedIndex indexes this list.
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
        private EasyCompletionToolStripComboBox comboPerson;
        private EasyCompletionToolStripComboBox comboBank;

        public PayListForm()
        {
            InitializeComponent();

            TypedObjectListView<Pay> tlist = new TypedObjectListView<Pay>(listView1);
            tlist.GenerateAspectGetters();

            Init(this);
        }

        protected override void FillFilters()
        {
            // The person and bank lists are loaded separately, and neither combo filters the
            // other.
            persons = Person.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(persons, ref comboPerson);
            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref comboBank);
        }

        protected override void FillMethod()
        {
            // A negative index in either combo means no filter. For example, choosing the first
            // bank sets BankID to banks[0].ID.
            SearchFilter sf = new SearchFilter()
            {
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
                PersonID = comboPerson.SelectedIndex < 0 ? (int?)null : persons[comboPerson.SelectedIndex].ID,
                BankID = comboBank.SelectedIndex < 0 ? (int?)null : banks[comboBank.SelectedIndex].ID
            };
            pays = Pay.GetList(sf);
            listView1.SetObjects(pays);
            // The count is formatted as a string with digit separators for display.
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(pays.Count.ToString());
            // Adds up Price over every loaded row; an empty list shows 0.
            statusSum.Text = "جمع: " + Utils.ToNumberString(pays.Sum(x => x.Price), true) + " " + CurrencyLabel.Currency;
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // These five buttons all act on the selected row, so they are enabled together.
            btnPrint.Enabled = btnPrintRoll.Enabled = btnDelete.Enabled = btnEdit.Enabled = btnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The && stops the dialog from opening when the button is disabled.
            if (btnAdd.Enabled && new PayAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // The Enabled check runs first, so SelectedObjects[0] is only read when a row is
            // selected. Only the first selected row is edited.
            if (btnEdit.Enabled && new PayAddForm(((Pay)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            // The copy constructor of PayAddForm is given the selected payment.
            if (btnCopy.Enabled && new PayAddForm((Pay)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // For each item, the callback returns an empty string when Pay.CanDelete reports OK.
            // Otherwise it returns a message that this payment cannot be deleted. Pay.Delete is
            // the action, and the list is refilled only when the helper returns true.
            if (btnDelete.Enabled && AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, id => Pay.CanDelete(id) == DeleteStates.OK ? "" : "این پرداخت قابل حذف نیست", Pay.Delete))
                FillMethod();
        }

        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            // A large paper size prints in the Normal layout. Any other paper size prints in the
            // Thermal layout.
            if (btnPrint.Enabled)
                new FinancialPrintForm(((Pay)listView1.SelectedObjects[0]).ID, Utils.DisplayData.PaperSize == PaperSizes.Large ? PrintTypes.Normal : PrintTypes.Thermal, FinanceTypes.Pay).ShowDialog();
        }

        protected override void btnPrintRoll_Click(object sender, EventArgs e)
        {
            // Always prints the Thermal receipt layout, whatever the paper size setting.
            if (btnPrintRoll.Enabled)
                new FinancialPrintForm(((Pay)listView1.SelectedObjects[0]).ID, PrintTypes.Thermal, FinanceTypes.Pay).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ToolStripButton NewButton(string text, Image image, EventHandler click, bool enabled)
        {
            // Each toolbar button shows its image above its text.
            return new ToolStripButton(text, image, click) { Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        /// <summary>
        /// The columns go into AllColumns first, and the whole set is then added to Columns so
        /// every column is shown. Each AspectName is the name of the Pay property shown in that
        /// column.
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
            comboPerson = new EasyCompletionToolStripComboBox { Name = "comboPerson", Size = new Size(180, 25), MatchingMethod = StringMatchingMethod.UseRegexs };
            comboBank = new EasyCompletionToolStripComboBox { Name = "comboBank", Size = new Size(150, 25), MatchingMethod = StringMatchingMethod.UseRegexs };
            toolStrip2 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStrip2.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("شخص"), comboPerson, new ToolStripLabel("صندوق / بانک"), comboBank });
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(toolStrip1);
            listView1.AllColumns.AddRange(new[] {
                new OLVColumn { AspectName = "ID", Text = "کد", Width = 60 },
                new OLVColumn { AspectName = "PersonInfo", Text = "شخص", Width = 170 },
                new OLVColumn { AspectName = "Date", Text = "تاریخ", Width = 100 },
                new OLVColumn { AspectName = "Price", Text = "مبلغ", Width = 120 },
                new OLVColumn { AspectName = "BankInfo", Text = "صندوق / بانک", Width = 130 },
                new OLVColumn { AspectName = "Desc", Text = "شرح", Width = 240 } });
            listView1.Columns.AddRange(listView1.AllColumns.ToArray());
            ActivateEnable = true;
            DisplayDate = true;
            ClientSize = new Size(925, 450);
            Name = "PgNavPay";
            Text = "پرداخت ها";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
    }
}
