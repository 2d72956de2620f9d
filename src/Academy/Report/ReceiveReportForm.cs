/*
 * Builds three kinds of report on a form derived from a base report form: one row per record,
 * totals per person, and totals per bank. Combo boxes are filled from entity lists kept in fields,
 * so a selected index can be mapped back to an entity's ID or name. The person list is reloaded
 * whenever the group choice changes. Choosing an operation enables the filters that report uses
 * and refills the column checklist, and the report button dispatches to the matching builder. Each
 * builder queries through a SearchFilter, copies only the checked columns into DataExcel, keeps a
 * total row when there are at least two rows, and renders the result into the web browser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;
using Formatting;
using Reporting;
using Tools;

namespace ZalteZo.Report
{
    public partial class ReceiveReportForm : ValdaLor.Forms.ReportForm
    {
        /// <summary>
        /// These lists back the combo boxes. A combo's SelectedIndex is used directly as an index
        /// into its list, so each list must stay in the same order as its combo's items.
        /// </summary>
        List<PersonGroup> personGroups;
        List<Person> persons;
        List<Bank> banks;

        public ReceiveReportForm()
        {
            InitializeComponent();
            Init(this);
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            // Item order matters. Both switches on SelectedIndex treat 0 as the list report, 1 as
            // per-person sums, and anything else as per-bank sums.
            cmbOperation.Items.AddRange(new object[] {
                "فهرست امتیازات", "امتیازات حقوقی", "جمع امتیازات به تفکیک بانک"});
            // Setting the index here makes the list report the default choice.
            cmbOperation.SelectedIndex = 0;
        }

        protected override void FillFilters()
        {
            personGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(personGroups, ref cmbPersonGroup);
            // A group index below zero passes null for the group. Otherwise only the selected
            // group's ID is passed.
            persons = Person.GetList(cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, persons);
            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref cmbBank);
        }

        private void cmbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The persons field is replaced here, so later lookups through cmbPerson's index refer
            // to the new list for the chosen group.
            persons = Person.GetList(cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, persons);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            switch (cmbOperation.SelectedIndex)
            {
                case 0:
                    ReportList();
                    break;
                case 1:
                    ReportPersonSum();
                    break;
                // Index -1 or any index above 1 also lands here and produces the bank-sum report.
                default:
                    ReportBankSum();
                    break;
            }
        }

        private void cmbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbOperation.SelectedIndex)
            {
                case 0:
                    cmbPersonGroup.Enabled = true;
                    cmbPerson.Enabled = true;
                    cmbBank.Enabled = true;
                    // Only the list report turns on two-level sorting; both sum reports turn it
                    // off.
                    TwoLevelSorting = true;
                    FillCheckedList("فهرست امتیازات", Receive.SortItems, 2, false, 0, false);
                    break;
                case 1:
                    cmbPersonGroup.Enabled = true;
                    cmbPerson.Enabled = true;
                    // The bank combo is disabled because ReportPersonSum ignores any bank
                    // selection.
                    cmbBank.Enabled = false;
                    TwoLevelSorting = false;
                    FillCheckedList("امتیازات حقوقی", Receive.SortItemsPersonSum, 0, true, 1, true);
                    break;
                default:
                    // Group and person are disabled because ReportBankSum sends only the bank and
                    // date filters.
                    cmbPersonGroup.Enabled = false;
                    cmbPerson.Enabled = false;
                    cmbBank.Enabled = true;
                    TwoLevelSorting = false;
                    FillCheckedList("جمع امتیازات به تفکیک بانک", Receive.SortItemsBankSum, 0, true, 1, true);
                    break;
            }
        }

        #region ReportList

        string FilterStringList()
        {
            // The group name is added only when its combo is visible and has a selection; person
            // and bank depend on selection alone. Each part carries its own leading separator, so
            // an unselected filter adds nothing.
            string personGroup = cmbPersonGroup.Visible && cmbPersonGroup.SelectedIndex > -1 ? "، گروه: " + personGroups[cmbPersonGroup.SelectedIndex].Name : "";
            string person = cmbPerson.SelectedIndex < 0 ? "" : "، شخص: " + persons[cmbPerson.SelectedIndex].Name;
            string bank = cmbBank.SelectedIndex < 0 ? "" : "، بانک: " + banks[cmbBank.SelectedIndex].Name;

            string filter = "فیلتر: " + personGroup + person + bank;
            // Each date bound is added only when set, formatted for display and then passed
            // through ToDisplayNumber.
            if (faDateFrom.Value.HasValue)
                filter += "، از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                filter += "، تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return filter;
        }

        #endregion

        //ریز امتیازات
        void ReportList()
        {
            // When BeginReport returns false, the report stops before any query is made.
            if (!BeginReport())
                return;

            string[] sumValue = { "مجموع امتیاز:", "" };

            double sumTotal = 0;

            // Each combo with no selection gives a null ID in the filter.
            var receives = Receive.GetList(new SearchFilter()
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)persons[cmbPerson.SelectedIndex].ID,
                BankID = cmbBank.SelectedIndex < 0 ? null : (int?)banks[cmbBank.SelectedIndex].ID,
                PersonGroupID = cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
            });

            int i = 0;
            foreach (var item in receives)
            {
                i++;
                // Element k must match checklist item k. The price is the last element, which the
                // total check below relies on.
                string[] valueData = { i.ToString(), AppHelpers.FormatDate(item.RegTime), item.ID.ToString(), PersianDateHelper.FormatDisplayDate(item.Date), item.PersonGroupInfo.Name, item.PersonInfo.FirstName, item.PersonInfo.Code, item.PersonInfo.Father, item.PersonInfo.Sex, item.PersonInfo.LastName, item.PersonInfo.ShSh, item.PersonInfo.Mobile, item.PersonInfo.Tel, item.PersonInfo.Fax, item.PersonInfo.Email, item.PersonInfo.PostalCode, item.PersonInfo.Name, item.PersonInfo.Desc, AppHelpers.GetLabel(item.Type), item.BankInfo.Name, item.Desc, item.Price.ToNumberString() };
                int j = 0;
                string[] rowValue = new string[HeadersExcel.Count];
                // Only checked columns are copied, packed to the left. With items 0, 2 and 5
                // checked, the first three slots of rowValue hold valueData[0], valueData[2] and
                // valueData[5].
                for (int k = 0; k < chkListItems.Items.Count; k++)
                {
                    if (chkListItems.GetItemChecked(k))
                    {
                        rowValue[j] = valueData[k];
                        j++;
                    }
                }
                DataExcel.Add(rowValue);
                // The total adds every record's price, even when the price column is unchecked.
                sumTotal += item.Price;
            }
            // A total row is kept only when three conditions hold: the last checklist item (price)
            // is checked, Count exceeds one, and at least two records were listed. Otherwise
            // sumValue becomes null and no total is passed.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1 && i > 1)
                sumValue[1] = sumTotal.ToNumberString();
            else
                sumValue = null;

            // The filter text, the headers, the collected rows and the optional total are combined
            // into the document shown in the browser.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(FilterStringList(), HeadersExcel, DataExcel, sumValue, A4);
        }

        #region ReportPersonSum

        /// <summary>
        /// Same as FilterStringList but without the bank part, since this report ignores the bank.
        /// </summary>
        string FilterStringPersonSum()
        {
            string personGroup = cmbPersonGroup.Visible && cmbPersonGroup.SelectedIndex > -1 ? "، گروه: " + personGroups[cmbPersonGroup.SelectedIndex].Name : "";
            string person = cmbPerson.SelectedIndex < 0 ? "" : "، شخص: " + persons[cmbPerson.SelectedIndex].Name;

            string filter = "فیلتر: " + personGroup + person;
            if (faDateFrom.Value.HasValue)
                filter += "، از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                filter += "، تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return filter;
        }

        #endregion

        //امتیازات حقوقی
        void ReportPersonSum()
        {
            if (!BeginReport())
                return;

            string[] sumValue = { "مجموع امتیاز:", "" };

            double sumTotal = 0;

            // This local persons list hides the field of the same name, so the selected person's
            // ID is read through this.persons.
            var persons = Person.GetReceiveSumList(new SearchFilter()
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)this.persons[cmbPerson.SelectedIndex].ID,
                PersonGroupID = cmbPersonGroup.SelectedIndex < 0 ? null : (int?)personGroups[cmbPersonGroup.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
            });

            int i = 0;
            foreach (var item in persons)
            {
                i++;
                // The three values are the row number, the name and the summed price, in the same
                // order as this report's checklist items.
                string[] valueData = { i.ToString(), item.Name, item.SumPrice.ToNumberString() };
                int j = 0;
                string[] rowValue = new string[HeadersExcel.Count];
                for (int k = 0; k < chkListItems.Items.Count; k++)
                {
                    if (chkListItems.GetItemChecked(k))
                    {
                        rowValue[j] = valueData[k];
                        j++;
                    }
                }
                DataExcel.Add(rowValue);
                sumTotal += item.SumPrice;
            }
            // The total depends only on having two or more rows, since a single row would just
            // repeat its own sum.
            if (i > 1)
                sumValue[1] = sumTotal.ToNumberString();
            else
                sumValue = null;

            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(FilterStringPersonSum(), HeadersExcel, DataExcel, sumValue, A4);
        }

        #region ReportBankSum

        /// <summary>
        /// Only the bank and the dates are described, because group and person are disabled for
        /// this report.
        /// </summary>
        string FilterStringBankSum()
        {
            string bank = cmbBank.SelectedIndex < 0 ? "" : "، بانک: " + banks[cmbBank.SelectedIndex].Name;

            string filter = "فیلتر: " + bank;
            if (faDateFrom.Value.HasValue)
                filter += "، از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                filter += "، تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));

            return filter;
        }

        #endregion

        //جمع امتیازات به تفکیک بانک
        void ReportBankSum()
        {
            if (!BeginReport())
                return;

            string[] sumValue = { "مجموع امتیاز:", "" };

            double sumTotal = 0;

            // This local banks list hides the field, so the selected bank's ID is read through
            // this.banks.
            var banks = Bank.GetReceiveSumList(new SearchFilter()
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                BankID = this.cmbBank.SelectedIndex < 0 ? null : (int?)this.banks[cmbBank.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
            });

            int i = 0;
            foreach (var item in banks)
            {
                i++;
                // The three values are the row number, the bank name and its summed price,
                // matching this report's checklist order.
                string[] valueData = { i.ToString(), item.Name, item.SumPrice.ToNumberString() };
                int j = 0;
                string[] rowValue = new string[HeadersExcel.Count];
                for (int k = 0; k < chkListItems.Items.Count; k++)
                {
                    if (chkListItems.GetItemChecked(k))
                    {
                        rowValue[j] = valueData[k];
                        j++;
                    }
                }
                DataExcel.Add(rowValue);
                sumTotal += item.SumPrice;
            }
            // As in the per-person report, the total is shown only for two or more rows.
            if (i > 1)
                sumValue[1] = sumTotal.ToNumberString();
            else
                sumValue = null;

            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(FilterStringBankSum(), HeadersExcel, DataExcel, sumValue, A4);
        }
    }
}
