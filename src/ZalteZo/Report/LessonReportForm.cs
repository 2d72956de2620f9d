/*
 * Lists classes for each sport with their coach, credit, start date and member count, using Status
 * true and the date range as filters. With no sport selected, it runs one class query for each
 * loaded sport; otherwise it queries only the selected sport. Each class becomes a positional
 * value array mapped onto the checked columns. The footer gives the class count and, when that
 * column is shown, the member total.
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
    /// گزارش رشته های ورزشی (دروس) و کلاس های فعال هر یک با مربی، جلسات و تعداد اعضا، برای کلاس هایی که در بازه تاریخ شروع شده اند
    /// </summary>
    public class LessonReportForm : ReportForm
    {
        // رشته، نام کلاس، مربی، نوع اعتبار، مدت اعتبار، تاریخ شروع، تعداد اعضا
        static readonly SortItem[] SortItems = { new SortItem(Class.SortItems[3].DBName, "رشته ورزشی"), Class.SortItems[2], Class.SortItems[12],
            Class.SortItems[7], Class.SortItems[8], Class.SortItems[10], Class.SortItems[15] };
        List<Sport> sports;
        EasyCompletionToolStripComboBox cmbSport;

        public LessonReportForm()
        {
            Text = "گزارش رشته های ورزشی";
            ClientSize = new Size(896, 402);
            cmbSport = new EasyCompletionToolStripComboBox { Size = new Size(170, 25) };
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("رشته ورزشی:"), cmbSport });
            panel1.Controls.Add(toolStripFilters);
            // The column list is fixed, so it is filled once here rather than on every selection.
            FillCheckedList(Text, SortItems, 1, true, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            sports = Sport.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(sports, ref cmbSport);
        }

        string Heading()
        {
            string res = "گزارش رشته های ورزشی و کلاس ها" + (cmbSport.SelectedIndex < 0 ? "" : "، رشته: " + sports[cmbSport.SelectedIndex].Name);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            int i = 0, members = 0;
            // GetRange(index, 1) wraps the selected sport in a one-item list, so both cases share
            // the same loop.
            foreach (Sport sport in cmbSport.SelectedIndex < 0 ? sports : sports.GetRange(cmbSport.SelectedIndex, 1))
                foreach (Class item in Class.GetList(new SearchFilter
                {
                    Sort1 = SelectedSort1.DBName,
                    SortAsc1 = Asc1,
                    Sort2 = SelectedSort2.DBName,
                    SortAsc2 = Asc2,
                    SportID = sport.ID,
                    Status = true,
                    DateFrom = faDateFrom.Value,
                    DateTo = faDateTo.Value
                }))
                {
                    // members adds up across every sport queried, for the footer.
                    members += item.MemberCount;
                    // Credit length reads as sessions when the credit type is جلسات and as days
                    // otherwise; Sessions of 12 gives "12 جلسه" or "12 روز".
                    string[] values = { (++i).ToString(), sport.Name, item.Name, item.CoachInfo == null ? "" : item.CoachInfo.Name, item.CreditType,
                        item.CreditType == "جلسات" ? item.Sessions + " جلسه" : item.Sessions + " روز", PersianDateHelper.FormatDisplayDate(item.StartDate), item.MemberCount.ToString() };
                    // Each checked item k copies values[k] into the next slot of row.
                    string[] row = new string[HeadersExcel.Count];
                    for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                        if (chkListItems.GetItemChecked(k))
                            row[j++] = values[k];
                    DataExcel.Add(row);
                }
            // Index SortItems.Length points at the member count, the last of the eight values,
            // because position 0 is the row number.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel,
                new[] { "جمع کل: " + i + " کلاس", chkListItems.GetItemChecked(SortItems.Length) ? members.ToString() : "" }, A4);
        }
    }
}
