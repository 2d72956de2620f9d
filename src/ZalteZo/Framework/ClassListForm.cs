/*
 * Loads classes, optionally filtered by sport, into an object list view and runs toolbar actions
 * on the selected class: add, edit, copy, delete, toggle status, print members, add members or
 * sessions, group SMS and certificates. The base list form's FillFilters fills the sport combo,
 * and FillMethod reloads the rows. Each dialog that closes with OK calls FillMethod again so the
 * rows stay current. ControlsEnable turns the selection-dependent buttons on or off, and
 * Ctrl+letter shortcuts reach the same handlers after checking the matching button's Enabled flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Controls;
using Launcher;
using Tools;

namespace ZalteZo.Framework
{
    public partial class ClassListForm : ValdaLor.Forms.ListForm
    {
        /// <summary>
        /// listClass holds the rows from the last FillMethod. sportList is indexed by the combo's
        /// SelectedIndex, so it relies on the combo items being in this list's order.
        /// </summary>
        private List<Class> listClass = null;
        private List<Sport> sportList = null;

        public ClassListForm()
        {
            InitializeComponent();

            // Getters are generated from each column's AspectName. The next two lines then replace
            // them for the type column (text from Class.GetTypeText) and the capacity column,
            // where a MaxCapacity of 0 shows as "∞" and 25 shows as "25".
            var lv = new TypedObjectListView<Class>(listView1);
            lv.GenerateAspectGetters(); // this generates the delegates
            lv.GetColumn(columnTypeText.Index).AspectGetter = delegate(Class c) { return Class.GetTypeText(c.ClassType); };
            lv.GetColumn(columnMaxCapacityText.Index).AspectGetter = delegate(Class c) { return c.MaxCapacity == 0 ? "∞" : c.MaxCapacity.ToString(); };
            
            Init(this);
        }

        protected override void FillFilters()
        {
            sportList = Sport.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(sportList, ref toolStripComboBoxSport);
        }

        protected override void FillMethod()
        {
            // SelectedIndex -1 (no sport chosen) passes null to Class.GetList. Index 2 passes
            // sportList[2].ID.
            var sportID = toolStripComboBoxSport.SelectedIndex >= 0 ? sportList[toolStripComboBoxSport.SelectedIndex].ID : (int?)null;
            listClass = Class.GetList(sportID, null);
            listView1.SetObjects(listClass);

            statusCount.Text = ValdaLor.Code.Utils.ToNumberString(listClass.Count);

            // Clearing the selection after a reload makes the row actions start with no class
            // selected.
            listView1.DeselectAll();
        }


        protected override void ControlsEnable(bool en)
        {
            // Every selection-dependent button takes the same flag. When enabled, a class with
            // ClassType 3 then has adding members and group registration switched off again.
            TSDisable.Enabled = TSUpdate.Enabled = TSDelete.Enabled = TSCopy.Enabled = TSPrint.Enabled =
                TSViewPersonsClass.Enabled = TSAddFormings.Enabled = TSSendGroupSMS.Enabled = TSAddMembersClasse.Enabled = TSAddToGroup.Enabled = en;
            if (en)
            {
                var c = ((Class)listView1.SelectedObjects[0]);
                if (c.ClassType == 3)
                    TSAddToGroup.Enabled = TSAddMembersClasse.Enabled = false;
            }
        }

        /// <summary>
        /// Two steps: the type dialog exposes the chosen add form through its static AddForm. That
        /// form is shown only if the type dialog returns OK and AddForm is not null, and the list
        /// reloads only if the add form also returns OK.
        /// </summary>
        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            Form addForm = null;
            var selectClass = new ClassSelectTypeAcademyForm();
            if (selectClass.ShowDialog() == DialogResult.OK)
            {
                addForm = ClassSelectTypeAcademyForm.AddForm;
            }

            if (addForm != null)
                if (addForm.ShowDialog() == DialogResult.OK)
                    FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // The early return makes calls made while the edit button is disabled do nothing,
            // because the next line reads the first selected object.
            if (!TSUpdate.Enabled) return;
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            // Passing the ID opens the class for editing. btnCopy_Click passes the Class object
            // instead.
            var myForm = new ClassAddForm(classID);
            if (myForm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!TSDelete.Enabled) return;
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            // Only Yes proceeds. No and Cancel both leave the class untouched.
            if (MessageBoxFa.Show("آیا از حذف رکورد جاری، مطمئن هستید؟", "مدیریتی",
                                          MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                // BuildBackupPath is called with the DeleteClass kind before Class.DeleteCascade
                // runs.
                DataAccess.BuildBackupPath(DataAccess.BackupKind.DeleteClass);
                Class.DeleteCascade(classID);

                FillMethod();
            }
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!TSCopy.Enabled) return;
            var myForm = new ClassAddForm((Class)listView1.SelectedObjects[0]);
            if (myForm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        /// <summary>
        /// This handler is wired to the status toggle button and Ctrl+Y, not to a double-click. It
        /// flips the class status, reloads, then clears the selected indices.
        /// </summary>
        void listViewReceipt_DoubleClick(object sender, EventArgs e)
        {
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            Class.ChangeStatus(classID);

            FillMethod();
            listView1.SelectedIndices.Clear();
        }

        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            var member = PersonClass.GetList(classID);
            // With no members the user is told to add people first, and no print form opens.
            if (member.Count == 0)
            {
                MessageBoxFa.Show("اعضای کلاس جاری در دسترس بنظر نمی رسند. لطفاً ابتدا افراد را به کلاس جاری اضافه نمایید.",
                    "اعضای کلاس", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            var fPrint = new ClassMembersPrintForm(member, ValdaLor.Code.PrintTypes.A4);
            fPrint.ShowDialog();
        }

        private void TSPersonClass_Click(object sender, EventArgs e)
        {
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            // Opens as a non-modal MDI child, so nothing here reloads the list afterwards.
            var form = new ZalteZo.PersonManage.PersonClassListForm(classID, 0)
            {
                MdiParent = AppStartup.MainWindow
            };
            form.Show();
        }

        #region Persons CLass
        /// <summary>
        /// Gate for adding members. An inactive class is refused outright. A full class asks for
        /// confirmation, and because of short-circuiting the question appears only when full:
        /// MaxCapacity 20 with MemberCount 20 asks, 20 with 19 does not, and MaxCapacity 0 never
        /// asks.
        /// </summary>
        private bool PersonClassCheckStatus()
        {
            var cls = ((Class)listView1.SelectedObjects[0]);
            if (!cls.Status)
            {
                MessageBoxFa.Show("نام خانوادگی در وضعیت غیرفعال می باشد لطفا وضعیت کلاس را به فعال تغییر داده و سپس اقدام نمایید.",
                    "مدیریتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return false;
            }
            if (cls.MaxCapacity > 0 && (cls.MaxCapacity <= cls.MemberCount) && MessageBoxFa.Show("کلاس پر می باشد. آیا عملیات افزودن عضو جدید انجام گردد؟", "مدیریتی",
                                          MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                return false;

            return true;
        }

        private void TSPersonClassSingle_Click(object sender, EventArgs e)
        {
            if (!PersonClassCheckStatus()) return;
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            var form = new ZalteZo.PersonManage.PersonClassDetailAddForm(0, 0, classID);
            if (form.ShowDialog() == DialogResult.OK)
                this.FillMethod();
        }

        private void TSPersonClassGroup_Click(object sender, EventArgs e)
        {
            if (!PersonClassCheckStatus()) return;
            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            var form = new ZalteZo.PersonManage.PersonClassGroupAddForm(classID);
            if (form.ShowDialog() == DialogResult.OK)
                this.FillMethod();
        }
        #endregion

        #region Personel ClassForming
        private void TSFormings_Click(object sender, EventArgs e)
        {
            var cls = ((Class)listView1.SelectedObjects[0]);
            if (!cls.Status)
            {
                MessageBoxFa.Show("نام خانوادگی در وضعیت غیرفعال می باشد لطفا وضعیت کلاس را به فعال تغییر داده و سپس اقدام نمایید.",
                    "مدیریتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // Only for ClassType 1 with CreditType equal to that literal and Sessions above 0. For
            // example, Sessions 8 with FormingCount 8 asks before continuing, while Sessions 0
            // skips the question.
            if (cls.ClassType == 1 && cls.CreditType == "جلسات" && cls.Sessions > 0 && cls.Sessions <= cls.FormingCount &&
                MessageBoxFa.Show("قبلا کلاس جلسات را به تعداد ماه های دوره ثبت کرده اید. ادامه فرایند مجدد انجام گردد؟", "مدیریتی",
                                          MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                return;

            var classID = cls.ID;
            var form = new ZalteZo.PersonManage.FormingAddForm(0, classID);
            if (form.ShowDialog() == DialogResult.OK)
                this.FillMethod();
        }
        #endregion

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            // Declining the confirmation returns before any class is read or any message is sent.
            if (MessageBoxFa.Show("آیا از ارسال پیامک گروهی به کلاس جاری مطمئن هستید؟", "مدیریتی", 
                MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                return;

            var classID = ((Class)listView1.SelectedObjects[0]).ID;
            Class.SendGroupSMS(classID);
        }

        private void TSPersonCertificate_Click(object sender, EventArgs e)
        {
            PersonCertificateForm form;
            // Works with or without a selection. With none, 0 is passed as the class ID.
            if (listView1.SelectedObjects.Count > 0)
            {
                var cls = ((Class)listView1.SelectedObjects[0]);
                form = new PersonCertificateForm(cls.ID, 0)
                {
                    MdiParent = AppStartup.MainWindow
                };
            }
            else
                form = new PersonCertificateForm(0, 0)
                {
                    MdiParent = AppStartup.MainWindow
                };
            form.Show();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // The base key handling runs first, and only Ctrl combinations go on. Handlers get
            // null sender and args, which they do not use. Ctrl+K has no Enabled check because
            // certificates need no selection.
            CheckKeyDown(e);
            if (!e.Control) return;
            switch (e.KeyCode)
            {
                case Keys.K: TSPersonCertificate_Click(null, null); break;
                case Keys.O: if (TSAddMembersClasse.Enabled) TSPersonClassSingle_Click(null, null); break;
                case Keys.M: if (TSViewPersonsClass.Enabled) TSPersonClass_Click(null, null); break;
                case Keys.S: if (TSSendGroupSMS.Enabled) btnSMS_Click(null, null); break;
                case Keys.P: if (TSPrint.Enabled) btnPrint_Click(null, null); break;
                case Keys.Y: if (TSDisable.Enabled) listViewReceipt_DoubleClick(null, null); break;
                case Keys.G: if (TSAddToGroup.Enabled) TSPersonClassGroup_Click(null, null); break;
                case Keys.B: if (TSAddFormings.Enabled) TSFormings_Click(null, null); break;
            }
        }

        /// <summary>
        /// Inactive classes get DisabledRowBackColor. Active rows alternate by index parity: row 0
        /// uses BackColor and row 1 uses AlternateRowBackColor.
        /// </summary>
        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (e.Model == null)
                return;

            e.Item.BackColor = ((Class)e.Model).Status ? e.RowIndex % 2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor
                : listView1.DisabledRowBackColor;
        }
        #region WinForm

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container when present, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbars, the sport filter and the columns. All buttons except add and
        /// certificate start disabled, the list allows a single selection, and the form's own
        /// KeyDown is routed to listView1_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassListForm));
        	this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        	this.TSAdd = new System.Windows.Forms.ToolStripButton();
        	this.TSUpdate = new System.Windows.Forms.ToolStripButton();
        	this.TSDelete = new System.Windows.Forms.ToolStripButton();
        	this.TSDisable = new System.Windows.Forms.ToolStripButton();
        	this.TSCopy = new System.Windows.Forms.ToolStripButton();
        	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        	this.TSPrint = new System.Windows.Forms.ToolStripButton();
        	this.TSViewPersonsClass = new System.Windows.Forms.ToolStripButton();
        	this.TSAddMembersClasse = new System.Windows.Forms.ToolStripButton();
        	this.TSAddToGroup = new System.Windows.Forms.ToolStripButton();
        	this.TSAddFormings = new System.Windows.Forms.ToolStripButton();
        	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        	this.TSSendGroupSMS = new System.Windows.Forms.ToolStripButton();
        	this.TSPersonCertificate = new System.Windows.Forms.ToolStripButton();
        	this.toolStrip2 = new System.Windows.Forms.ToolStrip();
        	this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
        	this.toolStripComboBoxSport = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
        	this.olvColumn12 = new ValdaLor.Controls.OLVColumn();
        	this.columnCode = new ValdaLor.Controls.OLVColumn();
        	this.columnCodeFa = new ValdaLor.Controls.OLVColumn();
        	this.columnName = new ValdaLor.Controls.OLVColumn();
        	this.columnSport = new ValdaLor.Controls.OLVColumn();
        	this.columnTypeText = new ValdaLor.Controls.OLVColumn();
        	this.columnDegree = new ValdaLor.Controls.OLVColumn();
        	this.columnSessions = new ValdaLor.Controls.OLVColumn();
        	this.columnSexText = new ValdaLor.Controls.OLVColumn();
        	this.columnMaxCapacityText = new ValdaLor.Controls.OLVColumn();
        	this.columnAgeGroup = new ValdaLor.Controls.OLVColumn();
        	this.columnTermLen = new ValdaLor.Controls.OLVColumn();
        	this.columnSessionPriceText = new ValdaLor.Controls.OLVColumn();
        	this.columnSessionSalaryText = new ValdaLor.Controls.OLVColumn();
        	this.columnTermPriceText = new ValdaLor.Controls.OLVColumn();
        	this.columnComment = new ValdaLor.Controls.OLVColumn();
        	this.panel1.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
        	this.toolStrip1.SuspendLayout();
        	this.toolStrip2.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// panel1
        	// 
        	this.panel1.AutoSize = true;
        	this.panel1.Controls.Add(this.toolStrip2);
        	this.panel1.Controls.Add(this.toolStrip1);
        	this.panel1.Location = new System.Drawing.Point(5, 0);
        	this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
        	this.panel1.Size = new System.Drawing.Size(1059, 94);
        	// 
        	// panel2
        	// 
        	this.panel2.Size = new System.Drawing.Size(5, 379);
        	// 
        	// listView1
        	// 
        	this.listView1.AllColumns.Add(this.olvColumn12);
        	this.listView1.AllColumns.Add(this.columnCode);
        	this.listView1.AllColumns.Add(this.columnCodeFa);
        	this.listView1.AllColumns.Add(this.columnName);
        	this.listView1.AllColumns.Add(this.columnSport);
        	this.listView1.AllColumns.Add(this.columnTypeText);
        	this.listView1.AllColumns.Add(this.columnDegree);
        	this.listView1.AllColumns.Add(this.columnSessions);
        	this.listView1.AllColumns.Add(this.columnSexText);
        	this.listView1.AllColumns.Add(this.columnSessionSalaryText);
        	this.listView1.AllColumns.Add(this.columnAgeGroup);
        	this.listView1.AllColumns.Add(this.columnTermLen);
        	this.listView1.AllColumns.Add(this.columnSessionPriceText);
        	this.listView1.AllColumns.Add(this.columnMaxCapacityText);
        	this.listView1.AllColumns.Add(this.columnTermPriceText);
        	this.listView1.AllColumns.Add(this.columnComment);
        	this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.olvColumn12,
			this.columnCode,
			this.columnCodeFa,
			this.columnName,
			this.columnSport,
			this.columnTypeText,
			this.columnDegree,
			this.columnSessions,
			this.columnSexText,
			this.columnSessionSalaryText,
			this.columnAgeGroup,
			this.columnTermLen,
			this.columnSessionPriceText,
			this.columnMaxCapacityText,
			this.columnTermPriceText,
			this.columnComment});
        	this.listView1.MultiSelect = false;
        	this.listView1.Size = new System.Drawing.Size(1059, 238);
        	this.listView1.FormatRow += new System.EventHandler<ValdaLor.Controls.FormatRowEventArgs>(this.listView1_FormatRow);
        	// 
        	// toolStrip1
        	// 
        	this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
        	this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TSAdd,
			this.TSUpdate,
			this.TSDelete,
			this.TSDisable,
			this.TSCopy,
			this.toolStripSeparator1,
			this.TSPrint,
			this.TSViewPersonsClass,
			this.TSAddMembersClasse,
			this.TSAddToGroup,
			this.TSAddFormings,
			this.toolStripSeparator2,
			this.TSSendGroupSMS,
			this.TSPersonCertificate});
        	this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        	this.toolStrip1.Name = "toolStrip1";
        	this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
        	this.toolStrip1.Size = new System.Drawing.Size(1059, 69);
        	this.toolStrip1.TabIndex = 0;
        	this.toolStrip1.Text = "toolStrip1";
        	// 
        	// TSAdd
        	// 
        	this.TSAdd.Image = global::ZalteZo.Properties.Resources.SansAdd_48;
        	this.TSAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSAdd.Name = "TSAdd";
        	this.TSAdd.Size = new System.Drawing.Size(52, 66);
        	this.TSAdd.Text = "جدید";
        	this.TSAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSAdd.ToolTipText = "ایجاد کلاس جدید";
        	this.TSAdd.Click += new System.EventHandler(this.btnAdd_Click);
        	// 
        	// TSUpdate
        	// 
        	this.TSUpdate.Enabled = false;
        	this.TSUpdate.Image = global::ZalteZo.Properties.Resources.SansEdit_48;
        	this.TSUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSUpdate.Name = "TSUpdate";
        	this.TSUpdate.Size = new System.Drawing.Size(52, 66);
        	this.TSUpdate.Text = "ویرایش";
        	this.TSUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSUpdate.ToolTipText = "ویرایش اطلاعات کلاس";
        	this.TSUpdate.Click += new System.EventHandler(this.btnEdit_Click);
        	// 
        	// TSDelete
        	// 
        	this.TSDelete.Enabled = false;
        	this.TSDelete.Image = global::ZalteZo.Properties.Resources.SansDelete_48;
        	this.TSDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSDelete.Name = "TSDelete";
        	this.TSDelete.Size = new System.Drawing.Size(52, 66);
        	this.TSDelete.Text = "حذف";
        	this.TSDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSDelete.ToolTipText = "حذف اطلاعات کلاس";
        	this.TSDelete.Click += new System.EventHandler(this.btnDelete_Click);
        	// 
        	// TSDisable
        	// 
        	this.TSDisable.Enabled = false;
        	this.TSDisable.Image = global::ZalteZo.Properties.Resources.SansDisable_48;
        	this.TSDisable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSDisable.Name = "TSDisable";
        	this.TSDisable.Size = new System.Drawing.Size(86, 66);
        	this.TSDisable.Text = "فعال / غیرفعال";
        	this.TSDisable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSDisable.ToolTipText = "وضعیت فعال / غیرفعال کلاس";
        	this.TSDisable.Click += new System.EventHandler(this.listViewReceipt_DoubleClick);
        	// 
        	// TSCopy
        	// 
        	this.TSCopy.Enabled = false;
        	this.TSCopy.Image = global::ZalteZo.Properties.Resources.ClassCopy_48;
        	this.TSCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSCopy.Name = "TSCopy";
        	this.TSCopy.Size = new System.Drawing.Size(52, 66);
        	this.TSCopy.Text = "کپی";
        	this.TSCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSCopy.ToolTipText = "کپی رکورد";
        	this.TSCopy.Click += new System.EventHandler(this.btnCopy_Click);
        	// 
        	// toolStripSeparator1
        	// 
        	this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
        	this.toolStripSeparator1.Name = "toolStripSeparator1";
        	this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
        	// 
        	// TSPrint
        	// 
        	this.TSPrint.Enabled = false;
        	this.TSPrint.Image = global::ZalteZo.Properties.Resources.ClassPrint_48;
        	this.TSPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSPrint.Name = "TSPrint";
        	this.TSPrint.Size = new System.Drawing.Size(100, 66);
        	this.TSPrint.Text = "چاپ لیست اعضا";
        	this.TSPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSPrint.ToolTipText = "چاپ لیست اعضای کلاس جاری";
        	this.TSPrint.Click += new System.EventHandler(this.btnPrint_Click);
        	// 
        	// TSViewPersonsClass
        	// 
        	this.TSViewPersonsClass.Enabled = false;
        	this.TSViewPersonsClass.Image = global::ZalteZo.Properties.Resources.ClassPerson_48;
        	this.TSViewPersonsClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSViewPersonsClass.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSViewPersonsClass.Name = "TSViewPersonsClass";
        	this.TSViewPersonsClass.Size = new System.Drawing.Size(78, 66);
        	this.TSViewPersonsClass.Text = "اعضای کلاس";
        	this.TSViewPersonsClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSViewPersonsClass.ToolTipText = "مشاهده اعضای کلاس جاری";
        	this.TSViewPersonsClass.Click += new System.EventHandler(this.TSPersonClass_Click);
        	// 
        	// TSAddMembersClasse
        	// 
        	this.TSAddMembersClasse.Enabled = false;
        	this.TSAddMembersClasse.Image = global::ZalteZo.Properties.Resources.ClassPerson_48;
        	this.TSAddMembersClasse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSAddMembersClasse.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSAddMembersClasse.Name = "TSAddMembersClasse";
        	this.TSAddMembersClasse.Size = new System.Drawing.Size(102, 66);
        	this.TSAddMembersClasse.Text = "افزودن عضو";
        	this.TSAddMembersClasse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSAddMembersClasse.ToolTipText = "اضافه کردن فرد به کلاس جاری";
        	this.TSAddMembersClasse.Click += new System.EventHandler(this.TSPersonClassSingle_Click);
        	// 
        	// TSAddToGroup
        	// 
        	this.TSAddToGroup.Enabled = false;
        	this.TSAddToGroup.Image = global::ZalteZo.Properties.Resources.ClassPerson_48;
        	this.TSAddToGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSAddToGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSAddToGroup.Name = "TSAddToGroup";
        	this.TSAddToGroup.Size = new System.Drawing.Size(117, 66);
        	this.TSAddToGroup.Text = "ثبت گروهی افراد";
        	this.TSAddToGroup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSAddToGroup.ToolTipText = "ثبت گروهی افراد در کلاس جاری";
        	this.TSAddToGroup.Click += new System.EventHandler(this.TSPersonClassGroup_Click);
        	// 
        	// TSAddFormings
        	// 
        	this.TSAddFormings.Enabled = false;
        	this.TSAddFormings.Image = global::ZalteZo.Properties.Resources.SansForming_48;
        	this.TSAddFormings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSAddFormings.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSAddFormings.Name = "TSAddFormings";
        	this.TSAddFormings.Size = new System.Drawing.Size(81, 66);
        	this.TSAddFormings.Text = "تشکیل جلسات";
        	this.TSAddFormings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSAddFormings.ToolTipText = "تشکیل جلسات دوره جاری";
        	this.TSAddFormings.Click += new System.EventHandler(this.TSFormings_Click);
        	// 
        	// toolStripSeparator2
        	// 
        	this.toolStripSeparator2.Name = "toolStripSeparator2";
        	this.toolStripSeparator2.Size = new System.Drawing.Size(6, 69);
        	// 
        	// TSSendGroupSMS
        	// 
        	this.TSSendGroupSMS.Enabled = false;
        	this.TSSendGroupSMS.Image = global::ZalteZo.Properties.Resources.SansSMS_48;
        	this.TSSendGroupSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSSendGroupSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.TSSendGroupSMS.Name = "TSSendGroupSMS";
        	this.TSSendGroupSMS.Size = new System.Drawing.Size(115, 66);
        	this.TSSendGroupSMS.Text = "ارسال پیام گروهی";
        	this.TSSendGroupSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSSendGroupSMS.ToolTipText = "ارسال پیام گروهی به اعضای کلاس جاری";
        	this.TSSendGroupSMS.Click += new System.EventHandler(this.btnSMS_Click);
        	// 
        	// TSPersonCertificate
        	// 
        	this.TSPersonCertificate.Image = global::ZalteZo.Properties.Resources.ClassPrint_48;
        	this.TSPersonCertificate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        	this.TSPersonCertificate.Name = "TSPersonCertificate";
        	this.TSPersonCertificate.Size = new System.Drawing.Size(87, 66);
        	this.TSPersonCertificate.Text = "پرینت گواهی";
        	this.TSPersonCertificate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        	this.TSPersonCertificate.ToolTipText = "پرینت گواهی پایان دوره";
        	this.TSPersonCertificate.Click += new System.EventHandler(this.TSPersonCertificate_Click);
        	// 
        	// toolStrip2
        	// 
        	this.toolStrip2.CanOverflow = false;
        	this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.toolStrip2.ImageScalingSize = new System.Drawing.Size(24, 24);
        	this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel1,
			this.toolStripComboBoxSport});
        	this.toolStrip2.Location = new System.Drawing.Point(0, 69);
        	this.toolStrip2.Name = "toolStrip2";
        	this.toolStrip2.Size = new System.Drawing.Size(1059, 25);
        	this.toolStrip2.TabIndex = 0;
        	// 
        	// toolStripLabel1
        	// 
        	this.toolStripLabel1.Name = "toolStripLabel1";
        	this.toolStripLabel1.Size = new System.Drawing.Size(79, 22);
        	this.toolStripLabel1.Text = "رشته ورزشی:";
        	// 
        	// toolStripComboBoxSport
        	// 
        	this.toolStripComboBoxSport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        	this.toolStripComboBoxSport.Font = new System.Drawing.Font("Tahoma", 9F);
        	this.toolStripComboBoxSport.HighlightMatches = false;
        	this.toolStripComboBoxSport.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
        	this.toolStripComboBoxSport.Name = "toolStripComboBoxSport";
        	this.toolStripComboBoxSport.Size = new System.Drawing.Size(180, 25);
        	// 
        	// olvColumn12
        	// 
        	this.olvColumn12.AspectName = "ID";
        	this.olvColumn12.Text = "شماره";
        	// 
        	// columnCode
        	// 
        	this.columnCode.AspectName = "Code";
        	this.columnCode.Text = "کد";
        	this.columnCode.Width = 100;
        	// 
        	// columnCodeFa
        	// 
        	this.columnCodeFa.AspectName = "CodeFa";
        	this.columnCodeFa.Text = "شماره خاص";
        	this.columnCodeFa.Width = 100;
        	// 
        	// columnName
        	// 
        	this.columnName.AspectName = "Name";
        	this.columnName.Text = "نام";
        	this.columnName.Width = 70;
        	// 
        	// columnSport
        	// 
        	this.columnSport.AspectName = "SportInfo";
        	this.columnSport.Text = "رشته ورزشی";
        	this.columnSport.Width = 100;
        	// 
        	// columnTypeText
        	// 
        	this.columnTypeText.AspectName = "TypeText";
        	this.columnTypeText.Text = "نوع کلاس";
        	this.columnTypeText.Width = 80;
        	// 
        	// columnDegree
        	// 
        	this.columnDegree.AspectName = "Degree";
        	this.columnDegree.Text = "سطح کلاس";
        	// 
        	// columnSessions
        	// 
        	this.columnSessions.AspectName = "Sessions";
        	this.columnSessions.Text = "تعداد جلسه";
        	this.columnSessions.Width = 70;
        	// 
        	// columnSexText
        	// 
        	this.columnSexText.AspectName = "Sex";
        	this.columnSexText.Text = "جنسیت";
        	this.columnSexText.Width = 120;
        	// 
        	// columnMaxCapacityText
        	// 
        	this.columnMaxCapacityText.AspectName = "MaxCapacity";
        	this.columnMaxCapacityText.Text = "ظرفیت کلاسی";
        	this.columnMaxCapacityText.Width = 90;
        	// 
        	// columnAgeGroup
        	// 
        	this.columnAgeGroup.AspectName = "AgeGroup";
        	this.columnAgeGroup.Text = "گروه سنی";
        	this.columnAgeGroup.Width = 80;
        	// 
        	// columnTermLen
        	// 
        	this.columnTermLen.AspectName = "TermLenFa";
        	this.columnTermLen.Text = "مدت دوره";
        	this.columnTermLen.Width = 100;
        	// 
        	// columnSessionPriceText
        	// 
        	this.columnSessionPriceText.AspectName = "SessionPriceText";
        	this.columnSessionPriceText.Tag = "سی";
        	this.columnSessionPriceText.Text = "شهریه جلسه";
        	this.columnSessionPriceText.Width = 150;
        	// 
        	// columnSessionSalaryText
        	// 
        	this.columnSessionSalaryText.AspectName = "SessionSalaryText";
        	this.columnSessionSalaryText.Text = "حق التدریس";
        	this.columnSessionSalaryText.Width = 80;
        	// 
        	// columnTermPriceText
        	// 
        	this.columnTermPriceText.AspectName = "FixedFee";
        	this.columnTermPriceText.Text = "شهریه دوره";
        	this.columnTermPriceText.Width = 90;
        	// 
        	// columnComment
        	// 
        	this.columnComment.AspectName = "Desc";
        	this.columnComment.Text = "توضیحات";
        	this.columnComment.Width = 200;
        	// 
        	// ClassListForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(1064, 379);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.Name = "ClassListForm";
        	this.Text = "ارائه برنامه کلاسی";
        	this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
        	this.panel1.ResumeLayout(false);
        	this.panel1.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
        	this.toolStrip1.ResumeLayout(false);
        	this.toolStrip1.PerformLayout();
        	this.toolStrip2.ResumeLayout(false);
        	this.toolStrip2.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        /// <summary>
        /// Created in InitializeComponent. The Enabled state of the TS buttons also serves as a
        /// guard in the handlers and shortcuts.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton TSAdd;
        private System.Windows.Forms.ToolStripButton TSUpdate;
        private System.Windows.Forms.ToolStripButton TSDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton TSPrint;
        private System.Windows.Forms.ToolStripButton TSAddMembersClasse;
        private System.Windows.Forms.ToolStripButton TSAddToGroup;
        private System.Windows.Forms.ToolStripButton TSAddFormings;
        private System.Windows.Forms.ToolStripButton TSSendGroupSMS;
        private System.Windows.Forms.ToolStripButton TSViewPersonsClass;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ValdaLor.Controls.OLVColumn olvColumn12;
        private ValdaLor.Controls.OLVColumn columnCode;
        private ValdaLor.Controls.OLVColumn columnCodeFa;
        private ValdaLor.Controls.OLVColumn columnName;
        private ValdaLor.Controls.OLVColumn columnSport;
        private ValdaLor.Controls.OLVColumn columnTypeText;
        private ValdaLor.Controls.OLVColumn columnDegree;
        private ValdaLor.Controls.OLVColumn columnSessions;
        private ValdaLor.Controls.OLVColumn columnSexText;
        private ValdaLor.Controls.OLVColumn columnMaxCapacityText;
        private ValdaLor.Controls.OLVColumn columnAgeGroup;
        private ValdaLor.Controls.OLVColumn columnTermLen;
        private ValdaLor.Controls.OLVColumn columnSessionPriceText;
        private ValdaLor.Controls.OLVColumn columnSessionSalaryText;
        private ValdaLor.Controls.OLVColumn columnTermPriceText;
        private ValdaLor.Controls.OLVColumn columnComment;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox toolStripComboBoxSport;
        private System.Windows.Forms.ToolStripButton TSDisable;
        private System.Windows.Forms.ToolStripButton TSPersonCertificate;
        private System.Windows.Forms.ToolStripButton TSCopy;

        #endregion WinForm
    }
}
