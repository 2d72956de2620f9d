/*
 * Builds a ledger-style report of bank transactions and shows it as a document in the embedded
 * browser. FillFilters loads the bank list into the completion combo box, and Load uses that list
 * when a bank ID was passed to the constructor. ReportBank fetches the rows from
 * MoeenHesab.GetList and builds a grid of Notice cells: a filter line, an optional opening-balance
 * row, headers, one row per record and a totals row. Only the columns checked in chkListItems are
 * emitted, and the same cells are also added to DataExcel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using Notifications;
using PrintReports;
using Tools;

namespace ZalteZo.Report
{
    public partial class MoeenHesabReportForm : ReportForm
    {
        List<Bank> Banks;
        /// <summary>
        /// -1 means no bank was preselected, so Load does not run a report on its own.
        /// </summary>
        private int _PersonID = -1;

        public MoeenHesabReportForm(int personID)
        {
            InitializeComponent();

            _PersonID = personID;

            btnCollapse.Visible = false;

            FillCheckedList(Text, MoeenHesab.SortItems, 1, false, 0, true);

            Init(this);
        }

        void MoeenHesabReportForm_Load(object sender, EventArgs e)
        {
            cmbComparator.Items.AddRange(new object[] { "بستانکار", "بدهکار" });
            // Index 1 is the second comparator item, which ReportBank checks to decide whether to
            // include the opening balance.
            cmbComparator.SelectedIndex = 1;

            cmbInterval.SelectedIndex = 7;

            // Load reads Banks, so FillFilters must already have filled it by this point.
            if (_PersonID >= 0)
            {
                cmbPersonList.SelectedIndex = AppHelpers.IndexOfEntityId(_PersonID, Banks.ToArray());
                ReportBank();
            }
        }

        protected override void FillFilters()
        {
            Banks = Bank.GetList();

            AppHelpers.FillEntityCompletionToolStripComboBox<Bank>(Banks, ref cmbPersonList);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            ReportBank();
        }

        string GetSearchFilter()
        {
            // An unselected combo box gives an empty bank part, leaving only the fixed prefix and
            // any date bounds.
            string personString = cmbPersonList.SelectedIndex < 0 ? "" : "نام بانک:" + Banks[cmbPersonList.SelectedIndex].Name;

            string filter = "شرایط اعمال شده در جستجو: " + personString;
            if (faDateFrom.Value.HasValue)
                filter += " تاریخ از: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                filter += " تاریخ تا: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));


            return filter;
        }
        void ReportBank()
        {
            // BeginReport decides whether the report runs; when it returns false, nothing below
            // executes.
            if (!BeginReport())
                return;

            string[] SumRow = new string[] { "جمع کل", "", "", "", "" };

            int row = 0;

            List<List<Notice>> cellsData_mainList = new List<List<Notice>>()
            {
                new List<Notice>()                
            };



            // The filter line is the only cell in row 0 and spans Count columns.
            cellsData_mainList[row++].Add(new Notice(GetSearchFilter(), CellAlignment.BottomCenter, Count));

            MoeenHesab initDataRow = new MoeenHesab(0, "مانده سابق از تاریخ شروع") { State = "" };

            // A null ID asks GetList for every bank.
            int? personID = cmbPersonList.SelectedIndex >= 0 ? Banks[cmbPersonList.SelectedIndex].ID : (int?)null;

            // The comparator is enabled only while a bank is selected, so the opening balance
            // appears only for a single bank.
            bool fillState = (cmbComparator.Enabled && cmbComparator.SelectedIndex == 1);

            // GetList fills initDataRow by ref with the balance carried in before the start date.
            var list = MoeenHesab.GetList(personID, fillState, ref initDataRow, faDateFrom.Value, faDateTo.Value);


            double totalDebtor = 0, totalCreditor = 0;

            if (fillState)
            {
                cellsData_mainList.Add(new List<Notice>());
                // The label spans the checked columns among the first seven, so the State and
                // Remain cells (items 7 and 8) line up under their headers.
                cellsData_mainList[row].Add(new Notice(initDataRow.Name, CellAlignment.MiddleCenter, Enumerable.Range(0, 7).Count(k => chkListItems.GetItemChecked(k))));
                if (chkListItems.GetItemChecked(7)) cellsData_mainList[row].Add(new Notice(initDataRow.State, CellAlignment.MiddleCenter, 1));
                if (chkListItems.GetItemChecked(8)) cellsData_mainList[row].Add(new Notice(Math.Abs(initDataRow.Remain).ToNumberString(), CellAlignment.MiddleCenter, 1));
                row++;

                // The opening balance feeds the totals only when there are no rows: a positive
                // Remain counts as credit, and a negative one is negated into debt.
                if(list.Count==0)
                if (initDataRow.Remain > 0)
                    totalCreditor += initDataRow.Remain;
                else totalDebtor += initDataRow.Remain * -1;
            }

            cellsData_mainList.Add(new List<Notice>());

            foreach (var col in HeadersExcel)
                cellsData_mainList[row].Add(new Notice(col, CellAlignment.MiddleCenter, 1));

            int rowIteraterCount = 0;

            foreach (var data in list)
            {
                row++;
                rowIteraterCount++;

                // Entry k of RowControl belongs to checked-list item k, so the column order here
                // must match the order of chkListItems.
                string[] RowControl = new string[] { rowIteraterCount.ToString(),data.Name ,
                PersianDateHelper.FormatDisplayDate(data.Date),data.DocNo,data.Desc+ (string.IsNullOrEmpty(data.ExtraDesc)?"": " - "+data.ExtraDesc+" - "),  data.Debtor.ToNumberString(), data.Creditor.ToNumberString(),
                data.State,Math.Abs(data.Remain).ToNumberString()};

                totalDebtor += data.Debtor;
                totalCreditor += data.Creditor;

                cellsData_mainList.Add(new List<Notice>());

                int j = 0;

                // Checked cells are packed from index 0, and any slots past j stay null.
                var dataRow = new string[HeadersExcel.Count];

                for (int k = 0; k < chkListItems.Items.Count; k++)
                {
                    if (!chkListItems.GetItemChecked(k))
                        continue;

                    cellsData_mainList[row].Add(new Notice(RowControl[k], CellAlignment.MiddleLeft, 1));

                    dataRow[j] = RowControl[k];
                    j++;
                }

                DataExcel.Add(dataRow);
            }

            var totalRemain = totalCreditor - totalDebtor;

            SumRow[1] = totalDebtor.ToNumberString();
            SumRow[2] = totalCreditor.ToNumberString();
            // With no rows, the state comes from the sign of totalRemain; for example, debit 500
            // and credit 200 give -300, which selects the middle label and shows 300.
            SumRow[3] = list.Count>0? list.LastOrDefault().State : totalRemain > 0 ? "بدهکار" : totalRemain < 0 ? "بستانکار" : "تسویه";
            SumRow[4] = list.Count > 0 ? Math.Abs(list.LastOrDefault().Remain).ToNumberString() :Math.Abs(totalRemain).ToNumberString();

            row++;
            cellsData_mainList.Add(new List<Notice>());

            // The label spans the checked columns among the first five, and SumRow[1..4] fall
            // under columns 5 to 8 (k+4).
            cellsData_mainList[row].Add(new Notice(SumRow[0], CellAlignment.MiddleCenter, Enumerable.Range(0, 5).Count(k => chkListItems.GetItemChecked(k))));
            for (int k = 1; k < 5; k++)
                if (chkListItems.GetItemChecked(k + 4)) cellsData_mainList[row].Add(new Notice(SumRow[k], CellAlignment.MiddleCenter, 1));

            webBrowser1.DocumentText = ReceiptPrinter.BuildDocument(cellsData_mainList, Paper, 1);
        }



        void cmbPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs on every text change, so typing a name that matches no bank disables the
            // comparator again.
            cmbComparator.Enabled = cmbPersonList.SelectedIndex >= 0;
        }
    }
}
