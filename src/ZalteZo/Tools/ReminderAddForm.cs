/*
 * Dialog that adds, edits or copies a reminder. The id given to the constructor decides the mode.
 * On Load, a nonzero id fetches the stored reminder; otherwise the copied reminder, or a blank one
 * dated today, fills the controls. Saving writes the controls back into that same object before
 * Insert or Update. The person list loaded at Load feeds the combo box and is indexed again at
 * save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;

namespace ZalteZo.Tools
{
    /// <summary>
    /// ثبت و ویرایش یادآوری: عنوان، تاریخ، تعداد، شخص، نوع و وضعیت
    /// </summary>
    public class ReminderAddForm : LocalForm
    {
        /// <summary>
        /// Zero until an insert; Insert's return value then replaces it, and ChangeStatus uses that
        /// id.
        /// </summary>
        private int id;
        private Reminder info;
        /// <summary>
        /// Save reads persons[SelectedIndex], so it relies on the combo positions matching this
        /// list's order.
        /// </summary>
        private List<Person> persons;

        private System.ComponentModel.IContainer components;
        private GroupBox gbInfo;
        private Label lblName;
        private Label lblDate;
        private Label lblNumber;
        private Label lblPerson;
        private Label lblType;
        private TextBox txtName;
        private ValdaLor.EasyDateTime txtDate;
        private NumericTextBox txtNumber;
        private EasyCompletionComboBox cmbPerson;
        private TextBox txtType;
        private CheckBox chkStatus;
        private Button btnOK;
        private Button btnCancel;
        private ValidatorExtender validator;

        public ReminderAddForm(int id)
        {
            InitializeComponent();
            this.id = id;
        }

        /// <summary>
        /// Chains to id 0, so the copy is saved as a new reminder; the copied object itself is
        /// filled from the controls and inserted.
        /// </summary>
        public ReminderAddForm(Reminder copy) : this(0)
        {
            info = copy;
        }

        private void ReminderAddForm_Load(object sender, EventArgs e)
        {
            persons = Person.GetList();
            AppHelpers.FillEntityCompletionComboBox(persons, ref cmbPerson);
            // A nonzero id takes priority over any copy. With neither, a blank reminder dated
            // today with an empty type is used.
            info = id != 0 ? Reminder.Get(id) : info ?? new Reminder(0, "") { Date = DateTime.Today, Type = "" };
            txtName.Text = info.Name;
            txtDate.Value = info.Date;
            txtNumber.Text = info.Number.ToString();
            // -1 clears the selection when the reminder has no person.
            cmbPerson.SelectedIndex = info.PersonInfo == null ? -1 : AppHelpers.IndexOfEntityId(info.PersonInfo.ID, persons.ToArray());
            txtType.Text = info.Type;
            chkStatus.Checked = info.Status;
            // When editing, a reminder already marked done cannot be unchecked; for a new or
            // copied reminder the box stays enabled.
            chkStatus.Enabled = id == 0 || !info.Status;
        }

        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Only the date gets a custom rule here; for every other control the handler changes
            // nothing.
            if (e.Control == txtDate && txtDate.Value == null)
            {
                e.PerformDefault = false;
                e.ValidateOK = false;
                e.ErrorString = "تاریخ یادآوری را وارد کنید.";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!validator.Validate()) return;

            info.Name = txtName.Text.Trim();
            // Value is non-null here because validation fails on a null date.
            info.Date = txtDate.Value.Value;
            info.Number = (int)txtNumber.GetValue();
            info.PersonInfo = cmbPerson.SelectedIndex < 0 ? null : persons[cmbPerson.SelectedIndex];
            info.Type = txtType.Text;
            if (id == 0)
                id = Reminder.Insert(info);
            else
                Reminder.Update(info);
            // Runs after the save so that a new reminder already has the id returned by Insert.
            if (chkStatus.Checked)
                Reminder.ChangeStatus(id);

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
            lblName = new Label();
            lblDate = new Label();
            lblNumber = new Label();
            lblPerson = new Label();
            lblType = new Label();
            txtName = new TextBox();
            txtDate = new ValdaLor.EasyDateTime();
            txtNumber = new NumericTextBox();
            cmbPerson = new EasyCompletionComboBox();
            txtType = new TextBox();
            chkStatus = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            validator = new ValidatorExtender(components);
            gbInfo.SuspendLayout();
            SuspendLayout();
            // 
            // gbInfo
            // 
            gbInfo.Controls.AddRange(new Control[] { txtName, lblName, txtDate, lblDate, txtNumber, lblNumber, cmbPerson, lblPerson, txtType, lblType, chkStatus });
            gbInfo.Location = new System.Drawing.Point(12, 12);
            gbInfo.Size = new System.Drawing.Size(356, 192);
            gbInfo.Text = "مشخصات یادآوری";
            // 
            // lblName, txtName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(286, 25);
            lblName.Text = "عنوان:";
            txtName.Location = new System.Drawing.Point(16, 22);
            txtName.MaxLength = 255;
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(260, 21);
            txtName.TabIndex = 0;
            validator.SetRequired(txtName, true);
            validator.SetRequiredErrorMessage(txtName, "عنوان یادآوری را وارد کنید.");
            // 
            // lblDate, txtDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(286, 53);
            lblDate.Text = "تاریخ:";
            txtDate.Location = new System.Drawing.Point(176, 50);
            txtDate.Name = "txtDate";
            txtDate.Size = new System.Drawing.Size(100, 21);
            txtDate.TabIndex = 1;
            validator.SetRequired(txtDate, true);
            // 
            // lblNumber, txtNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Location = new System.Drawing.Point(286, 81);
            lblNumber.Text = "تعداد:";
            txtNumber.Location = new System.Drawing.Point(176, 78);
            txtNumber.Size = new System.Drawing.Size(100, 21);
            txtNumber.TabIndex = 2;
            // 
            // lblPerson, cmbPerson
            // 
            lblPerson.AutoSize = true;
            lblPerson.Location = new System.Drawing.Point(286, 109);
            lblPerson.Text = "شخص:";
            cmbPerson.Location = new System.Drawing.Point(16, 106);
            cmbPerson.Size = new System.Drawing.Size(260, 21);
            cmbPerson.TabIndex = 3;
            // 
            // lblType, txtType
            // 
            lblType.AutoSize = true;
            lblType.Location = new System.Drawing.Point(286, 137);
            lblType.Text = "نوع:";
            txtType.Location = new System.Drawing.Point(16, 134);
            txtType.MaxLength = 255;
            txtType.Size = new System.Drawing.Size(260, 21);
            txtType.TabIndex = 4;
            // 
            // chkStatus
            // 
            chkStatus.AutoSize = true;
            chkStatus.Location = new System.Drawing.Point(176, 163);
            chkStatus.TabIndex = 5;
            chkStatus.Text = "انجام شده";
            // 
            // btnOK, btnCancel
            // 
            btnOK.Location = new System.Drawing.Point(212, 212);
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 6;
            btnOK.Text = "تایید";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(293, 212);
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "انصراف";
            validator.ValidatePro += new EventHandler<ValidateProEventArgs>(validator_ValidatePro);
            // 
            // ReminderAddForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 246);
            Controls.AddRange(new Control[] { gbInfo, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "ReminderAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "یادآوری";
            Load += new EventHandler(ReminderAddForm_Load);
            gbInfo.ResumeLayout(false);
            gbInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
