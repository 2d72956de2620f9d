/*
 * Builds a class-registration report either as a per-person summary or as per-registration detail,
 * and shows it as an HTML table in the form's browser control. The constructor loads the
 * report-type items for the current software edition and then selects the first one. The
 * type-change handler enables or disables the coach filter and loads the column checklist for that
 * type. FillFilters fills the classes, members and coaches lists, whose positions match the items
 * of their combo boxes, so the report methods read the chosen entity by SelectedIndex. Each report
 * builds a SearchFilter, keeps only the checked columns of each row, sums four price fields and
 * builds a title.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Branding;
using ZalteZo.Properties;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using StringTable;
using Tools;

namespace ZalteZo.Report
{
    public partial class PersonClassReportForm : ReportForm
    {
        /// <summary>
        /// Holds the same entities, in the same order, as the items of cmbClass, so
        /// cmbClass.SelectedIndex indexes into this list directly.
        /// </summary>
        private List<Class> classes = null;
        /// <summary>
        /// Parallel to the items of cboMember; the report and title methods read it by
        /// cboMember.SelectedIndex.
        /// </summary>
        private List<Person> members = null;
        /// <summary>
        /// Parallel to the items of cboCoach, including the extra first entry added in FillFilters.
        /// </summary>
        private List<Person> coaches = null;

        public PersonClassReportForm()
        {
            InitializeComponent();
            // Club and Academy share one title and one pair of report-type items. Fitness gets its
            // own texts. Any other edition keeps the designer values.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                    Text = StringLookup.Get(-349202390 ^ -349405264);
                    toolStripTypeReport.Items.AddRange(new object[] { StringLookup.Get(847702831 ^ 848294085), StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148719928) });
                    break;
                case Constants.Softwares.Fitness:
                    Text = StringLookup.Get(-1867941432 ^ -1868536342);
                    toolStripTypeReport.Items.AddRange(new object[] { StringLookup.Get(-1292407088 ^ -1291947366), StringLookup.Get(unchecked(-90010482 + 1933525012) ^ 1843974304) });
                    break;
            }
            // Init runs after the edition-specific items are added and before an item is selected.
            Init(this);
            // Index 0 is the summary report, matching the dispatch in btnReport_Click and in the
            // type-change handler.
            toolStripTypeReport.SelectedIndex = 0;
        }

        private void PersonClassReportForm_Load(object sender, EventArgs e)
        {
            // Only the Fitness edition relabels the class filter. Other editions keep the designer
            // text.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness)
            {
                lblClass.Text = StringLookup.Get(unchecked(2072413209 + 1893622677) ^ -328336440);
            }
        }

        /// <summary>
        /// Each list is stored in a field before its combo box is filled, so list positions and
        /// combo box items stay aligned.
        /// </summary>
        protected override void FillFilters()
        {
            classes = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(classes, ref cmbClass);
            members = Person.GetList(StringLookup.Get(-1648609020 ^ 1807172435 ^ -167522545));
            AppHelpers.FillPersonToolStripComboBox(ref cboMember, members);
            // A placeholder Person with ID -1 is put first, ahead of the real coaches. Choosing it
            // makes ReportDetail send CoachID -1 rather than null.
            coaches = new List<Person> { new Person(-1, StringLookup.Get(2087946958 >> 1 ^ 1043388903)) };
            coaches.AddRange(Person.GetList(StringLookup.Get(-624332347 ^ -951307975 ^ 495070416)));
            AppHelpers.FillPersonToolStripComboBox(ref cboCoach, coaches);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // Index 0 runs the summary and index 1 runs the detail; any other index builds
            // nothing.
            switch (toolStripTypeReport.SelectedIndex)
            {
                case 0:
                    ReportSummary();
                    break;
                case 1:
                    ReportDetail();
                    break;
            }
        }

        private void toolStripTypeReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (toolStripTypeReport.SelectedIndex)
            {
                case 0:
                    lblDateFrom.Text = StringLookup.Get(-236857424 ^ -236401882);
                    // The summary filter carries no CoachID, so the coach box is disabled to
                    // match.
                    cboCoach.Enabled = false;

                    // Academy and Club pass 9 where Fitness passes 7. The summary uses the form's
                    // own Text as the checklist caption.
                    if (LauncherSettings.SelectedSoftware == Constants.Softwares.Academy || LauncherSettings.SelectedSoftware == Constants.Softwares.Club)
                        FillCheckedList(Text, PersonClass.SortItems, 9, false, 1, true);
                    else
                        FillCheckedList(Text, PersonClass.SortItems, 7, false, 1, true);

                    break;
                case 1:
                    lblDateFrom.Text = StringLookup.Get(~-1370305984 ^ 1370316315);
                    // The detail filter includes CoachID, so the coach box becomes usable.
                    cboCoach.Enabled = true;

                    // Same edition split as the summary, but with the detail sort items and a
                    // looked-up caption.
                    if (LauncherSettings.SelectedSoftware == Constants.Softwares.Academy || LauncherSettings.SelectedSoftware == Constants.Softwares.Club)
                        FillCheckedList(StringLookup.Get(unchecked(-(-1845776342)) ^ 1845995538), PersonClassDetail.SortItems, 9, false, 1, true);
                    else
                        FillCheckedList(StringLookup.Get(unchecked(-(-1569126387)) ^ 1569001527), PersonClassDetail.SortItems, 7, false, 1, true);

                    break;
            }
        }

        private string GetSummaryTitle()
        {
            // An unselected combo (SelectedIndex -1) adds no text, so the title only names the
            // filters in use.
            string s = cmbClass.SelectedIndex < 0 ? "" : StringLookup.Get(1469290837 >> 5 ^ 45449228) + classes[cmbClass.SelectedIndex].Name;
            string m = cboMember.SelectedIndex < 0 ? "" : StringLookup.Get(-1865362481 << 6 ^ 876474138) + members[cboMember.SelectedIndex].Name;
            string tq = "";

            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                    tq = StringLookup.Get(unchecked(-(528436732)) ^ -528263778);
                    break;
                case Constants.Softwares.Fitness:
                    tq = StringLookup.Get(1931120630 ^ 1930662868);
                    break;
            }

            // The parts are joined in a fixed order: edition prefix, then class, then member. For
            // example, with only a class chosen, the result is prefix + class label + class name.
            tq += s + m;

            // Date parts are added only when the picker holds a value, so a report with no dates
            // has a title without them.
            if (faDateFrom.Value != null)
                tq += StringLookup.Get(unchecked(-472077227 + 499619472) ^ 28135809) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));

            if (faDateTo.Value != null)
                tq += StringLookup.Get(-204959646 ^ -205421796) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return tq;
        }

        private void ReportSummary()
        {
            // When BeginReport returns false the report is abandoned and the browser is left
            // untouched.
            if (!BeginReport())
                return;

            // Slot 0 holds a label and slots 1 to 4 hold the four price totals. A slot stays empty
            // when its column is unchecked.
            string[] totals = { StringLookup.Get(-1249287717 ^ -1249872313), "", "", "", "" };
            var filter = new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
                ClassID = cmbClass.SelectedIndex < 0 ? null : (int?)classes[cmbClass.SelectedIndex].ID,
                MemberID = cboMember.SelectedIndex < 0 ? null : (int?)members[cboMember.SelectedIndex].ID
            };

            // Filters left unselected become null IDs. Sorting uses the two sort choices from the
            // base form.
            var list = PersonClass.GetList(filter);
            double sumMainPrice = 0;
            double sumDiscountPrice = 0;
            double sumTaxPrice = 0;
            double sumPrice = 0;
            int row = 0;

            foreach (var v in list)
            {
                row++;
                // The 29 cells must follow the order of the checklist items, because cells[i]
                // belongs to item i. The last four cells are the price sums that the totals block
                // below reads.
                string[] cells = {row.ToString(), AppHelpers.FormatDate(v.RegTime), v.ClassInfo.Name, v.PersonInfo.Code,
                    v.PersonInfo.FirstName, v.PersonInfo.LastName, v.PersonInfo.Father, v.PersonInfo.Sex,
                    v.PersonInfo.NationalCode, v.PersonInfo.ShSh, v.PersonInfo.Mobile, v.PersonInfo.Tel,
                    v.PersonInfo.Fax, v.PersonInfo.Email, v.PersonInfo.PostalCode,
                    v.PersonInfo.Address, v.PersonInfo.Desc, Class.GetTypeText(v.ClassInfo.ClassType),
                    v.ClassInfo.CreditType, PersianDateHelper.FormatDisplayDate(v.FirstStartDate), PersianDateHelper.FormatDisplayDate(v.LastStartDate), !v.LastFinishDate.HasValue ? "" : PersianDateHelper.FormatDisplayDate(v.LastFinishDate.Value),
                    v.SumSessions.ToNumberStringList(), v.SumUsedSessions.ToNumberStringList(), v.SumRemainSessions.ToNumberStringList(), v.SumMainPrice.ToNumberStringList(true), v.SumDiscountPrice.ToNumberStringList(true),
                    v.SumTaxPrice.ToNumberStringList(true), v.SumPrice.ToNumberStringList(true) };

                int index = 0;
                // Unchecked columns are skipped and checked ones are packed to the front. For
                // example, with items 0, 2 and 5 checked, values starts with cells[0], cells[2],
                // cells[5].
                string[] values = new string[HeadersExcel.Count];

                for (int i = 0; i < chkListItems.Items.Count; i++)
                {
                    if (chkListItems.GetItemChecked(i))
                    {
                        values[index] = cells[i];
                        index++;
                    }
                }

                DataExcel.Add(values);
                // The sums add up every row whether or not the price columns are shown. Only the
                // display of each total depends on the checkboxes.
                sumMainPrice += v.SumMainPrice;
                sumDiscountPrice += v.SumDiscountPrice;
                sumTaxPrice += v.SumTaxPrice;
                sumPrice += v.SumPrice;
            }

            bool hideTotals = true;

            // The last four checklist items stand for the main, discount, tax and final price
            // columns, so each checked one fills its totals slot.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 4))
            {
                totals[1] = sumMainPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 3))
            {
                totals[2] = sumDiscountPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
            {
                totals[3] = sumTaxPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1))
            {
                totals[4] = sumPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            // The totals row is dropped when no price column is checked, when Count is at most 1,
            // or when fewer than two rows were produced.
            if (hideTotals || Count <= 1 || row <= 1)
                totals = null;

            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(GetSummaryTitle(), HeadersExcel, DataExcel, totals, A4);
        }

        private string GetDetailTitle()
        {
            // Uses the same pattern as the summary title but adds a coach part. Choosing the
            // placeholder coach adds that entry's name to the title.
            string classText = cmbClass.SelectedIndex < 0 ? "" : StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388453756) + classes[cmbClass.SelectedIndex].Name;
            string memberText = cboMember.SelectedIndex < 0 ? "" : StringLookup.Get(unchecked(-(528436732)) ^ -527847714) + members[cboMember.SelectedIndex].Name;
            string coachText = cboCoach.SelectedIndex < 0 ? "" : StringLookup.Get(unchecked(-(1495719481)) ^ -1496302293) + coaches[cboCoach.SelectedIndex].Name;
            // The order is a fixed prefix, then class, member and coach, each empty when its combo
            // has no selection.
            string title = StringLookup.Get(-1865362481 << 6 ^ 876024836) + classText + memberText + coachText;

            if (faDateFrom.Value != null)
                title += StringLookup.Get(-2075410667 ^ -2076005263) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));

            if (faDateTo.Value != null)
                title += StringLookup.Get(-2147363801 ^ -2146908327) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return title;
        }

        private void ReportDetail()
        {
            // A false result from BeginReport stops the report before any query runs.
            if (!BeginReport())
                return;

            // Same layout as in the summary: a label, then four price slots.
            string[] totals = { StringLookup.Get(880231639 ^ 880694091), "", "", "", "" };
            var filter = new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
                ClassID = cmbClass.SelectedIndex < 0 ? null : (int?)classes[cmbClass.SelectedIndex].ID,
                MemberID = cboMember.SelectedIndex < 0 ? null : (int?)members[cboMember.SelectedIndex].ID,
                CoachID = cboCoach.SelectedIndex < 0 ? null : (int?)coaches[cboCoach.SelectedIndex].ID
            };

            // Returns one row per registration rather than the per-person sums used by the
            // summary.
            var list = PersonClassDetail.GetList(filter);
            double sumMainPrice = 0;
            double sumDiscountPrice = 0;
            double sumTaxPrice = 0;
            double sumPrice = 0;

            int row = 0;

            foreach (var v in list)
            {
                row++;

                // The 19 cells must match the detail checklist order. A missing coach shows a
                // looked-up text, while a missing receive type, bank or finish date shows an empty
                // cell.
                string[] cells = { row.ToString(), AppHelpers.FormatDate(v.RegTime), v.ClassInfo.Name, v.PersonInfo.Code,
                    v.PersonInfo.FirstName, v.PersonInfo.LastName, (v.CoachInfo == null ? StringLookup.Get(179208901 >> 4 ^ 10745004) : v.CoachInfo.Name),
                    Class.GetTypeText(v.ClassInfo.ClassType), v.ClassInfo.CreditType, PersianDateHelper.FormatDisplayDate(v.StartDate), !v.FinishDate.HasValue ? "" : PersianDateHelper.FormatDisplayDate(v.FinishDate.Value),
                    v.Sessions.ToNumberStringList(), (v.ReceiveInfo == null ? "" : AppHelpers.GetLabel(v.ReceiveInfo.Type)),
                    (v.BankInfo == null ? "" : v.BankInfo.Name), v.Desc, v.MainPrice.ToNumberStringList(true), v.DiscountPrice.ToNumberStringList(true),
                    v.TaxPrice.ToNumberStringList(true), v.Price.ToNumberStringList(true) };

                // Packs the checked cells in the same way as ReportSummary.
                int index = 0;
                string[] values = new string[HeadersExcel.Count];

                for (int i = 0; i < chkListItems.Items.Count; i++)
                {
                    if (chkListItems.GetItemChecked(i))
                    {
                        values[index] = cells[i];
                        index++;
                    }
                }

                DataExcel.Add(values);
                // Adds the per-registration prices of every row, independent of which columns are
                // visible.
                sumMainPrice += v.MainPrice;
                sumDiscountPrice += v.DiscountPrice;
                sumTaxPrice += v.TaxPrice;
                sumPrice += v.Price;
            }

            bool hideTotals = true;

            // The last four detail checklist items must be the four price columns for these slots
            // to line up.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 4))
            {
                totals[1] = sumMainPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 3))
            {
                totals[2] = sumDiscountPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
            {
                totals[3] = sumTaxPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1))
            {
                totals[4] = sumPrice.ToNumberStringList(true);
                hideTotals = false;
            }

            // Uses the same rule for hiding totals as the summary: no price column checked, Count
            // at most 1, or at most one row.
            if (hideTotals || Count <= 1 || row <= 1)
                totals = null;

            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(GetDetailTitle(), HeadersExcel, DataExcel, totals, A4);
        }
    }
}

#pragma warning restore 1591
