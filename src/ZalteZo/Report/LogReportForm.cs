/*
 * Lists program log events in a date range, showing each event's time, name, description and user.
 * User names are loaded into a dictionary each time the filters are filled and looked up for each
 * row. A derived form can pass its own title through the protected constructor and override
 * SelectedUserID, which narrows both the query and the heading to one user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using Reporting;

namespace ZalteZo.Report
{
    /// <summary>
    /// سجل برنامج: رویدادهایی که برنامه ثبت کرده (پشتیبان‌گیری، پشتیبان اینترنتی) در بازه تاریخ
    /// </summary>
    public class LogReportForm : ReportForm
    {
        /// <summary>
        /// Maps a user ID to that user's first and last name joined by a space.
        /// </summary>
        protected Dictionary<int, string> userNames = new Dictionary<int, string>();

        public LogReportForm() : this("گزارش رویدادهای برنامه")
        {
        }

        protected LogReportForm(string title)
        {
            Text = title;
            ClientSize = new Size(896, 402);
            FillCheckedList(Text, Log.SortItems, 0, false, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            // Cleared first, so users no longer returned don't keep their old entries.
            userNames.Clear();
            foreach (User user in User.GetList())
                userNames[user.ID] = user.FirstName + " " + user.LastName;
        }

        /// <summary>
        /// کاربر انتخاب شده برای گزارش (خالی: همه کاربران)
        /// </summary>
        protected virtual int? SelectedUserID { get { return null; } }

        string Heading()
        {
            // Looks up the selected user's name directly, so that ID must be a key in userNames.
            string res = Text + (SelectedUserID == null ? "" : "، کاربر: " + userNames[SelectedUserID.Value]);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            List<Log> logs = Log.GetList(new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            }, SelectedUserID);
            int i = 0;
            foreach (Log item in logs)
            {
                string user;
                // Time shows as the display date plus hours and minutes. The user column falls
                // back to the numeric ID when the ID isn't in the dictionary.
                string[] values = { (++i).ToString(), PersianDateHelper.FormatDisplayDate(item.RegTime) + " " + item.RegTime.ToString("HH:mm"),
                    item.Name, item.Desc, userNames.TryGetValue(item.UserID, out user) ? user : item.UserID.ToString() };
                string[] row = new string[HeadersExcel.Count];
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
