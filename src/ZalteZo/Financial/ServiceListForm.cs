/*
 * Shows services in a filterable list view on top of the ListForm base. FillFilters loads the
 * service types, person groups, persons and banks into the toolbar combo boxes and keeps each list
 * in a field. FillMethod builds a SearchFilter from the current selections and date range, shows
 * the matching services, and writes their count and price total to the status bar. The add, group
 * add, edit, copy and delete handlers open a dialog or run a deletion, then call FillMethod again
 * when it succeeds. FillFilters has to run before FillMethod, because FillMethod indexes the lists
 * it fills.
 */
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tools;

namespace ZalteZo.Financial
{
    public class ServiceListForm : ListForm
    {
        /// <summary>
        /// Each list is parallel to its combo box, since selections are read as
        /// List[combo.SelectedIndex]. A list must be reloaded together with its combo, or the index
        /// picks the wrong entity.
        /// </summary>
        List<Service> Services;
        List<ServiceType> ServiceTypes;
        List<PersonGroup> PersonGroups;
        List<Person> Persons;
        List<Bank> Banks;

        public ServiceListForm()
        {
            InitializeComponent();

            var typedListView = new TypedObjectListView<Service>(listView1);
            typedListView.GenerateAspectGetters();
            Init(this);
        }

        #region Filters
        protected override void FillFilters()
        {
            ServiceTypes = ServiceType.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(ServiceTypes, ref cbServiceType);
            PersonGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(PersonGroups, ref cbPersonGroup);
            // With no group chosen (SelectedIndex -1), the group argument is null.
            Persons = Person.GetList(cbPersonGroup.SelectedIndex >= 0 ? PersonGroups[cbPersonGroup.SelectedIndex].ID : (int?)null, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cbPerson, Persons);
            Banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(Banks, ref cbBank);
        }
        private void cbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This replaces the list that cbPerson is indexed against, so both are refilled
            // together.
            Persons = Person.GetList(cbPersonGroup.SelectedIndex >= 0 ? PersonGroups[cbPersonGroup.SelectedIndex].ID : (int?)null, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cbPerson, Persons);
        }
        #endregion
        protected override void FillMethod()
        {
            // A filter ID is null when its combo has no selection. For example, choosing only a
            // bank sets BankID and leaves the other three IDs null.
            var f = new SearchFilter
            {
                ServiceTypeID = cbServiceType.SelectedIndex >= 0 ? ServiceTypes[cbServiceType.SelectedIndex].ID : (int?)null,
                PersonID = cbPerson.SelectedIndex >= 0 ? Persons[cbPerson.SelectedIndex].ID : (int?)null,
                BankID = cbBank.SelectedIndex >= 0 ? Banks[cbBank.SelectedIndex].ID : (int?)null,
                PersonGroupID = cbPersonGroup.SelectedIndex >= 0 ? PersonGroups[cbPersonGroup.SelectedIndex].ID : (int?)null,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            };
            Services = Service.GetList(f);
            listView1.SetObjects(Services);
            // Sums Price over the loaded services. An empty result shows a count of 0 and a sum of
            // 0.
            var P = Services.Sum(x => x.Price);
            statusCount.Text = ((double)Services.Count).ToNumberString();
            statusSum.Text = "مجموع : " + P.ToNumberString(true) + " " + CurrencyLabel.Currency;

            // Clears the selection so that no row picked before the reload stays selected.
            listView1.DeselectAll();
        }
        /// <summary>
        /// Copy, edit, delete and SMS all act on a selected service, so they share one enabled
        /// state. Add and group add are left unchanged here.
        /// </summary>
        protected override void ControlsEnable(bool en)
        {
            btnCopy.Enabled = btnEdit.Enabled = btnDelete.Enabled = btnSMS.Enabled = en;
        }

        #region Add

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The list is reloaded only when the dialog returns OK, here and in the other dialog
            // handlers.
            var frm = new ServiceAddForm(0);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            // Group add follows the Add button's enabled state, not its own.
            if (!btnAdd.Enabled)
                return;
            var frm = new ServiceGroupAddForm();
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled)
                return;
            // When several rows are selected, only the first is edited.
            var ID = ((Service)listView1.SelectedObjects[0]).ID;
            var frm = new ServiceAddForm(ID);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }
        /// <summary>
        /// Returns an empty string for every ID. It is passed to ConfirmAndProcessEntities as the
        /// message builder.
        /// </summary>
        string DeleteMessage(int ID)
        {
            return "";
        }
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled)
                return;
            // Hands over every selected service with Service.Delete as the action. The list
            // reloads only when the call returns true.
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, DeleteMessage, x => Service.Delete(x)))
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled)
                return;
            // Passes the selected Service object itself, where edit passes only its ID.
            var frm = new ServiceAddForm((Service)listView1.SelectedObjects[0]);
            if (frm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            if (!btnSMS.Enabled)
                return;
            var ID = ((Service)listView1.SelectedObjects[0]).ID;
            Service.SendSMS(ID, false);
        }
        #endregion

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling goes to the base CheckKeyDown. InitializeComponent wires this handler
            // to the form's KeyDown, not to the list view's.
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// tb2 holds the action buttons and tb1 the filters. Edit, delete, copy and SMS start
        /// disabled, and olvColumn11 (bank) is placed second in the column order.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceListForm));
            this.tb2 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnGroupAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSMS = new System.Windows.Forms.ToolStripButton();
            this.tb1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbPersonGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cbPerson = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cbBank = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.cbServiceType = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.olvColumn1 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn2 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn3 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn4 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn5 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn6 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn7 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn8 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn9 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn10 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn11 = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.tb2.SuspendLayout();
            this.tb1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.tb1);
            this.panel1.Controls.Add(this.tb2);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(965, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.AddRange(new ValdaLor.Controls.OLVColumn[] {
            this.olvColumn1,
            this.olvColumn11,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7,
            this.olvColumn8,
            this.olvColumn9,
            this.olvColumn10});
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn11,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7,
            this.olvColumn8,
            this.olvColumn9,
            this.olvColumn10});
            this.listView1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.listView1.Size = new System.Drawing.Size(965, 238);
            // 
            // tb2
            // 
            this.tb2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tb2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnGroupAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnCopy,
            this.toolStripSeparator1,
            this.btnSMS});
            this.tb2.Location = new System.Drawing.Point(0, 0);
            this.tb2.Name = "tb2";
            this.tb2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tb2.Size = new System.Drawing.Size(965, 69);
            this.tb2.TabIndex = 0;
            this.tb2.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::ZalteZo.Properties.Resources.ServicesAdd_48;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(52, 66);
            this.btnAdd.Text = "تعريف";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "تعريف جديد";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnGroupAdd
            // 
            this.btnGroupAdd.Image = global::ZalteZo.Properties.Resources.ServicesAdd_48;
            this.btnGroupAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnGroupAdd.Name = "btnGroupAdd";
            this.btnGroupAdd.Size = new System.Drawing.Size(108, 66);
            this.btnGroupAdd.Text = "تعریف گروهی";
            this.btnGroupAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGroupAdd.ToolTipText = "تعریف گروهی";
            this.btnGroupAdd.Click += new System.EventHandler(this.btnGroupAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::ZalteZo.Properties.Resources.ServicesEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(52, 66);
            this.btnEdit.Text = "ویرایش";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "ویرایش";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::ZalteZo.Properties.Resources.ServicesDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = "حذف";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "حذف";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = global::ZalteZo.Properties.Resources.ServiceCopy_48;
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 66);
            this.btnCopy.Text = "اضافه کردن";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopy.ToolTipText = "اضافه کردن";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // btnSMS
            // 
            this.btnSMS.Enabled = false;
            this.btnSMS.Image = global::ZalteZo.Properties.Resources.ServiceSMS_48;
            this.btnSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSMS.Name = "btnSMS";
            this.btnSMS.Size = new System.Drawing.Size(75, 66);
            this.btnSMS.Text = "ارسال پیامک";
            this.btnSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSMS.ToolTipText = "ارسال پیامک";
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // tb1
            // 
            this.tb1.CanOverflow = false;
            this.tb1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tb1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbPersonGroup,
            this.toolStripLabel2,
            this.cbPerson,
            this.toolStripLabel3,
            this.cbBank,
            this.toolStripLabel4,
            this.cbServiceType});
            this.tb1.Location = new System.Drawing.Point(0, 69);
            this.tb1.Name = "tb1";
            this.tb1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tb1.Size = new System.Drawing.Size(965, 25);
            this.tb1.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(71, 22);
            this.toolStripLabel1.Text = "گـــــروه:";
            // 
            // cbPersonGroup
            // 
            this.cbPersonGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPersonGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cbPersonGroup.HighlightMatches = false;
            this.cbPersonGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cbPersonGroup.Name = "cbPersonGroup";
            this.cbPersonGroup.Size = new System.Drawing.Size(170, 25);
            this.cbPersonGroup.SelectedIndexChanged += new System.EventHandler(this.cbPersonGroup_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(63, 22);
            this.toolStripLabel2.Text = "اشـــــخاص:";
            // 
            // cbPerson
            // 
            this.cbPerson.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cbPerson.Name = "cbPerson";
            this.cbPerson.Size = new System.Drawing.Size(150, 22);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel3.Text = "بانک        :";
            // 
            // cbBank
            // 
            this.cbBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBank.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBank.HighlightMatches = false;
            this.cbBank.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cbBank.Name = "cbBank";
            this.cbBank.Size = new System.Drawing.Size(150, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(65, 22);
            this.toolStripLabel4.Text = "نوع سرویس:";
            // 
            // cbServiceType
            // 
            this.cbServiceType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbServiceType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbServiceType.HighlightMatches = false;
            this.cbServiceType.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cbServiceType.Name = "cbServiceType";
            this.cbServiceType.Size = new System.Drawing.Size(150, 25);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "ID";
            this.olvColumn1.Text = "کد";
            this.olvColumn1.Width = 40;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "PersonInfo";
            this.olvColumn2.Text = "نام و نام خانوادگی";
            this.olvColumn2.Width = 120;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "PersonCode";
            this.olvColumn3.Text = "کد شخص";
            this.olvColumn3.Width = 70;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "ServiceTypeInfo";
            this.olvColumn4.Text = "نوع دوره";
            this.olvColumn4.Width = 120;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Date";
            this.olvColumn5.Text = "تاریخ شروع";
            this.olvColumn5.Width = 80;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "Price";
            this.olvColumn6.Tag = "DD";
            this.olvColumn6.Text = "مبلغ";
            this.olvColumn6.Width = 100;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "Discount";
            this.olvColumn7.Text = "مبلغ تخفیف";
            this.olvColumn7.Width = 80;
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = "ImposedPrice";
            this.olvColumn8.Tag = "DD";
            this.olvColumn8.Text = "ق.پ.ر";
            this.olvColumn8.Width = 70;
            // 
            // olvColumn9
            // 
            this.olvColumn9.AspectName = "FormatedPayments";
            this.olvColumn9.Text = "پرداختی";
            this.olvColumn9.Width = 90;
            // 
            // olvColumn10
            // 
            this.olvColumn10.AspectName = "CategoryName";
            this.olvColumn10.Text = "نام دوره";
            this.olvColumn10.Width = 240;
            // 
            // olvColumn11
            // 
            this.olvColumn11.AspectName = "BankInfo";
            this.olvColumn11.Text = "بانک";
            this.olvColumn11.Width = 100;
            // 
            // ServiceListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ServiceListForm";
            this.Text = "لیست خدمات ارائه شده به اشخاص";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.tb2.ResumeLayout(false);
            this.tb2.PerformLayout();
            this.tb1.ResumeLayout(false);
            this.tb1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        IContainer components;
        ToolStrip tb2;
        ToolStripButton btnAdd;
        ToolStrip tb1;
        ToolStripLabel toolStripLabel1;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton btnGroupAdd;
        ToolStripButton btnEdit;
        ToolStripButton btnDelete;
        OLVColumn olvColumn1;
        OLVColumn olvColumn2;
        OLVColumn olvColumn3;
        OLVColumn olvColumn4;
        OLVColumn olvColumn5;
        OLVColumn olvColumn6;
        OLVColumn olvColumn7;
        OLVColumn olvColumn8;
        OLVColumn olvColumn9;
        ToolStripLabel toolStripLabel2;
        ValdaLor.Controls.EasyCompletionToolStripComboBox cbPersonGroup;
        ToolStripLabel toolStripLabel3;
        ValdaLor.Controls.EasyCompletionToolStripComboBox cbBank;
        ToolStripLabel toolStripLabel4;
        ValdaLor.Controls.EasyCompletionToolStripComboBox cbServiceType;
        OLVColumn olvColumn10;
        ValdaLor.Controls.EasyMultiColumnToolStripComboBox cbPerson;
        ToolStripButton btnCopy;
        OLVColumn olvColumn11;
        ToolStripButton btnSMS;
    }
}
