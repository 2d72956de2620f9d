/*
 * Lists persons filtered by group and type, then keeps only those registered within the date
 * range. Group and type go into the database query, while the registration date check runs in
 * memory on the returned list. Each person becomes a positional value array mapped onto the
 * checked columns, and the footer gives the number of persons kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
    /// گزارش اشخاص (هنرجویان و مربیان) ثبت نام شده در بازه تاریخ، برای یک گروه و یک نوع یا همه
    /// </summary>
    public class PersonReportForm : ReportForm
    {
        /// <summary>
        /// Indexed by cmbType.SelectedIndex; the empty string pairs with the first entry, همه.
        /// </summary>
        static readonly string[] Types = { "", "Student", "Coach" };
        List<PersonGroup> groups;
        EasyCompletionToolStripComboBox cmbGroup;
        ToolStripComboBox cmbType;

        public PersonReportForm()
        {
            Text = "گزارش اشخاص";
            ClientSize = new Size(896, 402);
            cmbGroup = new EasyCompletionToolStripComboBox { Size = new Size(150, 25) };
            cmbType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbType.Items.AddRange(new object[] { "همه", "هنرجو", "مربی" });
            cmbType.SelectedIndex = 0;
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("گروه:"), cmbGroup, new ToolStripLabel("نوع:"), cmbType });
            panel1.Controls.Add(toolStripFilters);
            // Relabels the from-date field, since here the range applies to registration time.
            lblDateFrom.Text = "ثبت نام از تاریخ";
            FillCheckedList(Text, Person.SortItemsAcademy, 2, true, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            groups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(groups, ref cmbGroup);
        }

        string Heading()
        {
            string res = "گزارش " + (cmbType.SelectedIndex == 1 ? "هنرجویان" : cmbType.SelectedIndex == 2 ? "مربیان" : "اشخاص")
                + (cmbGroup.SelectedIndex < 0 ? "" : "، گروه: " + groups[cmbGroup.SelectedIndex].Name);
            res += DateRangeText("، ثبت نام از تاریخ: ");
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            // Copied into locals so the filter lambda below reads fixed values.
            DateTime? from = faDateFrom.Value, to = faDateTo.Value;
            // The from bound is midnight of its day. The to bound excludes midnight of the next
            // day, so a person registered at 23:59 on the to day is kept. A null bound is not
            // applied.
            List<Person> persons = Person.GetList(new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                PersonGroupID = cmbGroup.SelectedIndex < 0 ? null : (int?)groups[cmbGroup.SelectedIndex].ID,
                Type = Types[cmbType.SelectedIndex]
            }).Where(p => (from == null || p.RegTime >= from.Value.Date) && (to == null || p.RegTime < to.Value.Date.AddDays(1))).ToList();
            int i = 0;
            foreach (Person item in persons)
            {
                // Type shows as a Persian title for Coach and Student and as stored otherwise. A
                // missing birthday shows blank.
                string[] values = { (++i).ToString(), item.ID.ToString(), item.FirstName, item.LastName, item.Father, item.ShSh, item.Code,
                    item.Birthday == null ? "" : PersianDateHelper.FormatDisplayDate(item.Birthday.Value), item.Fax, item.Insurance, item.Marital,
                    item.NationalCode, Person.GetSexTitle(item.Sex), item.Blood, item.GroupInfo.Name,
                    item.Type == "Coach" ? "مربی" : item.Type == "Student" ? "هنرجو" : item.Type, item.Address, item.Tel, item.Mobile, item.Email,
                    item.PostalCode, PersianDateHelper.FormatDisplayDate(item.RegTime), item.Desc };
                string[] row = new string[HeadersExcel.Count];
                // Each checked item k copies values[k] into the next slot of row.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
            }
            // The footer counts the persons that passed the date check.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, new[] { "تعداد کل: " + persons.Count }, A4);
        }
    }
}
