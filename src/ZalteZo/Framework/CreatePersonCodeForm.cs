/*
 * Generates codes for the people of one type, optionally limited to one group. The mode string
 * chosen at construction decides whether the "regenerate existing codes too" box starts checked
 * and which title is shown. The starting number comes from the stored pattern when it parses as an
 * integer. On OK the prefix is turned into a format pattern ending in {0}, and
 * Person.UpdatePersonCode receives the type, the optional group ID, the checkbox state, that
 * pattern and the start number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    /// <summary>
    /// فرم ساخت خودکار کد اشخاص یک نوع (و یک گروه): "Auto" فقط اشخاص بی کد، "Binding" کد همه از نو
    /// </summary>
    public class CreatePersonCodeForm : LocalForm
    {
        private string type;
        /// <summary>
        /// cmbGroup's index 0 is the "all groups" entry, so the group at list index i sits at combo
        /// index i + 1.
        /// </summary>
        private List<PersonGroup> groups;
        private System.ComponentModel.IContainer components;
        private GroupBox gbBasic;
        private ComboBox cmbGroup;
        private TextBox txtPrefix;
        private NumericTextBox txtStart;
        private CheckBox chkAll;
        private Button btnOK, btnCancel;
        private ValidatorExtender veValidatorEx;

        public CreatePersonCodeForm(string mode, string type)
        {
            InitComponent();
            this.type = type;
            // Only the exact text "Binding" checks the box; any other mode leaves it unchecked and
            // uses the other title.
            chkAll.Checked = mode == "Binding";
            Text = mode == "Binding" ? "اصلاح خودکار کد" : "ایجاد کد خودکار";
            int start;
            // A pattern such as "12" starts numbering at 12; a value that does not parse as an
            // integer falls back to "1".
            txtStart.Text = int.TryParse(Person.GetCodePattern(type), out start) ? start.ToString() : "1";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!veValidatorEx.Validate()) return;

            // Index 0 gives null, meaning no group filter; index 3 maps to groups[2].
            int? groupID = cmbGroup.SelectedIndex > 0 ? groups[cmbGroup.SelectedIndex - 1].ID : (int?)null;
            // Braces in the prefix are doubled so format treats them literally: prefix "A{1}"
            // becomes "A{{1}}{0}", and start 5 then yields "A{1}5".
            Person.UpdatePersonCode(type, groupID, chkAll.Checked, txtPrefix.Text.Trim().Replace("{", "{{").Replace("}", "}}") + "{0}", (int)txtStart.GetValue());
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitComponent()
        {
            // Group names are read here, at construction, so groups added while the dialog is open
            // do not appear.
            components = new System.ComponentModel.Container();
            veValidatorEx = new ValidatorExtender(components);
            gbBasic = new GroupBox { Text = Resources.BasicInfomation, Location = new Point(12, 12), Size = new Size(319, 140) };
            cmbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(20, 24), Size = new Size(180, 21), TabIndex = 0 };
            txtPrefix = new TextBox { RightToLeft = RightToLeft.No, Location = new Point(20, 52), Size = new Size(180, 21), TabIndex = 1 };
            txtStart = new NumericTextBox { Location = new Point(20, 80), Size = new Size(180, 21), TabIndex = 2 };
            chkAll = new CheckBox { Text = "کد اشخاصی که کد دارند هم از نو ساخته شود", AutoSize = true, Location = new Point(20, 110), TabIndex = 3 };
            gbBasic.Controls.AddRange(new Control[] { cmbGroup, txtPrefix, txtStart, chkAll,
                new Label { Text = "گروه", AutoSize = true, Location = new Point(206, 27) },
                new Label { Text = "پیشوند کد", AutoSize = true, Location = new Point(206, 55) },
                new Label { Text = "شروع شماره از", AutoSize = true, Location = new Point(206, 83) } });
            groups = PersonGroup.GetList();
            cmbGroup.Items.Add("همه گروه ها");
            groups.ForEach(g => cmbGroup.Items.Add(g.Name));
            cmbGroup.SelectedIndex = 0;
            // Only the start number is required; with no ValidatePro handler attached, the
            // validator's default check applies.
            veValidatorEx.SetRequired(txtStart, true);
            btnOK = new Button { Text = Resources.OK, Location = new Point(175, 162), Size = new Size(75, 25) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = Resources.Cancel, Location = new Point(256, 162), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            // btnCancel closes through its DialogResult; only btnOK has a handler.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(343, 198);
            Controls.AddRange(new Control[] { gbBasic, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.Person;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CreatePersonCodeForm";
        }
    }
}
