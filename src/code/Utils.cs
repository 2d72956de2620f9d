/*
 * Provides static helpers shared across the application: date-range selection, OleDb query
 * building, Excel and PDF export, Internet Explorer page-setup registry values, number formatting,
 * schema seeding at startup, connection handling, UI text replacement and private fonts. The
 * shared DisplayData object, filled by ReadDisplayInfo, drives number formatting, the date
 * calendar choice and the daily update check, so it must be loaded before those run. A typical
 * report path calls SetDates to turn a menu index into an inclusive from/to pair, then GetDateCmd
 * to splice matching clauses and positional parameters into a template bound to
 * DataAccess.MainConnection. InitValues sets up startup state: CorrectItemValues opens and closes
 * the main connection while seeding rows, and display settings are read afterwards.
 * InitSoftwareFonts must fill the three font collections before GetSoftwareFont can build fonts
 * from them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Management;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using ValdaLor.Controls;
using ValdaLor.Classes;
using ValdaLor.Forms;
using ValdaLor.Sources;
using AccountingData;
using AcademyDataAccess;
using Branding;
using Formatting;
using UpdateServices;

namespace ValdaLor.Code
{
    /// <summary>
    /// Every member is static and most state lives in public static fields, so any caller anywhere
    /// reads and changes the same DisplayData, fonts and AutoExit flag.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Windows API that returns true when the system reports any Internet connection; the flags
        /// output describes the connection type and is discarded by IsConnectedtoInternet.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        /// <summary>
        /// Null until ReadDisplayInfo runs; CheckUpdates, the two-argument SetDates and the
        /// ToNumberString/ToNumberStringList overloads without an info argument dereference it and
        /// throw NullReferenceException before then.
        /// </summary>
        public static DisplayInfo DisplayData;

        /// <summary>
        /// Single-element arrays hold the same text as SepRow and SepCol below, in the shape
        /// string.Split(string[], StringSplitOptions) needs; both forms must be changed together.
        /// </summary>
        public static string[] SepRows = {"|*#"};
        public static string[] SepCols = {"%$&"};
        public const string SepRow = "|*#";
        public const string SepCol = "%$&";

        /// <summary>
        /// ExitApp sets this to true immediately before Application.Exit; nothing in this class
        /// sets it back to false.
        /// </summary>
        public static bool AutoExit = false;

        /// <summary>
        /// Filled once by InitSoftwareFonts and read by GetSoftwareFont through Families[0]; while
        /// a collection is still empty that index throws and GetSoftwareFont falls back to another
        /// font.
        /// </summary>
        public static PrivateFontCollection PfcYekan = new PrivateFontCollection();
        public static PrivateFontCollection PfcYekanEn = new PrivateFontCollection();
        public static PrivateFontCollection PfcKoodak = new PrivateFontCollection();

        /// <summary>
        /// Runs the network version check at most once per elapsed day and only when the AutoUpdate
        /// setting equals 2; any other value returns immediately.
        /// </summary>
        public static void CheckUpdates()
        {
            if (DisplayData.AutoUpdate != 2)
            {
                return;
            }
            // Both moments become tick spans so their difference can be compared in days.
            // LastCheckUpdate is stored as DateTime.Today (midnight), so a check made at any time
            // the next day gives more than 1 (for example 1 day 10 hours = 1.42), while a second
            // call on the same day gives less than 1 and is skipped.
            TimeSpan thisTimeSpan = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan lastTimeSpan = new TimeSpan(DisplayData.LastCheckUpdate.Ticks);
            if (thisTimeSpan.Subtract(lastTimeSpan).TotalDays > 1)
            {
                // The check date is stored in the database and in memory before the thread starts,
                // so a second call the same day is skipped even while the first check is still
                // running.
                DataAccess.ExecuteNonQuery3("UPDATE Display SET ShowValues='" + PersianDateHelper.FormatGregorianDate(DateTime.Today) + "' WHERE ID=12");
                DisplayData.LastCheckUpdate = DateTime.Today;
                // A new thread keeps the network request off the caller's thread; Thread defaults
                // to IsBackground false, so this thread keeps the process alive until the check
                // and any dialog finish.
                Thread thread = new Thread(CheckUpdatesNet);
                thread.Start();
            }
        }

        /// <summary>
        /// Runs on the worker thread started by CheckUpdates. It compares the running assembly
        /// version with VersionChecker and, when that reports true, shows the update form modally
        /// on this same thread, which then runs its own message loop.
        /// </summary>
        public static void CheckUpdatesNet()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            if (VersionChecker.NewVersionExit(version))
            {
                ZalteZo.About.UpdateForm frm = new ZalteZo.About.UpdateForm(true);
                frm.ShowDialog();
            }
        }

        #region ExportPdf

        /// <summary>
        /// Searches WMI Win32_Printer instances and returns the first whose Name matches the
        /// argument ignoring case, or null when none matches; callers use the returned object to
        /// invoke WMI printer methods such as SetDefaultPrinter.
        /// </summary>
        public static ManagementObject ExistPrinter(string printer)
        {
            using (ManagementObjectSearcher printers = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                using (ManagementObjectCollection objs = printers.Get())
                {
                    foreach (ManagementObject instance in objs)
                    {
                        // string.Compare with ignoreCase true returns 0 for names that differ only
                        // in letter case.
                        if (string.Compare(instance["Name"].ToString(), printer, true) == 0)
                        {
                            return instance;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Prints the browser's document through a PDF printer by temporarily making it the Windows
        /// default. Names in the array are tried in order and the first installed one is used; the
        /// previous default printer is restored afterwards. Returns false and shows PdfPrinterForm
        /// when none of the names is installed, otherwise true.
        /// </summary>
        public static bool ExportPdf(WebBrowser wb)
        {
            const string s1 = "Microsoft Office Document Image Writer";
            const string s2 = "ZalteZo Pdf Writer";
            const string s3 = "EasyAccounting Pdf Writer";
            const string s4 = "EasyAccount Pdf Writer";
            string[] ss = {s1, s2, s3, s4};
            // Stays null and i stays -1 when no candidate is installed; both are used only after
            // the null check below.
            ManagementObject managementObject = null;
            PrinterSettings ps = new PrinterSettings();

            // A new PrinterSettings starts with the current default printer's name, captured here
            // so it can be restored after printing.
            string defaultPrinter = ps.PrinterName;
            int i = -1;
            for (int j = 0; j < ss.Length; j++)
            {
                managementObject = ExistPrinter(ss[j]);
                if (managementObject != null)
                {
                    i = j;
                    break;
                }
            }
            // The method stops here without printing, so the caller sees false and no document is
            // produced.
            if (managementObject == null) //چاپگر وجود ندارد
            {
                PdfPrinterForm frm = new PdfPrinterForm();
                frm.ShowDialog();
                return false;
            }
            // WebBrowser.Print sends the document to the default printer without a dialog, which
            // is why the PDF printer is made the default before printing.
            managementObject.InvokeMethod("SetDefaultPrinter", null, null);
            ps.PrinterName = ss[i];
            wb.Print();
            try
            {
                // When the earlier default printer is no longer found, ExistPrinter returns null,
                // the call below throws, the empty catch absorbs it and the PDF printer stays the
                // default.
                managementObject = ExistPrinter(defaultPrinter);
                managementObject.InvokeMethod("SetDefaultPrinter", null, null);
            }
            catch
            {
            }
            ps.PrinterName = defaultPrinter;
            return true;
        }

        #endregion

        #region Dates

        /// <summary>
        /// تعیین تاریخ شروع و پایان
        /// </summary>
        /// <param name="index">
        /// 1: امروز
        /// 2: این هفته
        /// 3: این ماه
        /// 4: امسال
        /// 5: از تاریخ ..
        /// 6: تا تاریخ ..
        /// 7: همه
        /// </param>
        /// <param name="from">تاریخ شروع به این متغیر مقداردهی می شود</param>
        /// <param name="to">تاریخ پایان به این متغیر مقداردهی می شود</param>
        public static void SetDates(int index, ref DateTime? from, ref DateTime? to)
        {
            // DateLanguage 1 selects Gregorian ranges; any other value selects Persian calendar
            // boundaries.
            SetDates(index, ref from, ref to, DisplayData.DateLanguage != 1);
        }

        /// <summary>
        /// The fa flag lets a caller choose the calendar directly instead of going through
        /// DisplayData.
        /// </summary>
        public static void SetDates(int index, ref DateTime? from, ref DateTime? to, bool fa)
        {
            if (fa)
            {
                SetDates_fa(index, ref from, ref to);
                return;
            }
            SetDates_en(index, ref from, ref to);
        }

        /// <summary>
        /// Fills d1 and d2 with an inclusive range of whole days whose boundaries follow the
        /// Persian calendar, returned as ordinary DateTime values. Indexes outside 1-7 leave both
        /// arguments unchanged. The end is the last included day, and GetDateCmd later adds one day
        /// to make it exclusive.
        /// </summary>
        private static void SetDates_fa(int index, ref DateTime? d1, ref DateTime? d2)
        {
            PersianCalendar pc = new PersianCalendar();
            int year = pc.GetYear(DateTime.Today);
            int month = pc.GetMonth(DateTime.Today);

            switch (index)
            {
                case 1: //امروز
                    d2 = d1 = DateTime.Today;
                    break;
                case 2: //این هفته
                    // The week runs Saturday to Friday: DayOfWeek numbers Sunday as 0 and Saturday
                    // as 6, so (n + 1) % 7 is the number of days since Saturday. On a Wednesday
                    // (3) shanbe is 4, d1 is four days back (Saturday) and d2 is 6 - 4 = 2 days
                    // ahead (Friday).
                    int shanbe = ((int) pc.GetDayOfWeek(DateTime.Today) + 1)%7;
                    d1 = DateTime.Today.AddDays((shanbe)*-1);
                    d2 = DateTime.Today.AddDays(6 - (shanbe));
                    break;
                case 3: //این ماه
                    // The calendar-taking DateTime constructor reads year, month and day in the
                    // Persian calendar and yields the matching Gregorian DateTime.
                    d1 = new DateTime(year, month, 1, pc);
                    // The month end is found as the first day of the next month minus one day, so
                    // months of 29, 30 or 31 days and leap years need no length table; month 12
                    // rolls over to month 1 of the next year.
                    d2 = month >= 12 ? new DateTime(year + 1, 1, 1, pc) : new DateTime(year, month + 1, 1, pc);
                    d2 = d2.Value.AddDays(-1);
                    break;
                case 4: //امسال
                    // The year runs from the first day of month 1 to the day before month 1 of the
                    // next year, which covers a 365- or 366-day year.
                    d1 = new DateTime(year, 1, 1, pc);
                    d2 = new DateTime(year + 1, 1, 1, pc);
                    d2 = d2.Value.AddDays(-1);
                    break;
                case 5: //تاریخ شروع
                    // Open-ended start: the end is cleared and the caller's start date is kept, or
                    // set to today when absent. Case 6 mirrors this for the end date.
                    d2 = null;
                    if (d1 == null)
                    {
                        d1 = DateTime.Today;
                    }
                    break;
                case 6: //تاریخ پایان
                    d1 = null;
                    if (d2 == null)
                    {
                        d2 = DateTime.Today;
                    }
                    break;
                case 7: //همه
                    // Both null means no date filter at all; GetDateCmd then removes its date
                    // clause entirely.
                    d1 = d2 = null;
                    break;
            }
        }

        /// <summary>
        /// Same index contract as SetDates_fa but with Gregorian month and year boundaries; the
        /// week still starts on Saturday through the same (n + 1) % 7 formula.
        /// </summary>
        private static void SetDates_en(int index, ref DateTime? d1, ref DateTime? d2)
        {
            int year = DateTime.Today.Year;
            int month = DateTime.Today.Month;

            switch (index)
            {
                case 1: //امروز
                    d2 = d1 = DateTime.Today;
                    break;
                case 2: //این هفته
                    int shanbe = ((int) DateTime.Today.DayOfWeek + 1)%7;
                    d1 = DateTime.Today.AddDays((shanbe)*-1);
                    d2 = DateTime.Today.AddDays(6 - (shanbe));
                    break;
                case 3: //این ماه
                    d1 = new DateTime(year, month, 1);
                    // December (12) rolls to January of the next year; subtracting one day then
                    // gives 31 December, and for other months the last day of the current month.
                    d2 = month >= 12 ? new DateTime(year + 1, 1, 1) : new DateTime(year, month + 1, 1);
                    d2 = d2.Value.AddDays(-1);
                    break;
                case 4: //امسال
                    d1 = new DateTime(year, 1, 1);
                    d2 = new DateTime(year + 1, 1, 1);
                    d2 = d2.Value.AddDays(-1);
                    break;
                case 5: //تاریخ شروع
                    d2 = null;
                    if (d1 == null)
                    {
                        d1 = DateTime.Today;
                    }
                    break;
                case 6: //تاریخ پایان
                    d1 = null;
                    if (d2 == null)
                    {
                        d2 = DateTime.Today;
                    }
                    break;
                case 7: //همه
                    d1 = d2 = null;
                    break;
            }
        }

        #endregion

        #region Get SQL Cmd

        /// <summary>
        /// Builds an OleDb command from a template holding the placeholder WHERE_AND_DATE, replaced
        /// by a clause on the given field chosen by which dates are present. OleDb parameters are
        /// positional, so the parameter names are ignored and only the order in which values are
        /// added has to match the order of the question marks.
        /// </summary>
        public static OleDbCommand GetDateCmd(string query, string field, DateTime? date1, DateTime? date2)
        {
            string s = "";
            // The end date becomes exclusive: a range from the 1st to the 31st turns into field >=
            // 1st AND field < 1st of the next month, so rows with any time of day on the 31st are
            // included.
            if (date2 != null)
            {
                date2 = date2.Value.AddDays(1);
            }
            // Both dates give two markers, only an end gives field<?, only a start gives field>=?;
            // the last branch runs when both are null.
            if (date1 != null && date2 != null)
            {
                s = "WHERE field>=? AND field<?";
            }
            else if (date1 == null && date2 != null)
            {
                s = "WHERE field<?";
            }
            else if (date1 != null)
            {
                s = "WHERE field>=?";
            }
            else
            {
                // With no dates s stays empty, so the placeholder simply disappears; these calls
                // also strip clauses the template spelled out with the literal word field. The
                // two-marker forms are removed first, because removing WHERE field>=? first would
                // leave a stray AND field<? from the longer clause.
                query = query.Replace("WHERE field>=? AND field<?", "");
                query = query.Replace("WHERE field>=?", "");
                query = query.Replace("WHERE field<?", "");
                query = query.Replace("AND field>=? AND field<?", "");
                query = query.Replace("AND field>=?", "");
                query = query.Replace("AND field<?", "");
            }
            // Substitutes the caller's column name into the chosen clause; the name is inserted as
            // raw SQL text.
            s = s.Replace("field", field);
            query = query.Replace("WHERE_AND_DATE", s);
            // The command is only bound to the shared connection; the caller must have it open
            // before executing.
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            // Values are added in clause order, start before end, and .Date drops any time part so
            // boundaries fall on midnight.
            if (date1 != null)
            {
                cmd.Parameters.AddWithValue("@DateBeg", date1.Value.Date);
            }
            if (date2 != null)
            {
                cmd.Parameters.AddWithValue("@DateEnd", date2.Value.Date);
            }
            return cmd;
        }

        /// <summary>
        /// Same contract as GetDateCmd, but each comparison wraps the field as FUNC(field) and the
        /// placeholder is WHERE_AND_DATE_WITH_FUNC; FUNC stays in the returned SQL as written.
        /// GetDateCmd's placeholder is a prefix of this one, so templates using this placeholder
        /// must go through this method.
        /// </summary>
        public static OleDbCommand GetDateCmdWithFunc(string query, string field, DateTime? date1, DateTime? date2)
        {
            string s = "";
            if (date2 != null)
            {
                date2 = date2.Value.AddDays(1);
            }
            if (date1 != null && date2 != null)
            {
                s = "WHERE FUNC(field)>=? AND FUNC(field)<?";
            }
            else if (date1 == null && date2 != null)
            {
                s = "WHERE FUNC(field)<?";
            }
            else if (date1 != null)
            {
                s = "WHERE FUNC(field)>=?";
            }
            else
            {
                query = query.Replace("WHERE FUNC(field)>=? AND FUNC(field)<?", "");
                query = query.Replace("WHERE FUNC(field)>=?", "");
                query = query.Replace("WHERE FUNC(field)<?", "");
                query = query.Replace("AND FUNC(field)>=? AND FUNC(field)<?", "");
                query = query.Replace("AND FUNC(field)>=?", "");
                query = query.Replace("AND FUNC(field)<?", "");
            }
            s = s.Replace("field", field);
            query = query.Replace("WHERE_AND_DATE_WITH_FUNC", s);
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            if (date1 != null)
            {
                cmd.Parameters.AddWithValue("@DateBeg", date1.Value.Date);
            }
            if (date2 != null)
            {
                cmd.Parameters.AddWithValue("@DateEnd", date2.Value.Date);
            }
            return cmd;
        }

        /// <summary>
        /// Two independent ranges on two fields: the first replaces WHERE_AND_DATE and the second
        /// replaces WHERE_AND_DATE2. Parameters are added as first start, first end, second start,
        /// second end, so the first placeholder must come before the second in the template. With
        /// only a first end and a second start, the clauses are WHERE f1&lt;? and AND f2&gt;=?, and
        /// the values are first end plus one day, then second start.
        /// </summary>
        public static OleDbCommand GetDateCmd(string query, string field, DateTime? date1, DateTime? date2,
            string field2, DateTime? date3, DateTime? date4)
        {
            string s = "";
            // Both end dates become exclusive by one day, as in the single-range method.
            if (date2 != null)
            {
                date2 = date2.Value.AddDays(1);
            }
            if (date4 != null)
            {
                date4 = date4.Value.AddDays(1);
            }
            if (date1 != null && date2 != null)
            {
                s = "WHERE Q1>=? AND Q1<?";
            }
            else if (date1 == null && date2 != null)
            {
                s = "WHERE Q1<?";
            }
            else if (date1 != null)
            {
                s = "WHERE Q1>=?";
            }
            else
            {
                query = query.Replace("WHERE Q1>=? AND Q1<? ", "");
                query = query.Replace("WHERE Q1>=?", "");
                query = query.Replace("WHERE Q1<?", "");
                query = query.Replace("AND Q1>=? AND Q1<? ", "");
            }
            s = s.Replace("Q1", field);
            // The negative lookahead (?!2) stops this replacement from matching the start of
            // WHERE_AND_DATE2, which still has to be found by the replacement below.
            query = Regex.Replace(query, "WHERE_AND_DATE(?!2)", s);
            s = "";
            if (date3 != null && date4 != null)
            {
                // The second clause always starts with AND, so it continues whatever condition
                // precedes WHERE_AND_DATE2 in the template.
                s = " AND Q2>=? AND Q2<?";
            }
            else if (date3 == null && date4 != null)
            {
                s = " AND Q2<?";
            }
            else if (date3 != null)
            {
                s = " AND Q2>=?";
            }
            else
            {
                query = query.Replace(" AND Q2>=? AND Q2<?", "");
                query = query.Replace(" AND Q2<?", "");
                query = query.Replace(" AND Q2>=?", "");
                query = query.Replace(" AND Q2>=? AND Q2<?", "");
            }
            s = s.Replace("Q2", field2);
            query = query.Replace("WHERE_AND_DATE2", s);
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            if (date1 != null)
            {
                cmd.Parameters.AddWithValue("@DateBeg", date1.Value.Date);
            }
            if (date2 != null)
            {
                cmd.Parameters.AddWithValue("@DateEnd", date2.Value.Date);
            }
            if (date3 != null)
            {
                cmd.Parameters.AddWithValue("@DateBeg2", date3.Value.Date);
            }
            if (date4 != null)
            {
                cmd.Parameters.AddWithValue("@DateEnd2", date4.Value.Date);
            }
            return cmd;
        }

        #endregion

        #region Export

        /// <summary>
        /// Writes headers to row 1 and each data array to the following rows of a sheet named
        /// Report, styles the block, saves the file and opens it with its associated program. Cells
        /// that StringTools.IsNumber accepts are stored as doubles so Excel treats them as numbers.
        /// Any exception shows an error box and returns false; success returns true.
        /// </summary>
        public static bool ExportExcel(string path, List<string> headers, List<string[]> data)
        {
            try
            {
                // An existing file is deleted first because an EPPlus package built on an existing
                // file would open that workbook instead of starting an empty one.
                FileInfo fileInfo = new FileInfo(path);
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                    fileInfo = new FileInfo(path);
                }
                using (ExcelPackage xlp = new ExcelPackage(fileInfo))
                {
                    var workSheet = xlp.Workbook.Worksheets.Add("Report");

                    #region Headers

                    for (int i = 0; i < headers.Count; i++)
                    {
                        workSheet.Cells[1, i + 1].Value = headers[i];
                    }

                    #endregion

                    #region Data

                    for (int i = 0; i < data.Count; i++)
                    {
                        for (int j = 0; j < data[i].Length; j++)
                        {
                            if (StringTools.IsNumber(data[i][j]))
                            {
                                workSheet.Cells[i + 2, j + 1].Value = Convert.ToDouble(data[i][j].GetExcellNumber());
                            }
                            else
                            {
                                workSheet.Cells[i + 2, j + 1].Value = data[i][j];
                            }
                        }
                    }

                    #endregion

                    #region General

                    // The styled block spans rows 1 to data.Count + 1 and columns 1 to
                    // headers.Count: 2 headers and 3 data rows give A1:B4. Values in data columns
                    // beyond headers.Count are written but left unstyled.
                    using (ExcelRange allRange = workSheet.Cells[1, 1, data.Count + 1, headers.Count])
                    {
                        allRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        allRange.Style.Fill.BackgroundColor.SetColor(Color.White);
                        allRange.Style.Font.Color.SetColor(Color.Black);
                        allRange.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                        allRange.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                        allRange.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                        allRange.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                        allRange.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        allRange.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        allRange.Style.Font.Name = "Vahdat Academic";
                        allRange.Style.Font.Size = 12f;
                    }

                    #endregion

                    #region Headers Stype

                    // The header row overrides the white fill set just before with bold white text
                    // on a blue fill, so this block must run after the general style.
                    using (ExcelRange rng = workSheet.Cells[1, 1, 1, headers.Count])
                    {
                        rng.Style.Font.Bold = true;
                        rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        rng.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 162, 232));
                        rng.Style.Font.Color.SetColor(Color.White);
                    } 

                    #endregion

                    #region Cells

                    // AutoFitColumns(0) sizes columns to their content with a minimum width of 0.
                    workSheet.Cells.AutoFitColumns(0);
                    xlp.Workbook.Properties.Title = "Easy Reports";
                    xlp.Workbook.Properties.Author = "Easy Reports Application";
                    xlp.Workbook.Properties.Comments = "";
                    xlp.Workbook.Properties.Company = "ValdaLor";
                    xlp.Save();
                    // Process.Start on the saved path opens the workbook with whatever program the
                    // system associates with the file type; a failure here also lands in the catch
                    // and returns false.
                    Process.Start(xlp.File.FullName);

                    #endregion
                }
            }
            catch
            {
                MessageBoxFa.Show("خطا در برقراری ارتباط با نرم افزار اکسل", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same layout as ExportExcel but every value is stored as text, no styling is applied and
        /// the file is saved without being opened.
        /// </summary>
        public static bool ExportExcelClassic(string path, List<string> headers, List<string[]> data)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(path);
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                    fileInfo = new FileInfo(path);
                }
                using (ExcelPackage xlp = new ExcelPackage(fileInfo))
                {
                    var workSheet = xlp.Workbook.Worksheets.Add("Report");

                    #region Headers

                    for (int i = 0; i < headers.Count; i++)
                    {
                        workSheet.Cells[1, i + 1].Value = headers[i];
                    }

                    #endregion

                    #region Data

                    for (int i = 0; i < data.Count; i++)
                    {
                        for (int j = 0; j < data[i].Length; j++)
                        {
                            workSheet.Cells[i + 2, j + 1].Value = data[i][j];
                        }
                    }

                    #endregion

                    #region Cells

                    workSheet.Cells.AutoFitColumns(0);
                    xlp.Workbook.Properties.Title = "Para Reports";
                    xlp.Workbook.Properties.Author = "Para Reports Application";
                    xlp.Workbook.Properties.Comments = "";
                    xlp.Workbook.Properties.Company = "Para Reports Application";
                    xlp.Save(); 

                    #endregion
                }
            }
            catch
            {
                MessageBoxFa.Show("خطا در برقراری ارتباط با نرم افزار اکسل", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region Registery & Printer

        /// <summary>
        /// Writes Internet Explorer page-setup values under the current user's registry, where
        /// WebBrowser printing reads them. A missing key leaves everything unchanged and any
        /// registry exception is swallowed.
        /// </summary>
        public static void SetPrinterPage()
        {
            try
            {
                const string registryPath = @"Software\Microsoft\Internet Explorer\PageSetup";
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registryPath, true);
                if (registryKey != null)
                {
                    // These three values are written as DWORDs; SetPrinterHeaderFooter writes
                    // footer as a string, so the type of footer depends on which of the two
                    // methods ran last.
                    registryKey.SetValue("shrink_to_fit", 1, RegistryValueKind.DWord);
                    registryKey.SetValue("footer", 9, RegistryValueKind.DWord);
                    registryKey.SetValue("print_background", 1, RegistryValueKind.DWord);
                    registryKey.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets left and right margins in the same page-setup key; a double passed to SetValue is
        /// stored as a string value, so 1.0 is saved as the text 1.
        /// </summary>
        public static void SetPrinterMargin()
        {
            try
            {
                const string registryPath = @"Software\Microsoft\Internet Explorer\PageSetup";
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registryPath, true);
                if (registryKey != null)
                {
                    registryKey.SetValue("margin_left", 1.0);
                    registryKey.SetValue("margin_right", 1.0);
                    registryKey.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called at startup by InitValues, so WebBrowser print-outs start with an empty header and
        /// footer.
        /// </summary>
        public static void SetPrinterHeaderFooter()
        {
            try
            {
                const string registryPath = @"Software\Microsoft\Internet Explorer\PageSetup";
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registryPath, true);
                if (registryKey != null)
                {
                    registryKey.SetValue("header", "");
                    registryKey.SetValue("footer", "");
                    registryKey.SetValue("print_background", "&w&b page &p of &P");
                    registryKey.Close();
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Uses the value format and the shared DisplayData settings.
        /// </summary>
        public static string ToNumberString(double value)
        {
            return ToNumberString(value, false);
        }
        public static string ToNumberString(double value, bool money)
        {
            return ToNumberString(value, money, DisplayData);
        }
        /// <summary>
        /// Formats a number by the FormatMoney or FormatValue setting of info. A positive setting n
        /// rounds to the nearest 10^n and shows no decimals; zero or a negative setting keeps the
        /// value and builds a pattern with -setting zeros. The result passes through
        /// PersianDateHelper.ToDisplayNumberSeparated.
        /// </summary>
        public static string ToNumberString(double value, bool money,DisplayInfo info)
        {
            int formatValue = money ? info.FormatMoney : info.FormatValue;

            string format = "";
            double value2 = value;
            // For setting -2 the base pattern is #00, and the final pattern below becomes
            // #00.#00#.
            if (formatValue <= 0)
            {
                for (int i = 0; i < (formatValue)*-1; i++)
                {
                    format += "0";
                }
                format = "#" + format;
            }
            else
            {
                // Math.Round uses banker's rounding: with setting 3, 12345.6 becomes 12000, 12500
                // becomes 12000 and 13500 becomes 14000.
                format = "#";
                value2 = Math.Round(value2/Math.Pow(10, formatValue), 0)*Math.Pow(10, formatValue);
            }
            if (money == false)
            {
                format = format.Replace(",", "");
            }
            // For setting zero or above the pattern is #.##, so 2.5 gives 2.5 and zero gives an
            // empty string, because # placeholders never print a lone zero.
            return PersianDateHelper.ToDisplayNumberSeparated(value2.ToString(format + "." + format + "#"));
        }

        /// <summary>
        /// List variant of ToNumberString that always reads DisplayData and uses 0 placeholders, so
        /// zero prints as a digit; the result is returned without the separator conversion
        /// ToNumberString applies.
        /// </summary>
        public static string ToNumberStringList(double value, bool money, bool leftNegative)
        {
            int formatValue = money ? DisplayData.FormatMoney : DisplayData.FormatValue;

            string format = "";
            double value2 = value;
            if (formatValue <= 0)
            {
                for (int i = 0; i < (formatValue)*-1; i++)
                {
                    format += "0";
                }
                // With setting 0 the pattern is 0, giving a final 0.0# where 2 prints as 2.0 and 0
                // as 0.0.
                format = "0" + format;
            }
            else
            {
                format = "0";
                value2 = Math.Round(value2/Math.Pow(10, formatValue), 0)*Math.Pow(10, formatValue);
            }
            if (money == false)
            {
                format = format.Replace(",", "");
            }
            // leftNegative keeps only the integer pattern: with setting -2 the pattern is 000, so
            // 5 prints as 005 and any decimals are rounded away by the format.
            if (leftNegative)
            {
                return value2.ToString(format);
            }
            return (value2.ToString(format + "." + format + "#"));
        }


        public static string ToNumberStringList(double value, bool money)
        {
            return ToNumberStringList(value, money, false);
        }

        // حرف اول متن کوچک شود (نام نوع به نام متغیر)
        public static string GetFerstTOLower(string text)
        {
            // Null and empty strings come back unchanged; char.ToLower follows the current
            // culture.
            return string.IsNullOrEmpty(text) ? text : char.ToLower(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// Replaces the shared object rather than updating it, so code still holding the previous
        /// DisplayInfo reference keeps the old values.
        /// </summary>
        public static void ReadDisplayInfo()
        {
            DisplayData = new DisplayInfo();
            DisplayData.Read();
        }

        #region Check

        /// <summary>
        /// Brings the database up to the expected set of rows: upgrades the InfoItems field,
        /// inserts each missing Reports_Items and Reports_Pattern row by items_id, and on first
        /// creation of item 6 copies flags from items 1-4 into a DisplayInfo that is saved after
        /// the connection closes. Each insert depends on a COUNT check, so rerunning adds nothing.
        /// </summary>
        public static void CorrectItemValues()
        {
            // OpenConnection treats an already open connection as lost and restarts the
            // application, so MainConnection must be closed when this method is entered.
            OpenConnection();

            const string query = "SELECT * FROM Info label";
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            // Only the first Info row is read.
            if (dr.Read())
            {
                char[] c = { '#' };
                string s = dr["InfoItems"].ToString();
                string[] ss = s.Split(c);
                // Values with fewer than 13 # fields are rebuilt: the first 10 fields are kept,
                // 1-1 is inserted, then fields 10 and 11 follow and another 1-1 ends it, so a
                // 12-field value becomes 14 fields.
                if (ss.Length < 13)
                {
                    string s1 = "";
                    for (int i = 0; i < 10; i++)
                    {
                        s1 += ss[i] + "#";
                    }
                    s1 += "1-1#";
                    s1 += ss[10] + "#" + ss[11] + "#1-1";
                    DataAccess.ExecuteNonQuery3("UPDATE Info SET InfoItems='" + s1 + "'");
                }
            }
            else
            {
                DataAccess.ExecuteNonQuery3("UPDATE Info SET InfoItems='2-1#4#50#2#0#0#0#2#3#2#خ#ا#0-0#0-0#0-0'");
            }
            dr.Close();
            #region UnitItems
            // Items 1-5 are created here if missing, so the migration block below always finds at
            // least four rows to read.
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=1") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(1,'p1',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=2") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(2,'p1',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=3") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(3,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=4") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(4,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=5") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(5,'1390','all',0)");
            }

            #endregion

            #region PatternItems
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Pattern WHERE items_id=1") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Pattern(items_id,text1,text2,num) VALUES(1,'صدور چک به نام آرمان کد ',0,0)");
            }

            #endregion

            #region SAVE INFO LOCAL
            // A missing item 6 marks a database that has not had the flags copied yet; the row is
            // inserted at once, so the copy happens only once.
            DisplayInfo displayData = new DisplayInfo();
            bool launchOUT = false;
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=6") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(6,'1','',0)");
                displayData = new DisplayInfo();
                // Rows are read in items_id order, so the four Read calls step through items 1, 2,
                // 3 and 4; a text2 or num value of 1 sets the matching DisplayInfo field to 1.
                string query21 = "SELECT [text2],[num] FROM Reports_Items ORDER BY items_id";
                OleDbCommand cmd21 = new OleDbCommand(query21, DataAccess.MainConnection);
                OleDbDataReader dr21 = cmd21.ExecuteReader();
                dr21.Read();
                if (dr21["text2"].ToString() == "1")
                {
                    displayData.Name = 1;
                }
                if (dr21["num"].ToString() == "1")
                {
                    displayData.Logo = 1;
                }
                dr21.Read();
                if (dr21["text2"].ToString() == "1")
                {
                    displayData.Tel = 1;
                }
                if (dr21["num"].ToString() == "1")
                {
                    displayData.FactorGroup = 1;
                }
                dr21.Read();
                if (dr21["text2"].ToString() == "1")
                {
                    displayData.Address = 1;
                }
                if (dr21["num"].ToString() == "1")
                {
                    displayData.FactorSubGroup = 1;
                }
                dr21.Read();
                if (dr21["text2"].ToString() == "1")
                {
                    displayData.FactorSerial = 1;
                }
                dr21.Close();
                // Marks the copied flags for saving; the save itself waits until the connection is
                // closed at the end.
                launchOUT = true;
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=7") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(7,'logo','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=8") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(8,'tel','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Pattern WHERE items_id=2") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Pattern(items_id,text1,text2,num) VALUES(2,'صدور چک به نام بهراد کد ',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=13") == 0)
            {
                // Item 13 stores today's date as text in the current culture's short date format.
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(13,'" +
                                    DateTime.Today.ToShortDateString() + "',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=9") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(9,'groupNumber','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=10") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(10,'address','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=11") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(11,'subGroupNumber','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=12") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(12,'serial','',0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=14") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(14,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=15") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(15,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=16") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(16,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=17") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(17,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=18") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(18,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=19") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(19,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=20") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(20,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=21") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(21,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=22") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(22,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=23") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(23,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=24") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(24,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=25") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(25,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=26") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(26,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=27") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(27,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=28") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(28,'',0,0)");
            }
            if ((int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM Reports_Items WHERE items_id=29") == 0)
            {
                DataAccess.ExecuteNonQuery3("INSERT INTO Reports_Items(items_id,text1,text2,num) VALUES(29,'',0,0)");
            }
            DataAccess.ExecuteNonQuery3("UPDATE Info SET InfoItems=InfoItems");
            DataAccess.MainConnection.Close();
            // The DisplayInfo built from the migrated rows is saved only when item 6 was created
            // in this run.
            if (launchOUT)
            {
                displayData.Save();
            }
            #endregion
        }

        /// <summary>
        /// Startup sequence: seeding and migration run first so the rows read later exist.
        /// </summary>
        public static void InitValues()
        {
            CorrectItemValues();
            AcademyDataService.VerifyTables();
            SetPrinterHeaderFooter();
            // Runs after CorrectItemValues, whose migration may call DisplayInfo.Save; everything
            // that reads DisplayData depends on this call.
            ReadDisplayInfo();
            SMS.ReadDB();
            Pattern.ReadDB();
            AcademyDataService.CompressDB();
        }

        #endregion

        /// <summary>
        /// Inserts the current currency label after each backslash in every item: with a label C,
        /// an item Total\ becomes Total\C followed by a space. Running it twice inserts the label
        /// twice.
        /// </summary>
        public static void EditCheckedListCurrency(ref CheckedListBox clb)
        {
            for (int i = 0; i < clb.Items.Count; i++)
            {
                clb.Items[i] = clb.Items[i].ToString().Replace("\\", "\\" + CurrencyLabel.Currency + " ");
            }
        }

        /// <summary>
        /// Adds the currency label after each occurrence of the rial word in column headers; like
        /// the list version it is not idempotent.
        /// </summary>
        public static void EditListViewCurrency(ref ListView lv)
        {
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                lv.Columns[i].Text = lv.Columns[i].Text.Replace("ریال", "ریال " + CurrencyLabel.Currency + " ");
            }
        }

        /// <summary>
        /// Copies only the top-level files of source into target, overwriting files of the same
        /// name; subdirectories are not copied, and a file that fails to copy is skipped.
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            DirectoryInfo diSource = new DirectoryInfo(source);
            // CreateDirectory does nothing when the target already exists, so the copy can merge
            // into an existing folder.
            Directory.CreateDirectory(target);

            foreach (FileInfo fi in diSource.GetFiles())
            {
                try
                {
                    fi.CopyTo(Path.Combine(target, fi.Name), true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the shared main connection. An already open connection is taken as a lost
        /// connection: the user is told, the app restarts and the process exits. When the open
        /// fails and dated backups or dual mode are on, the user can retry until it opens or choose
        /// to exit; otherwise the failure is ignored and the connection stays closed.
        /// </summary>
        public static void OpenConnection()
        {
            if (DataAccess.MainConnection.State == System.Data.ConnectionState.Open)
            {
                MessageBoxFa.Show("ارتباط با بانک اطلاعاتی قطع شده است",
                            "خطا در ارتباط", 
                            MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                DataAccess.MainConnection.Close();
                RestartApp();
                Environment.Exit(0);
                return;
            }
            try
            {
                DataAccess.MainConnection.Open();
            }
            catch
            {
                // Dual mode switches the message to one about the online database; both cases loop
                // the same way.
                if (DataAccess.UseDatedBackups || LauncherSettings.DualMode)
                {
                    string msg = "عدم ارتباط با بانک اطلاعاتی"
                                     + Environment.NewLine + "ادامه؟";
                    if (LauncherSettings.DualMode)
                    {
                        msg = "عدم ارتباط با بانک اطلاعاتی در اینترنت" + Environment.NewLine + "ادامه؟";
                    }

                    // Each Yes retries the open; the loop ends only on a successful open or on No.
                    while (true)
                    {
                        if (MessageBoxFa.Show(msg, "خطا در ارتباط با بانک اطلاعاتی",
                                              MessageBoxFaButtons.YesNo,
                                              MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                        {
                            try
                            {
                                DataAccess.MainConnection.Open();
                                break;
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Environment.Exit ends the process at once, so nothing after it in
                            // this method runs.
                            Environment.Exit(0);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same already-open rule as OpenConnection for the local backup connection, but an open
        /// failure here is not caught and propagates to the caller.
        /// </summary>
        public static void OpenConnectionLocal()
        {
            if (DataAccess.BackupConnection.State == System.Data.ConnectionState.Open)
            {
                MessageBoxFa.Show("ارتباط با بانک اطلاعاتی محلی قطع شده است",
                                            "خطا در ارتباط", 
                                            MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                DataAccess.BackupConnection.Close();
                RestartApp();
                Environment.Exit(0);
                return;
            }
            // Exceptions from this open reach the caller unchanged.
            DataAccess.BackupConnection.Open();
        }

        /// <summary>
        /// Launches the restart executable named from the launcher title, then asks the application
        /// to exit; a failed launch still exits.
        /// </summary>
        public static void RestartApp()
        {
            try
            {
                // The executable name is the launcher title text followed by Restart.exe, inside
                // the executable folder.
                Process.Start(Path.Combine(LauncherSettings.ExecutableFolder, LauncherSettings.TitleText + "Restart.exe"));
            }
            catch
            {
            }
            ExitApp();
        }

        /// <summary>
        /// Application.Exit only asks the message loops to close and returns to the caller;
        /// OpenConnection follows this with Environment.Exit to end the process immediately.
        /// </summary>
        public static void ExitApp()
        {
            AutoExit = true;
            Application.Exit();
        }

        /// <summary>
        /// True when the Windows API reports any connection; it does not test reaching a particular
        /// server.
        /// </summary>
        public static bool IsConnectedtoInternet()
        {
            int connectionDescription;
            try
            {
                return InternetGetConnectedState(out connectionDescription, 0);
            }
            catch (DllNotFoundException)
            {
                // wininet.dll جز در ویندوز نیست: وضعیت اتصال دانسته نیست، مانند نبود اینترنت
                return false;
            }
        }

        /// <summary>
        /// Builds a 12-character code from the Persian date and an id: two year digits from
        /// Substring(2) of the four-digit year, two-digit month, two-digit day and the id padded to
        /// six digits, so id 42 ends in 000042. Ids above 999999 print in full and make the code
        /// longer.
        /// </summary>
        public static string GetFactorDate(int maxID)
        {
            PersianCalendar pc = new PersianCalendar();
            string s1 = pc.GetYear(DateTime.Now).ToString().Substring(2);
            string s2 = pc.GetMonth(DateTime.Now).ToString(new string('0', 2));
            string s3 = pc.GetDayOfMonth(DateTime.Now).ToString(new string('0', 2));
            return (s1 + s2 + s3 + maxID.ToString(new string('0', 6)));
        }

        /// <summary>
        /// Up and Down move one place; UpEnd and DownEnd move to the first or last position.
        /// </summary>
        public enum MoveDirection
        {
            Up,
            Down,
            UpEnd,
            DownEnd,
        }

        /// <summary>
        /// Moves the first selected item and then renumbers the first column from 1. A selection is
        /// required, since SelectedItems[0] throws without one. Up at the top gives index -1 and
        /// Down at the bottom gives an index past the end, and Insert throws for both, so callers
        /// must block those moves.
        /// </summary>
        public static void MoveListViewItems(ListView sender, MoveDirection direction)
        {
            // Sorting is switched off so the inserted item stays at the chosen index instead of
            // being re-sorted.
            sender.Sorting = SortOrder.None;
            sender.ListViewItemSorter = null;
            // DownEnd computes Count - 1 before the removal, which equals the new Count after it,
            // so Insert appends the item at the end.
            ListViewItem itemSelected = sender.SelectedItems[0];
            int newIndex = 0;
            switch (direction)
            {
                case MoveDirection.Up:
                    newIndex = itemSelected.Index - 1;
                    break;

                case MoveDirection.Down:
                    newIndex = itemSelected.Index + 1;
                    break;

                case MoveDirection.UpEnd:
                    newIndex = 0;
                    break;

                case MoveDirection.DownEnd:
                    newIndex = sender.Items.Count - 1;
                    break;
            }
            sender.Items.RemoveAt(itemSelected.Index);
            sender.Items.Insert(newIndex,itemSelected);
            // Every item's first column is rewritten with its 1-based position, so any earlier
            // text in that column is replaced.
            for (int i = 0; i < sender.Items.Count; i++)
            {
                sender.Items[i].SubItems[0].Text = (i + 1).ToString();
            }
        }

        #region Text Replace

        /// <summary>
        /// Replaces text in column headers only, not in item text.
        /// </summary>
        public static void TextReplace(ListView lv, string oldText, string newText)
        {
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                lv.Columns[i].Text = lv.Columns[i].Text.Replace(oldText, newText);
            }
        }

        /// <summary>
        /// Each item is replaced by its string form, so items that were other objects become plain
        /// strings afterwards.
        /// </summary>
        public static void TextReplace(ComboBox cmb, string oldText, string newText)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                cmb.Items[i] = cmb.Items[i].ToString().Replace(oldText, newText);
            }
        }

        /// <summary>
        /// Covers only the box's direct children and recurses only into ComboBox; the exact GetType
        /// comparison skips subclasses of ComboBox.
        /// </summary>
        public static void TextReplace(GroupBox gb, string oldText, string newText)
        {
            foreach (Control ctrl in gb.Controls)
            {
                ctrl.Text = ctrl.Text.Replace(oldText, newText);
                // Only controls whose exact type is ComboBox also have their item lists changed.
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    TextReplace((ComboBox)ctrl, oldText, newText);
                }
            }
        }

        /// <summary>
        /// Only top-level items are processed; items inside drop-down menus keep their text.
        /// </summary>
        public static void TextReplace(ToolStrip ts, string oldText, string newText)
        {
            foreach (object cmd in ts.Items)
            {
                int i = ts.Items.IndexOf((ToolStripItem) cmd);
                {
                    ts.Items[i].Text = ts.Items[i].Text.Replace(oldText, newText);
                    // A null tooltip is left as it is, so Replace is never called on null.
                    if (ts.Items[i].ToolTipText != null)
                    {
                        ts.Items[i].ToolTipText = ts.Items[i].ToolTipText.Replace(oldText, newText);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces text in the form title and its direct child controls, recursing into GroupBox,
        /// ComboBox, ListView and ToolStrip by exact type. Controls nested in other containers such
        /// as panels are not visited.
        /// </summary>
        public static void TextReplace(Form form, string oldText, string newText)
        {
            foreach (Control ctrl in form.Controls)
            {
                // WebBrowser controls are left out entirely, so their Text property is neither
                // read nor set.
                if (ctrl.GetType() != typeof (WebBrowser))
                {
                    ctrl.Text = ctrl.Text.Replace(oldText, newText);
                    if (ctrl.GetType() == typeof (GroupBox))
                    {
                        TextReplace((GroupBox) ctrl, oldText, newText);
                    }
                    else if (ctrl.GetType() == typeof (ComboBox))
                    {
                        TextReplace((ComboBox) ctrl, oldText, newText);
                    }
                    else if (ctrl.GetType() == typeof (ListView))
                    {
                        TextReplace((ListView) ctrl, oldText, newText);
                    }
                    else if (ctrl.GetType() == typeof (ToolStrip))
                    {
                        TextReplace((ToolStrip) ctrl, oldText, newText);
                    }
                }
            }
            // The title is changed after the children, using the same replacement.
            form.Text = form.Text.Replace(oldText, newText);
        }

        #endregion

        #region Online

        /// <summary>
        /// Downloads a page as text, first asking for gzip and decompressing it, and on any failure
        /// downloading again with DownloadString.
        /// </summary>
        public static string GetUrlData(string url) // دریافت اطلاعات یک وب سایت
        {
            using (WebClient client = new WebClient())
            {
                // ServicePointManager settings are process-wide, so every later request in the
                // application uses TLS 1.2 only and the raised connection limit.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.DefaultConnectionLimit = 9999;
                try
                {
                    client.Headers.Add("Host", "mellatbank.ir");
                    client.Headers[HttpRequestHeader.ContentType] = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/43.0.2357.81 Safari/537.36";
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
                    client.Headers.Add("Accept-Language", "en-US,en;q=0.8,fa;q=0.6");
                    Stream data = client.OpenRead(url);
                    // GZipStream assumes a gzip-compressed body; a plain response makes reading
                    // throw, which sends control to the DownloadString request below.
                    GZipStream streamReader = new GZipStream(data, CompressionMode.Decompress);
                    StreamReader reader = new StreamReader(streamReader);

                    return reader.ReadToEnd();
                }
                catch
                {
                    // The fallback is a second request; its exceptions are not caught and reach
                    // the caller.
                    return client.DownloadString(url);
                }

            }
        }

        #endregion

        #region SoftwareFonts

        /// <summary>
        /// For each of three fonts, writes the embedded font bytes to the Fonts folder under the
        /// executable folder when the file is missing, then adds the file to its collection. Write
        /// failures, such as a missing folder or no permission, are ignored. Each call adds the
        /// files again, so it is meant to run once before GetSoftwareFont.
        /// </summary>
        public static void InitSoftwareFonts()
        {
            string yekanPath = Path.Combine(LauncherSettings.ExecutableFolder,
                                            "Fonts\\B_Yekan.ttf");
            // The resource is written only when absent, so an existing file on disk is used
            // instead of the embedded copy.
            if (File.Exists(yekanPath) == false)
            {
                try
                {
                    File.WriteAllBytes(yekanPath, MainResource.YekanFontData);
                }
                catch
                {
                }
            }
            // Errors from AddFontFile, such as a missing file after a failed write, are not caught
            // here and reach the caller.
            PfcYekan.AddFontFile(yekanPath);

            string yekanEnPath = Path.Combine(LauncherSettings.ExecutableFolder,
                                            "Fonts\\B_Yekan_en.ttf");
            if (File.Exists(yekanEnPath) == false)
            {
                try
                {
                    File.WriteAllBytes(yekanEnPath, MainResource.YekanEnFontData);
                }
                catch
                {
                }
            }
            PfcYekanEn.AddFontFile(yekanEnPath);

            string koodakPath = Path.Combine(LauncherSettings.ExecutableFolder, "Fonts\\B_Koodak.ttf");
            if (File.Exists(koodakPath) == false)
            {
                try
                {
                    File.WriteAllBytes(koodakPath, MainResource.B_Koodak);
                }
                catch
                {
                }
            }
            PfcKoodak.AddFontFile(koodakPath);
        }

        /// <summary>
        /// Maps an index to a family and size: 0 and 1 use the first private collection at 9.5 and
        /// 11.5, 2 and 3 the second at 11 and 13, 4 and 5 the third in bold at 10 and 12, and 6 and
        /// 7 an installed family at 9 and 11. Any other index returns null. Each call creates a new
        /// Font, which the caller owns and must dispose.
        /// </summary>
        public static Font GetSoftwareFont(int index)
        {
            Font f = null;
            try
            {
                // Families[0] throws when a collection is still empty, and that exception leads to
                // the fallback font.
                switch (index)
                {
                    case 0:
                        f = new Font(PfcYekan.Families[0], 9.5f);
                        break;
                    case 1:
                        f = new Font(PfcYekan.Families[0], 11.5f);
                        break;
                    case 2:
                        f = new Font(PfcYekanEn.Families[0], 11f);
                        break;
                    case 3:
                        f = new Font(PfcYekanEn.Families[0], 13f);
                        break;
                    case 4:
                        f = new Font(PfcKoodak.Families[0], 10, FontStyle.Bold);
                        break;
                    case 5:
                        f = new Font(PfcKoodak.Families[0], 12, FontStyle.Bold);
                        break;
                    case 6:
                        f = new Font("Vahdat Academic", 9f);
                        break;
                    case 7:
                        f = new Font("Vahdat Academic", 11f);
                        break;
                }
            }
            catch
            {
                // The fallback is used for any failure, whatever index was requested.
                f = new Font("Adobe Arabic", 9f);
            }
            return f;
        }

        #endregion

        /// <summary>
        /// Deletes top-level files with the .bpm extension in the folder named by LinkText under
        /// the executable directory; files that cannot be deleted are skipped, but a missing folder
        /// makes GetFiles throw.
        /// </summary>
        public static void DeletePersonPics()
        {
            string[] filess = Directory.GetFiles(LauncherSettings.ExecutableDirectory + "\\" + LauncherSettings.LinkText);
            foreach (string file in filess)
            {
                // Path.GetExtension keeps the dot, and ToLower makes the match ignore case, so
                // .BPM is deleted too.
                if (Path.GetExtension(file).ToLower() == ".bpm")
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
