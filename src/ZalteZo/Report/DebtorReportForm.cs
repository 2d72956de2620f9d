/*
 * Builds the debtor report in two modes picked in a toolbar combo: a list of debit documents, or
 * the total debt of each person. Results can be narrowed by person group, person and date range.
 * The group combo drives the person combo, so choosing a group reloads the person list. On report,
 * the selections become one SearchFilter. Each result becomes a positional value array, which
 * AddRow cuts down to the checked columns. A running total feeds SumRow, which places the grand
 * total under the amount column of the mode that ran.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using Tools;

namespace ZalteZo.Report
{
    /// <summary>
    /// گزارش اسناد بدهکار اشخاص: فهرست اسناد یا جمع بدهی هر شخص، با صافی گروه، شخص و بازه تاریخ
    /// </summary>
    public class DebtorReportForm : ReportForm
    {
        /// <summary>
        /// Kept in the same order as the group combo's items, so a SelectedIndex can index it
        /// directly; persons is kept in step with cmbPerson the same way.
        /// </summary>
        List<PersonGroup> personGroups;
        List<Person> persons;
        ToolStripComboBox cmbOperation;
        EasyCompletionToolStripComboBox cmbPersonGroup;
        EasyMultiColumnToolStripComboBox cmbPerson;

        public DebtorReportForm()
        {
            Text = "گزارش بدهکاران";
            ClientSize = new Size(1181, 402);
            cmbOperation = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(150, 25) };
            cmbOperation.Items.AddRange(new object[] { "فهرست اسناد بدهکار", "جمع بدهی به تفکیک شخص" });
            cmbPersonGroup = new EasyCompletionToolStripComboBox { MatchingMethod = StringMatchingMethod.UseRegexs, Size = new Size(150, 25) };
            cmbPerson = new EasyMultiColumnToolStripComboBox { Size = new Size(170, 22) };
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, Font = new Font("Tahoma", 9F) };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("نوع گزارش:"), cmbOperation, new ToolStripLabel("گروه:"), cmbPersonGroup, new ToolStripLabel("شخص:"), cmbPerson });
            panel1.Controls.Add(toolStripFilters);
            // Attached before SelectedIndex is set on the next line, so that assignment runs the
            // handler and fills the column list for the document mode before Init.
            cmbOperation.SelectedIndexChanged += cmbOperation_SelectedIndexChanged;
            cmbOperation.SelectedIndex = 0;
            // Each group change reloads persons and the person combo, so persons stays aligned
            // with cmbPerson's items.
            cmbPersonGroup.SelectedIndexChanged += (s, e) => FillPersons();
            Init(this);
        }

        private void cmbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the document list sorts on two levels. Each mode loads its own sort items into
            // the checked list with its own set of arguments.
            TwoLevelSorting = cmbOperation.SelectedIndex == 0;
            if (cmbOperation.SelectedIndex == 0)
                FillCheckedList(cmbOperation.Text, Debtor.SortItems, 2, false, 11, false);
            else
                FillCheckedList(cmbOperation.Text, Debtor.SortItemsPersonSum, 0, true, 1, true);
        }

        protected override void FillFilters()
        {
            personGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(personGroups, ref cmbPersonGroup);
            FillPersons();
        }

        void FillPersons()
        {
            // Passes null as the group when none is selected, otherwise the selected group's ID.
            persons = Person.GetList(cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, persons);
        }

        string Heading()
        {
            string res = Text + "، " + cmbOperation.Text;
            res += cmbPersonGroup.SelectedIndex < 0 ? "" : "، گروه: " + personGroups[cmbPersonGroup.SelectedIndex].Name;
            res += cmbPerson.SelectedIndex < 0 ? "" : "، شخص: " + persons[cmbPerson.SelectedIndex].Name;
            res += DateRangeText();
            return res;
        }

        // ردیف جمع: عنوان تا ستون مبلغ، جمع زیر ستون مبلغ و خانه خالی زیر ستون‌های پس از آن
        string[] SumRow(int index, double total, int rows)
        {
            // Gives no sum row when there are fewer than two rows, or when the amount column at
            // index is unchecked.
            if (rows < 2 || !chkListItems.GetItemChecked(index))
                return null;
            List<string> sum = new List<string> { "جمع کل:" };
            // Adds one cell per checked column from index onward: the total under index itself and
            // a blank under each later column. For example, with items 0, 2, 4 and 6 checked and
            // index 4, the row is the title, the total, then one blank.
            for (int k = index; k < chkListItems.Items.Count; k++)
                if (chkListItems.GetItemChecked(k))
                    sum.Add(k == index ? total.ToNumberString(true) : " ");
            return sum.ToArray();
        }

        void AddRow(string[] values)
        {
            string[] row = new string[HeadersExcel.Count];
            // row has one slot per header. k walks every checklist item and j counts only the
            // checked ones, so values[k] lands in the next free slot. With items 0 and 3 checked,
            // row becomes values[0], values[3].
            for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                if (chkListItems.GetItemChecked(k))
                    row[j++] = values[k];
            DataExcel.Add(row);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // Stops when BeginReport returns false.
            if (!BeginReport())
                return;
            SearchFilter sf = new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)persons[cmbPerson.SelectedIndex].ID,
                PersonGroupID = cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            };
            // total sums the amounts of the mode that runs; i numbers the rows and ends as the row
            // count that SumRow checks.
            double total = 0;
            int i = 0;
            if (cmbOperation.SelectedIndex == 0)
            {
                foreach (Debtor item in Debtor.GetList(sf))
                {
                    Person p = item.PersonInfo;
                    // Positions follow the checked-list items of the document mode. Position 4 is
                    // the price, which is why SumRow gets index 4 below.
                    AddRow(new[] { (++i).ToString(), p.Code, p.FirstName, PersianDateHelper.FormatDisplayDate(item.Date), item.Price.ToNumberString(true), p.LastName, p.ShSh, p.Tel, p.Mobile,
                        p.PostalCode, p.Father, "", AppHelpers.FormatDate(item.RegTime), AppHelpers.FormatDate(item.EditTime), "", item.PersonGroupInfo.Name, p.Fax, p.Email, item.UserInfo.ID.ToString(), p.Sex });
                    total += item.Price;
                }
            }
            else
            {
                foreach (Person item in Person.GetDebtorSumList(sf))
                {
                    // Three values: row number, name, and the debt sum at position 2.
                    AddRow(new[] { (++i).ToString(), item.Name, item.SumPrice.ToNumberString(true) });
                    total += item.SumPrice;
                }
            }
            // The index passed to SumRow is the amount position of the active mode: 4 for
            // documents, 2 for per-person sums.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, SumRow(cmbOperation.SelectedIndex == 0 ? 4 : 2, total, i), A4);
        }
    }
}
