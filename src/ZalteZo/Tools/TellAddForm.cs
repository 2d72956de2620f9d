/*
 * Creates or edits one phone book entry. The id given at construction picks the mode: a nonzero id
 * loads that record on Load and saves with Update, while 0 saves with Insert. With id 0 the form
 * starts from a blank entry or from a Tell passed in to copy. The validator checks the title
 * before btnOK builds a fresh Tell from the fields and closes with OK.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Tools
{
    /// <summary>
    /// ثبت و ویرایش شماره تلفن دفترچه تلفن: عنوان، گروه، تلفن، همراه، فکس و توضیحات
    /// </summary>
    public class TellAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new entry. The copy constructor also passes 0, so a copy is inserted rather
        /// than overwriting its source.
        /// </summary>
        private int id;
        private Tell info;

        private System.ComponentModel.IContainer components;
        private GroupBox gbInfo;
        private TextBox txtName;
        private ComboBox cmbGroup;
        private TextBox txtPhone;
        private TextBox txtMobile;
        private TextBox txtFax;
        private TextBox txtDesc;
        private Button btnOK;
        private Button btnCancel;
        private ValidatorExtender validator;

        public TellAddForm(int id)
        {
            InitializeComponent();
            this.id = id;
        }

        public TellAddForm(Tell copy) : this(0)
        {
            // Used only by the Load handler, as starting values when id is 0.
            info = copy;
        }

        private void TellAddForm_Load(object sender, EventArgs e)
        {
            cmbGroup.Items.AddRange(Tell.GetGroups().ToArray());
            // For example, id 5 ignores any copy and reloads record 5, while id 0 with no copy
            // starts from an empty Tell.
            info = id != 0 ? Tell.Get(id) : info ?? new Tell(0, "");
            txtName.Text = info.Name;
            // Setting Text rather than selecting an item lets a group that is not in the editable
            // list still show.
            cmbGroup.Text = info.Group;
            txtPhone.Text = info.Phone;
            txtMobile.Text = info.Mobile;
            txtFax.Text = info.Fax;
            txtDesc.Text = info.Desc;
        }

        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // Only the title gets these checks; other controls keep the default validation.
            if (e.Control != txtName) return;
            e.PerformDefault = false;
            if (txtName.Text.Trim() == "")
            {
                e.ValidateOK = false;
                e.ErrorString = "عنوان را وارد کنید.";
            }
            else if (Tell.CheckDuplicate(id, txtName.Text))
            {
                e.ValidateOK = false;
                e.ErrorString = "این عنوان قبلا ثبت شده است.";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!validator.Validate()) return;

            // Only the title is trimmed, and the group may be a new name typed into the combo.
            info = new Tell(id, txtName.Text.Trim()) { Group = cmbGroup.Text, Phone = txtPhone.Text, Mobile = txtMobile.Text, Fax = txtFax.Text, Desc = txtDesc.Text };
            if (id == 0)
                Tell.Insert(info);
            else
                Tell.Update(info);

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void Row(Control box, string label, int row, int width)
        {
            // Boxes end at x 276 with their labels to the right, 28 pixels per row. For example,
            // row 2 at width 160 sits at (116, 78) with its label at (286, 81).
            box.Location = new System.Drawing.Point(276 - width, 22 + row * 28);
            box.Size = new System.Drawing.Size(width, 21);
            // The tab order follows rows 0 to 5, then OK at 6 and Cancel at 7.
            box.TabIndex = row;
            gbInfo.Controls.Add(box);
            gbInfo.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(286, 25 + row * 28), Text = label });
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gbInfo = new GroupBox();
            txtName = new TextBox { Name = "txtName", MaxLength = 100 };
            cmbGroup = new ComboBox { Name = "cmbGroup", MaxLength = 50 };
            txtPhone = new TextBox { Name = "txtPhone", MaxLength = 50 };
            txtMobile = new TextBox { Name = "txtMobile", MaxLength = 50 };
            txtFax = new TextBox { Name = "txtFax", MaxLength = 50 };
            txtDesc = new TextBox { Name = "txtDesc", Multiline = true, AcceptsReturn = true };
            btnOK = new Button();
            btnCancel = new Button();
            validator = new ValidatorExtender(components);
            gbInfo.SuspendLayout();
            SuspendLayout();
            // 
            // gbInfo
            // 
            gbInfo.Location = new System.Drawing.Point(12, 12);
            gbInfo.Size = new System.Drawing.Size(356, 220);
            gbInfo.Text = "مشخصات";
            Row(txtName, "عنوان:", 0, 260);
            Row(cmbGroup, "گروه:", 1, 160);
            Row(txtPhone, "تلفن:", 2, 160);
            Row(txtMobile, "همراه:", 3, 160);
            Row(txtFax, "فکس:", 4, 160);
            Row(txtDesc, "توضیحات:", 5, 260);
            txtDesc.Height = 50;
            validator.SetRequired(txtName, true);
            validator.ValidatePro += new EventHandler<ValidateProEventArgs>(validator_ValidatePro);
            // 
            // btnOK, btnCancel
            // 
            btnOK.Location = new System.Drawing.Point(212, 240);
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 6;
            btnOK.Text = "تایید";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(293, 240);
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "انصراف";
            // 
            // TellAddForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 274);
            Controls.AddRange(new Control[] { gbInfo, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "TellAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "دفترچه تلفن";
            Load += new EventHandler(TellAddForm_Load);
            gbInfo.ResumeLayout(false);
            gbInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
