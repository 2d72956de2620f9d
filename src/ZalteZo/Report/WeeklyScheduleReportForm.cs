/*
 * Builds a weekly timetable of active classes, with one row per class holding its number, name,
 * sport, coach and salon, followed by seven day cells. The constructor sets up the sport and coach
 * filter combos and the column checklist, and the checklist's order must match the value array
 * built in btnReport_Click. FillFilters keeps the sport and coach lists so that a combo index can
 * be turned back into an entity. Sport and date range go to Class.GetList, while the coach filter
 * is applied in memory before the table is rendered into the browser.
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
    /// برنامه هفتگی کلاس ها: یک ردیف برای هر کلاس فعال و یک ستون برای هر روز هفته، با صافی بخش و مربی
    /// </summary>
    public class WeeklyScheduleReportForm : ReportForm
    {
        /// <summary>
        /// Day names in stored-schedule order with index 0 first, so Days[d] heads the cell that
        /// SplitDays fills from day d.
        /// </summary>
        static readonly string[] Days = { "شنبه", "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه" };
        List<Sport> sports;
        List<Person> coaches;
        EasyCompletionToolStripComboBox cmbSport;
        EasyMultiColumnToolStripComboBox cmbCoach;

        public WeeklyScheduleReportForm()
        {
            Text = "برنامه هفتگی کلاس ها";
            ClientSize = new Size(896, 402);
            cmbSport = new EasyCompletionToolStripComboBox { Size = new Size(150, 25), MatchingMethod = StringMatchingMethod.UseRegexs };
            cmbCoach = new EasyMultiColumnToolStripComboBox { Size = new Size(170, 22) };
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("بخش:"), cmbSport, new ToolStripLabel("مربی:"), cmbCoach });
            panel1.Controls.Add(toolStripFilters);
            ActivateEnable = true;
            // ستون های کلاس (نام، بخش، مربی، سالن) مرتب پذیرند؛ روزها پس از آنها
            FillCheckedList(Text, new[] { Class.SortItems[2], Class.SortItems[3], Class.SortItems[12], Class.SortItems[5] }, 1, true, 0, true);
            // The day items are appended after the class columns so checklist positions line up
            // with the seven day values concatenated after the class fields in btnReport_Click.
            foreach (string day in Days)
                chkListItems.Items.Add(day, true);
            Load += (s, e) => cmbInterval.SelectedIndex = 7;
            Init(this);
        }

        protected override void FillFilters()
        {
            sports = Sport.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(sports, ref cmbSport);
            coaches = Person.GetList("Coach");
            AppHelpers.FillPersonToolStripComboBox(ref cmbCoach, coaches);
        }

        /// <summary>
        /// برنامه ذخیره شده ClassAddForm ("روز-از-تا$..." با روز 0 = شنبه) به هفت خانه روزها
        /// </summary>
        public static string[] SplitDays(string schedule)
        {
            // Starts with seven empty cells, so a day missing from the schedule shows blank, and
            // so do all seven for a null or empty schedule.
            string[] res = Enumerable.Repeat("", 7).ToArray();
            foreach (string item in (schedule ?? "").Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('-');
                // Example: "0-08:00-10:00$3-16:00-18:00" fills res[0] with "08:00 تا 10:00" and
                // res[3] with "16:00 تا 18:00". A repeated day overwrites the earlier entry, and a
                // non-numeric day or one outside 0..6 throws.
                res[int.Parse(parts[0])] = parts[1] + " تا " + parts[2];
            }
            return res;
        }

        string Heading()
        {
            // SelectedIndex -1 means no filter. Otherwise the index is used directly in sports or
            // coaches, so each combo must hold its items in the same order as its list.
            string res = Text + (cmbSport.SelectedIndex < 0 ? "" : "، بخش: " + sports[cmbSport.SelectedIndex].Name)
                + (cmbCoach.SelectedIndex < 0 ? "" : "، مربی: " + coaches[cmbCoach.SelectedIndex].Name);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            // The coach filter is captured once as a nullable ID, and null keeps every class.
            int? coachID = cmbCoach.SelectedIndex < 0 ? null : (int?)coaches[cmbCoach.SelectedIndex].ID;
            List<Class> classes = Class.GetList(new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                Status = true,
                SportID = cmbSport.SelectedIndex < 0 ? null : (int?)sports[cmbSport.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            });
            int i = 0;
            // Class.GetList مربی را صافی نمی کند
            foreach (Class item in classes.Where(c => coachID == null || c.CoachInfo?.ID == coachID))
            {
                // i numbers only the classes that pass the coach filter. Full-time classes get the
                // same text in all seven day cells instead of their parsed schedule.
                string[] values = new[] { (++i).ToString(), item.Name, item.SportInfo.Name, item.CoachName, item.Salon }
                    .Concat(item.FullTime ? Enumerable.Repeat("تمام وقت", 7) : SplitDays(item.Schedule)).ToArray();
                string[] row = new string[HeadersExcel.Count];
                // values[k] belongs to checklist item k, and j advances only on checked items.
                // Unchecked columns are dropped and the remaining cells pack left in checklist
                // order.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
            }
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, null, A4);
        }
    }
}
