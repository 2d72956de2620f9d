/*
 * Builds a per-person ledger report from the toolbar filters and shows it as HTML in the form's
 * browser control. FillFilters loads person groups and persons into the two filter combo boxes.
 * Load sets the default choices and, when a positive person id was passed in, selects that person
 * and builds the report at once, so it relies on FillFilters having filled list_Persons first.
 * FillReport reads the filters and gets entries from Moeen.GetList. It then builds rows of Notice
 * cells for only the checked columns in chkListItems, adds each entry row to DataExcel, and
 * renders the rows through ReceiptPrinter.
 */
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Notifications;
using PrintReports;
using Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalteZo.Report
{
    public partial class DaftarMoeenReportForm : ReportForm
    {
        /// <summary>
        /// Both lists are read as list[combo.SelectedIndex], so their order must match the order of
        /// the items in their combo boxes.
        /// </summary>
        List<PersonGroup> list_PersonGroups;
        List<Person> list_Persons;
        /// <summary>
        /// Zero or a negative value means no person is preselected when the form loads.
        /// </summary>
        int PersonID;
        public DaftarMoeenReportForm(int personID)
        {
            InitializeComponent();
            PersonID = personID;
            btnCollapse.Visible = false;
            FillCheckedList(Text, Moeen.SortItems, 0, true, 0, false);
            Init(this);
        }

        private void DaftarMoeenReportForm_Load(object sender, EventArgs e)
        {
            toolStripComboBox_operations.Items.AddRange(new object[] { "کارت های عادی", "همراه با کارت های درحال اجرا" });
            // Index 1 is the second item added just above. FillReport treats it as "performing"
            // only while the combo is also enabled.
            toolStripComboBox_operations.SelectedIndex = 1;
            cmbInterval.SelectedIndex = 7;
            if (PersonID > 0)
            {
                toolStripComboBox_Person.SelectedIndex = AppHelpers.IndexOfEntityId(PersonID, list_Persons.ToArray());
                FillReport();
            }
            ToolStripLabel lbl_currency = new ToolStripLabel
            {
                Text = "واحد پول: " + CurrencyLabel.Currency,
                ForeColor = Color.Crimson,
                Margin = new Padding(0, 0, 10, 0)
            };
            toolStrip3.Items.Add(lbl_currency);
        }


        protected override void FillFilters()
        {
            list_PersonGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(list_PersonGroups, ref toolStripComboBox_PersonGroup);
            list_Persons = Person.GetList();
            AppHelpers.FillPersonToolStripComboBox(ref toolStripComboBox_Person, list_Persons);
        }


        protected override void btnReport_Click(object sender, EventArgs e)
        {
            FillReport();
        }

        string GetHeaderEasyReport
        {
            get
            {
                // Each part becomes an empty string when nothing is selected. The parts are joined
                // with no separator between them.
                string title_group = toolStripComboBox_PersonGroup.SelectedIndex < 0 ? "" : "گروه فرد: " + list_PersonGroups[toolStripComboBox_PersonGroup.SelectedIndex].Name;
                string title_person = toolStripComboBox_Person.SelectedIndex < 0 ? "" : "فرد: " + list_Persons[toolStripComboBox_Person.SelectedIndex].Name;
                string res = "گزارش لیست معین " + title_group + title_person;
                if (faDateFrom.Value != null)
                    res += " از تاریخ " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
                if (faDateTo.Value != null)
                    res += " تا تاریخ " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
                return res;
            }
        }

        void FillReport()
        {
            if (!BeginReport()) return;
            string[] linePasokh = new string[] { "جمع کل", "", "", "", "" };
            // The combo is enabled only while a person is selected, so with no person chosen this
            // is always false.
            bool performing = toolStripComboBox_operations.Enabled && toolStripComboBox_operations.SelectedIndex == 1;
            int row = 0;
            List<List<Notice>> rows = new List<List<Notice>>() { new List<Notice>() };
            rows[row++].Add(new Notice(GetHeaderEasyReport, CellAlignment.Header, Count));
            // Passed by ref so that GetList can supply the opening-balance values. The row built
            // from it is only output when performing is true.
            Moeen moeen = new Moeen(0, "ابتدا دوره")
            {
                State = "بد"
            };
            int? groupId = toolStripComboBox_PersonGroup.SelectedIndex >= 0 ? (int?)list_PersonGroups[toolStripComboBox_PersonGroup.SelectedIndex].ID : null;
            int? personId = toolStripComboBox_Person.SelectedIndex >= 0 ? (int?)list_Persons[toolStripComboBox_Person.SelectedIndex].ID : null;
            var res = Moeen.GetList(personId, groupId, performing, ref moeen, faDateFrom.Value, faDateTo.Value);
            double sumDebit = 0;
            double sumCredit = 0;
            if (performing)
            {
                rows.Add(new List<Notice>());
                // The name cell spans as many columns as are checked among items 0 to 6, so State
                // and Remain line up under columns 7 and 8. For example, with items 0, 1 and 4
                // checked, the span is 3.
                rows[row].Add(new Notice(moeen.Name, CellAlignment.Title, Enumerable.Range(0, 7).Count(k => chkListItems.GetItemChecked(k))));
                if (chkListItems.GetItemChecked(7)) rows[row].Add(new Notice(moeen.State, CellAlignment.Title, 1));
                if (chkListItems.GetItemChecked(8)) rows[row].Add(new Notice(Math.Abs(moeen.Remain).ToNumberString(true), CellAlignment.Title, 1));
                row++;
                // With no entries, the opening balance is the only source of the totals. A
                // positive Remain goes to credit. A negative Remain is flipped into debit, so -500
                // adds 500 to sumDebit.
                if (res.Count == 0)
                {
                    if (moeen.Remain > 0)
                        sumCredit += moeen.Remain;
                    else sumDebit += moeen.Remain * -1;
                }
            }
            rows.Add(new List<Notice>());
            foreach (var item in HeadersExcel)
            {
                rows[row].Add(new Notice(item, CellAlignment.Title, 1));
            }
            int i = 0;
            foreach (var item in res)
            {
                row++;
                i++;
                string[] record =
                    {
                        i.ToString(),
                        item.Name,
                        PersianDateHelper.FormatDisplayDate(item.Date),
                        item.DocNo,
                        item.Desc+(string.IsNullOrEmpty(item.ExtraDesc)?"":" ("+item.ExtraDesc+")"),
                        item.Debtor.ToNumberString(true),
                        item.Creditor.ToNumberString(true),
                        item.State,
                        Math.Abs(item.Remain).ToNumberString(true)
                };
                sumDebit += item.Debtor;
                sumCredit += item.Creditor;
                rows.Add(new List<Notice>());
                int i2 = 0;
                // The cells are filled in checked-column order through i2. Slots past the number
                // of checked columns stay null.
                string[] linesExcel = new string[HeadersExcel.Count];
                // Index k of the checklist selects record[k], so the item order must match the
                // nine fields of record.
                for (int k = 0; k < chkListItems.Items.Count; k++)
                {
                    if (chkListItems.GetItemChecked(k))
                    {
                        rows[row].Add(new Notice(record[k], CellAlignment.Row, 1));
                        linesExcel[i2] = record[k];
                        i2++;
                    }
                }
                DataExcel.Add(linesExcel);
            }
            // A positive result means credit exceeds debit.
            var sum = sumCredit - sumDebit;
            linePasokh[1] = sumDebit.ToNumberString(true);
            linePasokh[2] = sumCredit.ToNumberString(true);
            // If there are entries, the last entry's State and Remain are used. Otherwise both
            // come from the sign of sum. For example, debit 500 and credit 0 give sum = -500,
            // which picks the middle label.
            linePasokh[3] = res.Count > 0 ? res[res.Count - 1].State : sum > 0 ? "بد" : (sum < 0 ? "بس" : "سررسید نشده");
            linePasokh[4] = res.Count > 0 ? Math.Abs(res[res.Count - 1].Remain).ToNumberString(true) : Math.Abs(sum).ToNumberString(true);

            row++;
            rows.Add(new List<Notice>());
            // The total label spans the checked items among 0 to 4. linePasokh[1..4] then map to
            // items 5 to 8, which are debit, credit, state and remain.
            rows[row].Add(new Notice(linePasokh[0], CellAlignment.Title, Enumerable.Range(0, 5).Count(k => chkListItems.GetItemChecked(k))));
            for (int k = 1; k < 5; k++)
                if (chkListItems.GetItemChecked(k + 4)) rows[row].Add(new Notice(linePasokh[k], CellAlignment.Title, 1));
            webBrowser1.DocumentText = ReceiptPrinter.BuildDocument(rows, Paper, 1);
        }

        private void chkListOperations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer wires this handler to the person combo's TextChanged, so clearing the
            // person disables the operations choice.
            toolStripComboBox_operations.Enabled = toolStripComboBox_Person.SelectedIndex >= 0;
        }
    }
}
