/*
 * Builds an attendance report over a date range, for one class or all, either per session or per
 * person. The type combo rebuilds the column list, adding count columns after the sort items. On
 * report, the session or per-person rows come from one query. A second, unsorted query loads every
 * attendance detail for the same class and dates, and each row's counts are taken from those
 * details in memory. Present and absent totals build up across the rows and appear in a footer
 * under the last two columns.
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
    /// گزارش حضور و غیاب در بازه تاریخ، برای یک کلاس یا همه: به تفکیک جلسه یا به تفکیک شخص، با تعداد حاضرین و غایبین
    /// </summary>
    public class FormingReportForm : ReportForm
    {
        List<Class> classes;
        EasyCompletionToolStripComboBox cmbClass;
        ToolStripComboBox cmbType;

        public FormingReportForm()
        {
            Text = "گزارش حضور و غیاب";
            ClientSize = new Size(896, 402);
            cmbClass = new EasyCompletionToolStripComboBox { Size = new Size(170, 25) };
            cmbType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbType.Items.AddRange(new object[] { "به تفکیک جلسه", "به تفکیک شخص" });
            // Attached before SelectedIndex is set below, so that assignment fills the columns for
            // the per-session mode before Init.
            cmbType.SelectedIndexChanged += (s, e) => FillColumns();
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("گزارش:"), cmbType, new ToolStripLabel("کلاس:"), cmbClass });
            panel1.Controls.Add(toolStripFilters);
            cmbType.SelectedIndex = 0;
            Init(this);
        }

        // ستون های مرتب سازی جلسه یا شخص و پس از آنها تعداد حاضرین و غایبین (جلسه) یا تعداد غیبت (شخص)
        void FillColumns()
        {
            if (cmbType.SelectedIndex == 0)
            {
                // Per session, the last two columns are the present and absent counts. Per person,
                // the last two are the present sum and the absence count. In both modes they match
                // the last two values built in btnReport_Click.
                FillCheckedList("جلسات", Forming.SortItems, 1, true, 2, true);
                chkListItems.Items.Add("حاضرین", true);
                chkListItems.Items.Add("غایبین", true);
            }
            else
            {
                FillCheckedList("اشخاص", FormingDetail.SortItemsSum, 2, true, 1, true);
                chkListItems.Items.Add("تعداد غیبت", true);
            }
        }

        protected override void FillFilters()
        {
            classes = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(classes, ref cmbClass);
        }

        string Heading()
        {
            string res = "گزارش حضور و غیاب " + cmbType.Text + (cmbClass.SelectedIndex < 0 ? "" : "، کلاس: " + classes[cmbClass.SelectedIndex].Name);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            SearchFilter sf = new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                ClassID = cmbClass.SelectedIndex < 0 ? null : (int?)classes[cmbClass.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            };
            // Uses the same class and date range but no sort fields, since only counts are taken
            // from it.
            List<FormingDetail> details = FormingDetail.GetList(new SearchFilter { ClassID = sf.ClassID, DateFrom = sf.DateFrom, DateTo = sf.DateTo });
            List<string[]> rows = new List<string[]>();
            int present = 0, absent = 0;
            if (cmbType.SelectedIndex == 0)
                foreach (Forming item in Forming.GetList(sf))
                {
                    // Counts this session's details, split by IsPresent. For example, three
                    // present details and one absent give p = 3 and a = 1.
                    int p = details.Count(d => d.FormingInfo.ID == item.ID && d.IsPresent), a = details.Count(d => d.FormingInfo.ID == item.ID && !d.IsPresent);
                    present += p;
                    absent += a;
                    rows.Add(new[] { (rows.Count + 1).ToString(), AppHelpers.FormatDate(item.RegTime), PersianDateHelper.FormatDisplayDate(item.Date),
                        item.ClassInfo.Name, item.Desc, p.ToString(), a.ToString() });
                }
            else
                foreach (FormingDetail item in FormingDetail.GetListSum(sf))
                {
                    // Absences are matched on both person and class, since one person can have
                    // rows for several classes. The present count comes from SumPresent instead.
                    int a = details.Count(d => d.PersonInfo.ID == item.PersonInfo.ID && d.ClassInfo.ID == item.ClassInfo.ID && !d.IsPresent);
                    present += item.SumPresent;
                    absent += a;
                    rows.Add(new[] { (rows.Count + 1).ToString(), item.PersonInfo.Code, item.PersonInfo.Name, item.ClassInfo.Name, item.SumPresent.ToString(), a.ToString() });
                }
            foreach (string[] values in rows)
            {
                string[] row = new string[HeadersExcel.Count];
                // Each checked item k copies values[k] into the next slot of row, so unchecked
                // columns are skipped.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
            }
            // جمع حاضرین و غایبین زیر ستون های خود، اگر انتخاب شده باشند
            int last = chkListItems.Items.Count - 1;
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, new[] { "جمع کل",
                chkListItems.GetItemChecked(last - 1) ? present.ToString() : "", chkListItems.GetItemChecked(last) ? absent.ToString() : "" }, A4);
        }
    }
}
