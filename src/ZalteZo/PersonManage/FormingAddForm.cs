/*
 * Dialog that records one attendance session for a class. Load fills the class list and then
 * either binds an existing or copied session or preselects and locks the class passed in. Choosing
 * a class rebuilds the member list shown as checkboxes. On OK the session is inserted or updated,
 * with its old detail rows removed on update. One detail row per member is then written with that
 * member's check state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;

namespace ZalteZo.PersonManage
{
    /// <summary>
    /// ثبت جلسه حضور و غیاب یک کلاس: تاریخ، توضیحات و حاضرین از میان اعضای کلاس
    /// </summary>
    public class FormingAddForm : LocalForm
    {
        private int id;
        private int classID;
        private Forming copy;
        private List<Class> classes;
        /// <summary>
        /// Members of the selected class, in the same order as the checked list's items; check
        /// states are read by this index.
        /// </summary>
        private List<Person> members = new List<Person>();

        private System.ComponentModel.IContainer components;
        private GroupBox gbInfo;
        private GroupBox gbPersons;
        private Label lblClass;
        private Label lblDate;
        private Label lblDesc;
        private EasyCompletionComboBox cmbClass;
        private ValdaLor.EasyDateTime txtDate;
        private TextBox txtDesc;
        private EasyListCheckedBox lstPersons;
        private Button btnOK;
        private Button btnCancel;
        private ValidatorExtender validator;

        public FormingAddForm(int formingID, int classID)
        {
            InitializeComponent();
            id = formingID;
            this.classID = classID;
        }

        /// <summary>
        /// Chains with id 0, so saving a copy inserts a new session.
        /// </summary>
        public FormingAddForm(Forming copy) : this(0, 0)
        {
            this.copy = copy;
        }

        private void FormingAddForm_Load(object sender, EventArgs e)
        {
            classes = Class.GetList();
            AppHelpers.FillEntityCompletionComboBox(classes, ref cmbClass);
            txtDate.Value = DateTime.Today;
            // An edit or copy binds its session; otherwise a positive classID picks and locks that
            // class.
            if (id != 0 || copy != null)
                Bind(id != 0 ? Forming.Get(id) : copy);
            else if (classID > 0)
            {
                cmbClass.SelectedIndex = AppHelpers.IndexOfEntityId(classID, classes.ToArray());
                cmbClass.Enabled = false;
            }
        }

        private void Bind(Forming info)
        {
            // Must run first: changing the selection raises cmbClass_SelectedIndexChanged, which
            // rebuilds members and the list that the checks below refer to.
            cmbClass.SelectedIndex = AppHelpers.IndexOfEntityId(info.ClassInfo.ID, classes.ToArray());
            txtDate.Value = info.Date;
            txtDesc.Text = info.Desc;
            // IDs of persons marked present in the stored session; for a copy they come from the
            // copied session's ID.
            var present = FormingDetail.GetList(info.ID, null).Where(d => d.IsPresent).Select(d => d.PersonInfo.ID).ToList();
            for (int i = 0; i < members.Count; i++)
                lstPersons.CheckedList.SetItemChecked(i, present.Contains(members[i].ID));
        }

        private void cmbClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A person listed more than once for the class appears once, keeping the first entry;
            // with no selection the list is empty.
            members = cmbClass.SelectedIndex < 0 ? new List<Person>() :
                PersonClass.GetList(classes[cmbClass.SelectedIndex].ID).Select(pc => pc.PersonInfo).GroupBy(p => p.ID).Select(g => g.First()).ToList();
            lstPersons.SetData(members.ToArray());
        }

        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control == txtDate && txtDate.Value == null)
            {
                e.PerformDefault = false;
                e.ValidateOK = false;
                e.ErrorString = "تاریخ جلسه را وارد کنید.";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Empties the list's search text before the check states are read by member index.
            lstPersons.TxtSearch.Text = "";
            if (!validator.Validate()) return;

            Forming info = new Forming(id, "") { ClassInfo = classes[cmbClass.SelectedIndex], Date = txtDate.Value.Value, Desc = txtDesc.Text.Trim() };
            if (id == 0)
                id = Forming.Insert(info);
            else
            {
                Forming.Update(info);
                // All old details are deleted and rewritten from the current members, so a person
                // no longer in the class loses their row.
                FormingDetail.DeleteGroup(id);
            }
            for (int i = 0; i < members.Count; i++)
                FormingDetail.Insert(new FormingDetail(0, "") { FormingInfo = new Forming(id, ""), PersonInfo = members[i], IsPresent = lstPersons.CheckedList.GetItemChecked(i) });

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gbInfo = new GroupBox();
            gbPersons = new GroupBox();
            lblClass = new Label();
            lblDate = new Label();
            lblDesc = new Label();
            cmbClass = new EasyCompletionComboBox();
            txtDate = new ValdaLor.EasyDateTime();
            txtDesc = new TextBox();
            lstPersons = new EasyListCheckedBox();
            btnOK = new Button();
            btnCancel = new Button();
            validator = new ValidatorExtender(components);
            gbInfo.SuspendLayout();
            gbPersons.SuspendLayout();
            SuspendLayout();
            // 
            // gbInfo
            // 
            gbInfo.Controls.AddRange(new Control[] { cmbClass, lblClass, txtDate, lblDate, txtDesc, lblDesc });
            gbInfo.Location = new System.Drawing.Point(12, 12);
            gbInfo.Size = new System.Drawing.Size(336, 112);
            gbInfo.Text = "مشخصات جلسه";
            // 
            // lblClass, cmbClass
            // 
            lblClass.AutoSize = true;
            lblClass.Location = new System.Drawing.Point(268, 25);
            lblClass.Text = "کلاس:";
            cmbClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbClass.Location = new System.Drawing.Point(16, 22);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(240, 21);
            cmbClass.TabIndex = 0;
            validator.SetRequired(cmbClass, true);
            validator.SetRequiredErrorMessage(cmbClass, "کلاس را انتخاب کنید.");
            cmbClass.SelectedIndexChanged += new EventHandler(cmbClass_SelectedIndexChanged);
            // 
            // lblDate, txtDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(268, 53);
            lblDate.Text = "تاریخ:";
            txtDate.Location = new System.Drawing.Point(156, 50);
            txtDate.Name = "txtDate";
            txtDate.Size = new System.Drawing.Size(100, 21);
            txtDate.TabIndex = 1;
            validator.SetRequired(txtDate, true);
            // 
            // lblDesc, txtDesc
            // 
            lblDesc.AutoSize = true;
            lblDesc.Location = new System.Drawing.Point(268, 81);
            lblDesc.Text = "توضیحات:";
            txtDesc.Location = new System.Drawing.Point(16, 78);
            txtDesc.MaxLength = 255;
            txtDesc.Size = new System.Drawing.Size(240, 21);
            txtDesc.TabIndex = 2;
            // 
            // gbPersons, lstPersons
            // 
            gbPersons.Controls.Add(lstPersons);
            gbPersons.Location = new System.Drawing.Point(12, 130);
            gbPersons.Size = new System.Drawing.Size(336, 260);
            gbPersons.Text = "حاضرین (اعضای کلاس)";
            lstPersons.Location = new System.Drawing.Point(6, 20);
            lstPersons.Size = new System.Drawing.Size(324, 232);
            lstPersons.TabIndex = 3;
            // 
            // btnOK, btnCancel
            // 
            btnOK.Location = new System.Drawing.Point(192, 398);
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 4;
            btnOK.Text = "تایید";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(273, 398);
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "انصراف";
            validator.ValidatePro += new EventHandler<ValidateProEventArgs>(validator_ValidatePro);
            // 
            // FormingAddForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(360, 432);
            Controls.AddRange(new Control[] { gbInfo, gbPersons, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "FormingAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "جلسه حضور و غیاب";
            Load += new EventHandler(FormingAddForm_Load);
            gbInfo.ResumeLayout(false);
            gbInfo.PerformLayout();
            gbPersons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
