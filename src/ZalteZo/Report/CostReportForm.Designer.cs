using ValdaLor.Controls;
using PosSatelitePro.Properties;

namespace ZalteZo.Report
{
    partial class CostReportForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripLabel costTypeLbl;
        private EasyCompletionToolStripComboBox costTypeCmb;
        private System.Windows.Forms.ToolStripLabel bankLbl;
        private EasyCompletionToolStripComboBox bankCmb;
        private System.Windows.Forms.ToolStripLabel reportTypeLbl;
        private System.Windows.Forms.ToolStripComboBox reportTypeCmb;
        private System.Windows.Forms.ToolStrip toolStrip1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostReportForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.reportTypeLbl = new System.Windows.Forms.ToolStripLabel();
            this.reportTypeCmb = new System.Windows.Forms.ToolStripComboBox();
            this.costTypeLbl = new System.Windows.Forms.ToolStripLabel();
            this.costTypeCmb = new EasyCompletionToolStripComboBox();
            this.bankLbl = new System.Windows.Forms.ToolStripLabel();
            this.bankCmb = new EasyCompletionToolStripComboBox();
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
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new System.Drawing.Size(896, 402);
            this.splitContainer1.SplitterWidth = 6;
            // 
            // groupOperations
            // 
            this.groupOperations.Margin = new System.Windows.Forms.Padding(2);
            this.groupOperations.Padding = new System.Windows.Forms.Padding(2);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Location = new System.Drawing.Point(2, 16);
            this.chkListOperations.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new System.Drawing.Size(216, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.chkListItems.Size = new System.Drawing.Size(220, 164);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(670, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportTypeLbl,
            this.reportTypeCmb,
            this.costTypeLbl,
            this.costTypeCmb,
            this.bankLbl,
            this.bankCmb});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip1.Size = new System.Drawing.Size(670, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // reportTypeLbl
            // 
            this.reportTypeLbl.Name = "reportTypeLbl";
            this.reportTypeLbl.Size = new System.Drawing.Size(63, 22);
            this.reportTypeLbl.Text = Resources.ReportTypeLabel;
            // 
            // reportTypeCmb
            // 
            this.reportTypeCmb.DropDownHeight = 120;
            this.reportTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reportTypeCmb.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.reportTypeCmb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportTypeCmb.IntegralHeight = false;
            this.reportTypeCmb.Name = "reportTypeCmb";
            this.reportTypeCmb.Size = new System.Drawing.Size(150, 25);
            this.reportTypeCmb.SelectedIndexChanged += new System.EventHandler(this.reportTypeCmb_SelectedIndexChanged);
            // 
            // costTypeLbl
            // 
            this.costTypeLbl.Name = "costTypeLbl";
            this.costTypeLbl.Size = new System.Drawing.Size(57, 22);
            this.costTypeLbl.Text = Resources.CostTypeLabel;
            // 
            // costTypeCmb
            // 
            this.costTypeCmb.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.costTypeCmb.Font = new System.Drawing.Font("Tahoma", 9F);
            this.costTypeCmb.HighlightMatches = false;
            this.costTypeCmb.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.costTypeCmb.Name = "costTypeCmb";
            this.costTypeCmb.Size = new System.Drawing.Size(170, 25);
            // 
            // bankLbl
            // 
            this.bankLbl.Name = "bankLbl";
            this.bankLbl.Size = new System.Drawing.Size(64, 22);
            this.bankLbl.Text = Resources.BankLabel;
            // 
            // bankCmb
            // 
            this.bankCmb.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.bankCmb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bankCmb.HighlightMatches = false;
            this.bankCmb.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.bankCmb.Name = "bankCmb";
            this.bankCmb.Size = new System.Drawing.Size(170, 25);
            // 
            // CostReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 402);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CostReportForm";
            this.Text = Resources.CostReportTitle;
            this.Load += new System.EventHandler(this.Form1_Load);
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
    }
}
