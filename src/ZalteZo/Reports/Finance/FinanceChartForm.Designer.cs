namespace ZalteZo.Charting
{
    partial class FinanceChartForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinanceChartForm));
            this.toolStripFilters = new System.Windows.Forms.ToolStrip();
            this.labelTypes = new System.Windows.Forms.ToolStripLabel();
            this.comboTypes = new System.Windows.Forms.ToolStripComboBox();
            this.labelBankName = new System.Windows.Forms.ToolStripLabel();
            this.cboBankName = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.labelFindCustomer1 = new System.Windows.Forms.ToolStripLabel();
            this.comboCustomerGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.labelFindCustomer = new System.Windows.Forms.ToolStripLabel();
            this.labelFindCostCode = new System.Windows.Forms.ToolStripLabel();
            this.comboCostCatCode = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.labelIncomeCustomer = new System.Windows.Forms.ToolStripLabel();
            this.comboIncomeCatCode = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.labelTypeChart = new System.Windows.Forms.ToolStripLabel();
            this.cboTypeCharts = new System.Windows.Forms.ToolStripComboBox();
            this.labelFindType = new System.Windows.Forms.ToolStripLabel();
            this.comboSum = new System.Windows.Forms.ToolStripComboBox();
            this.labelSalesDataType = new System.Windows.Forms.ToolStripLabel();
            this.cboDataType = new System.Windows.Forms.ToolStripComboBox();
            this.ctlMultiColumnCustomer = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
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
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Panel1Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(1354, 461);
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
            this.chkListItems.Size = new System.Drawing.Size(220, 196);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripFilters);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(1354, 25);
            // 
            // toolStripFilters
            // 
            this.toolStripFilters.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripFilters.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelTypes,
            this.comboTypes,
            this.labelBankName,
            this.cboBankName,
            this.labelFindCustomer1,
            this.comboCustomerGroup,
            this.labelFindCustomer,
            this.ctlMultiColumnCustomer,
            this.labelFindCostCode,
            this.comboCostCatCode,
            this.labelIncomeCustomer,
            this.comboIncomeCatCode});
            this.toolStripFilters.Location = new System.Drawing.Point(0, 0);
            this.toolStripFilters.Name = "toolStripFilters";
            this.toolStripFilters.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStripFilters.Size = new System.Drawing.Size(1354, 25);
            this.toolStripFilters.TabIndex = 0;
            // 
            // labelTypes
            // 
            this.labelTypes.Name = "labelTypes";
            this.labelTypes.Size = new System.Drawing.Size(77, 22);
            this.labelTypes.Text = "نوع گزارش:";
            // 
            // comboTypes
            // 
            this.comboTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTypes.DropDownWidth = 100;
            this.comboTypes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboTypes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboTypes.Items.AddRange(new object[] {
            "واریز و برداشت",
            "مانده حساب",
            "هزینه"});
            this.comboTypes.Name = "comboTypes";
            this.comboTypes.Size = new System.Drawing.Size(100, 25);
            this.comboTypes.SelectedIndexChanged += new System.EventHandler(this.cboTypes_SelectedIndexChanged);
            // 
            // labelBankName
            // 
            this.labelBankName.Name = "labelBankName";
            this.labelBankName.Size = new System.Drawing.Size(64, 22);
            this.labelBankName.Text = "نام بانک:";
            // 
            // cboBankName
            // 
            this.cboBankName.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboBankName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBankName.HighlightMatches = false;
            this.cboBankName.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cboBankName.Name = "cboBankName";
            this.cboBankName.Size = new System.Drawing.Size(170, 25);
            // 
            // labelFindCustomer1
            // 
            this.labelFindCustomer1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelFindCustomer1.Name = "labelFindCustomer1";
            this.labelFindCustomer1.Size = new System.Drawing.Size(71, 22);
            this.labelFindCustomer1.Text = "گروه مشتری:";
            // 
            // comboCustomerGroup
            // 
            this.comboCustomerGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboCustomerGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.comboCustomerGroup.HighlightMatches = false;
            this.comboCustomerGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.comboCustomerGroup.Name = "comboCustomerGroup";
            this.comboCustomerGroup.Size = new System.Drawing.Size(170, 25);
            this.comboCustomerGroup.SelectedIndexChanged += new System.EventHandler(this.FinanceChartForm_comboCustomerGroupTextChanged);
            // 
            // labelFindCustomer
            // 
            this.labelFindCustomer.Name = "labelFindCustomer";
            this.labelFindCustomer.Size = new System.Drawing.Size(63, 22);
            this.labelFindCustomer.Text = "مشتری:";
            // 
            // labelFindCostCode
            // 
            this.labelFindCostCode.Name = "labelFindCostCode";
            this.labelFindCostCode.Size = new System.Drawing.Size(57, 22);
            this.labelFindCostCode.Text = "سرفصل هزینه:";
            // 
            // comboCostCatCode
            // 
            this.comboCostCatCode.DropDownHeight = 300;
            this.comboCostCatCode.DropDownWidth = 150;
            this.comboCostCatCode.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboCostCatCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCostCatCode.HighlightMatches = false;
            this.comboCostCatCode.IntegralHeight = false;
            this.comboCostCatCode.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.comboCostCatCode.Name = "comboCostCatCode";
            this.comboCostCatCode.Size = new System.Drawing.Size(150, 25);
            // 
            // labelIncomeCustomer
            // 
            this.labelIncomeCustomer.Name = "labelIncomeCustomer";
            this.labelIncomeCustomer.Size = new System.Drawing.Size(56, 22);
            this.labelIncomeCustomer.Text = "سرفصل درآمد:";
            // 
            // comboIncomeCatCode
            // 
            this.comboIncomeCatCode.DropDownHeight = 300;
            this.comboIncomeCatCode.DropDownWidth = 150;
            this.comboIncomeCatCode.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboIncomeCatCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboIncomeCatCode.HighlightMatches = false;
            this.comboIncomeCatCode.IntegralHeight = false;
            this.comboIncomeCatCode.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.comboIncomeCatCode.Name = "comboIncomeCatCode";
            this.comboIncomeCatCode.Size = new System.Drawing.Size(150, 25);
            // 
            // labelTypeChart
            // 
            this.labelTypeChart.Name = "labelTypeChart";
            this.labelTypeChart.Size = new System.Drawing.Size(58, 22);
            this.labelTypeChart.Text = "نوع نمودار:";
            // 
            // cboTypeCharts
            // 
            this.cboTypeCharts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeCharts.DropDownWidth = 125;
            this.cboTypeCharts.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboTypeCharts.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTypeCharts.Items.AddRange(new object[] {
            "ستونی",
            "خطی",
            "میله ای",
            "ناحیه ای",
            "نقطه ای",
            "دایره ای",
            "دایره ای سه بعدی"});
            this.cboTypeCharts.Name = "cboTypeCharts";
            this.cboTypeCharts.Size = new System.Drawing.Size(125, 22);
            // 
            // labelFindType
            // 
            this.labelFindType.Name = "labelFindType";
            this.labelFindType.Size = new System.Drawing.Size(63, 22);
            this.labelFindType.Text = "نوع نمایش:";
            // 
            // comboSum
            // 
            this.comboSum.DropDownHeight = 120;
            this.comboSum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSum.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboSum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSum.IntegralHeight = false;
            this.comboSum.Items.AddRange(new object[] {
            "نمودار",
            "جدول"});
            this.comboSum.Name = "comboSum";
            this.comboSum.Size = new System.Drawing.Size(100, 22);
            this.comboSum.SelectedIndexChanged += new System.EventHandler(this.comboSum_SelectedIndexChanged);
            // 
            // labelSalesDataType
            // 
            this.labelSalesDataType.Name = "labelSalesDataType";
            this.labelSalesDataType.Size = new System.Drawing.Size(60, 22);
            this.labelSalesDataType.Text = "نوع داده:";
            // 
            // cboDataType
            // 
            this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataType.DropDownWidth = 90;
            this.cboDataType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboDataType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDataType.Items.AddRange(new object[] {
            "روز",
            "ماه",
            "فصل",
            "سال"});
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.Size = new System.Drawing.Size(90, 22);
            // 
            // ctlMultiColumnCustomer
            // 
            this.ctlMultiColumnCustomer.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ctlMultiColumnCustomer.Name = "ctlMultiColumnCustomer";
            this.ctlMultiColumnCustomer.Size = new System.Drawing.Size(170, 22);
            // 
            // FinanceChartForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1354, 461);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FinanceChartForm";
            this.Text = "نمودار مالی";
            this.Load += new System.EventHandler(this.FinanceChartForm_Load);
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

        #endregion

        private System.Windows.Forms.ToolStrip toolStripFilters;
        private System.Windows.Forms.ToolStripLabel labelTypes;
        private System.Windows.Forms.ToolStripComboBox comboTypes;
        private System.Windows.Forms.ToolStripLabel labelBankName;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cboBankName;
        private System.Windows.Forms.ToolStripLabel labelFindCustomer1;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox comboCustomerGroup;
        private System.Windows.Forms.ToolStripLabel labelFindCustomer;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox ctlMultiColumnCustomer;
        private System.Windows.Forms.ToolStripLabel labelFindCostCode;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox comboCostCatCode;
        private System.Windows.Forms.ToolStripLabel labelIncomeCustomer;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox comboIncomeCatCode;
        private System.Windows.Forms.ToolStripLabel labelTypeChart;
        private System.Windows.Forms.ToolStripComboBox cboTypeCharts;
        private System.Windows.Forms.ToolStripLabel labelFindType;
        private System.Windows.Forms.ToolStripComboBox comboSum;
        private System.Windows.Forms.ToolStripLabel labelSalesDataType;
        private System.Windows.Forms.ToolStripComboBox cboDataType;
    }
}
