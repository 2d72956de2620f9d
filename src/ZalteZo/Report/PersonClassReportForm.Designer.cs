#pragma warning disable 1591

namespace ZalteZo.Report
{
    partial class PersonClassReportForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;/// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassReportForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTypeReport = new System.Windows.Forms.ToolStripComboBox();
            this.lblClass = new System.Windows.Forms.ToolStripLabel();
            this.cmbClass = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cboMember = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.cboCoach = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new System.Drawing.Size(1162, 492);
            this.splitContainer1.SplitterWidth = 6;
            this.groupOperations.Margin = new System.Windows.Forms.Padding(2);
            this.groupOperations.Padding = new System.Windows.Forms.Padding(2);
            this.chkListOperations.Location = new System.Drawing.Point(2, 16);
            this.chkListOperations.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new System.Drawing.Size(216, 68);
            this.chkListItems.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.chkListItems.Size = new System.Drawing.Size(220, 196);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(936, 25);
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTypeReport,
            this.lblClass,
            this.cmbClass,
            this.toolStripLabel2,
            this.cboMember,
            this.toolStripLabel4,
            this.cboCoach});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(936, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(63, 22);
            this.toolStripLabel1.Text = "نوع گزارش:";
            this.toolStripTypeReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripTypeReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripTypeReport.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTypeReport.Name = "toolStripTypeReport";
            this.toolStripTypeReport.Size = new System.Drawing.Size(150, 25);
            this.toolStripTypeReport.SelectedIndexChanged += new System.EventHandler(this.toolStripTypeReport_SelectedIndexChanged);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(59, 22);
            this.lblClass.Text = "کلاس/پکیج:";
            this.cmbClass.DropDownHeight = 300;
            this.cmbClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbClass.Font = new System.Drawing.Font("B Yekan", 9F);
            this.cmbClass.HighlightMatches = false;
            this.cmbClass.IntegralHeight = false;
            this.cmbClass.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(170, 25);
            this.toolStripLabel2.Font = new System.Drawing.Font("B Yekan", 9F);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel2.Text = "هنرجو:";
            this.cboMember.Font = new System.Drawing.Font("B Yekan", 9F);
            this.cboMember.Name = "cboMember";
            this.cboMember.Size = new System.Drawing.Size(170, 22);
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(55, 22);
            this.toolStripLabel4.Text = "مربی:";
            this.cboCoach.Font = new System.Drawing.Font("B Yekan", 9F);
            this.cboCoach.Name = "toolStripComboBox1";
            this.cboCoach.Size = new System.Drawing.Size(170, 22);
            this.ActivateEnable = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1162, 492);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.Name = "PersonClassReportForm";
            this.Text = "گزارش لیست کلاس ها";
            base.Load += new System.EventHandler(this.PersonClassReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripLabel toolStripLabel2;

        private System.Windows.Forms.ToolStripLabel lblClass;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbClass;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripTypeReport;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cboMember;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cboCoach;
        #endregion
    }
}
