/*
 * Lists reminders in a date range for one person or for everyone. The person combo is filled from
 * all persons, and its index maps straight into persons when the filter and heading are built.
 * Each reminder becomes a positional value array mapped onto the checked columns, with no footer
 * row.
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
    /// گزارش یادآوری‌ها در بازه تاریخ، برای یک شخص یا همه
    /// </summary>
    public class ReminderReportForm : ReportForm
    {
        List<Person> persons;
        EasyMultiColumnToolStripComboBox cmbPerson;

        public ReminderReportForm()
        {
            Text = "گزارش یادآوری ها";
            ClientSize = new Size(896, 402);
            cmbPerson = new EasyMultiColumnToolStripComboBox { Size = new Size(170, 22) };
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("شخص:"), cmbPerson });
            panel1.Controls.Add(toolStripFilters);
            FillCheckedList(Text, Reminder.SortItems, 0, true, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            // Loaded in the same order as the combo items, so SelectedIndex indexes it.
            persons = Person.GetList();
            AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, persons);
        }

        string Heading()
        {
            // Adds the person's name only when one is selected.
            string res = "گزارش یادآوری ها" + (cmbPerson.SelectedIndex < 0 ? "" : "، شخص: " + persons[cmbPerson.SelectedIndex].Name);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            // PersonID stays null when no person is selected.
            List<Reminder> reminders = Reminder.GetList(new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)persons[cmbPerson.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            });
            int i = 0;
            foreach (Reminder item in reminders)
            {
                // The user column shows the numeric user ID.
                string[] values = { (++i).ToString(), PersianDateHelper.FormatDisplayDate(item.Date), item.Name, item.ID.ToString(),
                    AppHelpers.FormatDate(item.RegTime), AppHelpers.FormatDate(item.EditTime), item.UserInfo.ID.ToString(), item.Number.ToString() };
                string[] row = new string[HeadersExcel.Count];
                // Each checked item k copies values[k] into the next slot of row.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
            }
            // No footer row.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, null, A4);
        }
    }
}
