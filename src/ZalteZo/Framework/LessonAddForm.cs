/*
 * Defines a new sport or renames an existing one through a one-field dialog. The id passed in
 * decides the mode: 0 inserts, anything else updates, and the Load event fills the name box from
 * the stored record. Validation covers only the name box. A blank name after trimming is rejected
 * first, and only a non-blank name is checked for duplicates against the given id. On success the
 * trimmed name is saved and the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    /// <summary>
    /// تعریف و ویرایش رشته ورزشی (دوره)
    /// </summary>
    public class LessonAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new sport; any other value is the ID that is loaded and updated.
        /// </summary>
        private int id;
        private IContainer components;
        private GroupBox gbBasic;
        private ValidatorExtender veValidatorEx;
        private Button btnOK;
        private Button btnCancel;
        private TextBox tbName;
        private Label lBName;

        public LessonAddForm(int id)
        {
            InitComponent();
            // Set after InitComponent; it is read only later, in the Load handler and on save.
            this.id = id;
        }

        private void LessonAddForm_Load(object sender, EventArgs e)
        {
            // A new sport leaves the name box empty.
            if (id != 0)
            {
                this.tbName.Text = Sport.Get(id).Name;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!veValidatorEx.Validate()) return;

            // Saves the trimmed name, so surrounding spaces are never stored.
            Sport info = new Sport(this.id, this.tbName.Text.Trim());
            if (id == 0)
            {
                Sport.Insert(info);
            }
            else
            {
                Sport.Update(info);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void veValidatorEx_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Controls are matched by their Name string, "tbName"; any other control keeps the
            // validator's default check.
            if (e.Control.Name == tbName.Name)
            {
                e.PerformDefault = false;
                // The early return skips the duplicate lookup for a blank name and keeps only the
                // empty-name message.
                if (this.tbName.Text.Trim() == "")
                {
                    e.ErrorString = Resources.EmptyError;
                    e.ValidateOK = false;
                    return;
                }
                // The current id is passed along with the name entered.
                if (Sport.CheckDuplicate(id, this.tbName.Text))
                {
                    e.ErrorString = Resources.DuplicateError;
                    e.ValidateOK = false;
                }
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

        private void InitComponent()
        {
            components = new Container();
            btnOK = new Button();
            btnCancel = new Button();
            gbBasic = new GroupBox();
            tbName = new TextBox();
            lBName = new Label();
            veValidatorEx = new ValidatorExtender(components);
            // Layout is suspended until the matching ResumeLayout calls at the end, so the control
            // setup below is not laid out step by step.
            gbBasic.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(175, 115);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 8;
            btnOK.Text = Resources.OK;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Closes the dialog with Cancel through its DialogResult alone; there is no click
            // handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(256, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 9;
            btnCancel.Text = Resources.Cancel;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbBasic
            // 
            gbBasic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbBasic.Controls.Add(this.tbName);
            gbBasic.Controls.Add(this.lBName);
            gbBasic.Location = new System.Drawing.Point(12, 12);
            gbBasic.Name = "gbBasic";
            gbBasic.Size = new System.Drawing.Size(319, 97);
            gbBasic.TabIndex = 0;
            gbBasic.TabStop = false;
            gbBasic.Text = Resources.BasicInfomation;
            // 
            // tbName
            // 
            tbName.Location = new System.Drawing.Point(44, 43);
            tbName.MaxLength = 255;
            tbName.Name = "tbName";
            // Marks the name box as required, so the ValidatePro handler below runs for it.
            veValidatorEx.SetRequired(this.tbName, true);
            tbName.Size = new System.Drawing.Size(165, 21);
            tbName.TabIndex = 1;
            // 
            // lBName
            // 
            lBName.AutoSize = true;
            lBName.Location = new System.Drawing.Point(215, 46);
            lBName.Name = "lBName";
            lBName.TabIndex = 0;
            lBName.Text = "رشته ورزشی";
            // 
            // veValidatorEx
            // 
            veValidatorEx.ValidatePro += new EventHandler<ValidateProEventArgs>(this.veValidatorEx_ValidatePro);
            // 
            // LessonAddForm
            // 
            AcceptButton = btnOK;
            // Font-based scaling resizes the layout relative to a 6 by 13 base font.
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(343, 150);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(gbBasic);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LessonAddForm";
            Text = "تعریف رشته ورزشی";
            Load += new EventHandler(LessonAddForm_Load);
            // Resuming the group box first, then the form, applies the layout once.
            gbBasic.ResumeLayout(false);
            gbBasic.PerformLayout();
            ResumeLayout(false);
        }
    }
}
