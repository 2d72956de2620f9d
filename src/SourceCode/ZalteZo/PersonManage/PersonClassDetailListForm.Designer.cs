namespace ZalteZo.PersonManage
{
    partial class PersonClassDetailListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassDetailListForm));
            this.buttonsToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnFitness = new System.Windows.Forms.ToolStripLabel();
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.lblClass = new System.Windows.Forms.ToolStripLabel();
            this.classToolStripComboBox = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.lblMember = new System.Windows.Forms.ToolStripLabel();
            this.memberToolStripMultiColumnComboBox = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.lblPersonBuy = new System.Windows.Forms.ToolStripLabel();
            this.trainerToolStripMultiColumnComboBox = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.validDatesColumn = new ValdaLor.Controls.OLVColumn();
            this.dateColumn = new ValdaLor.Controls.OLVColumn();
            this.classColumn = new ValdaLor.Controls.OLVColumn();
            this.PersonColumn = new ValdaLor.Controls.OLVColumn();
            this.classTypeColumn = new ValdaLor.Controls.OLVColumn();
            this.sessionColumn = new ValdaLor.Controls.OLVColumn();
            this.startTimeColumn = new ValdaLor.Controls.OLVColumn();
            this.endTimeColumn = new ValdaLor.Controls.OLVColumn();
            this.countColumn = new ValdaLor.Controls.OLVColumn();
            this.priceColumn = new ValdaLor.Controls.OLVColumn();
            this.discountColumn = new ValdaLor.Controls.OLVColumn();
            this.paidColumn = new ValdaLor.Controls.OLVColumn();
            this.totalColumn = new ValdaLor.Controls.OLVColumn();
            this.remainColumn = new ValdaLor.Controls.OLVColumn();
            this.userColumn = new ValdaLor.Controls.OLVColumn();
            this.descriptionColumn = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.buttonsToolStrip.SuspendLayout();
            this.filterToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.filterToolStrip);
            this.panel1.Controls.Add(this.buttonsToolStrip);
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
            this.listView1.AllColumns.Add(this.validDatesColumn);
            this.listView1.AllColumns.Add(this.dateColumn);
            this.listView1.AllColumns.Add(this.classColumn);
            this.listView1.AllColumns.Add(this.PersonColumn);
            this.listView1.AllColumns.Add(this.classTypeColumn);
            this.listView1.AllColumns.Add(this.sessionColumn);
            this.listView1.AllColumns.Add(this.startTimeColumn);
            this.listView1.AllColumns.Add(this.endTimeColumn);
            this.listView1.AllColumns.Add(this.countColumn);
            this.listView1.AllColumns.Add(this.priceColumn);
            this.listView1.AllColumns.Add(this.discountColumn);
            this.listView1.AllColumns.Add(this.paidColumn);
            this.listView1.AllColumns.Add(this.totalColumn);
            this.listView1.AllColumns.Add(this.remainColumn);
            this.listView1.AllColumns.Add(this.userColumn);
            this.listView1.AllColumns.Add(this.descriptionColumn);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.validDatesColumn,
            this.dateColumn,
            this.classColumn,
            this.PersonColumn,
            this.classTypeColumn,
            this.sessionColumn,
            this.startTimeColumn,
            this.endTimeColumn,
            this.countColumn,
            this.priceColumn,
            this.discountColumn,
            this.paidColumn,
            this.totalColumn,
            this.remainColumn,
            this.userColumn,
            this.descriptionColumn});
            this.listView1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.listView1.MultiSelect = false;
            this.listView1.Size = new System.Drawing.Size(920, 238);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // buttonsToolStrip
            // 
            this.buttonsToolStrip.CanOverflow = false;
            this.buttonsToolStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEdit,
            this.btnDelete,
            this.btnFitness});
            this.buttonsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.buttonsToolStrip.Name = "buttonsToolStrip";
            this.buttonsToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.buttonsToolStrip.Size = new System.Drawing.Size(920, 69);
            this.buttonsToolStrip.TabIndex = 0;
            this.buttonsToolStrip.Text = "buttonsToolStrip";
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::ZalteZo.Properties.Resources.SansEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(52, 66);
            this.btnEdit.Text = "Edit";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::ZalteZo.Properties.Resources.SansDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFitness
            // 
            this.btnFitness.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnFitness.AutoSize = false;
            this.btnFitness.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnFitness.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFitness.Name = "btnFitness";
            this.btnFitness.Size = new System.Drawing.Size(66, 66);
            this.btnFitness.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // filterToolStrip
            // 
            this.filterToolStrip.CanOverflow = false;
            this.filterToolStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblClass,
            this.classToolStripComboBox,
            this.lblMember,
            this.memberToolStripMultiColumnComboBox,
            this.lblPersonBuy,
            this.trainerToolStripMultiColumnComboBox});
            this.filterToolStrip.Location = new System.Drawing.Point(0, 69);
            this.filterToolStrip.Name = "filterToolStrip";
            this.filterToolStrip.Size = new System.Drawing.Size(920, 25);
            this.filterToolStrip.TabIndex = 0;
            // 
            // lblClass
            // 
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(59, 22);
            this.lblClass.Text = "Class:";
            // 
            // classToolStripComboBox
            // 
            this.classToolStripComboBox.DropDownHeight = 300;
            this.classToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.classToolStripComboBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.classToolStripComboBox.HighlightMatches = false;
            this.classToolStripComboBox.IntegralHeight = false;
            this.classToolStripComboBox.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.classToolStripComboBox.Name = "classToolStripComboBox";
            this.classToolStripComboBox.Size = new System.Drawing.Size(170, 25);
            // 
            // lblMember
            // 
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(50, 22);
            this.lblMember.Text = "Member:";
            // 
            // memberToolStripMultiColumnComboBox
            // 
            this.memberToolStripMultiColumnComboBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.memberToolStripMultiColumnComboBox.Name = "memberToolStripMultiColumnComboBox";
            this.memberToolStripMultiColumnComboBox.Size = new System.Drawing.Size(170, 22);
            // 
            // lblPersonBuy
            // 
            this.lblPersonBuy.Name = "lblPersonBuy";
            this.lblPersonBuy.Size = new System.Drawing.Size(37, 22);
            this.lblPersonBuy.Text = "Trainer:";
            // 
            // trainerToolStripMultiColumnComboBox
            // 
            this.trainerToolStripMultiColumnComboBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.trainerToolStripMultiColumnComboBox.Name = "trainerToolStripMultiColumnComboBox";
            this.trainerToolStripMultiColumnComboBox.Size = new System.Drawing.Size(170, 22);
            // 
            // validDatesColumn
            // 
            this.validDatesColumn.AspectName = "ValidDates";
            this.validDatesColumn.Text = "Valid dates";
            this.validDatesColumn.Width = 120;
            // 
            // dateColumn
            // 
            this.dateColumn.AspectName = "RegTime";
            this.dateColumn.Text = "Date";
            this.dateColumn.Width = 80;
            // 
            // classColumn
            // 
            this.classColumn.AspectName = "ClassInfo.Name";
            this.classColumn.Text = "Class";
            this.classColumn.Width = 150;
            // 
            // PersonColumn
            // 
            this.PersonColumn.AspectName = "PersonInfo.FullName";
            this.PersonColumn.Text = "Member";
            this.PersonColumn.Width = 100;
            // 
            // classTypeColumn
            // 
            this.classTypeColumn.AspectName = "ClassInfo.ClassType";
            this.classTypeColumn.Text = "Class type";
            this.classTypeColumn.Width = 80;
            // 
            // sessionColumn
            // 
            this.sessionColumn.AspectName = "Sessions";
            this.sessionColumn.Text = "Session";
            // 
            // startTimeColumn
            // 
            this.startTimeColumn.AspectName = "StartDate";
            this.startTimeColumn.Text = "Start";
            this.startTimeColumn.Width = 80;
            // 
            // endTimeColumn
            // 
            this.endTimeColumn.AspectName = "FinishDate";
            this.endTimeColumn.Text = "End";
            this.endTimeColumn.Width = 100;
            // 
            // countColumn
            // 
            this.countColumn.AspectName = "Count";
            this.countColumn.Text = "Count";
            this.countColumn.Width = 80;
            // 
            // priceColumn
            // 
            this.priceColumn.AspectName = "MainPrice";
            this.priceColumn.Tag = "Money";
            this.priceColumn.Text = "Price";
            this.priceColumn.Width = 80;
            // 
            // discountColumn
            // 
            this.discountColumn.AspectName = "DiscountPrice";
            this.discountColumn.Tag = "Money";
            this.discountColumn.Text = "Discount";
            this.discountColumn.Width = 80;
            // 
            // paidColumn
            // 
            this.paidColumn.AspectName = "Paid";
            this.paidColumn.Tag = "Money";
            this.paidColumn.Text = "Paid";
            this.paidColumn.Width = 80;
            // 
            // totalColumn
            // 
            this.totalColumn.AspectName = "Price";
            this.totalColumn.Tag = "Money";
            this.totalColumn.Text = "Total";
            this.totalColumn.Width = 100;
            // 
            // remainColumn
            // 
            this.remainColumn.AspectName = "Remain";
            this.remainColumn.Tag = "Money";
            this.remainColumn.Text = "Remain";
            this.remainColumn.Width = 80;
            // 
            // userColumn
            // 
            this.userColumn.AspectName = "UserName";
            this.userColumn.Text = "User";
            this.userColumn.Width = 80;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AspectName = "Desc";
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 150;
            // 
            // PersonClassDetailListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PersonClassDetailListForm";
            this.Text = "Member classes";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonClassDetailListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.buttonsToolStrip.ResumeLayout(false);
            this.buttonsToolStrip.PerformLayout();
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip filterToolStrip;
        private System.Windows.Forms.ToolStrip buttonsToolStrip;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private ValdaLor.Controls.OLVColumn validDatesColumn;
        private ValdaLor.Controls.OLVColumn dateColumn;
        private ValdaLor.Controls.OLVColumn classColumn;
        private ValdaLor.Controls.OLVColumn PersonColumn;
        private ValdaLor.Controls.OLVColumn classTypeColumn;
        private ValdaLor.Controls.OLVColumn sessionColumn;
        private ValdaLor.Controls.OLVColumn startTimeColumn;
        private ValdaLor.Controls.OLVColumn endTimeColumn;
        private ValdaLor.Controls.OLVColumn countColumn;
        private ValdaLor.Controls.OLVColumn priceColumn;
        private ValdaLor.Controls.OLVColumn discountColumn;
        private ValdaLor.Controls.OLVColumn paidColumn;
        private ValdaLor.Controls.OLVColumn totalColumn;
        private ValdaLor.Controls.OLVColumn remainColumn;
        private ValdaLor.Controls.OLVColumn userColumn;
        private ValdaLor.Controls.OLVColumn descriptionColumn;
        private System.Windows.Forms.ToolStripLabel lblClass;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox classToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel lblMember;
        private System.Windows.Forms.ToolStripLabel lblPersonBuy;
        private System.Windows.Forms.ToolStripLabel btnFitness;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox memberToolStripMultiColumnComboBox;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox trainerToolStripMultiColumnComboBox;
    }
}
