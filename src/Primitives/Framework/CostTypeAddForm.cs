/*
 * Shows a small dialog that adds or edits a cost type record holding only a name. The id field
 * picks the mode: zero inserts a new record, and any other value loads that record when the form
 * is first shown and updates it on OK. The copy constructor fills the name from an existing record
 * but leaves id at zero, so saving creates a new record. On OK, the validator extender runs the
 * custom name checks in veValidatorEx_ValidatePro, and the record is written only if they pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    public class CostTypeAddForm : LocalForm
    {
        /// <summary>
        /// Zero means OK inserts a new record; any other value is the key that LevelAddForm_Load
        /// fetches and btnOK_Click updates.
        /// </summary>
        private int id;
        /// <summary>
        /// Container that owns the validator extender; Dispose releases it.
        /// </summary>
        private IContainer components;
        private GroupBox gbBasic;
        private ValidatorExtender veValidatorEx;
        private Button btnOK;
        private Button btnCancel;
        private TextBox tbName;
        private Label lBName;

        /// <summary>
        /// id is stored after InitComponent, but the record is fetched only when Load fires, so the
        /// name box stays empty until the form is first shown. Passing 0 opens an empty add dialog.
        /// </summary>
        public CostTypeAddForm(int id)
        {
            InitComponent();
            this.id = id;
        }

        /// <summary>
        /// Fills the name from info but keeps id at 0, so OK inserts a new row and leaves info's
        /// record unchanged. Bind runs here because LevelAddForm_Load skips id 0.
        /// </summary>
        public CostTypeAddForm(CostType info)
        {
            InitComponent();
            this.id = 0;
            Bind(info);
        }


        /// <summary>
        /// Runs when the form is first shown, after either constructor has set id. Only a non-zero
        /// id fetches the record; Bind reads info.Name directly, so it expects Get to return a
        /// record.
        /// </summary>
        private void LevelAddForm_Load(object sender, EventArgs e)
        {
            if (id != 0)
            {
                CostType info = CostType.Get(id);
                Bind(info);
            }
        }

        private void Bind(CostType info)
        {
            this.tbName.Text = info.Name;
        }

        /// <summary>
        /// Setting DialogResult hides a form opened with ShowDialog, and Close also ends one opened
        /// with Show. Because btnCancel is the form's CancelButton, pressing Esc reaches this
        /// handler too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// Nothing is saved unless Validate passes, which runs veValidatorEx_ValidatePro for the
        /// name box. The record is built with ID 0 and takes the form's id only on the update path:
        /// id 0 inserts, while id 7 sets info.ID to 7 and updates that row. DialogResult OK tells
        /// the caller that a save happened.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!veValidatorEx.Validate()) return;

            CostType info = new CostType(0, this.tbName.Text);
            if (id == 0)
            {
                CostType.Insert(info);
            }
            else
            {
                info.ID = this.id;
                CostType.Update(info);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Custom check for the name box; other controls leave e untouched. A name of only spaces,
        /// such as "   ", trims to "" and fails as empty. Otherwise CheckDuplicate gets the form's
        /// id and the untrimmed text, and a true result fails the check. btnOK_Click also saves the
        /// untrimmed text.
        /// </summary>
        private void veValidatorEx_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control.Name == tbName.Name)
            {
                // Cleared before either check, so it stays off even when the name passes.
                e.PerformDefault = false;
                if (this.tbName.Text.Trim() == "")
                {
                    e.ErrorString = Resources.EmptyError;
                    e.ValidateOK = false;
                    return;
                }
                if (CostType.CheckDuplicate(id, this.tbName.Text))
                {
                    e.ErrorString = Resources.DuplicateError;
                    e.ValidateOK = false;
                    return;
                }
            }
        }

        #region 设计器
        /// <summary>
        /// Disposing the container also releases the validator extender, which InitComponent
        /// created inside it.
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
        /// Layout stays suspended until every control is added. The buttons are anchored
        /// bottom-right and the group box on all four sides, so resizing the form keeps the buttons
        /// in the corner.
        /// </summary>
        private void InitComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostTypeAddForm));
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            gbBasic = new System.Windows.Forms.GroupBox();
            tbName = new System.Windows.Forms.TextBox();
            lBName = new System.Windows.Forms.Label();
            veValidatorEx = new ValdaLor.Controls.ValidatorExtender(components);
            gbBasic.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Right);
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
            btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(256, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 9;
            btnCancel.Text = Resources.Cancel;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // gbBasic
            // 
            gbBasic.Anchor = (System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right);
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
            // Registers the name box with the extender, whose ValidatePro event is routed to
            // veValidatorEx_ValidatePro further down.
            veValidatorEx.SetRequired(this.tbName, true);
            tbName.Size = new System.Drawing.Size(165, 21);
            tbName.TabIndex = 1;
            // 
            // lBName
            // 
            lBName.AutoSize = true;
            lBName.Location = new System.Drawing.Point(215, 46);
            lBName.Name = "lBName";
            lBName.Size = new System.Drawing.Size(55, 13);
            lBName.TabIndex = 0;
            lBName.Text = Resources.ExpenseType;
            // 
            // veValidatorEx
            // 
            veValidatorEx.ValidatePro += new EventHandler<ValidateProEventArgs>(this.veValidatorEx_ValidatePro);
            //
            //CostTypeAddForm
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // With btnOK as AcceptButton, Enter runs btnOK_Click; with btnCancel as CancelButton,
            // Esc runs btnCancel_Click.
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(343, 150);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(gbBasic);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CostTypeAddForm";
            Text = Resources.CostTypeAdd;
            // Wired last; the event fires only when the form is shown, by which time the
            // constructor has set id.
            Load += new EventHandler(LevelAddForm_Load);
            gbBasic.ResumeLayout(false);
            gbBasic.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
