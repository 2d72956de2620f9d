/*
 * Shows costs in a filterable list and lets the user add, edit, copy, delete and print them by
 * overriding hooks of the ListForm base class. FillFilters loads the cost types and banks into the
 * two filter combo boxes and keeps the same lists in fields. FillMethod then maps each combo box's
 * selected index back into those lists to build the query with the date range, and refreshes the
 * list and the count and sum labels. Every action that changes data reopens a dialog and refills
 * the list only when the dialog returns OK.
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
using Formatting;
using Tools;

namespace ZalteZo.Financial
{
    public class CostListForm : ListForm
    {
        /// <summary>
        /// Holds the rows now shown; FillMethod replaces it on each refresh.
        /// </summary>
        List<Cost> costs;
        /// <summary>
        /// Kept so a combo box index can be mapped back to an entity ID in FillMethod.
        /// </summary>
        List<CostType> costTypes;
        List<Bank> banks;

        private IContainer components;
        private ToolStrip toolStrip2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnPrintRoll;
        private ToolStripButton btnPrint;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private OLVColumn olvColumn5;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn7;
        private ToolStripLabel lblCostType;
        private EasyCompletionToolStripComboBox comboCostType;
        private ToolStripLabel lblBank;
        private EasyCompletionToolStripComboBox comboBank;
        private ToolStripButton btnCopy;

        public CostListForm()
        {
            // init formitem
            InitializeComponent();

            // Must run after InitializeComponent, since the aspect getters are built from the
            // AspectName of the columns created there.
            TypedObjectListView<Cost> tlist = new TypedObjectListView<Cost>(listView1);
            tlist.GenerateAspectGetters();

            Init(this);
        }

        protected override void FillFilters()
        {
            costTypes = CostType.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(costTypes, ref comboCostType);

            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref comboBank);
        }

        protected override void FillMethod()
        {
            // A negative index means nothing is selected, so this filter becomes null; otherwise
            // the index is used directly in costTypes, which relies on the combo box items being
            // in the same order as the list passed to the fill helper.
            int? costTypeId = comboCostType.SelectedIndex < 0 ? (int?)null : costTypes[comboCostType.SelectedIndex].ID;
            int? bankId = comboBank.SelectedIndex < 0 ? (int?)null : banks[comboBank.SelectedIndex].ID;
            costs = Cost.GetList(faDateFrom.Value, faDateTo.Value, costTypeId, bankId);
            listView1.SetObjects(costs);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(costs.Count.ToString());
            // Totals the filtered rows only; for example prices 1500 and 2500 give 4000.
            var sum = costs.Sum(x => x.Price);
            statusSum.Text = "sum" + Utils.ToNumberString(sum, true) + " " + CurrencyLabel.Currency;

            // Clearing the selection after a reload means no stale row stays selected for the
            // buttons that read SelectedObjects[0].
            listView1.DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // Edit, copy and print read SelectedObjects[0], so en should be true only while at
            // least one row is selected.
            btnPrint.Enabled = btnPrintRoll.Enabled = btnDelete.Enabled = btnEdit.Enabled = btnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The early return keeps the action from running while the button is disabled.
            if (!btnAdd.Enabled)
                return;

            // An ID of 0 is passed for a new cost, while btnEdit_Click passes the selected row's
            // ID.
            CostAddForm frm = new CostAddForm(0);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled)
                return;

            int id = ((Cost)listView1.SelectedObjects[0]).ID;
            CostAddForm frm = new CostAddForm(id);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string Delete_(int a) { return ""; }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled)
                return;

            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, Delete_, Cost.Delete))
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled)
                return;

            // Passes the whole selected Cost instead of an ID, so the dialog starts from that
            // cost's values.
            CostAddForm frm = new CostAddForm((Cost)listView1.SelectedObjects[0]);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            if (btnPrint.Enabled)
            {
                int id = ((Cost)listView1.SelectedObjects[0]).ID;
                // A Large paper size prints the Normal layout; any other size falls back to
                // Thermal, which btnPrintRoll_Click always uses.
                FinancialPrintForm printFrm = new FinancialPrintForm(id, Utils.DisplayData.PaperSize == PaperSizes.Large ? PrintTypes.Normal : PrintTypes.Thermal, FinanceTypes.Cost);
                printFrm.ShowDialog();
            }
        }

        protected override void btnPrintRoll_Click(object sender, EventArgs e)
        {
            if (btnPrintRoll.Enabled)
            {
                int id = ((Cost)listView1.SelectedObjects[0]).ID;
                FinancialPrintForm printFrm = new FinancialPrintForm(id, PrintTypes.Thermal, FinanceTypes.Cost);
                printFrm.ShowDialog();
            }
        }

        private void CostListForm_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CostListForm));
            toolStrip1 = new ToolStrip();
            btnAdd = new ToolStripButton();
            btnEdit = new ToolStripButton();
            btnDelete = new ToolStripButton();
            btnCopy = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnPrint = new ToolStripButton();
            btnPrintRoll = new ToolStripButton();
            toolStrip2 = new ToolStrip();
            lblCostType = new ToolStripLabel();
            comboCostType = new EasyCompletionToolStripComboBox();
            lblBank = new ToolStripLabel();
            comboBank = new EasyCompletionToolStripComboBox();
            olvColumn1 = new OLVColumn();
            olvColumn2 = new OLVColumn();
            olvColumn3 = new OLVColumn();
            olvColumn4 = new OLVColumn();
            olvColumn5 = new OLVColumn();
            olvColumn6 = new OLVColumn();
            olvColumn7 = new OLVColumn();
            panel1.SuspendLayout();
            ((ISupportInitialize)listView1).BeginInit();
            toolStrip1.SuspendLayout();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(toolStrip1);
            panel1.Location = new Point(5, 0);
            panel1.Margin = new Padding(4, 5, 4, 5);
            panel1.Size = new Size(920, 94);
            // 
            // panel2
            // 
            panel2.Size = new Size(5, 379);
            // 
            // listView1
            // 
            listView1.AllColumns.Add(olvColumn1);
            listView1.AllColumns.Add(olvColumn2);
            listView1.AllColumns.Add(olvColumn3);
            listView1.AllColumns.Add(olvColumn4);
            listView1.AllColumns.Add(olvColumn5);
            listView1.AllColumns.Add(olvColumn6);
            listView1.AllColumns.Add(olvColumn7);
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3, olvColumn4, olvColumn5, olvColumn6, olvColumn7 });
            listView1.Margin = new Padding(4, 5, 4, 5);
            listView1.Size = new Size(920, 238);
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip1.ImageScalingSize = new Size(24, 24);
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, toolStripSeparator1, btnPrint, btnPrintRoll });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new Padding(0, 0, 2, 0);
            toolStrip1.Size = new Size(920, 69);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            btnAdd.Image = Properties.Resources.CostAdd_48;
            btnAdd.ImageScaling = ToolStripItemImageScaling.None;
            btnAdd.ImageTransparentColor = Color.Magenta;
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(52, 66);
            btnAdd.Text = "Add";
            btnAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAdd.ToolTipText = "Add";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnEdit
            // 
            btnEdit.Enabled = false;
            btnEdit.Image = Properties.Resources.CostEdit_48;
            btnEdit.ImageScaling = ToolStripItemImageScaling.None;
            btnEdit.ImageTransparentColor = Color.Magenta;
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(52, 66);
            btnEdit.Text = "Edit";
            btnEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            btnEdit.ToolTipText = "Edit";
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // btnDelete
            // 
            btnDelete.Enabled = false;
            btnDelete.Image = Properties.Resources.CostDelete_48;
            btnDelete.ImageScaling = ToolStripItemImageScaling.None;
            btnDelete.ImageTransparentColor = Color.Magenta;
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(52, 66);
            btnDelete.Text = "Delete";
            btnDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            btnDelete.ToolTipText = "Delete";
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // btnCopy
            // 
            btnCopy.Enabled = false;
            btnCopy.Image = Properties.Resources.CostCopy_48;
            btnCopy.ImageScaling = ToolStripItemImageScaling.None;
            btnCopy.ImageTransparentColor = Color.Magenta;
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new Size(52, 66);
            btnCopy.Text = "Copy";
            btnCopy.TextImageRelation = TextImageRelation.ImageAboveText;
            btnCopy.ToolTipText = "Copy";
            btnCopy.Click += new EventHandler(btnCopy_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Margin = new Padding(5, 0, 5, 0);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 69);
            // 
            // btnPrint
            // 
            btnPrint.Enabled = false;
            btnPrint.Image = Properties.Resources.CostPrint_48;
            btnPrint.ImageScaling = ToolStripItemImageScaling.None;
            btnPrint.ImageTransparentColor = Color.Magenta;
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(52, 66);
            btnPrint.Text = "Print";
            btnPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPrint.ToolTipText = "Print";
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // btnPrintRoll
            // 
            btnPrintRoll.Enabled = false;
            btnPrintRoll.Image = Properties.Resources.CostFishPrint_48;
            btnPrintRoll.ImageScaling = ToolStripItemImageScaling.None;
            btnPrintRoll.ImageTransparentColor = Color.Magenta;
            btnPrintRoll.Name = "btnPrintRoll";
            btnPrintRoll.Size = new Size(72, 66);
            btnPrintRoll.Text = "Print receipt";
            btnPrintRoll.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPrintRoll.ToolTipText = "Print receipt";
            btnPrintRoll.Click += new EventHandler(btnPrintRoll_Click);
            // 
            // toolStrip2
            // 
            toolStrip2.CanOverflow = false;
            toolStrip2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip2.ImageScalingSize = new Size(24, 24);
            toolStrip2.Items.AddRange(new ToolStripItem[] { lblCostType, comboCostType, lblBank, comboBank });
            toolStrip2.Location = new Point(0, 69);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Padding = new Padding(0, 0, 2, 0);
            toolStrip2.Size = new Size(920, 25);
            toolStrip2.TabIndex = 0;
            // 
            // lblCostType
            // 
            lblCostType.Font = new Font("Tahoma", 9F);
            lblCostType.Name = "lblCostType";
            lblCostType.Size = new Size(57, 22);
            lblCostType.Text = "Cost type";
            // 
            // comboCostType
            // 
            comboCostType.FlatStyle = FlatStyle.Standard;
            comboCostType.Font = new Font("Tahoma", 9F);
            comboCostType.HighlightMatches = false;
            comboCostType.MatchingMethod = StringMatchingMethod.UseRegexs;
            comboCostType.Name = "comboCostType";
            comboCostType.Size = new Size(150, 25);
            // 
            // lblBank
            // 
            lblBank.Font = new Font("Tahoma", 9F);
            lblBank.Name = "lblBank";
            lblBank.Size = new Size(64, 22);
            lblBank.Text = "Bank";
            // 
            // comboBank
            // 
            comboBank.FlatStyle = FlatStyle.Standard;
            comboBank.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBank.HighlightMatches = false;
            comboBank.MatchingMethod = StringMatchingMethod.UseRegexs;
            comboBank.Name = "comboBank";
            comboBank.Size = new Size(150, 25);
            // 
            // olvColumn1
            // 
            olvColumn1.AspectName = "ID";
            olvColumn1.Tag = "";
            olvColumn1.Text = "ID";
            olvColumn1.Width = 80;
            // 
            // olvColumn2
            // 
            olvColumn2.AspectName = "CostTypeInfo";
            olvColumn2.Text = "Cost type";
            olvColumn2.Width = 132;
            // 
            // olvColumn3
            // 
            olvColumn3.AspectName = "BankInfo";
            olvColumn3.Text = "Bank";
            olvColumn3.Width = 113;
            // 
            // olvColumn4
            // 
            olvColumn4.AspectName = "Price";
            olvColumn4.Tag = "price";
            olvColumn4.Text = "Price";
            olvColumn4.Width = 118;
            // 
            // olvColumn5
            // 
            olvColumn5.AspectName = "Date";
            olvColumn5.Tag = "date";
            olvColumn5.Text = "Date";
            olvColumn5.Width = 100;
            // 
            // olvColumn6
            // 
            olvColumn6.AspectName = "Time";
            olvColumn6.Text = "Time";
            olvColumn6.Width = 100;
            // 
            // olvColumn7
            // 
            olvColumn7.AspectName = "Desc";
            olvColumn7.Text = "Description";
            olvColumn7.Width = 240;
            // 
            // CostListForm
            // 
            ActivateEnable = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(925, 379);
            DisplayDate = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            Name = "CostListForm";
            Text = "Costs";
            KeyDown += new KeyEventHandler(CostListForm_KeyDown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)listView1).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
