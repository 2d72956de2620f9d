/*
 * A dialog that creates or edits one holiday's title and date. The id decides the mode: a non-zero
 * id loads and updates that holiday. A zero id inserts either a blank holiday dated today or a
 * copy passed in. OK validates, writes to the database and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Setting
{
    /// <summary>
    /// ثبت و ویرایش روز تعطیل: عنوان و تاریخ
    /// </summary>
    public class HolidayAddForm : LocalForm
    {
        private int id;
        private Holiday info;

        private System.ComponentModel.IContainer components;
        private GroupBox gbInfo;
        private Label lblTitle;
        private Label lblDate;
        private TextBox txtTitle;
        private ValdaLor.EasyDateTime txtDate;
        private Button btnOK;
        private Button btnCancel;
        private ValidatorExtender validator;

        public HolidayAddForm(int id)
        {
            InitializeComponent();
            this.id = id;
        }

        public HolidayAddForm(Holiday copy) : this(0)
        {
            // The copy's own ID is not kept, since btnOK_Click sets ID to 0 and so inserts it as a
            // new holiday.
            info = copy;
        }

        private void HolidayAddForm_Load(object sender, EventArgs e)
        {
            // This runs on Load, after either constructor has finished, so a copy set by the copy
            // constructor is already in info.
            info = id != 0 ? Holiday.Get(id) : info ?? new Holiday(0, "") { HolidayDate = DateTime.Today };
            txtTitle.Text = info.Title;
            txtDate.Value = info.HolidayDate;
        }

        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // A title made only of whitespace counts as empty.
            if (e.Control == txtTitle && txtTitle.Text.Trim() == "")
            {
                e.PerformDefault = false;
                e.ValidateOK = false;
                e.ErrorString = "عنوان تعطیلی را وارد کنید.";
            }
            else if (e.Control == txtDate && txtDate.Value == null)
            {
                e.PerformDefault = false;
                e.ValidateOK = false;
                e.ErrorString = "تاریخ تعطیلی را وارد کنید.";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!validator.Validate()) return;

            info.ID = id;
            info.Title = txtTitle.Text.Trim();
            // Value is non-null here because the validator rejects an empty date.
            info.HolidayDate = txtDate.Value.Value;
            if (id == 0)
                Holiday.Insert(info);
            else
                Holiday.Update(info);

            // The OK result is what makes the list form reload.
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
            lblTitle = new Label();
            lblDate = new Label();
            txtTitle = new TextBox();
            txtDate = new ValdaLor.EasyDateTime();
            btnOK = new Button();
            btnCancel = new Button();
            validator = new ValidatorExtender(components);
            gbInfo.SuspendLayout();
            SuspendLayout();
            // 
            // gbInfo
            // 
            gbInfo.Controls.AddRange(new Control[] { txtTitle, lblTitle, txtDate, lblDate });
            gbInfo.Location = new System.Drawing.Point(12, 12);
            gbInfo.Size = new System.Drawing.Size(356, 88);
            gbInfo.Text = "مشخصات تعطیلی";
            // 
            // lblTitle, txtTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Location = new System.Drawing.Point(286, 25);
            lblTitle.Text = "عنوان:";
            txtTitle.Location = new System.Drawing.Point(16, 22);
            txtTitle.MaxLength = 255;
            txtTitle.Name = "txtTitle";
            txtTitle.Size = new System.Drawing.Size(260, 21);
            txtTitle.TabIndex = 0;
            validator.SetRequired(txtTitle, true);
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
            // btnOK, btnCancel
            // 
            btnOK.Location = new System.Drawing.Point(212, 108);
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.TabIndex = 2;
            btnOK.Text = "تایید";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(293, 108);
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "انصراف";
            validator.ValidatePro += new EventHandler<ValidateProEventArgs>(validator_ValidatePro);
            // 
            // HolidayAddForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 142);
            Controls.AddRange(new Control[] { gbInfo, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "HolidayAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "روز تعطیل";
            Load += new EventHandler(HolidayAddForm_Load);
            gbInfo.ResumeLayout(false);
            gbInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
