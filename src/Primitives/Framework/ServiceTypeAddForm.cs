/*
 * Shows a dialog that adds or edits a service type record with a name and a whole-number price.
 * The id field picks the mode: zero inserts, and any other value loads that record when the form
 * is first shown and updates it on OK. The copy constructor fills both fields from an existing
 * record but leaves id at zero, so saving creates a new record. Records with id 1 or 2 keep their
 * name locked, so only the price can change. On OK, the validator extender runs
 * veValidatorEx_ValidatePro for both boxes, and the record is written only if they pass.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    public class ServiceTypeAddForm : LocalForm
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
        private CurrencyLabel cLPriceSymbol;
        private Label lBPrice;
        /// <summary>
        /// Price entry box; btnOK_Click reads it through GetValue rather than Text.
        /// </summary>
        private NumericTextBox nTBPrice;

        /// <summary>
        /// id is stored after InitComponent, but the record is fetched only when Load fires, so
        /// both boxes hold their designer values until the form is shown. Passing 0 opens an add
        /// dialog with a price of "0".
        /// </summary>
        public ServiceTypeAddForm(int id)
        {
            InitComponent();
            this.id = id;
        }

        /// <summary>
        /// Fills both boxes from info but keeps id at 0, so OK inserts a new row. Since Bind sees
        /// id 0 here, the name box stays editable even when copying record 1 or 2.
        /// </summary>
        public ServiceTypeAddForm(ServiceType info)
        {
            InitComponent();
            this.id = 0;
            Bind(info);
        }


        /// <summary>
        /// Only a non-zero id fetches a record. Bind reads info.Name and info.Price directly, so it
        /// expects Get to return a record.
        /// </summary>
        private void LevelAddForm_Load(object sender, EventArgs e)
        {
            if (id != 0)
            {
                ServiceType info = ServiceType.Get(id);
                Bind(info);
            }
        }

        /// <summary>
        /// The price goes into the box as plain ToString text, so a price of 1500 shows as "1500".
        /// </summary>
        private void Bind(ServiceType info)
        {
            this.tbName.Text = info.Name;
            this.nTBPrice.Text = info.Price.ToString();
            // This check uses the form's id, not info.ID, so it takes effect only on the Load
            // path. Opening record 2 disables the name box, while opening record 3 leaves it
            // editable.
            if (id == 1 || id == 2)
            {
                this.tbName.Enabled = false;
            }
        }

        /// <summary>
        /// Setting DialogResult hides a form opened with ShowDialog, and Close also ends one opened
        /// with Show. Esc reaches this handler through CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// Nothing is saved unless Validate passes for both boxes. The record is built with ID 0
        /// and takes the form's id only on the update path: id 0 inserts, while id 4 sets info.ID
        /// to 4 and updates that row.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!veValidatorEx.Validate()) return;

            ServiceType info = new ServiceType(0, this.tbName.Text);
            // The price is taken from the box's own parser, after validation has ruled out blank
            // text.
            info.Price = nTBPrice.GetValue();
            if (id == 0)
            {
                ServiceType.Insert(info);
            }
            else
            {
                info.ID = this.id;
                ServiceType.Update(info);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Checks the name box and the price box in turn; other controls leave e untouched. For the
        /// name, "   " trims to "" and fails as empty, and otherwise a true result from
        /// CheckDuplicate (given id and the untrimmed text) fails. For the price, only blank text
        /// is rejected here.
        /// </summary>
        private void veValidatorEx_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control.Name == tbName.Name)
            {
                // Cleared before either name check, so it stays off even when the name passes.
                e.PerformDefault = false;
                if (this.tbName.Text.Trim() == "")
                {
                    e.ErrorString = Resources.EmptyError;
                    e.ValidateOK = false;
                    return;
                }
                if (ServiceType.CheckDuplicate(id, this.tbName.Text))
                {
                    e.ErrorString = Resources.DuplicateError;
                    e.ValidateOK = false;
                    return;
                }
            }
            else if (e.Control.Name == nTBPrice.Name) {
                // As with the name, cleared before the blank test. Because the price box starts at
                // "0", it fails only if the user empties it.
                e.PerformDefault = false;
                if (this.nTBPrice.Text.Trim() == "")
                {
                    e.ErrorString = Resources.EmptyError;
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
        /// bottom-right and the group box on all four sides, so resizing keeps the buttons in the
        /// corner.
        /// </summary>
        private void InitComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceTypeAddForm));
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            gbBasic = new System.Windows.Forms.GroupBox();
            cLPriceSymbol = new ValdaLor.Controls.CurrencyLabel();
            lBPrice = new System.Windows.Forms.Label();
            nTBPrice = new ValdaLor.Controls.NumericTextBox();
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
            btnOK.Location = new System.Drawing.Point(182, 132);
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
            btnCancel.Location = new System.Drawing.Point(263, 132);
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
            gbBasic.Controls.Add(this.cLPriceSymbol);
            gbBasic.Controls.Add(this.lBPrice);
            gbBasic.Controls.Add(this.nTBPrice);
            gbBasic.Controls.Add(this.tbName);
            gbBasic.Controls.Add(this.lBName);
            gbBasic.Location = new System.Drawing.Point(12, 12);
            gbBasic.Name = "gbBasic";
            gbBasic.Size = new System.Drawing.Size(326, 114);
            gbBasic.TabIndex = 0;
            gbBasic.TabStop = false;
            gbBasic.Text = Resources.BasicInfomation;
            // 
            // cLPriceSymbol
            // 
            cLPriceSymbol.Font = new System.Drawing.Font("默认", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cLPriceSymbol.Location = new System.Drawing.Point(12, 73);
            cLPriceSymbol.Name = "cLPriceSymbol";
            cLPriceSymbol.Size = new System.Drawing.Size(55, 13);
            cLPriceSymbol.TabIndex = 55;
            cLPriceSymbol.Text = Resources.CurrencyLabel;
            // 
            // lBPrice
            // 
            lBPrice.AutoSize = true;
            lBPrice.Location = new System.Drawing.Point(229, 73);
            lBPrice.Name = "lBPrice";
            lBPrice.Size = new System.Drawing.Size(81, 13);
            lBPrice.TabIndex = 53;
            lBPrice.Text = Resources.RegistrationFees;
            // 
            // nTBPrice
            // 
            nTBPrice.AcceptNegative = false;
            // The price box rejects negative values and decimals, allows at most 17 characters,
            // and starts at "0".
            nTBPrice.Format = "";
            nTBPrice.HasDecimal = false;
            nTBPrice.Location = new System.Drawing.Point(73, 70);
            nTBPrice.MaxLength = 17;
            nTBPrice.Name = "nTBPrice";
            // Registers the price box with the extender, so Validate also runs the price branch of
            // veValidatorEx_ValidatePro.
            veValidatorEx.SetRequired(this.nTBPrice, true);
            nTBPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            nTBPrice.Size = new System.Drawing.Size(150, 21);
            nTBPrice.TabIndex = 54;
            nTBPrice.Text = "0";
            // 
            // tbName
            // 
            tbName.Location = new System.Drawing.Point(73, 43);
            tbName.MaxLength = 255;
            tbName.Name = "tbName";
            // Registers the name box with the extender; a disabled box stays registered, so its
            // duplicate check still runs on OK.
            veValidatorEx.SetRequired(this.tbName, true);
            tbName.Size = new System.Drawing.Size(150, 21);
            tbName.TabIndex = 1;
            // 
            // lBName
            // 
            lBName.AutoSize = true;
            lBName.Location = new System.Drawing.Point(229, 46);
            lBName.Name = "lBName";
            lBName.Size = new System.Drawing.Size(76, 13);
            lBName.TabIndex = 0;
            lBName.Text = Resources.ChargeName;
            // 
            // veValidatorEx
            // 
            veValidatorEx.ValidatePro += new EventHandler<ValidateProEventArgs>(this.veValidatorEx_ValidatePro);
            //
            //ServiceTypeAddForm
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // With btnOK as AcceptButton, Enter runs btnOK_Click; with btnCancel as CancelButton,
            // Esc runs btnCancel_Click.
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(350, 167);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(gbBasic);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServiceTypeAddForm";
            Text = Resources.ServiceTypeAdd;
            // Wired last; the event fires only when the form is shown, after the constructor has
            // set id, which both the record lookup and the name lock depend on.
            Load += new EventHandler(LevelAddForm_Load);
            gbBasic.ResumeLayout(false);
            gbBasic.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
