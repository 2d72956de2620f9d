/*
 * Lists debtor records, filtered by person group, person and date range, and shows the row count
 * and the total amount in the status bar. It overrides the ListForm hooks FillFilters, FillMethod
 * and ControlsEnable along with the button handlers, and passes itself to Init. Changing the group
 * refills the person combo. FillMethod reads both combos and the date boxes to query
 * Debtor.GetList. Add, edit and copy open DebtorAddForm and refill the list only when the dialog
 * returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;

namespace ZalteZo.Evidence
{
    /// <summary>
    /// لیست اسناد بدهکار اشخاص با صافی گروه، شخص و تاریخ؛ جمع مبلغ در نوار وضعیت
    /// </summary>
    public class DebtorListForm : ListForm
    {
        /// <summary>
        /// Holds the rows last loaded by FillMethod.
        /// </summary>
        List<Debtor> debtors;
        /// <summary>
        /// Kept in the same order as cbPersonGroup, so a SelectedIndex in the combo indexes this
        /// list.
        /// </summary>
        List<PersonGroup> personGroups;
        /// <summary>
        /// Refilled each time the group changes. It is kept in the same order as cbPerson, so
        /// cbPerson.SelectedIndex indexes it.
        /// </summary>
        List<Person> persons;

        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDelete;
        private ToolStripButton btnCopy;
        private ToolStripButton btnExcel;
        private EasyCompletionToolStripComboBox cbPersonGroup;
        private EasyMultiColumnToolStripComboBox cbPerson;

        public DebtorListForm()
        {
            InitializeComponent();

            // The getters are built from the AspectName of the columns added in
            // InitializeComponent, so this must run after that call.
            TypedObjectListView<Debtor> tlist = new TypedObjectListView<Debtor>(listView1);
            tlist.GenerateAspectGetters();

            Init(this);
        }

        protected override void FillFilters()
        {
            personGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(personGroups, ref cbPersonGroup);
            // Called directly to fill the person combo for the current group selection. The
            // handler does not use its arguments.
            cbPersonGroup_SelectedIndexChanged(null, null);
        }

        private void cbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no group selected (index -1), null is passed, so the person list is not limited
            // to one group.
            persons = Person.GetList(cbPersonGroup.SelectedIndex >= 0 ? personGroups[cbPersonGroup.SelectedIndex].ID : (int?)null, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cbPerson, persons);
        }

        protected override void FillMethod()
        {
            // Each unselected combo becomes a null filter. For example, if the second group is
            // selected and no person is, PersonGroupID is personGroups[1].ID and PersonID is null.
            debtors = Debtor.GetList(new SearchFilter
            {
                PersonGroupID = cbPersonGroup.SelectedIndex >= 0 ? personGroups[cbPersonGroup.SelectedIndex].ID : (int?)null,
                PersonID = cbPerson.SelectedIndex >= 0 ? persons[cbPerson.SelectedIndex].ID : (int?)null,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            });
            listView1.SetObjects(debtors);
            // The count is cast to double to use the ToNumberString formatter.
            statusCount.Text = ((double)debtors.Count).ToNumberString();
            // Adds up Price over every loaded row; an empty list gives 0.
            statusSum.Text = "مجموع : " + debtors.Sum(x => x.Price).ToNumberString(true) + " " + CurrencyLabel.Currency;
            // Clears the selection after the rows are replaced.
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // Only the buttons that act on a selected row follow en. Add and Excel import stay as
            // they are.
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new DebtorAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Returns early when the button is disabled, because the next line reads
            // SelectedObjects[0] and needs a selected row.
            if (!btnEdit.Enabled)
                return;
            // When several rows are selected, only the first one is opened.
            if (new DebtorAddForm(((Debtor)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled)
                return;
            // The copy constructor of DebtorAddForm is given the selected debtor.
            if (new DebtorAddForm((Debtor)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled)
                return;
            // The message callback returns an empty string for every item. Debtor.Delete is the
            // action, and the list is refilled only when the helper returns true.
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, x => "", Debtor.Delete))
                FillMethod();
        }

        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            // The list is refilled after the import whatever the import did.
            Debtor.ImportExcel();
            FillMethod();
        }

        private void DebtorListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes key presses to the ListForm key handling.
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private static ToolStripButton NewButton(string text, Image image, bool enabled, EventHandler click)
        {
            // Each toolbar button shows its image above its text and uses its text as the tooltip.
            return new ToolStripButton(text, image, click) { Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText, ToolTipText = text };
        }

        /// <summary>
        /// Each column's AspectName is the name of the Debtor property shown in it. The constructor
        /// builds typed getters from these names.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnAdd = NewButton("جدید", Properties.Resources.FolderAdd_48, true, btnAdd_Click);
            btnEdit = NewButton("ویرایش", Properties.Resources.FolderEdit_48, false, btnEdit_Click);
            btnDelete = NewButton("حذف", Properties.Resources.FolderDelete_48, false, btnDelete_Click);
            btnCopy = NewButton("کپی", Properties.Resources.FolderCopy_48, false, btnCopy_Click);
            btnExcel = NewButton("ورود از اکسل", Properties.Resources.PersonExcel_48, true, btnExcel_Click);
            toolStrip1 = new ToolStrip { Font = new Font("Tahoma", 9F), ImageScalingSize = new Size(24, 24), Name = "toolStrip1" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, new ToolStripSeparator(), btnExcel });
            cbPersonGroup = new EasyCompletionToolStripComboBox { FlatStyle = FlatStyle.Flat, Font = new Font("Tahoma", 9F), MatchingMethod = StringMatchingMethod.UseRegexs, Name = "cbPersonGroup", Size = new Size(150, 25) };
            cbPersonGroup.SelectedIndexChanged += new EventHandler(cbPersonGroup_SelectedIndexChanged);
            cbPerson = new EasyMultiColumnToolStripComboBox { Font = new Font("Tahoma", 9F), Name = "cbPerson", Size = new Size(200, 22) };
            toolStrip2 = new ToolStrip { CanOverflow = false, Font = new Font("Tahoma", 9F), Name = "toolStrip2" };
            toolStrip2.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("گروه:"), cbPersonGroup, new ToolStripLabel("شخص:"), cbPerson });
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(toolStrip1);
            ((ISupportInitialize)listView1).BeginInit();
            foreach (var c in new[] { new OLVColumn { AspectName = "ID", Text = "ردیف", Width = 60 }, new OLVColumn { AspectName = "PersonInfo", Text = "نام شخص", Width = 200 },
                new OLVColumn { AspectName = "PersonGroupInfo", Text = "گروه", Width = 110 }, new OLVColumn { AspectName = "Date", Text = "تاریخ", Width = 90 },
                new OLVColumn { AspectName = "Price", Text = "مبلغ", Width = 120 }, new OLVColumn { AspectName = "Desc", Text = "شرح", Width = 260 } })
            {
                listView1.AllColumns.Add(c);
                listView1.Columns.Add(c);
            }
            ((ISupportInitialize)listView1).EndInit();
            ActivateEnable = true;
            DisplayDate = true;
            ClientSize = new Size(925, 420);
            Name = "DebtorListForm";
            Text = "بدهکاران";
            KeyDown += new KeyEventHandler(DebtorListForm_KeyDown);
        }
    }
}
