/*
 * Builds a one-level-sorted summary report whose data query depends on which software product is
 * selected in the launcher settings, and shows it as an HTML table in the embedded browser. The
 * constructor fills the column checklist and initialises the inherited report machinery. Loading
 * the form and pressing the report button both run DoReport, which turns each record into a row
 * and keeps only the checked columns. Rows collect in the inherited DataExcel list and are
 * rendered together with HeadersExcel and the heading built from the date filters.
 */
using Branding;
using static ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalteZo.Report
{
    public class BriefReportForm : ReportForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public BriefReportForm()
        {
            InitializeComponent();

            // Only the first sort key is used here: DoReport passes SelectedSort1 and Asc1 to the
            // query and never reads a second key.
            TwoLevelSorting = false;

            FillCheckedList(this.Text, Brief.SortItems, 0, true, 1, true);

            Init(this);
        }
        #endregion

        #region Events Handlers

        private void BriefReportForm_Load(object sender, EventArgs e)
        {
            // Selects interval entry 7 and then runs the report at once, so the form opens already
            // showing results instead of waiting for the button.
            cmbInterval.SelectedIndex = 7;

            DoReport();
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            DoReport();
        }

        #endregion  

        #region Private Mehods

        /// <summary>
        /// Starts from the form title and appends the from and to dates only when they are set, in
        /// Persian display digits; with only a from date the heading is the title plus one date
        /// clause.
        /// </summary>
        string WebHeading()
        {
            string filters = Text;
            
            if (faDateFrom.Value.HasValue) filters += ", از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue) filters += " , تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
            
            return filters;
        }
        private void DoReport()
        {
            // When the inherited BeginReport refuses, nothing is queried and the browser content
            // is left unchanged.
            if (!BeginReport())
                return;

            List<Brief> itemsList = new List<Brief>();

            // Each product calls its own Brief query with the same sort and date arguments; Club
            // and Fitness share one query.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Softwares.Charge:
                    itemsList = Brief.GetListGold(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                case Softwares.Apartment:
                    itemsList = Brief.GetListSilver(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                case Softwares.Building:
                    itemsList = Brief.GetListBronze(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                case Softwares.Academy:
                    itemsList = Brief.GetListAcademy(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                case Softwares.Club:
                case Softwares.Fitness:
                    itemsList = Brief.GetListClub(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                case Softwares.GameClub:
                    itemsList = Brief.GetListGameClub(SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value);
                    break;
                // Queue, Factor and any other product leave the list empty, so the rendered
                // document has the heading and headers but no rows.
                case Softwares.Queue:
                    break;
                case Softwares.Factor:
                    break;
                default:
                    break;
            }

            int rowIx = 0;

            foreach (var item in itemsList)
            {
                rowIx ++;

               
                // The array order must match the order of entries in chkListItems, because the
                // loop below picks values by the checklist index. Apostrophes in the name become
                // spaces, and the sum is shown without its sign, so -1500 and 1500 print the same.
                string[] itemArr = 
                {
                    rowIx.ToString(),
                    item.ID.ToString(),
                    item.Name.Replace("'"," "),
                    (Math.Abs(item.SumPrice)).ToNumberString(true)
                };

                // i advances only on checked entries, so checked columns are packed left in
                // checklist order; with entries 0 and 3 checked the row becomes {row number, sum}.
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

            // Renders the heading, headers and all accumulated rows as one A4 table document in
            // the browser.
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
        /// Adjusts sizes and form properties of controls that ReportForm declares, sets the title
        /// and icon, and hooks the Load handler that produces the first report.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BriefReportForm));
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(896, 402);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Size = new System.Drawing.Size(214, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Size = new System.Drawing.Size(220, 164);
            // 
            // panel1
            // 
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(672, 26);
            // 
            // BriefReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 402);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BriefReportForm";
            this.Text = "گزارش خلاصه";
            this.Load += new System.EventHandler(this.BriefReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
