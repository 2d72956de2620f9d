/*
 * Shows a class's member roster as an HTML table in a WebBrowser, where the user can print,
 * preview, set up the page, or export it to PDF or Excel. ChangeBodyReport is the one builder. It
 * reads the paper-size, blank-column, copy and blank-row combos and the optional-column
 * checkboxes, then rebuilds the HTML cell grid together with the headerList/dataList pair used for
 * Excel. Each option change calls it again, so the preview and the Excel data come from the same
 * latest build. Combo handlers are attached only in Load, after the first build, so the
 * constructor's initial selections cause no extra rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ZalteZo.Properties;
using ValdaLor.Forms;
using ValdaLor.Classes;
using PrintReports;
using Notifications;
using Formatting;

namespace ZalteZo.Framework
{
    public class ClassMembersPrintForm : LocalForm
    {
        /// <summary>
        /// Members to list. The constructor sorts this same list in place by person code, so the
        /// caller's list order changes too.
        /// </summary>
        private List<PersonClass> pcList;
        /// <summary>
        /// Plain-text rows for the Excel export, rebuilt from scratch on every ChangeBodyReport
        /// call. They include blank rows and blank columns exactly as the HTML shows them.
        /// </summary>
        private List<string[]> dataList;
        private System.ComponentModel.IContainer components = null;
        private ToolStripButton btnPrintPreview;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPrintSetup;
        private ToolStrip toolStripMain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox CmbPaperSize;
        private ToolStripButton btnPdf;
        private ToolStrip toolStripOptions;
        private WebBrowser WbReport;
        private ToolStripLabel lblNumColumn;
        private ToolStripComboBox CmbNumColumn;
        private ToolStripLabel lblNumCopy;
        private ToolStripComboBox CmbNumCopy;
        protected ToolStripButton btnExcel;
        protected SaveFileDialog saveFileDialogExcel;
        private ToolStripLabel lblNumBlankRow;
        private ToolStripComboBox CmbNumBlankRow;
        private ToolStrip toolStripColumns;
        private ToolStripCheckBox ChkNumber;
        private ToolStripCheckBox ChkDesc;
        private ToolStripCheckBox ChkNationalID;
        private ToolStripCheckBox ChkMobile;
        private ToolStripCheckBox ChkTel;
        /// <summary>
        /// Excel column headers. Each rebuild keeps only the first three entries. The fourth is
        /// re-added only when the accounting-code box is checked, followed by the other checked
        /// headers and one empty header per blank column.
        /// </summary>
        private List<string> headerList = new List<string>
            (new string[] {
                AppCms.grdTableNumber,
                AppCms.grdFirstName,
                AppCms.grdLastName,
                AppCms.grdCode,
            });

        /// <summary>
        /// mode only picks the starting paper size: A5 selects index 1 and any other value selects
        /// A4. The column and copy combos start at index 1 (one blank column, copy value 5), and
        /// blank rows start at index 0.
        /// </summary>
        public ClassMembersPrintForm(List<PersonClass> pcList, PrintTypes mode)
        {
            
            InitializeComponent();
            ControlTools.SetFormFont(this);
            this.pcList = pcList;
            this.pcList.Sort((p1, p2) => p1.PersonInfo.Code.CompareTo(p2.PersonInfo.Code));
            CmbPaperSize.SelectedIndex = mode == PrintTypes.A5 ? 1 : 0;
            CmbNumColumn.SelectedIndex = 1;
            CmbNumCopy.SelectedIndex = 1;
            CmbNumBlankRow.SelectedIndex = 0;
        }
        private void ReportPrintForm_Load(object sender, EventArgs e)
        {
            ChangeBodyReport();

            CmbPaperSize.SelectedIndexChanged += new EventHandler(cmbPaperSize_SelectedIndexChanged);
            WbReport.PreviewKeyDown += new PreviewKeyDownEventHandler(wbReport_PreviewKeyDown);
            CmbNumColumn.SelectedIndexChanged += new EventHandler(cmbNumColumn_SelectedIndexChanged);
            CmbNumCopy.SelectedIndexChanged += new EventHandler(cmbNumCopy_SelectedIndexChanged);
            CmbNumBlankRow.SelectedIndexChanged += new EventHandler(cmbNumBlankRow_SelectedIndexChanged);
        }

        /// <summary>
        /// Escape is checked apart from the Ctrl shortcuts. Ctrl+T reuses the PDF button handler,
        /// including its empty-document check.
        /// </summary>
        void wbReport_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            if (e.Control && e.KeyCode == Keys.P)
                WbReport.ShowPrintDialog();
            else if (e.Control && e.KeyCode == Keys.Q)
                WbReport.ShowPrintPreviewDialog();
            else if (e.Control && e.KeyCode == Keys.T)
                btnPdf_Click(sender, e);
        }
        /// <summary>
        /// Needs at least one member in pcList, because the class name is read from its first
        /// entry; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        private void ChangeBodyReport()
        {

            // The copy combo lists 4 through 10, so index + 4 is the shown value: index 1 gives 5.
            // This text becomes the heading of each blank column.
            string title = ((CmbNumCopy.SelectedIndex + 4).ToString()) + "شمارگان";
            string dbId = "کلاس: " + pcList[0].ClassInfo.Name;
            // cols is the full table width: row number, first name and last name, plus one per
            // blank column (the combo index equals its shown count), plus one per checked field.
            // Example: index 1 with only the accounting code checked gives 3 + 1 + 1 = 5. It sets
            // the span of the title cell and the width of blank rows.
            int cols = (CmbNumColumn.SelectedIndex + 3);
            cols += (ChkNumber.Checked ? 1 : 0);
            cols += (ChkNationalID.Checked ? 1 : 0);
            cols += (ChkMobile.Checked ? 1 : 0);
            cols += (ChkTel.Checked ? 1 : 0);
            cols += (ChkDesc.Checked ? 1 : 0);

            // i indexes the current row of herCell. Row 0 holds the single title cell that spans
            // all columns.
            int i = 0;
            List<List<Notice>> herCell = new List<List<Notice>> { new List<Notice>() };
            herCell[i++].Add(new Notice(dbId, CellAlignment.Header, cols));
            dataList = new List<string[]>();

            // Trims headerList back to three entries so headers appended by an earlier build don't
            // pile up. The adds below must follow the same order as the header cells and data
            // cells, or the Excel columns shift.
            headerList.RemoveRange(3, headerList.Count - 3);
            herCell.Add(new List<Notice>());
            herCell[i].Add(new Notice("ردیف", CellAlignment.Center, 1, "2"));
            herCell[i].Add(new Notice("نام", CellAlignment.Center, 1));
            herCell[i].Add(new Notice("نام خانوادگی", CellAlignment.Center, 1));
            if (ChkNumber.Checked)
            {
                herCell[i].Add(new Notice("کد حسابداری", CellAlignment.Center, 1));
                headerList.Add(AppCms.grdCode);
            }
            if (ChkNationalID.Checked)
            {
                herCell[i].Add(new Notice("کد ملی", CellAlignment.Center, 1));
                headerList.Add("کد ملی");
            }
            if (ChkMobile.Checked)
            {
                herCell[i].Add(new Notice("تلفن همراه", CellAlignment.Center, 1));
                headerList.Add("تلفن همراه");
            }
            if (ChkTel.Checked)
            {
                herCell[i].Add(new Notice("شماره تلفن", CellAlignment.Center, 1));
                headerList.Add("شماره تلفن");
            }
            if (ChkDesc.Checked)
            {
                herCell[i].Add(new Notice("توضیحات", CellAlignment.Center, 1));
                headerList.Add("توضیحات");
            }

            // Blank columns go last, in the header row, in headerList and in every data row alike.
            for (int j = 0; j < CmbNumColumn.SelectedIndex; j++)
            {
                headerList.Add("");
                herCell[i].Add(new Notice("", CellAlignment.Center, 1, title));
            }

            // r numbers rows from 1 in sorted order and keeps counting into the blank rows.
            int r = 0;
            foreach (var p in pcList)
            {
                r++;
                List<string> lt = new List<string>(new string[] { r.ToString(), p.PersonInfo.FirstName, p.PersonInfo.LastName });
                if (ChkNumber.Checked)
                {
                    lt.Add(p.PersonInfo.Code);
                }
                if (ChkNationalID.Checked)
                {
                    lt.Add(p.PersonInfo.NationalCode);
                }

                if (ChkMobile.Checked)
                {
                    lt.Add(p.PersonInfo.Mobile);
                }

                if (ChkTel.Checked)
                {
                    lt.Add(p.PersonInfo.Tel);
                }

                if (ChkDesc.Checked)
                {
                    lt.Add(p.PersonInfo.Desc);
                }
                for (int k = 0; k < CmbNumColumn.SelectedIndex; k++)
                {
                    lt.Add("");
                }
                dataList.Add(lt.ToArray());
                herCell.Add(new List<Notice>());
                i++;
                foreach (string s in lt)
                {
                    herCell[i].Add(new Notice(s, CellAlignment.Right, 1));
                }
            }
            // A blank row holds only a row number followed by cols - 1 empty cells, so it matches
            // the table width. Blank rows also go into dataList, so they reach the Excel file.
            for (int empt = 0; empt < CmbNumBlankRow.SelectedIndex; empt++)
            {
                r++;
                List<string> lt = new List<string>(new string[] { r.ToString() });
                for (int k = 0; k < cols - 1; k++)
                {
                    lt.Add("");
                }
                dataList.Add(lt.ToArray());
                herCell.Add(new List<Notice>());
                i++;
                foreach (string s in lt)
                {
                    herCell[i].Add(new Notice(s, CellAlignment.Right, 1));
                }
            }
            // Paper combo index 0 renders A4, and any other index renders A5.
            WbReport.DocumentText =
                 ReceiptPrinter.BuildDocument(herCell, CmbPaperSize.SelectedIndex == 0 ? PrintTypes.A4 : PrintTypes.A5, 1);
        }

        private void btnFileIdPrint_Click(object sender, EventArgs e)
        {
            WbReport.ShowPrintDialog();
        }

        private void btnWindowPrint_Click(object sender, EventArgs e)
        {
            WbReport.ShowPrintPreviewDialog();
        }

        private void btnPrintSetup_Click(object sender, EventArgs e)
        {
            WbReport.ShowPageSetupDialog();
        }

        void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeBodyReport();
        }

        void btnPdf_Click(object sender, EventArgs e)
        {
            // An empty DocumentText means nothing has been rendered, so the user gets an error box
            // and no export runs.
            if (WbReport.DocumentText == "")
            {
                MessageBoxFa.Show("چیزی جهت چاپ وجود ندارد", "خطا", MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return;
            }
            ValdaLor.Code.Utils.ExportPdf(WbReport);
        }

        void cmbNumColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeBodyReport();
        }

        void cmbNumCopy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeBodyReport();
        }

        void cmbNumBlankRow_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeBodyReport();
        }

        /// <summary>
        /// Exports the lists from the latest ChangeBodyReport call, not the HTML. Nothing happens
        /// if the dialog is cancelled.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (saveFileDialogExcel.ShowDialog() == DialogResult.OK)
                ValdaLor.Code.Utils.ExportExcel(saveFileDialogExcel.FileName, headerList, dataList);
        }
        /// <summary>
        /// Shared by all five optional-column checkboxes; each toggle rebuilds the report.
        /// </summary>
        void chk_CheckedChanged(object sender, EventArgs e)
        {
            ChangeBodyReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each checkbox's handler is attached after its Checked value is set, so the defaults
        /// (only the accounting code on) don't trigger a rebuild before Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassMembersPrintForm));
            this.btnPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnPrintSetup = new System.Windows.Forms.ToolStripButton();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.CmbPaperSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcel = new System.Windows.Forms.ToolStripButton();
            this.btnPdf = new System.Windows.Forms.ToolStripButton();
            this.toolStripOptions = new System.Windows.Forms.ToolStrip();
            this.lblNumColumn = new System.Windows.Forms.ToolStripLabel();
            this.CmbNumColumn = new System.Windows.Forms.ToolStripComboBox();
            this.lblNumCopy = new System.Windows.Forms.ToolStripLabel();
            this.CmbNumCopy = new System.Windows.Forms.ToolStripComboBox();
            this.lblNumBlankRow = new System.Windows.Forms.ToolStripLabel();
            this.CmbNumBlankRow = new System.Windows.Forms.ToolStripComboBox();
            this.WbReport = new System.Windows.Forms.WebBrowser();
            this.saveFileDialogExcel = new System.Windows.Forms.SaveFileDialog();
            this.toolStripColumns = new System.Windows.Forms.ToolStrip();
            this.ChkNumber = new ValdaLor.Controls.ToolStripCheckBox();
            this.ChkNationalID = new ValdaLor.Controls.ToolStripCheckBox();
            this.ChkMobile = new ValdaLor.Controls.ToolStripCheckBox();
            this.ChkTel = new ValdaLor.Controls.ToolStripCheckBox();
            this.ChkDesc = new ValdaLor.Controls.ToolStripCheckBox();
            this.toolStripMain.SuspendLayout();
            this.toolStripOptions.SuspendLayout();
            this.toolStripColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Image = Resources.PrintPreview_16;
            this.btnPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(87, 22);
            this.btnPrintPreview.Text = "پیش نمایش";
            this.btnPrintPreview.ToolTipText = "پیش نمایش (Ctrl+Q)";
            this.btnPrintPreview.Click += new System.EventHandler(this.btnWindowPrint_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = Resources.Print_16;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(49, 22);
            this.btnPrint.Text = "چاپ";
            this.btnPrint.ToolTipText = "چاپ (Ctrl+P)";
            this.btnPrint.Click += new System.EventHandler(this.btnFileIdPrint_Click);
            // 
            // btnPrintSetup
            // 
            this.btnPrintSetup.Image = Resources.PrintSetup_16;
            this.btnPrintSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintSetup.Name = "btnPrintSetup";
            this.btnPrintSetup.Size = new System.Drawing.Size(101, 22);
            this.btnPrintSetup.Text = "تنظیمات چاپ";
            this.btnPrintSetup.Click += new System.EventHandler(this.btnPrintSetup_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnPrintPreview,
            this.btnPrintSetup,
            this.CmbPaperSize,
            this.toolStripSeparator1,
            this.btnExcel,
            this.btnPdf});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(784, 25);
            this.toolStripMain.TabIndex = 5;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // CmbPaperSize
            // 
            this.CmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPaperSize.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.CmbPaperSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbPaperSize.Items.AddRange(new object[] {
            "A4",
            "A5"});
            this.CmbPaperSize.Name = "CmbPaperSize";
            this.CmbPaperSize.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExcel
            // 
            this.btnExcel.Image = Resources.Excel_16;
            this.btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(102, 22);
            this.btnExcel.Text = "خروجی اکسل";
            this.btnExcel.ToolTipText = "خروجی اکسل";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnPdf
            // 
            this.btnPdf.Image = Resources.Pdf_16;
            this.btnPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(92, 22);
            this.btnPdf.Text = "خروجی PDF";
            this.btnPdf.ToolTipText = "خروجی PDF (Ctrl+T)";
            this.btnPdf.Click += new System.EventHandler(this.btnPdf_Click);
            // 
            // toolStripOptions
            // 
            this.toolStripOptions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblNumColumn,
            this.CmbNumColumn,
            this.lblNumCopy,
            this.CmbNumCopy,
            this.lblNumBlankRow,
            this.CmbNumBlankRow});
            this.toolStripOptions.Location = new System.Drawing.Point(0, 25);
            this.toolStripOptions.Name = "toolStripOptions";
            this.toolStripOptions.Size = new System.Drawing.Size(784, 25);
            this.toolStripOptions.TabIndex = 6;
            this.toolStripOptions.Text = "toolStripOptions";
            // 
            // lblNumColumn
            // 
            this.lblNumColumn.Name = "lblNumColumn";
            this.lblNumColumn.Size = new System.Drawing.Size(126, 22);
            this.lblNumColumn.Text = "تعداد ستون خالی:";
            // 
            // CmbNumColumn
            // 
            this.CmbNumColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbNumColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.CmbNumColumn.Font = new System.Drawing.Font("Tahoma", 9F);
            this.CmbNumColumn.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.CmbNumColumn.Name = "CmbNumColumn";
            this.CmbNumColumn.Size = new System.Drawing.Size(100, 25);
            // 
            // lblNumCopy
            // 
            this.lblNumCopy.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.lblNumCopy.Name = "lblNumCopy";
            this.lblNumCopy.Size = new System.Drawing.Size(127, 22);
            this.lblNumCopy.Text = "شمارگان:";
            // 
            // CmbNumCopy
            // 
            this.CmbNumCopy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbNumCopy.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.CmbNumCopy.Font = new System.Drawing.Font("Tahoma", 9F);
            this.CmbNumCopy.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbNumCopy.Name = "CmbNumCopy";
            this.CmbNumCopy.Size = new System.Drawing.Size(100, 25);
            // 
            // lblNumBlankRow
            // 
            this.lblNumBlankRow.Name = "lblNumBlankRow";
            this.lblNumBlankRow.Size = new System.Drawing.Size(118, 22);
            this.lblNumBlankRow.Text = "تعداد سطر خالی:";
            // 
            // CmbNumBlankRow
            // 
            this.CmbNumBlankRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbNumBlankRow.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.CmbNumBlankRow.Font = new System.Drawing.Font("Tahoma", 9F);
            this.CmbNumBlankRow.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30"});
            this.CmbNumBlankRow.Name = "CmbNumBlankRow";
            this.CmbNumBlankRow.Size = new System.Drawing.Size(100, 25);
            // 
            // WbReport
            // 
            this.WbReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WbReport.Location = new System.Drawing.Point(0, 50);
            this.WbReport.MinimumSize = new System.Drawing.Size(20, 20);
            this.WbReport.Name = "WbReport";
            this.WbReport.Size = new System.Drawing.Size(784, 411);
            this.WbReport.TabIndex = 7;
            // 
            // saveFileDialogExcel
            // 
            this.saveFileDialogExcel.FileName = "ClassMembers";
            this.saveFileDialogExcel.Filter = "Excel Files (*.xls)|*.xls";
            // 
            // toolStripColumns
            // 
            this.toolStripColumns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ChkNumber,
            this.ChkNationalID,
            this.ChkMobile,
            this.ChkTel,
            this.ChkDesc});
            this.toolStripColumns.Location = new System.Drawing.Point(0, 50);
            this.toolStripColumns.Name = "toolStripColumns";
            this.toolStripColumns.Size = new System.Drawing.Size(784, 25);
            this.toolStripColumns.TabIndex = 8;
            this.toolStripColumns.Text = "toolStripColumns";
            // 
            // ChkNumber
            // 
            this.ChkNumber.BackColor = System.Drawing.Color.Transparent;
            this.ChkNumber.Checked = true;
            this.ChkNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkNumber.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChkNumber.Name = "ChkNumber";
            this.ChkNumber.Size = new System.Drawing.Size(78, 22);
            this.ChkNumber.Text = "کد حسابداری";
            this.ChkNumber.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ChkNationalID
            // 
            this.ChkNationalID.BackColor = System.Drawing.Color.Transparent;
            this.ChkNationalID.Checked = false;
            this.ChkNationalID.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ChkNationalID.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChkNationalID.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.ChkNationalID.Name = "ChkNationalID";
            this.ChkNationalID.Size = new System.Drawing.Size(65, 22);
            this.ChkNationalID.Text = "کد ملی";
            this.ChkNationalID.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ChkMobile
            // 
            this.ChkMobile.BackColor = System.Drawing.Color.Transparent;
            this.ChkMobile.Checked = false;
            this.ChkMobile.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ChkMobile.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChkMobile.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.ChkMobile.Name = "ChkMobile";
            this.ChkMobile.Size = new System.Drawing.Size(56, 22);
            this.ChkMobile.Text = "تلفن همراه";
            this.ChkMobile.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ChkTel
            // 
            this.ChkTel.BackColor = System.Drawing.Color.Transparent;
            this.ChkTel.Checked = false;
            this.ChkTel.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ChkTel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChkTel.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.ChkTel.Name = "ChkTel";
            this.ChkTel.Size = new System.Drawing.Size(48, 22);
            this.ChkTel.Text = "شماره تلفن";
            this.ChkTel.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ChkDesc
            // 
            this.ChkDesc.BackColor = System.Drawing.Color.Transparent;
            this.ChkDesc.Checked = false;
            this.ChkDesc.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ChkDesc.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChkDesc.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.ChkDesc.Name = "ChkDesc";
            this.ChkDesc.Size = new System.Drawing.Size(69, 22);
            this.ChkDesc.Text = "توضیحات";
            this.ChkDesc.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ClassMembersPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.toolStripColumns);
            this.Controls.Add(this.WbReport);
            this.Controls.Add(this.toolStripOptions);
            this.Controls.Add(this.toolStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ClassMembersPrintForm";
            this.Text = "چاپ لیست اعضای کلاس";
            this.Load += new System.EventHandler(this.ReportPrintForm_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripOptions.ResumeLayout(false);
            this.toolStripOptions.PerformLayout();
            this.toolStripColumns.ResumeLayout(false);
            this.toolStripColumns.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
