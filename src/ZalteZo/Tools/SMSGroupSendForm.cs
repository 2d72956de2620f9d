/*
 * Builds a group SMS batch from people chosen by group. On load the combo gets an "all" entry
 * followed by the stored person groups. Each change of group reloads the list and checks every
 * person in it. Send turns each checked person who has a mobile number into an SMSMessage carrying
 * the trimmed text, and hands the batch to SMSSendingForm, which shows it and does the sending.
 * The persons list and the checked list share positions, so the list is filled only through the
 * combo handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Tools
{
    /// <summary>
    /// ارسال پیامک گروهی: انتخاب گروه اشخاص، نوشتن متن و ارسال به اشخاص تیک خورده که شماره همراه دارند
    /// </summary>
    public class SMSGroupSendForm : LocalForm
    {
        /// <summary>
        /// Index 0 is the "all" entry added on load, and later indices match the combo items one to
        /// one, so the combo's SelectedIndex indexes this list directly.
        /// </summary>
        private List<PersonGroup> groups = new List<PersonGroup>();
        /// <summary>
        /// Set only by the group combo handler. Its order is the row order of personListCheckedBox,
        /// so checked indices are read back through it.
        /// </summary>
        private List<Person> persons;
        private ComboBox cmbPersonGroup;
        private EasyListCheckedBox personListCheckedBox;
        private TextBox txtText;
        private Button btnSend, btnCancel;

        public SMSGroupSendForm()
        {
            InitComponent();
        }

        private void SMSGroupSendForm_Load(object sender, EventArgs e)
        {
            // The ID 0 entry is never sent to a query, because the combo handler treats index 0 as
            // no group filter.
            groups.Add(new PersonGroup(0, "همه"));
            groups.AddRange(PersonGroup.GetList());
            foreach (PersonGroup group in groups)
                cmbPersonGroup.Items.Add(group.Name);
            // Moving from -1 to 0 fires SelectedIndexChanged, so persons is filled before the form
            // is first shown and before Send can be pressed.
            cmbPersonGroup.SelectedIndex = 0;
        }

        private void cmbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Above index 0, only that group's members are loaded by its ID, with "" and null as
            // the other two arguments; index 0 loads everyone. For example, the third combo item
            // queries groups[2].ID.
            persons = cmbPersonGroup.SelectedIndex > 0 ? Person.GetList(groups[cmbPersonGroup.SelectedIndex].ID, "", null) : Person.GetList();
            personListCheckedBox.SetData(persons.ToArray());
            // Every row starts checked, so by default the whole group is sent to and the user
            // unchecks the exceptions.
            for (int i = 0; i < persons.Count; i++)
                personListCheckedBox.CheckedList.SetItemChecked(i, true);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Text that is only whitespace counts as empty.
            if (txtText.Text.Trim() == "")
            {
                MessageBoxFa.Show("متن پیامک را وارد کنید.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            List<SMSMessage> messages = new List<SMSMessage>();
            // CheckedIndices are positions that are valid in persons because both lists come from
            // the same array. Checked people with an empty Mobile are skipped silently.
            foreach (int index in personListCheckedBox.CheckedList.CheckedIndices)
                if (persons[index].Mobile != "")
                    messages.Add(new SMSMessage(persons[index].Name, persons[index].Mobile, txtText.Text.Trim()));
            // Reached when nothing is checked or when every checked person lacks a mobile number.
            if (messages.Count == 0)
            {
                MessageBoxFa.Show("هیچ شخصی با شماره همراه انتخاب نشده است.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Shown modally, and nothing closes this form afterwards, so the same text can then go
            // to another group.
            SMSSendingForm f = new SMSSendingForm(messages);
            f.ShowDialog();
        }

        private void InitComponent()
        {
            cmbPersonGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 20), Size = new Size(239, 21), Name = "cmbPersonGroup" };
            cmbPersonGroup.SelectedIndexChanged += cmbPersonGroup_SelectedIndexChanged;
            personListCheckedBox = new EasyListCheckedBox { Location = new Point(6, 47), Size = new Size(348, 300), RightToLeft = RightToLeft.Yes, Name = "personListCheckedBox" };
            GroupBox gbPersons = new GroupBox { Location = new Point(12, 12), Size = new Size(360, 355), Text = "اشخاص" };
            gbPersons.Controls.AddRange(new Control[] { cmbPersonGroup, new Label { AutoSize = true, Location = new Point(255, 23), Text = "گروه اشخاص" }, personListCheckedBox });
            txtText = new TextBox { Multiline = true, Location = new Point(10, 20), Size = new Size(240, 325), ScrollBars = ScrollBars.Vertical, Name = "txtText" };
            GroupBox gbText = new GroupBox { Location = new Point(382, 12), Size = new Size(260, 355), Text = "متن پیامک" };
            gbText.Controls.Add(txtText);
            btnSend = new Button { Location = new Point(486, 377), Size = new Size(75, 23), Text = "ارسال", Name = "btnSend", UseVisualStyleBackColor = true };
            btnSend.Click += btnSend_Click;
            // Clicking Cancel closes the form through its DialogResult, and setting CancelButton
            // makes Esc do the same.
            btnCancel = new Button { Location = new Point(567, 377), Size = new Size(75, 23), Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Name = "btnCancel", UseVisualStyleBackColor = true };
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(654, 410);
            Controls.AddRange(new Control[] { gbPersons, gbText, btnSend, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "SMSGroupSendForm";
            Text = "ارسال پیامک گروهی";
            // The Load handler is attached last, so the group list is filled only when the form is
            // shown, after all controls exist.
            Load += SMSGroupSendForm_Load;
        }
    }
}
