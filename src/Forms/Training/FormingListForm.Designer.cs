namespace ZalteZo.PersonManage {
    partial class FormingListForm {
        System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormingListForm));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSMS = new System.Windows.Forms.ToolStripButton();
            this.toolStripFilter = new System.Windows.Forms.ToolStrip();
            this.lblClass = new System.Windows.Forms.ToolStripLabel();
            this.cmbClass = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.colClass = new ValdaLor.Controls.OLVColumn();
            this.colDate = new ValdaLor.Controls.OLVColumn();
            this.colDescription = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.toolStripFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.toolStripFilter);
            this.panel1.Controls.Add(this.toolStripMain);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(920, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.colClass);
            this.listView1.AllColumns.Add(this.colDate);
            this.listView1.AllColumns.Add(this.colDescription);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colClass,
            this.colDate,
            this.colDescription});
            this.listView1.Size = new System.Drawing.Size(920, 238);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbEdit,
            this.tsbDelete,
            this.tsbCopy,
            this.tssSeparator1,
            this.tsbPrint,
            this.tssSeparator2,
            this.tsbSMS});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.toolStripMain.Size = new System.Drawing.Size(920, 69);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::ZalteZo.Properties.Resources.FormingAdd_48;
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(52, 66);
            this.tsbAdd.Text = "جدید";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "ثبت یک شکل آموزشی جدید";
            this.tsbAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Enabled = false;
            this.tsbEdit.Image = global::ZalteZo.Properties.Resources.FormingEdit_48;
            this.tsbEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(52, 66);
            this.tsbEdit.Text = "ویرایش";
            this.tsbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbEdit.ToolTipText = "ویرایش شکل آموزشی انتخاب شده";
            this.tsbEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Enabled = false;
            this.tsbDelete.Image = global::ZalteZo.Properties.Resources.FormingDelete_48;
            this.tsbDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(52, 66);
            this.tsbDelete.Text = "حذف";
            this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelete.ToolTipText = "حذف شکل آموزشی انتخاب شده";
            this.tsbDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tsbCopy
            // 
            this.tsbCopy.Enabled = false;
            this.tsbCopy.Image = global::ZalteZo.Properties.Resources.FormingCopy_48;
            this.tsbCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(52, 66);
            this.tsbCopy.Text = "مشابه";
            this.tsbCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbCopy.ToolTipText = "افزودن یک شکل آموزشی مشابه";
            this.tsbCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // tssSeparator1
            // 
            this.tssSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tssSeparator1.Name = "tssSeparator1";
            this.tssSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Enabled = false;
            this.tsbPrint.Image = global::ZalteZo.Properties.Resources.FormingPrint_48;
            this.tsbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(52, 66);
            this.tsbPrint.Text = "چاپ";
            this.tsbPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPrint.ToolTipText = "چاپ فرم حضور و غیاب افراد شکل آموزشی انتخاب شده";
            this.tsbPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // tssSeparator2
            // 
            this.tssSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tssSeparator2.Name = "tssSeparator2";
            this.tssSeparator2.Size = new System.Drawing.Size(6, 69);
            this.tssSeparator2.Visible = false;
            // 
            // tsbSMS
            // 
            this.tsbSMS.Enabled = false;
            this.tsbSMS.Image = global::ZalteZo.Properties.Resources.FormingSMS_48;
            this.tsbSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSMS.Name = "tsbSMS";
            this.tsbSMS.Size = new System.Drawing.Size(75, 66);
            this.tsbSMS.Text = "پيامک";
            this.tsbSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSMS.ToolTipText = "ارسال پیامک به مدیر و کارشناس";
            this.tsbSMS.Visible = false;
            this.tsbSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // toolStripFilter
            // 
            this.toolStripFilter.CanOverflow = false;
            this.toolStripFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblClass,
            this.cmbClass});
            this.toolStripFilter.Location = new System.Drawing.Point(0, 69);
            this.toolStripFilter.Name = "toolStripFilter";
            this.toolStripFilter.Size = new System.Drawing.Size(920, 25);
            this.toolStripFilter.TabIndex = 0;
            // 
            // lblClass
            // 
            this.lblClass.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(59, 22);
            this.lblClass.Text = "هنرپیشه:";
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownHeight = 300;
            this.cmbClass.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbClass.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbClass.HighlightMatches = false;
            this.cmbClass.IntegralHeight = false;
            this.cmbClass.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(170, 25);
            // 
            // colClass
            // 
            this.colClass.AspectName = "ClassInfo.Name";
            this.colClass.Text = "هنرپیشه";
            this.colClass.Width = 150;
            // 
            // colDate
            // 
            this.colDate.AspectName = "Date";
            this.colDate.Text = "تاریخ";
            this.colDate.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.AspectName = "Desc";
            this.colDescription.Text = "توضیحات";
            this.colDescription.Width = 200;
            // 
            // FormingListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormingListForm";
            this.Text = "لیست شکل های آموزشی";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormingListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripFilter.ResumeLayout(false);
            this.toolStripFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStripFilter;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator tssSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private ValdaLor.Controls.OLVColumn colClass;
        private ValdaLor.Controls.OLVColumn colDate;
        private ValdaLor.Controls.OLVColumn colDescription;
        private System.Windows.Forms.ToolStripLabel lblClass;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbClass;
        private System.Windows.Forms.ToolStripSeparator tssSeparator2;
        private System.Windows.Forms.ToolStripButton tsbSMS;
        private System.Windows.Forms.ToolStripButton tsbCopy;
    }
}
