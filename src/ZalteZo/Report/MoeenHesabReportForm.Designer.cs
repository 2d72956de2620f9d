namespace ZalteZo.Report
{
    partial class MoeenHesabReportForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoeenHesabReportForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblPerson = new System.Windows.Forms.ToolStripLabel();
            this.cmbPersonList = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.cmbComparator = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(896, 402);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Size = new System.Drawing.Size(214, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Size = new System.Drawing.Size(220, 148);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Size = new System.Drawing.Size(896, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPerson,
            this.cmbPersonList,
            this.cmbComparator});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(896, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // lblPerson
            // 
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(64, 22);
            this.lblPerson.Text = "نام بانک:";
            // 
            // cmbPersonList
            // 
            this.cmbPersonList.DropDownHeight = 300;
            this.cmbPersonList.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbPersonList.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbPersonList.HighlightMatches = false;
            this.cmbPersonList.IntegralHeight = false;
            this.cmbPersonList.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbPersonList.Name = "cmbPersonList";
            this.cmbPersonList.Size = new System.Drawing.Size(170, 25);
            this.cmbPersonList.TextChanged += new System.EventHandler(this.cmbPerson_SelectedIndexChanged);
            // 
            // cmbComparator
            // 
            this.cmbComparator.DropDownHeight = 150;
            this.cmbComparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComparator.DropDownWidth = 150;
            this.cmbComparator.Enabled = false;
            this.cmbComparator.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbComparator.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComparator.IntegralHeight = false;
            this.cmbComparator.Name = "cmbComparator";
            this.cmbComparator.Size = new System.Drawing.Size(170, 25);
            // 
            // MoeenHesabReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 402);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MoeenHesabReportForm";
            this.Text = "گزارش معین حساب";
            this.Load += new System.EventHandler(this.MoeenHesabReportForm_Load);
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

        private System.Windows.Forms.ToolStripLabel lblPerson;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbPersonList;
        private System.Windows.Forms.ToolStripComboBox cmbComparator;
        private System.Windows.Forms.ToolStrip toolStrip1;
    }
}
