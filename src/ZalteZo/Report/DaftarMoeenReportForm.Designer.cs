namespace ZalteZo.Report
{
    partial class DaftarMoeenReportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaftarMoeenReportForm));
            this.toolStripFilters = new System.Windows.Forms.ToolStrip();
            this.lblPersonGroup = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_PersonGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.lblPerson = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Person = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.toolStripComboBox_operations = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStripFilters.SuspendLayout();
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
            this.panel1.Controls.Add(this.toolStripFilters);
            this.panel1.Size = new System.Drawing.Size(896, 25);
            // 
            // toolStripFilters
            // 
            this.toolStripFilters.CanOverflow = false;
            this.toolStripFilters.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPersonGroup,
            this.toolStripComboBox_PersonGroup,
            this.lblPerson,
            this.toolStripComboBox_Person,
            this.toolStripComboBox_operations});
            this.toolStripFilters.Location = new System.Drawing.Point(0, 0);
            this.toolStripFilters.Name = "toolStripFilters";
            this.toolStripFilters.Size = new System.Drawing.Size(896, 25);
            this.toolStripFilters.TabIndex = 0;
            // 
            // lblPersonGroup
            // 
            this.lblPersonGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPersonGroup.Name = "lblPersonGroup";
            this.lblPersonGroup.Size = new System.Drawing.Size(71, 22);
            this.lblPersonGroup.Text = "گروه فرد:";
            // 
            // toolStripComboBox_PersonGroup
            // 
            this.toolStripComboBox_PersonGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_PersonGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripComboBox_PersonGroup.HighlightMatches = false;
            this.toolStripComboBox_PersonGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.toolStripComboBox_PersonGroup.Name = "toolStripComboBox_PersonGroup";
            this.toolStripComboBox_PersonGroup.Size = new System.Drawing.Size(170, 25);
            // 
            // lblPerson
            // 
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(63, 22);
            this.lblPerson.Text = "فرد:";
            // 
            // toolStripComboBox_Person
            // 
            this.toolStripComboBox_Person.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripComboBox_Person.Name = "toolStripComboBox_Person";
            this.toolStripComboBox_Person.Size = new System.Drawing.Size(170, 22);
            this.toolStripComboBox_Person.TextChanged += new System.EventHandler(this.chkListOperations_SelectedIndexChanged);
            // 
            // toolStripComboBox_operations
            // 
            this.toolStripComboBox_operations.DropDownHeight = 150;
            this.toolStripComboBox_operations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_operations.DropDownWidth = 150;
            this.toolStripComboBox_operations.Enabled = false;
            this.toolStripComboBox_operations.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_operations.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripComboBox_operations.IntegralHeight = false;
            this.toolStripComboBox_operations.Name = "toolStripComboBox_operations";
            this.toolStripComboBox_operations.Size = new System.Drawing.Size(170, 25);
            // 
            // DaftarMoeenReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 402);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DaftarMoeenReportForm";
            this.Text = "دفتر معین";
            this.Load += new System.EventHandler(this.DaftarMoeenReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripFilters.ResumeLayout(false);
            this.toolStripFilters.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripLabel lblPerson;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox toolStripComboBox_Person;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_operations;
        private System.Windows.Forms.ToolStrip toolStripFilters;
        private System.Windows.Forms.ToolStripLabel lblPersonGroup;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox toolStripComboBox_PersonGroup;
    }
}
