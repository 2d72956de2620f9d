/*
 * Builds a report of classes filtered by date range and an optional sport, sorted on two keys, and
 * shows it as an HTML table in the embedded browser. FillFilters loads the sport list into both
 * the SportList field and the toolbar combo box, and the heading and the query later read
 * SportList at the combo's selected index, so the two are used as parallel lists. Unlike the
 * summary report, opening the form does not build the report; it runs only from the report button.
 * Each class becomes a row of formatted fields, of which only the columns checked in chkListItems
 * are kept and passed on with HeadersExcel to the table renderer.
 */
using Branding;
using static ValdaLor.Classes.Constants;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Tools;

using ValdaLor.Code;

namespace ZalteZo.Report
{
    public class ClassReportForm : ReportForm
    {
        /// <summary>
        /// Holds the sports in the order they were handed to the combo box; DoReport and WebHeading
        /// index into it with cmbSportID.SelectedIndex.
        /// </summary>
        List<Sport> SportList;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripLabel lblSportID;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbSportID;
        /// <summary>
        /// Toolbar added to panel1 in InitializeComponent, carrying the sport label and combo box.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;

        #region Constructor

        public ClassReportForm()
        {
            InitializeComponent();
            // For the Academy product the label text is replaced before the checklist and base
            // initialisation run.
            if(LauncherSettings.SelectedSoftware == Softwares.Academy)
                lblSportID.Text = "بخش:";
                
            FillCheckedList(this.Text, Class.SortItems, 10, false, 2, true);

            Init(this);
        }
        #endregion

        #region Events Handlers

        private void ClassReportForm_Load(object sender, EventArgs e)
        {
            // Only presets interval entry 7; the report is not built until the button is pressed.
            cmbInterval.SelectedIndex = 7;
        }
        /// <summary>
        /// Overrides the inherited filter-loading step: the sport list is fetched once and the same
        /// list instance feeds the combo box, so later lookups by index stay aligned with it.
        /// </summary>
        protected override void FillFilters()
        {
            SportList = Sport.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Sport>(SportList, ref cmbSportID);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            DoReport();
        }

        #endregion  

        #region Private Mehods

        string WebHeading()
        {
            string filters = "";

            // With no sport chosen the index is -1 and the heading has no sport clause; with a
            // sport chosen its name follows a comma after the title, and date clauses follow.
            if (cmbSportID.SelectedIndex > -1)
                filters += ", " + SportList[cmbSportID.SelectedIndex].Name;

            string header = "گزارش کلاس ها " + filters;

            if (faDateFrom.Value.HasValue) header += ", از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue) header += " , تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return header;
        }

        private void DoReport()
        {
            if (!BeginReport())
                return;

            // Both sort keys and their directions come from the inherited sort selection; SportID
            // stays null when no sport is selected, which leaves the sport out of the filter.
            SearchFilter filter = new SearchFilter
                                  {
                                      Sort1 = SelectedSort1.DBName,
                                      SortAsc1 = Asc1,
                                      Sort2 = SelectedSort2.DBName,
                                      SortAsc2 = Asc2,
                                      DateFrom = faDateFrom.Value,
                                      DateTo = faDateTo.Value,
                                      SportID = cmbSportID.SelectedIndex < 0 ? (int?)null : SportList[cmbSportID.SelectedIndex].ID
                                  };

            List<Class> itemsList = Class.GetList(filter);

            int rowIx = 0;

            foreach (var item in itemsList)
            {
                rowIx ++;


                // Columns are listed in the same order as the checklist entries, since the loop
                // below selects by checklist index. Duration reads as sessions when CreditType
                // equals the sessions text and as days otherwise, so 12 prints as "12 جلسه" or "12
                // روز"; a MaxCapacity of 0 prints the unknown text, and a missing finish date or
                // coach prints empty.
                string[] itemArr = new string[] {   rowIx.ToString(),
                                                    AppHelpers.FormatDate(item.RegTime),
                                                    
                                                    item.ID.ToString(),
                                                    item.Name,
                                                    item.SportInfo.Name ,
                                                    item.Sex,
                                                    item.Salon,
                                                    Class.GetTypeText(item.ClassType),
                                                    item.CreditType,
                                                    item.CreditType == "جلسات" ? item.Sessions + " جلسه" : item.Sessions + " روز",
                                                    item.FormingCount.ToString(),
                                                    PersianDateHelper.FormatDisplayDate(item.StartDate),
                                                    !item.FinishDate.HasValue ? "" : PersianDateHelper.FormatDisplayDate(item.FinishDate.Value),
                                                    item.CoachInfo == null ? "" : item.CoachInfo.Name,
                                                    (item.FixedFee.ToNumberStringList(true)),
                                                    item.MaxCapacity==0 ? "نامشخص" : item.MaxCapacity.ToString(), 
                                                    item.MemberCount.ToString(),
                                                    item.Desc
                                                };

                // Checked entries are copied into consecutive slots, so the row holds only the
                // visible columns in checklist order.
                int i = 0;
                string[] subItemArr = new string[HeadersExcel.Count];
                for (int j = 0; j < chkListItems.Items.Count; j++)
                {
                    if (chkListItems.GetItemChecked(j))
                    {
                        subItemArr[i] = itemArr[j];
                        i++;
                    }
                }                
                
                DataExcel.Add(subItemArr);                                
            }

            // The whole table is rebuilt from HeadersExcel and DataExcel and replaces the browser
            // content in one assignment.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(WebHeading(), HeadersExcel, DataExcel, null, A4);            
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar with the sport label and completion combo box and places it in
        /// panel1; layout is suspended first and resumed at the end so the size changes are applied
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassReportForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblSportID = new System.Windows.Forms.ToolStripLabel();
            this.cmbSportID = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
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
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSportID,
            this.cmbSportID});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(670, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // lblSportID
            // 
            this.lblSportID.Font = new System.Drawing.Font("", 9F);
            this.lblSportID.Name = "lblSportID";
            this.lblSportID.Size = new System.Drawing.Size(79, 22);
            this.lblSportID.Text = "";
            // 
            // cmbSportID
            // 
            this.cmbSportID.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbSportID.Font = new System.Drawing.Font("", 9F);
            this.cmbSportID.HighlightMatches = false;
            this.cmbSportID.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbSportID.Name = "cmbSportID";
            this.cmbSportID.Size = new System.Drawing.Size(170, 25);
            // 
            // ClassReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 402);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ClassReportForm";
            this.Text = "گزارش کلاس ها";
            this.Load += new System.EventHandler(this.ClassReportForm_Load);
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

        #endregion
    }
}
