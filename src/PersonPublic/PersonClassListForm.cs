/*
 * Shows a filterable list of person–class enrollments, with toolbar actions on the selected row.
 * The constructor sets up columns and per-software toolbar variations, and FillFilters loads the
 * class and person combos. FillMethod turns the combo selections and the date range into a query,
 * then fills the list and the count and sum labels. Action handlers work on the single selected
 * PersonClass and call FillMethod again after a change is confirmed. Selection changes also swap
 * the person photo on the toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalteZo;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Forms;
using ZalteZo.Framework;
using ValdaLor.Controls;
using AccountingData;
using Branding;
using Launcher;
using StringTable;
using Tools;

namespace ZalteZo.PersonManage
{
    public class PersonClassListForm : ListForm
    {
        /// <summary>
        /// Rows from the last FillMethod call; statusCount and statusSum are computed from this
        /// list.
        /// </summary>
        private List<PersonClass> _items;
        /// <summary>
        /// Kept in the same order as cmbClass items, because FillMethod uses cmbClass.SelectedIndex
        /// directly as an index into this list.
        /// </summary>
        private List<Class> _cmbClasses;
        /// <summary>
        /// Parallel to cmbPerson in the same way that _cmbClasses is parallel to cmbClass.
        /// </summary>
        private List<Person> _cmbPersons;
        /// <summary>
        /// When greater than zero, FillFilters preselects this class, disables cmbClass and clears
        /// the date range.
        /// </summary>
        private int _classId;
        private int _personId;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStripFilters;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnInquiry;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnEnrols;
        private ValdaLor.Controls.OLVColumn olvColumn1;
        private ValdaLor.Controls.OLVColumn olvColumn2;
        private ValdaLor.Controls.OLVColumn olvColumn3;
        private ValdaLor.Controls.OLVColumn olvColumn4;
        private ValdaLor.Controls.OLVColumn olvColumn5;
        private ValdaLor.Controls.OLVColumn olvColumn6;
        private ValdaLor.Controls.OLVColumn olvColumn7;
        private ValdaLor.Controls.OLVColumn olvColumn8;
        private ValdaLor.Controls.OLVColumn olvColumn9;
        private ValdaLor.Controls.OLVColumn olvColumn10;
        private ValdaLor.Controls.OLVColumn olvColumn11;
        private ValdaLor.Controls.OLVColumn olvColumn12;
        private ValdaLor.Controls.OLVColumn olvColumn13;
        private ValdaLor.Controls.OLVColumn olvColumn14;
        private ValdaLor.Controls.OLVColumn olvColumn15;
        private System.Windows.Forms.ToolStripLabel lblClass;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbClass;
        private System.Windows.Forms.ToolStripLabel lblPerson;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblPersonImage;
        private System.Windows.Forms.ToolStripButton btnCertificate;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnReminders;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnReceipts;
        private System.Windows.Forms.ToolStripButton btnScore;
        private ValdaLor.Controls.OLVColumn olvColumn16;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cmbPerson;

        /// <summary>
        /// Passing 0 for clas or member leaves that filter free; a positive id locks it, as
        /// FillFilters shows.
        /// </summary>
        public PersonClassListForm(int clas, int member)
        {
            InitializeComponent();
            _classId = clas;
            _personId = member;

            TypedObjectListView<PersonClass> olv = new TypedObjectListView<PersonClass>(listView1);
            olv.GenerateAspectGetters();
            // Shows column 4 as text from Class.GetTypeText instead of the raw ClassType number.
            // It is set after GenerateAspectGetters, so it replaces the generated getter for that
            // column.
            olv.GetColumn(olvColumn4.Index).AspectGetter = delegate(PersonClass pc)
            {
                return Class.GetTypeText(pc.ClassInfo.ClassType);
            };

            lblDateFrom.Text = StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 700525951);

            Init(this);

            if (Utils.DisplayData.ToolbarImageSize == 1)
            {
                lblPersonImage.Size = new Size(23, 23);
            }

            // The window title changes with the selected software. Academy hides Inquiry. Fitness
            // hides Certificate and Score and shows the Add, Reminders and Receipts items that the
            // designer hides.
            switch (LauncherSettings.SelectedSoftware)
            {
                case ValdaLor.Classes.Constants.Softwares.Academy:
                    this.Text = "مدیریت دوره های آموزشی";
                    btnInquiry.Enabled =
                        btnInquiry.Visible = false;
                    break;
                case ValdaLor.Classes.Constants.Softwares.Club:
                    this.Text = "مدیریت دوره های فعالیت";
                    break;
                case ValdaLor.Classes.Constants.Softwares.Fitness:
                    this.Text = "مدیریت دوره های ورزشی";
                    btnCertificate.Enabled =
                        btnCertificate.Visible = false;
                    btnAdd.Visible =
                        btnReminders.Visible =
                        toolStripSeparator2.Visible =
                        btnReceipts.Visible = true;
                    btnScore.Enabled =
                        btnScore.Visible = false;
                    // Removing from AllColumns only takes effect at the RebuildColumns call below,
                    // so that call must come after this switch.
                    listView1.AllColumns.Remove(olvColumn16);
                    listView1.AllColumns.Remove(olvColumn4);
                    listView1.AllColumns.Remove(olvColumn1);
                    cmbInterval.SelectedIndex = 4;
                    break;
            }

            // Rebuilds the visible columns from AllColumns for every software, so the Fitness
            // removals apply.
            listView1.RebuildColumns();
        }

        protected override void FillFilters()
        {
            _cmbClasses = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(_cmbClasses, ref cmbClass);

            // With a fixed class, both dates are set to null so the list is not narrowed by dates;
            // the person branch below does the same.
            if (_classId > 0)
            {
                cmbClass.SelectedIndex = AppHelpers.IndexOfEntityId(_classId, _cmbClasses.ToArray());
                cmbClass.Enabled = false;
                faDateFrom.Value = faDateTo.Value = null;
            }

            _cmbPersons = Person.GetList(StringLookup.WLwPSz9dCRr(567480967 ^ 568043487));
            AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, _cmbPersons);

            if (_personId > 0)
            {
                cmbPerson.SelectedIndex = AppHelpers.IndexOfEntityId(_personId, _cmbPersons.ToArray());
                cmbPerson.Enabled = false;
                faDateFrom.Value = faDateTo.Value = null;
            }
        }

        /// <summary>
        /// Drives the buttons that need a selected row. Add, Reminders and Receipts are not toggled
        /// here.
        /// </summary>
        protected override void ControlsEnable(bool en)
        {
            btnCertificate.Enabled =
                btnScore.Enabled =
                btnEnrols.Enabled =
                btnDelete.Enabled =
                btnEdit.Enabled =
                btnInquiry.Enabled = en;
        }

        protected override void FillMethod()
        {
            int? cid;
            int? pid;

            // A combo with no selection (index -1) passes null for that filter to
            // PersonClass.GetList.
            if (cmbClass.SelectedIndex >= 0)
                cid = _cmbClasses[cmbClass.SelectedIndex].ID;
            else
                cid = null;

            if (cmbPerson.SelectedIndex >= 0)
                pid = _cmbPersons[cmbPerson.SelectedIndex].ID;
            else
                pid = null;

            _items = PersonClass.GetList(faDateFrom.Value, faDateTo.Value, cid, pid);
            listView1.SetObjects(_items);
            statusCount.Text = Utils.ToNumberString(_items.Count, false);
            // Adds SumPrice over all loaded rows; for example, rows of 1500 and 2500 show as 4000
            // followed by the currency label. An empty list gives 0.
            double dec = _items.Sum(x => x.SumPrice);
            statusSum.Text = "جمع: " + Utils.ToNumberString(dec, true) + " " + CurrencyLabel.Currency;
            // Clears the selection so that no row from before the reload stays selected.
            listView1.DeselectAll();
        }

        #region Buttons

        protected override void btnAdd_Click(object sender, EventArgs e)
        {

        }

        private void btnRemindrs_Click(object sender, EventArgs e)
        {
        }

        private void btnInquiry_Click(object sender, EventArgs e)
        {
            // This guard is needed because the Ctrl+T shortcut also calls this handler.
            if (!btnInquiry.Enabled) return;

            // MultiSelect is false, so SelectedObjects[0] is the only selected row.
            PersonClass pc = (PersonClass)listView1.SelectedObjects[0];
            // Rows with ClassType 1 get an information message and no dialog opens.
            if (pc.ClassInfo.ClassType == 1)
            {
                MessageBoxFa.Show("ثبت حضور و تایید حداقل جلسات حضور فقط برای برنامه های دسته جمعی و خصوصی امکانپذیر است.", "", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            int pcid = pc.ID;

            // Opens a new detail entry for this enrollment, passing the enrollment id as the
            // second argument and zeros for the others. The list reloads only when the dialog
            // returns OK.
            PersonClassDetailAddForm frm = new PersonClassDetailAddForm(0, pcid, 0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled) return;

            int pcid = ((PersonClass)listView1.SelectedObjects[0]).ID;

            // Edits the enrollment's most recent detail record, found with
            // PersonClassDetail.GetLast, rather than the enrollment itself.
            int pcdid = PersonClassDetail.GetLast(pcid).ID;

            PersonClassDetailAddForm frm = new PersonClassDetailAddForm(pcdid, 0, 0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (btnDelete.Enabled == false) return;

            PersonClass pc = (PersonClass)listView1.SelectedObjects[0];

            ValdaLor.Classes.DeleteStates ds = PersonClass.CanDelete(pc.ID);
            // Any CanDelete result other than Yes ends the method without a message.
            if (ds != ValdaLor.Classes.DeleteStates.Yes) return;

            // For ClassType 3 the whole class is removed with Class.DeleteCascade. For any other
            // type only this enrollment is removed with PersonClass.DeleteCascade.
            if (pc.ClassInfo.ClassType == 3)
            {
                // Only Yes continues; both No and Cancel leave the data unchanged.
                if (MessageBoxFa.Show("آیا می خواهید این برنامه آموزشی و تمامی ثبت نام های آن بطور کامل حذف شود؟", StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1272981746), MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;

                // BuildBackupPath runs before either cascade delete, and after the user has
                // confirmed.
                DataAccess.BuildBackupPath((DataAccess.BackupKind)9);
                Class.DeleteCascade(pc.ClassInfo.ID);
            }
            else
            {
                string str = "آیا می خواهید این ثبت نام بطور کامل حذف شود؟";
                if (LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Fitness) str = "آیا می خواهید این ثبت نام ورزشکار بطور کامل حذف شود؟";

                if (MessageBoxFa.Show(str, StringLookup.WLwPSz9dCRr(-936217786 ^ -936215560), MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;

                DataAccess.BuildBackupPath((DataAccess.BackupKind)9);
                PersonClass.DeleteCascade(pc.ID);
            }

            // Runs only after a delete; every early return above skips the reload.
            FillMethod();
        }

        private void btnEnrols_Click(object sender, EventArgs e)
        {
            int id = ((PersonClass)listView1.SelectedObjects[0]).ID;
            // Reloads the enrollment by id so that the ClassInfo and PersonInfo passed on come
            // from PersonClass.Get, not from the list row.
            PersonClass pc = PersonClass.Get(id);
            PersonClassDetailListForm frm = new PersonClassDetailListForm(pc.ClassInfo.ID, pc.PersonInfo.ID);
            // Opens as a non-modal MDI child, so this list is not reloaded when that window
            // closes.
            frm.MdiParent = AppStartup.MainWindow;
            frm.Show();
        }

        private void btnCertificate_Click(object sender, EventArgs e)
        {
            PersonClass pc = (PersonClass)listView1.SelectedObjects[0];
            PersonCertificateForm frm = new PersonCertificateForm(pc.ClassInfo.ID, pc.PersonInfo.ID);
            frm.MdiParent = AppStartup.MainWindow;
            frm.Show();
        }

        private void btnScore_Click(object sender, EventArgs e)
        {
            PersonClass pc = (PersonClass)listView1.SelectedObjects[0];
            PersonClassScoreForm frm = new PersonClassScoreForm(pc.ID);
            // Unlike the Enrols and Certificate forms, this form gets no MdiParent and opens as a
            // separate top-level window.
            frm.Show();
        }

        private void btnReceipts_Click(object sender, EventArgs e)
        {
        }

        private void PersonClassListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The base CheckKeyDown handles keys first; the Ctrl shortcuts below run after it.
            CheckKeyDown(e);

            if (!e.Control) return;

            switch (e.KeyCode)
            {
                // Each shortcut checks its button's Enabled flag, so a disabled button's shortcut
                // does nothing.
                case Keys.M:
                    if (btnReminders.Enabled) btnRemindrs_Click(this, e);
                    break;
                case Keys.T:
                    if (btnInquiry.Enabled) btnInquiry_Click(this, e);
                    break;
                case Keys.J:
                    if (btnEnrols.Enabled) btnEnrols_Click(this, e);
                    break;
                case Keys.K:
                    if (btnCertificate.Enabled) btnCertificate_Click(this, e);
                    break;
                case Keys.I:
                    if (btnReceipts.Enabled) btnReceipts_Click(this, e);
                    break;
                case Keys.L:
                    break;
            }
        }

        #endregion

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedObjects.Count > 0)
            {
                int pid = ((PersonClass)listView1.SelectedObjects[0]).PersonInfo.ID;
                // Builds the photo path from the executable directory, LauncherSettings.LinkText
                // and the selected person's id between fixed segments, so each person has their
                // own image file.
                string path = LauncherSettings.ExecutableDirectory + StringLookup.WLwPSz9dCRr(-754153088 ^ -754150642) + LauncherSettings.LinkText + StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292748498) + pid.ToString() + StringLookup.WLwPSz9dCRr(378507587 ^ 378239641);
                AppHelpers.SetBackgroundImage(lblPersonImage, path, StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26567304));
            }
            else
            {
                // With no selection, an empty path is passed to clear the photo.
                AppHelpers.SetBackgroundImage(lblPersonImage, "", StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843984802));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbars, filters and sixteen columns, with olvColumn16 placed between
        /// columns 8 and 9. The row-dependent buttons start disabled, and Add, Reminders, Receipts
        /// and the second separator start hidden. MultiSelect is turned off, which the handlers
        /// rely on when they read SelectedObjects[0].
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassListForm));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnReminders = new System.Windows.Forms.ToolStripButton();
            this.btnInquiry = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEnrols = new System.Windows.Forms.ToolStripButton();
            this.lblPersonImage = new System.Windows.Forms.ToolStripLabel();
            this.btnCertificate = new System.Windows.Forms.ToolStripButton();
            this.btnScore = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReceipts = new System.Windows.Forms.ToolStripButton();
            this.toolStripFilters = new System.Windows.Forms.ToolStrip();
            this.lblClass = new System.Windows.Forms.ToolStripLabel();
            this.cmbClass = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.lblPerson = new System.Windows.Forms.ToolStripLabel();
            this.cmbPerson = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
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
            this.olvColumn12 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn13 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn14 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn15 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn16 = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.toolStripFilters.SuspendLayout();
            this.SuspendLayout();

            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.toolStripFilters);
            this.panel1.Controls.Add(this.toolStripMain);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(920, 94);

            this.panel2.Size = new System.Drawing.Size(5, 379);

            this.listView1.AllColumns.Add(this.olvColumn1);
            this.listView1.AllColumns.Add(this.olvColumn2);
            this.listView1.AllColumns.Add(this.olvColumn3);
            this.listView1.AllColumns.Add(this.olvColumn4);
            this.listView1.AllColumns.Add(this.olvColumn5);
            this.listView1.AllColumns.Add(this.olvColumn6);
            this.listView1.AllColumns.Add(this.olvColumn7);
            this.listView1.AllColumns.Add(this.olvColumn8);
            this.listView1.AllColumns.Add(this.olvColumn16);
            this.listView1.AllColumns.Add(this.olvColumn9);
            this.listView1.AllColumns.Add(this.olvColumn10);
            this.listView1.AllColumns.Add(this.olvColumn11);
            this.listView1.AllColumns.Add(this.olvColumn12);
            this.listView1.AllColumns.Add(this.olvColumn13);
            this.listView1.AllColumns.Add(this.olvColumn14);
            this.listView1.AllColumns.Add(this.olvColumn15);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.olvColumn1,
                this.olvColumn2,
                this.olvColumn3,
                this.olvColumn4,
                this.olvColumn5,
                this.olvColumn6,
                this.olvColumn7,
                this.olvColumn8,
                this.olvColumn16,
                this.olvColumn9,
                this.olvColumn10,
                this.olvColumn11,
                this.olvColumn12,
                this.olvColumn13,
                this.olvColumn14,
                this.olvColumn15});
            this.listView1.MultiSelect = false;
            this.listView1.Size = new System.Drawing.Size(920, 238);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);

            this.toolStripMain.Font = new System.Drawing.Font(StringLookup.WLwPSz9dCRr(-255482580 ^ -2034715428 ^ 1987911088), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnInquiry,
                this.btnAdd,
                this.btnReminders,
                this.btnEdit,
                this.btnDelete,
                this.toolStripSeparator1,
                this.btnEnrols,
                this.lblPersonImage,
                this.btnCertificate,
                this.btnScore,
                this.toolStripSeparator2,
                this.btnReceipts});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021949484);
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.toolStripMain.Size = new System.Drawing.Size(920, 69);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = StringLookup.WLwPSz9dCRr(-84099230 ^ -84093828);

            this.btnAdd.Image = ZalteZo.Properties.Resources.SansAdd_48;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = StringLookup.WLwPSz9dCRr(unchecked(-(528436732)) ^ -527937582);
            this.btnAdd.Size = new System.Drawing.Size(89, 66);
            this.btnAdd.Text = StringLookup.WLwPSz9dCRr(1199729221 ^ 1200316245);
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = StringLookup.WLwPSz9dCRr(378507587 ^ 377922665);
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.btnReminders.Image = ZalteZo.Properties.Resources.SansAdd_48;
            this.btnReminders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReminders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReminders.Name = StringLookup.WLwPSz9dCRr(1144799035 ^ 1144326773);
            this.btnReminders.Size = new System.Drawing.Size(108, 66);
            this.btnReminders.Text = StringLookup.WLwPSz9dCRr(323089317 ^ 323536599);
            this.btnReminders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReminders.ToolTipText = StringLookup.WLwPSz9dCRr(1133418309 ^ 1132962519);
            this.btnReminders.Visible = false;
            this.btnReminders.Click += new System.EventHandler(this.btnRemindrs_Click);

            this.btnInquiry.Enabled = false;
            this.btnInquiry.Image = ZalteZo.Properties.Resources.SansAdd_48;
            this.btnInquiry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInquiry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInquiry.Name = StringLookup.WLwPSz9dCRr(978109719 ^ 977662127);
            this.btnInquiry.Size = new System.Drawing.Size(52, 66);
            this.btnInquiry.Text = StringLookup.WLwPSz9dCRr(2002443517 ^ 74796574 ^ 1931913005);
            this.btnInquiry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInquiry.ToolTipText = StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92846748);
            this.btnInquiry.Click += new System.EventHandler(this.btnInquiry_Click);

            this.btnEdit.Enabled = false;
            this.btnEdit.Image = ZalteZo.Properties.Resources.SansEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075967231);
            this.btnEdit.Size = new System.Drawing.Size(52, 66);
            this.btnEdit.Text = StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -148679444);
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = StringLookup.WLwPSz9dCRr(651850920 ^ 651332254);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);

            this.btnDelete.Enabled = false;
            this.btnDelete.Image = ZalteZo.Properties.Resources.SansDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125433539);
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = StringLookup.WLwPSz9dCRr(unchecked(-(-1446219904)) ^ 1446735602);
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075967127);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2017926876);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);

            this.btnEnrols.Enabled = false;
            this.btnEnrols.Image = ZalteZo.Properties.Resources.SansDetail_48;
            this.btnEnrols.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEnrols.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEnrols.Name = StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299867626);
            this.btnEnrols.Size = new System.Drawing.Size(117, 66);
            this.btnEnrols.Text = StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48259159);
            this.btnEnrols.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEnrols.ToolTipText = StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954386045);
            this.btnEnrols.Click += new System.EventHandler(this.btnEnrols_Click);

            this.lblPersonImage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPersonImage.AutoSize = false;
            this.lblPersonImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lblPersonImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblPersonImage.Name = StringLookup.WLwPSz9dCRr(-1292407088 ^ -1291874228);
            this.lblPersonImage.Size = new System.Drawing.Size(66, 66);
            this.lblPersonImage.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;

            this.btnCertificate.Enabled = false;
            this.btnCertificate.Image = ZalteZo.Properties.Resources.ClassPrint_48;
            this.btnCertificate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCertificate.Name = StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92846378);
            this.btnCertificate.Size = new System.Drawing.Size(87, 66);
            this.btnCertificate.Text = StringLookup.WLwPSz9dCRr(406833034 ^ 406253842);
            this.btnCertificate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCertificate.ToolTipText = StringLookup.WLwPSz9dCRr(1326841692 ^ 1327286756);
            this.btnCertificate.Click += new System.EventHandler(this.btnCertificate_Click);

            this.btnScore.Enabled = false;
            this.btnScore.Image = ZalteZo.Properties.Resources.ClassScore_48;
            this.btnScore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnScore.Name = StringLookup.WLwPSz9dCRr(-1756992086 ^ -1756406972);
            this.btnScore.Size = new System.Drawing.Size(87, 66);
            this.btnScore.Text = StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954391365);
            this.btnScore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnScore.ToolTipText = StringLookup.WLwPSz9dCRr(-624332347 ^ -951307975 ^ 495745014);
            this.btnScore.Click += new System.EventHandler(this.btnScore_Click);

            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = StringLookup.WLwPSz9dCRr(unchecked(1011280916 - 466092536) ^ 545159892);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator2.Visible = false;

            this.btnReceipts.Image = ZalteZo.Properties.Resources.ClassEntry_48;
            this.btnReceipts.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReceipts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReceipts.Name = StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -744560809);
            this.btnReceipts.Size = new System.Drawing.Size(91, 66);
            this.btnReceipts.Text = StringLookup.WLwPSz9dCRr(378507587 ^ 377923095);
            this.btnReceipts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReceipts.ToolTipText = StringLookup.WLwPSz9dCRr(521594881 ^ 522182513);
            this.btnReceipts.Visible = false;
            this.btnReceipts.Click += new System.EventHandler(this.btnReceipts_Click);

            this.toolStripFilters.CanOverflow = false;
            this.toolStripFilters.Font = new System.Drawing.Font(StringLookup.WLwPSz9dCRr(2002028090 ^ 2002029178), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.lblClass,
                this.cmbClass,
                this.lblPerson,
                this.cmbPerson});
            this.toolStripFilters.Location = new System.Drawing.Point(0, 69);
            this.toolStripFilters.Name = StringLookup.WLwPSz9dCRr(1996466438 ^ 1996433290);
            this.toolStripFilters.Size = new System.Drawing.Size(920, 25);
            this.toolStripFilters.TabIndex = 0;

            this.lblClass.Name = StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922318491);
            this.lblClass.Size = new System.Drawing.Size(59, 22);
            this.lblClass.Text = StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300549295);

            this.cmbClass.DropDownHeight = 300;
            this.cmbClass.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbClass.Font = new System.Drawing.Font(StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 27024328), 9F);
            this.cmbClass.HighlightMatches = false;
            this.cmbClass.IntegralHeight = false;
            this.cmbClass.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbClass.Name = StringLookup.WLwPSz9dCRr(60345478 ^ 59888044);
            this.cmbClass.Size = new System.Drawing.Size(170, 25);

            this.lblPerson.Name = StringLookup.WLwPSz9dCRr(1408768718 ^ 1408305136);
            this.lblPerson.Size = new System.Drawing.Size(50, 22);
            this.lblPerson.Text = StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 876474004);

            this.cmbPerson.Font = new System.Drawing.Font(StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -167021033), 9F);
            this.cmbPerson.Name = StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386453042);
            this.cmbPerson.Size = new System.Drawing.Size(170, 22);

            this.olvColumn1.AspectName = StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 811216744);
            this.olvColumn1.Text = StringLookup.WLwPSz9dCRr(323089317 ^ 323097993);
            this.olvColumn1.Width = 120;

            this.olvColumn2.AspectName = StringLookup.WLwPSz9dCRr(1293402084 ^ 1293848564);
            this.olvColumn2.Text = StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473006308);
            this.olvColumn2.Width = 80;

            this.olvColumn3.AspectName = StringLookup.WLwPSz9dCRr(-754153088 ^ -754682856);
            this.olvColumn3.Text = StringLookup.WLwPSz9dCRr(100404667 ^ 100656577);
            this.olvColumn3.Width = 150;

            this.olvColumn4.AspectName = StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990116969);
            this.olvColumn4.Text = StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640297047);
            this.olvColumn4.Width = 80;

            this.olvColumn5.AspectName = StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446796126);
            this.olvColumn5.Text = StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021721644);

            this.olvColumn6.AspectName = StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063833159);
            this.olvColumn6.Text = StringLookup.WLwPSz9dCRr(-204959646 ^ -205484736);
            this.olvColumn6.Width = 80;

            this.olvColumn7.AspectName = StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303690248);
            this.olvColumn7.Text = StringLookup.WLwPSz9dCRr(1326841692 ^ 1326848346);
            this.olvColumn7.Width = 100;

            this.olvColumn8.AspectName = StringLookup.WLwPSz9dCRr(1931120630 ^ 1930593628);
            this.olvColumn8.Text = StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -329036540);
            this.olvColumn8.Width = 100;

            this.olvColumn9.AspectName = StringLookup.WLwPSz9dCRr(-372062894 ^ -371532616);
            this.olvColumn9.Text = StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819903165);
            this.olvColumn9.Width = 80;

            this.olvColumn10.AspectName = StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1273567214);
            this.olvColumn10.Text = StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 28073907);
            this.olvColumn10.Width = 140;

            this.olvColumn11.AspectName = StringLookup.WLwPSz9dCRr(521594881 ^ 522182597);
            this.olvColumn11.Text = StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388464216);
            this.olvColumn11.Width = 90;

            this.olvColumn12.AspectName = StringLookup.WLwPSz9dCRr(-2021976886 ^ -2022498754);
            this.olvColumn12.Tag = StringLookup.WLwPSz9dCRr(-913660709 ^ -913649927);
            this.olvColumn12.Text = StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -983997374);
            this.olvColumn12.Width = 110;

            this.olvColumn13.AspectName = StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954386529);
            this.olvColumn13.Tag = StringLookup.WLwPSz9dCRr(343733064 ^ 343710058);
            this.olvColumn13.Text = StringLookup.WLwPSz9dCRr(-1292407088 ^ -1291954556);
            this.olvColumn13.Width = 110;

            this.olvColumn14.AspectName = StringLookup.WLwPSz9dCRr(-2147363801 ^ -2146898849);
            this.olvColumn14.Tag = StringLookup.WLwPSz9dCRr(323089317 ^ 323066247);
            this.olvColumn14.Text = StringLookup.WLwPSz9dCRr(-1264850907 ^ -1265371609);
            this.olvColumn14.Width = 110;

            this.olvColumn15.AspectName = StringLookup.WLwPSz9dCRr(1469290837 >> 5 ^ 45734154);
            this.olvColumn15.Tag = StringLookup.WLwPSz9dCRr(-1919833369 ^ -1919827771);
            this.olvColumn15.Text = StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386518386);
            this.olvColumn15.Width = 110;

            this.olvColumn16.AspectName = StringLookup.WLwPSz9dCRr(-1285994703 ^ -1286570077);
            this.olvColumn16.Text = StringLookup.WLwPSz9dCRr(-2147363801 ^ -2146898809);
            this.olvColumn16.Width = 80;

            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616847173))));
            this.Name = StringLookup.WLwPSz9dCRr(413734169 ^ 413150625);
            this.Text = StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 27243104);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonClassListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripFilters.ResumeLayout(false);
            this.toolStripFilters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
