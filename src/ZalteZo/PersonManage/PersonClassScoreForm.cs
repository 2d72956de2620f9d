/*
 * Dialog that shows a member's enrolment in a class and saves its final score. The record is read
 * when the form loads: its names go into the info label and its current score into the text box.
 * OK writes the trimmed text back through PersonClass.SetScore, and Cancel closes without writing.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace ZalteZo.PersonManage
{
    /// <summary>
    /// ثبت نمره عضو در دوره (PersonClass.Score)
    /// </summary>
    public class PersonClassScoreForm : LocalForm
    {
        /// <summary>
        /// Identifies the enrolment row that Load reads and OK updates.
        /// </summary>
        private int personClassID;
        private GroupBox gbBasic;
        private Label lblInfo;
        private Label lblScore;
        private TextBox tbScore;
        private Button btnOK;
        private Button btnCancel;

        public PersonClassScoreForm(int personClassID)
        {
            this.personClassID = personClassID;
            InitComponent();
        }

        private void PersonClassScoreForm_Load(object sender, EventArgs e)
        {
            PersonClass pc = PersonClass.Get(personClassID);
            lblInfo.Text = "عضو: " + pc.PersonInfo.Name + "    کلاس: " + pc.ClassInfo.Name;
            // The score is text, so it is shown and saved as typed, with no numeric checks.
            tbScore.Text = pc.Score;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only trimming is applied; an empty box saves an empty score.
            PersonClass.SetScore(personClassID, tbScore.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Esc also reaches here, because btnCancel is the CancelButton.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Designer
        private void InitComponent()
        {
            gbBasic = new GroupBox();
            lblInfo = new Label();
            lblScore = new Label();
            tbScore = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            gbBasic.SuspendLayout();
            SuspendLayout();
            // 
            // gbBasic
            // 
            gbBasic.Controls.Add(lblInfo);
            // The score box has TabIndex 0, so it takes focus first.
            gbBasic.Controls.Add(tbScore);
            gbBasic.Controls.Add(lblScore);
            gbBasic.Location = new System.Drawing.Point(12, 12);
            gbBasic.Size = new System.Drawing.Size(319, 97);
            gbBasic.Text = "نمره دوره";
            // 
            // lblInfo
            // 
            lblInfo.Location = new System.Drawing.Point(15, 24);
            lblInfo.Size = new System.Drawing.Size(290, 20);
            // 
            // tbScore
            // 
            tbScore.Location = new System.Drawing.Point(15, 56);
            tbScore.Name = "tbScore";
            tbScore.Size = new System.Drawing.Size(200, 21);
            tbScore.TabIndex = 0;
            // 
            // lblScore
            // 
            lblScore.AutoSize = true;
            lblScore.Location = new System.Drawing.Point(240, 59);
            lblScore.Text = "نمره نهایی:";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(175, 115);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "تایید";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(256, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "انصراف";
            // btnCancel also carries DialogResult.Cancel, so the button property and this handler
            // give the same result.
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // PersonClassScoreForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(343, 150);
            Controls.Add(gbBasic);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Fixed dialog border with no maximize or minimize, so the layout above stays at its
            // designed size.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "PersonClassScoreForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ثبت نمره";
            // Hooked to Load, so the record is read when the form is shown rather than in the
            // constructor.
            Load += new EventHandler(PersonClassScoreForm_Load);
            // Layout was suspended while the controls were added; resuming applies it once.
            gbBasic.ResumeLayout(false);
            gbBasic.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
