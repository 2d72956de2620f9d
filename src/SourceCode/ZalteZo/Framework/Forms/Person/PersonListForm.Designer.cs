using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Controls;

namespace ZalteZo.Framework
{
    partial class PersonListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel lblGroup;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbGroup;
        private System.Windows.Forms.ToolStripLabel lblFilter;
        private System.Windows.Forms.ToolStripComboBox cmbFilter;
        private System.Windows.Forms.ToolStripLabel statusStrip;
        private ValdaLor.Controls.OLVColumn cID;
        private ValdaLor.Controls.OLVColumn cCode;
        private ValdaLor.Controls.OLVColumn cName;
        private ValdaLor.Controls.OLVColumn cGender;
        private ValdaLor.Controls.OLVColumn cPhoneMobile;
        private ValdaLor.Controls.OLVColumn cPhoneHome;
        private ValdaLor.Controls.OLVColumn cGroup;
        private ValdaLor.Controls.OLVColumn cAddress;
        private ValdaLor.Controls.OLVColumn cPostalCode;
        private ValdaLor.Controls.OLVColumn cPreDebt;
        private ValdaLor.Controls.OLVColumn cExportInt;
        private ValdaLor.Controls.OLVColumn cRegisterDate;
        private ValdaLor.Controls.OLVColumn cEnterDate;
        private ValdaLor.Controls.OLVColumn cNationalCardNumber;
        private ValdaLor.Controls.OLVColumn cBirthday;
        private ValdaLor.Controls.OLVColumn cWeight;
        private ValdaLor.Controls.OLVColumn cHeight;
        private ValdaLor.Controls.OLVColumn cMenWaist;
        private ValdaLor.Controls.OLVColumn cFitnessWaist;
        private ValdaLor.Controls.OLVColumn cMenMuscle;
        private ValdaLor.Controls.OLVColumn cNatalDate;
        private ValdaLor.Controls.OLVColumn cDescription;
        private ValdaLor.Controls.OLVColumn cCourceCount;
        private ValdaLor.Controls.OLVColumn cLatestClassDate;
        private ValdaLor.Controls.OLVColumn cPreDays;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnDeactive;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnPrintFa;
        private System.Windows.Forms.ToolStripButton btnPrintEn;
        private System.Windows.Forms.ToolStripButton btnExcel;
        private System.Windows.Forms.ToolStripButton btnChangeCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnSMS;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnBirthday;
        private OLVColumn cCustomField;
        private ToolStripButton btnReport;
        private OLVColumn cIsAdd;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnDeactive = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrintFa = new System.Windows.Forms.ToolStripButton();
            this.btnPrintEn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcel = new System.Windows.Forms.ToolStripButton();
            this.btnChangeCode = new System.Windows.Forms.ToolStripButton();
            this.btnReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSMS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBirthday = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lblGroup = new System.Windows.Forms.ToolStripLabel();
            this.cmbGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.lblFilter = new System.Windows.Forms.ToolStripLabel();
            this.cmbFilter = new System.Windows.Forms.ToolStripComboBox();
            this.cID = new ValdaLor.Controls.OLVColumn();
            this.cCode = new ValdaLor.Controls.OLVColumn();
            this.cName = new ValdaLor.Controls.OLVColumn();
            this.cWeight = new ValdaLor.Controls.OLVColumn();
            this.cPhoneMobile = new ValdaLor.Controls.OLVColumn();
            this.cPhoneHome = new ValdaLor.Controls.OLVColumn();
            this.cGroup = new ValdaLor.Controls.OLVColumn();
            this.cAddress = new ValdaLor.Controls.OLVColumn();
            this.cPostalCode = new ValdaLor.Controls.OLVColumn();
            this.cPreDebt = new ValdaLor.Controls.OLVColumn();
            this.cExportInt = new ValdaLor.Controls.OLVColumn();
            this.cRegisterDate = new ValdaLor.Controls.OLVColumn();
            this.cEnterDate = new ValdaLor.Controls.OLVColumn();
            this.cNationalCardNumber = new ValdaLor.Controls.OLVColumn();
            this.cBirthday = new ValdaLor.Controls.OLVColumn();
            this.cGender = new ValdaLor.Controls.OLVColumn();
            this.cHeight = new ValdaLor.Controls.OLVColumn();
            this.cMenWaist = new ValdaLor.Controls.OLVColumn();
            this.cFitnessWaist = new ValdaLor.Controls.OLVColumn();
            this.cMenMuscle = new ValdaLor.Controls.OLVColumn();
            this.cNatalDate = new ValdaLor.Controls.OLVColumn();
            this.cCustomField = new ValdaLor.Controls.OLVColumn();
            this.cDescription = new ValdaLor.Controls.OLVColumn();
            this.cCourceCount = new ValdaLor.Controls.OLVColumn();
            this.cLatestClassDate = new ValdaLor.Controls.OLVColumn();
            this.cPreDays = new ValdaLor.Controls.OLVColumn();
            this.cIsAdd = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(1108, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.cID);
            this.listView1.AllColumns.Add(this.cCode);
            this.listView1.AllColumns.Add(this.cName);
            this.listView1.AllColumns.Add(this.cWeight);
            this.listView1.AllColumns.Add(this.cIsAdd);
            this.listView1.AllColumns.Add(this.cPhoneMobile);
            this.listView1.AllColumns.Add(this.cPhoneHome);
            this.listView1.AllColumns.Add(this.cGroup);
            this.listView1.AllColumns.Add(this.cAddress);
            this.listView1.AllColumns.Add(this.cPostalCode);
            this.listView1.AllColumns.Add(this.cPreDebt);
            this.listView1.AllColumns.Add(this.cExportInt);
            this.listView1.AllColumns.Add(this.cRegisterDate);
            this.listView1.AllColumns.Add(this.cEnterDate);
            this.listView1.AllColumns.Add(this.cNationalCardNumber);
            this.listView1.AllColumns.Add(this.cBirthday);
            this.listView1.AllColumns.Add(this.cGender);
            this.listView1.AllColumns.Add(this.cHeight);
            this.listView1.AllColumns.Add(this.cMenWaist);
            this.listView1.AllColumns.Add(this.cFitnessWaist);
            this.listView1.AllColumns.Add(this.cMenMuscle);
            this.listView1.AllColumns.Add(this.cNatalDate);
            this.listView1.AllColumns.Add(this.cCustomField);
            this.listView1.AllColumns.Add(this.cDescription);
            this.listView1.AllColumns.Add(this.cCourceCount);
            this.listView1.AllColumns.Add(this.cLatestClassDate);
            this.listView1.AllColumns.Add(this.cPreDays);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cID,
            this.cCode,
            this.cName,
            this.cWeight,
            this.cIsAdd,
            this.cPhoneMobile,
            this.cPhoneHome,
            this.cGroup,
            this.cAddress,
            this.cPostalCode,
            this.cPreDebt,
            this.cExportInt,
            this.cRegisterDate,
            this.cEnterDate,
            this.cNationalCardNumber,
            this.cBirthday,
            this.cGender,
            this.cHeight,
            this.cMenWaist,
            this.cFitnessWaist,
            this.cMenMuscle,
            this.cNatalDate,
            this.cCustomField,
            this.cDescription,
            this.cCourceCount,
            this.cLatestClassDate,
            this.cPreDays});
            this.listView1.HeaderUsesThemes = true;
            this.listView1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listView1.Size = new System.Drawing.Size(1108, 238);
            this.listView1.FormatRow += new System.EventHandler<ValdaLor.Controls.FormatRowEventArgs>(this.listView1_FormatRow);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnDeactive,
            this.btnCopy,
            this.toolStripSeparator1,
            this.btnPrintFa,
            this.btnPrintEn,
            this.toolStripSeparator2,
            this.btnExcel,
            this.btnChangeCode,
            this.btnReport,
            this.toolStripSeparator3,
            this.btnSMS,
            this.toolStripSeparator4,
            this.btnBirthday,
            this.statusStrip});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip1.Size = new System.Drawing.Size(1108, 69);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::ZalteZo.Properties.Resources.PersonAdd_48;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(52, 66);
            this.btnAdd.Text = "جدید";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "جدید (Ctrl+N)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::ZalteZo.Properties.Resources.PersonEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(52, 66);
            this.btnEdit.Text = "ویرایش";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "ویرایش (Ctrl+E)";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::ZalteZo.Properties.Resources.PersonDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = "حذف";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "حذف (Ctrl+D)";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeactive
            // 
            this.btnDeactive.Enabled = false;
            this.btnDeactive.Image = global::ZalteZo.Properties.Resources.PersonDisable_48;
            this.btnDeactive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeactive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeactive.Name = "btnDeactive";
            this.btnDeactive.Size = new System.Drawing.Size(86, 66);
            this.btnDeactive.Text = "فعال/ غیر فعال";
            this.btnDeactive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeactive.ToolTipText = "فعال یا غیر فعال کردن (Ctrl+Y)";
            this.btnDeactive.Click += new System.EventHandler(this.btnDeactive_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = global::ZalteZo.Properties.Resources.PersonCopy_48;
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 66);
            this.btnCopy.Text = "کپی";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopy.ToolTipText = "کپی اطلاعات";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // btnPrintFa
            // 
            this.btnPrintFa.Enabled = false;
            this.btnPrintFa.Image = global::ZalteZo.Properties.Resources.PersonPrint_48;
            this.btnPrintFa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrintFa.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintFa.Name = "btnPrintFa";
            this.btnPrintFa.Size = new System.Drawing.Size(115, 66);
            this.btnPrintFa.Text = "کارت هنرجو(فارسی)";
            this.btnPrintFa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrintFa.ToolTipText = "چاپ کارت هنرجو (فارسی)";
            this.btnPrintFa.Visible = false;
            this.btnPrintFa.Click += new System.EventHandler(this.btnPrintFa_Click);
            // 
            // btnPrintEn
            // 
            this.btnPrintEn.Enabled = false;
            this.btnPrintEn.Image = global::ZalteZo.Properties.Resources.PersonPrint_48;
            this.btnPrintEn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrintEn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintEn.Name = "btnPrintEn";
            this.btnPrintEn.Size = new System.Drawing.Size(123, 66);
            this.btnPrintEn.Text = "کارت هنرجو(انگلیسی)";
            this.btnPrintEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrintEn.ToolTipText = "چاپ کارت هنرجو (انگلیسی)";
            this.btnPrintEn.Visible = false;
            this.btnPrintEn.Click += new System.EventHandler(this.btnPrintEn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator2.Visible = false;
            // 
            // btnExcel
            // 
            this.btnExcel.Image = global::ZalteZo.Properties.Resources.PersonExcel_48;
            this.btnExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(77, 66);
            this.btnExcel.Text = "ورود اطلاعات";
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.ToolTipText = "ورود هنرجویان از فایل اکسل (Ctrl+X)";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnChangeCode
            // 
            this.btnChangeCode.Image = global::ZalteZo.Properties.Resources.PersonEdit_48;
            this.btnChangeCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnChangeCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeCode.Name = "btnChangeCode";
            this.btnChangeCode.Size = new System.Drawing.Size(114, 66);
            this.btnChangeCode.Text = "اصلاح خودکار کد";
            this.btnChangeCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnChangeCode.ToolTipText = "اصلاح خودکار کد هنرجویان (Ctrl+I)";
            this.btnChangeCode.Click += new System.EventHandler(this.btnChangeCode_Click);
            // 
            // btnReport
            // 
            this.btnReport.Enabled = false;
            this.btnReport.Image = global::ZalteZo.Properties.Resources.PersonReport_48;
            this.btnReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(60, 66);
            this.btnReport.Text = "گزارش دریافتی";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReport.ToolTipText = "نمایش گزارش دریافتی هنرجو (Ctrl+M)";
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 69);
            // 
            // btnSMS
            // 
            this.btnSMS.Enabled = false;
            this.btnSMS.Image = global::ZalteZo.Properties.Resources.PersonSMS_48;
            this.btnSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSMS.Name = "btnSMS";
            this.btnSMS.Size = new System.Drawing.Size(75, 66);
            this.btnSMS.Text = "پیام ثبت نام";
            this.btnSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSMS.ToolTipText = "ارسال پیام ثبت نام هنرجو (Ctrl+S)";
            this.btnSMS.Visible = false;
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator4.Visible = false;
            // 
            // btnBirthday
            // 
            this.btnBirthday.Image = global::ZalteZo.Properties.Resources.PersonBirthday_48;
            this.btnBirthday.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBirthday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBirthday.Name = "btnBirthday";
            this.btnBirthday.Size = new System.Drawing.Size(111, 66);
            this.btnBirthday.Text = "یادآور تولدها";
            this.btnBirthday.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBirthday.ToolTipText = "ایجاد یادآور تولدها (Ctrl+B)";
            this.btnBirthday.Click += new System.EventHandler(this.btnBirthday_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusStrip.AutoSize = false;
            this.statusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.statusStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(66, 66);
            this.statusStrip.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblGroup,
            this.cmbGroup,
            this.lblFilter,
            this.cmbFilter});
            this.toolStrip2.Location = new System.Drawing.Point(0, 69);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1108, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // lblGroup
            // 
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(71, 22);
            this.lblGroup.Text = "گروه هنرجو";
            // 
            // cmbGroup
            // 
            this.cmbGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbGroup.HighlightMatches = false;
            this.cmbGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(170, 25);
            // 
            // lblFilter
            // 
            this.lblFilter.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(64, 22);
            this.lblFilter.Text = "تعداد کل: 0";
            this.lblFilter.Visible = false;
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbFilter.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(150, 25);
            this.cmbFilter.Visible = false;
            // 
            // cID
            // 
            this.cID.AspectName = "ID";
            this.cID.Text = "شماره";
            this.cID.Width = 40;
            // 
            // cCode
            // 
            this.cCode.AspectName = "Code";
            this.cCode.Text = "کد";
            // 
            // cName
            // 
            this.cName.AspectName = "Name";
            this.cName.Text = "نام و نام خانوادگی";
            this.cName.Width = 150;
            // 
            // cWeight
            // 
            this.cWeight.AspectName = "Weight";
            this.cWeight.Text = "وزن";
            this.cWeight.Width = 90;
            // 
            // cPhoneMobile
            // 
            this.cPhoneMobile.AspectName = "Mobile";
            this.cPhoneMobile.Text = "تلفن همراه";
            this.cPhoneMobile.Width = 100;
            // 
            // cPhoneHome
            // 
            this.cPhoneHome.AspectName = "Tel";
            this.cPhoneHome.Tag = "";
            this.cPhoneHome.Text = "تلفن منزل";
            this.cPhoneHome.Width = 100;
            // 
            // cGroup
            // 
            this.cGroup.AspectName = "GroupInfo";
            this.cGroup.Text = "نوع";
            // 
            // cAddress
            // 
            this.cAddress.AspectName = "Address";
            this.cAddress.Text = "نشانی";
            // 
            // cPostalCode
            // 
            this.cPostalCode.AspectName = "PostalCode";
            this.cPostalCode.Text = "کد پستی";
            this.cPostalCode.Width = 80;
            // 
            // cPreDebt
            // 
            this.cPreDebt.AspectName = "PreDebt";
            this.cPreDebt.Tag = "";
            this.cPreDebt.Text = "بدهکاری اولیه";
            this.cPreDebt.Width = 120;
            // 
            // cExportInt
            // 
            this.cExportInt.AspectName = "ExportInt";
            this.cExportInt.Text = "صادرات فایل";
            this.cExportInt.Width = 80;
            // 
            // cRegisterDate
            // 
            this.cRegisterDate.AspectName = "RegisterDate";
            this.cRegisterDate.Text = "شماره ثبت نام";
            this.cRegisterDate.Width = 80;
            // 
            // cEnterDate
            // 
            this.cEnterDate.AspectName = "RegTime";
            this.cEnterDate.Text = "تاریخ ورود";
            // 
            // cNationalCardNumber
            // 
            this.cNationalCardNumber.AspectName = "NationalCode";
            this.cNationalCardNumber.Text = "کد ملی";
            this.cNationalCardNumber.Width = 80;
            // 
            // cBirthday
            // 
            this.cBirthday.AspectName = "Birthday";
            this.cBirthday.Text = "تاریخ تولد";
            this.cBirthday.Width = 80;
            // 
            // cGender
            // 
            this.cGender.AspectName = "Sex";
            this.cGender.Text = "جنسیت";
            this.cGender.Width = 80;
            // 
            // cHeight
            // 
            this.cHeight.AspectName = "Height";
            this.cHeight.Text = "قد";
            this.cHeight.Width = 80;
            // 
            // cMenWaist
            // 
            this.cMenWaist.AspectName = "MenWaist";
            this.cMenWaist.Text = "دور کمر مردانه";
            this.cMenWaist.Width = 80;
            // 
            // cFitnessWaist
            // 
            this.cFitnessWaist.AspectName = "FitnessWaist";
            this.cFitnessWaist.Text = "دور کمر فیتنس";
            // 
            // cMenMuscle
            // 
            this.cMenMuscle.AspectName = "MenMuscle";
            this.cMenMuscle.Text = "عضله مردانه";
            this.cMenMuscle.Width = 90;
            // 
            // cNatalDate
            // 
            this.cNatalDate.AspectName = "NatalDate";
            this.cNatalDate.Text = "تاریخ قاعدگی";
            this.cNatalDate.Width = 80;
            // 
            // cCustomField
            // 
            this.cCustomField.AspectName = "CustomField";
            this.cCustomField.Text = "فیلد دلخواه";
            this.cCustomField.Width = 80;
            // 
            // cDescription
            // 
            this.cDescription.AspectName = "Desc";
            this.cDescription.Text = "یادداشت";
            this.cDescription.Width = 100;
            // 
            // cCourceCount
            // 
            this.cCourceCount.AspectName = "CourceCount";
            this.cCourceCount.Text = "تعداد دوره های ثبت نام شده";
            this.cCourceCount.Width = 80;
            // 
            // cLatestClassDate
            // 
            this.cLatestClassDate.AspectName = "LatestClassDate";
            this.cLatestClassDate.Text = "آخرین تاریخ پایان کلاس";
            this.cLatestClassDate.Width = 100;
            // 
            // cPreDays
            // 
            this.cPreDays.AspectName = "PreDays";
            this.cPreDays.Text = "حضور اولیه";
            this.cPreDays.Width = 150;
            // 
            // cIsAdd
            // 
            this.cIsAdd.AspectName = "IsAdd";
            this.cIsAdd.Text = "اضافه";
            this.cIsAdd.Width = 100;
            // 
            // PersonListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 379);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PersonListForm";
            this.Text = "هنرجویان";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private List<Person> personItems;
		private List<PersonGroup> personGroupItems;
    }
}
