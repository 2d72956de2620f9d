/*
 * Dialog that adds a note when given id 0 and edits the note with that ID otherwise. Load fills
 * the text from Comment.Get. OK runs the validator, saves the trimmed text with Comment.Insert or
 * Comment.Update, and closes with DialogResult.OK, which CommentListForm checks before reloading.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.About
{
    /// <summary>
    /// ثبت و ویرایش یک یادداشت
    /// </summary>
    public class CommentAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new note; any other value is the ID of the note being edited.
        /// </summary>
        private int id;

        private System.ComponentModel.IContainer components;
        private TextBox txtDesc;
        private Button btnOK;
        private Button btnCancel;
        private ValidatorExtender validator;

        public CommentAddForm(int id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void CommentAddForm_Load(object sender, EventArgs e)
        {
            if (id != 0)
                txtDesc.Text = Comment.Get(id).Desc;
        }

        /// <summary>
        /// Text of only spaces or newlines is rejected because it is trimmed before the check. For
        /// example, "  " fails with the message below.
        /// </summary>
        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control == txtDesc && txtDesc.Text.Trim() == "")
            {
                e.PerformDefault = false;
                e.ValidateOK = false;
                e.ErrorString = "متن یادداشت را وارد کنید.";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!validator.Validate()) return;

            // The note is stored trimmed, the same text the validator checked.
            Comment info = new Comment(id, txtDesc.Text.Trim());
            if (id == 0)
                Comment.Insert(info);
            else
                Comment.Update(info);

            // OK tells the calling list to reload. Cancel closes through its own DialogResult
            // without saving.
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
            txtDesc = new TextBox { Name = "txtDesc", Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, TabIndex = 0 };
            btnOK = new Button { Text = "تایید", TabIndex = 1 };
            btnCancel = new Button { Text = "انصراف", TabIndex = 2, DialogResult = DialogResult.Cancel };
            validator = new ValidatorExtender(components);
            SuspendLayout();
            txtDesc.Location = new System.Drawing.Point(12, 12);
            txtDesc.Size = new System.Drawing.Size(356, 150);
            validator.SetRequired(txtDesc, true);
            validator.ValidatePro += new EventHandler<ValidateProEventArgs>(validator_ValidatePro);
            btnOK.Location = new System.Drawing.Point(212, 170);
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new System.Drawing.Point(293, 170);
            btnCancel.Size = new System.Drawing.Size(75, 25);
            // 
            // CommentAddForm
            // 
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 204);
            Controls.AddRange(new Control[] { txtDesc, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "CommentAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "یادداشت";
            Load += new EventHandler(CommentAddForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
