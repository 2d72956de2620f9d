/*
 * Dialog that creates, edits or copies a person record. The first constructor either starts a new
 * Person with the given type or loads an existing one by id and binds it into the fields. The copy
 * constructor binds a supplied Person and leaves id at zero. Both build the layout first, because
 * Bind reads the group list loaded there. On OK the validator runs, and a new Person is assembled
 * from the fields plus the properties this form does not show. It is inserted when id is zero and
 * updated otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tools;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    /// <summary>
    /// فرم ثبت، ویرایش و کپی اطلاعات شخص (هنرجو یا مربی)
    /// </summary>
    public class PersonAddForm : LocalForm
    {
        /// <summary>
        /// Zero means OK inserts; any other value updates that record and is also passed to the
        /// duplicate lookups.
        /// </summary>
        private int id;
        /// <summary>
        /// Supplies the properties the form does not show; for a new person it carries only Type
        /// and Status.
        /// </summary>
        private Person person;
        /// <summary>
        /// Kept in the same order as cmbGroup's items, so a combo index picks the matching group.
        /// </summary>
        private List<PersonGroup> groups;
        private System.ComponentModel.IContainer components;
        private GroupBox gbBasic;
        private TextBox txtFirstName, txtLastName, txtFather, txtNationalCode, txtMobile, txtTel, txtCode, txtEmail, txtAddress, txtDesc;
        private ComboBox cmbGroup, cmbSex;
        private ValdaLor.EasyDateTime dtBirthday;
        private NumericTextBox txtPreDebt;
        private Button btnOK, btnCancel;
        private ValidatorExtender veValidatorEx;

        /// <param name="id">شناسه شخص برای ویرایش؛ صفر برای شخص جدید</param>
        /// <param name="type">نوع شخص جدید (هنرجو یا مربی)</param>
        public PersonAddForm(int id, string type)
        {
            InitComponent();
            this.id = id;
            person = id == 0 ? new Person { Type = type, Status = true } : Person.Get(id);
            // Only an edit binds; a new person keeps the defaults set in InitComponent, which are
            // the male entry and the first group.
            if (id != 0)
                Bind(person);
        }

        /// <summary>
        /// The copy is bound and also supplies the hidden properties, while id stays zero, so
        /// saving inserts a new record.
        /// </summary>
        public PersonAddForm(Person copy)
        {
            InitComponent();
            person = copy;
            Bind(copy);
        }

        private void Bind(Person info)
        {
            txtFirstName.Text = info.FirstName;
            txtLastName.Text = info.LastName;
            txtFather.Text = info.Father;
            txtNationalCode.Text = info.NationalCode;
            txtMobile.Text = info.Mobile;
            txtTel.Text = info.Tel;
            txtCode.Text = info.Code;
            txtEmail.Text = info.Email;
            txtAddress.Text = info.Address;
            txtDesc.Text = info.Desc;
            // Selects the combo entry whose group ID matches the person's group, searching the
            // list loaded by InitComponent.
            cmbGroup.SelectedIndex = AppHelpers.IndexOfEntityId(info.GroupInfo.ID, groups.ToArray());
            // Any value other than "F" shows as index 0, the male entry.
            cmbSex.SelectedIndex = info.Sex == "F" ? 1 : 0;
            dtBirthday.Value = info.Birthday;
            txtPreDebt.Text = info.PreDebt.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!veValidatorEx.Validate()) return;

            // A fresh object carries the form's id, so a copy still becomes a new record. Sex
            // index 1 maps back to "F" and anything else to "M".
            var info = new Person(id, txtFirstName.Text, txtLastName.Text, txtMobile.Text, txtNationalCode.Text, txtCode.Text)
            {
                GroupInfo = groups[cmbGroup.SelectedIndex],
                Sex = cmbSex.SelectedIndex == 1 ? "F" : "M",
                Father = txtFather.Text,
                Tel = txtTel.Text,
                Email = txtEmail.Text,
                Address = txtAddress.Text,
                Desc = txtDesc.Text,
                Birthday = dtBirthday.Value,
                PreDebt = txtPreDebt.GetValue(),
                // فیلدهایی که در این فرم نیستند از شخص ویرایش یا کپی شده می آیند
                Type = person.Type, Fax = person.Fax, PostalCode = person.PostalCode, ShSh = person.ShSh,
                Marital = person.Marital, FileNo = person.FileNo, Insurance = person.Insurance, Blood = person.Blood,
                RFID = person.RFID, ClubRegDate = person.ClubRegDate, Validate = person.Validate
            };
            if (id == 0)
                Person.Insert(info);
            else
                Person.Update(info);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void veValidatorEx_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // PerformDefault is cleared for every control, and the outcome is taken from
            // ErrorString below.
            e.PerformDefault = false;
            var text = e.Control.Text.Trim();
            // Both names must be non-empty after trimming. Only the last-name box also looks for
            // another person with the same first and last name, so a duplicate name is reported
            // there.
            if (e.Control == txtFirstName || e.Control == txtLastName)
                e.ErrorString = text == "" ? Resources.EmptyError
                    : e.Control == txtLastName && Person.CheckDuplicate(id, txtFirstName.Text, text) ? "شخص دیگری با این نام و نام خانوادگی ثبت شده است" : "";
            else if (text != "")
                e.ErrorString = e.Control == txtCode && Person.CheckDuplicateCode(id, text) ? "این کد برای شخص دیگری ثبت شده است"
                    : e.Control == txtNationalCode && Person.CheckDuplicateNational(id, text) ? "این کد ملی برای شخص دیگری ثبت شده است" : "";
            e.ValidateOK = e.ErrorString == "";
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
        /// یک برچسب و کنترل آن در ستون (0 راست، 1 چپ) و سطر داده شده؛ پهنای 2 یعنی هر دو ستون
        /// </summary>
        private T AddField<T>(T control, string title, int col, int row, int span = 1) where T : Control
        {
            // Column 0 starts at x 290 and column 1 at x 12, and rows are 28 pixels apart starting
            // at 24. For example, column 1, row 3 places the control at (12, 108), 180 wide, with
            // its label at (196, 111). A span of 2 stretches the control from 12 to 470 and puts
            // the label at 474.
            int x = col == 0 ? 290 : 12, y = 24 + row * 28;
            control.SetBounds(span == 2 ? 12 : x, y, span == 2 ? 458 : 180, 21);
            // Each call adds a control and then its label, so tab indices run 0, 2, 4 and so on in
            // call order.
            control.TabIndex = gbBasic.Controls.Count;
            gbBasic.Controls.Add(control);
            gbBasic.Controls.Add(new Label { Text = title, AutoSize = true, Location = new Point(span == 2 ? 474 : x + 184, y + 3) });
            return control;
        }

        private void InitComponent()
        {
            components = new System.ComponentModel.Container();
            veValidatorEx = new ValidatorExtender(components);
            gbBasic = new GroupBox { Text = Resources.BasicInfomation, Location = new Point(12, 12), Size = new Size(560, 260) };
            // Call order sets tab order: column 0 from top to bottom, then column 1, then the two
            // full-width rows.
            txtFirstName = AddField(new TextBox { MaxLength = 255 }, "نام", 0, 0);
            txtLastName = AddField(new TextBox { MaxLength = 255 }, "نام خانوادگی", 0, 1);
            txtFather = AddField(new TextBox(), "نام پدر", 0, 2);
            txtNationalCode = AddField(new TextBox(), "کد ملی", 0, 3);
            txtMobile = AddField(new TextBox(), "تلفن همراه", 0, 4);
            txtPreDebt = AddField(new NumericTextBox { AcceptNegative = true }, "بدهکاری اولیه", 0, 5);
            txtCode = AddField(new TextBox(), "کد", 1, 0);
            cmbGroup = AddField(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "گروه", 1, 1);
            cmbSex = AddField(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "جنسیت", 1, 2);
            dtBirthday = AddField(new ValdaLor.EasyDateTime(), "تاریخ تولد", 1, 3);
            txtTel = AddField(new TextBox(), "تلفن منزل", 1, 4);
            txtEmail = AddField(new TextBox(), "ایمیل", 1, 5);
            txtAddress = AddField(new TextBox(), "نشانی", 0, 6, 2);
            txtDesc = AddField(new TextBox(), "یادداشت", 0, 7, 2);
            // Index 0 is male and 1 is female, the mapping that Bind and btnOK_Click rely on.
            cmbSex.Items.AddRange(new object[] { "مرد", "زن" });
            cmbSex.SelectedIndex = 0;
            groups = PersonGroup.GetList();
            AppHelpers.FillEntityComboBox(groups, ref cmbGroup);
            cmbGroup.SelectedIndex = groups.Count > 0 ? 0 : -1;
            veValidatorEx.SetRequired(txtFirstName, true);
            veValidatorEx.SetRequired(txtLastName, true);
            veValidatorEx.SetRequired(txtNationalCode, true);
            veValidatorEx.SetRequired(txtCode, true);
            veValidatorEx.ValidatePro += veValidatorEx_ValidatePro;
            btnOK = new Button { Text = Resources.OK, Location = new Point(416, 282), Size = new Size(75, 25) };
            btnOK.Click += btnOK_Click;
            // Its DialogResult closes the form without saving, and as CancelButton it also answers
            // Esc.
            btnCancel = new Button { Text = Resources.Cancel, Location = new Point(497, 282), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            // Enter takes the OK path, validation included.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(584, 318);
            Controls.AddRange(new Control[] { gbBasic, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.Person;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PersonAddForm";
            Text = "مشخصات شخص";
        }
    }
}
