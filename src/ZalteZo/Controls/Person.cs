/*
 * Builds and opens the spreadsheet import wizard for person records. ImportExcel stores the
 * requested import type in the shared static importType field. It picks a two-row sample grid, a
 * header row plus one example row, to match the launcher's selected software, and wraps it with
 * the SaveData callback in an ExcelData kept in the static excelData field. It then registers the
 * expected columns, some only for certain software groups or products, and shows
 * ExcelImportWizardForm modally, so the call returns only after the wizard closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Forms;
using static ValdaLor.Classes.Constants;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        /// <summary>
        /// type is compared against a single literal in the Club/Fitness and Academy branches; any
        /// other value leaves the sample grids as built.
        /// </summary>
        public static void ImportExcel(string type)
        {
            // Written to static state, so the value outlives this call and stays available while
            // the wizard runs and after it closes.
            importType = type;
            // Each sample is a rectangular [2, n] string array: row 0 holds the column headers and
            // row 1 an example record. Both rows must have the same length (20 here) or the
            // initializer will not compile, so adding a header also means adding a sample value.
            var academy = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "محل تولد", "کد ملی", "کد پرسنلی*",
                    "شماره شناسنامه", "شعبه صادرکننده شناسنامه", "وضعیت تاهل", "تحصیلات", "معدل آخرین مدرک تحصیلی",
                    "گروه شغلی", "محل خدمت ", "سابقه خدمت در داخل", "سابقه خدمت در خارج",
                    "مشخصات محل خدمت فعلی ","  مشخصات محل خدمت فعلی"},
                {"1", "احمد", "محمدی", "محسن", "مرد", "10/01/1365", "سنندج", "0123456789", "تحصیلاتی-021", "123456",
                    "سنندج", "مجرد", "لیسانس برق قدرت", "14/55", "تحصیلاتی", "3 سال", "1 سال", "1 سال","معلم", "شاغل"}
            };
            // This grid has 19 columns and is used only by the Queue branch.
            var social = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "محل تولد", "کد ملی", "کد پرسنلی*",
                    "شماره شناسنامه", "شعبه صادرکننده شناسنامه", "وضعیت تاهل", "تحصیلات", "رشته تحصیلی",
                    "زمینه فعالیت", "سوابق کاری فعلی", "سوابق کاری سابق", "مشخصات محل خدمت قبل", "شرح وظایف"},
                {"1", "رضا", "موسوی", "محسن", "مرد", "10/01/1365", "سنندج", "0123456789", "قلم-021", "123456", "سنندج",
                    "مجرد", "لیسانس نقاشی", "نقاشی", "اتاق فکر", "35 سال", "15 سال", "قبلی","معاون اداری و تشریفاتی"}
            };
            // The column order here differs from the academy grid: the national code comes before
            // the birthplace, and the personnel code is in position 10 rather than 9. This grid
            // has 20 columns.
            var game = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "کد ملی", "محل تولد", "شماره شناسنامه", "کد پرسنلی*",
                    "شعبه صادرکننده شناسنامه", "تلفن", "موبایل", "کد پستی", "نشانی", "تاریخ عضویت", "درصد سهم", "سمت هیات مدیره*", "وضعیت تاهل","امتیاز هفتگی (دقیقه)"},
                {"1", "احمد", "موسوی", "حیدر", "مرد", "10/01/1365", "0123456789", "سنندج", "123456", "game-021",
                    "سنندج", "09190000000", "09190000000", "66676148179", "سنندج", "10/01/1396", "100", "مدیر عامل",
                    "مجرد","3600"}
            };
            // This is the widest grid, with 23 columns. Charge, Apartment and Building all share
            // it.
            var charge = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "کد ملی", "محل تولد", "شماره شناسنامه", "کد پرسنلی*",
                    "شعبه صادرکننده شناسنامه", "تلفن", "موبایل", "کد پستی", "نشانی", "تاریخ عضویت", "درصد سهم", "تاریخ صدور مدارک",
                     "تاریخ انقضا مدارک", "سمت هیات مدیره*", "وضعیت تاهل" ,"میزان تراکنشهای مجاز در شبانه روز", "میزان تراکنشهای مجاز در بازه زمانی"},
                {"1", "احمد", "موسوی", "حیدر", "مرد", "10/01/1365", "0123456789", "سنندج", "123456", "charge-021",
                    "سنندج", "09190000000", "09190000000", "66676148179", "سنندج", "10/01/1396", "100", "10/01/1396",
                    "10/01/1397", "مدیرعامل", "مجرد", "300000000", "300000000"}
            };
            // Its headers are identical to the club grid's; only the sample personnel code
            // differs. It is used by the Shift branch, not the Fitness one.
            var fitness = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "کد ملی", "محل تولد", "شماره شناسنامه", "کد پرسنلی*",
                    "شعبه صادرکننده شناسنامه", "تلفن", "موبایل", "کد پستی", "نشانی", "تاریخ عضویت", "درصد سهم", "سمت هیات مدیره*", "وضعیت تاهل"},
                {"1", "احمد", "موسوی", "حیدر", "مرد", "10/01/1365", "0123456789", "سنندج", "123456", "fitness-021",
                    "سنندج", "09190000000", "09190000000", "66676148179", "سنندج", "10/01/1396", "100", "مدیر عامل",
                    "مجرد"}
            };

            var club = new[,]
            {
                {"ردیف", "نام *", "نام خانوادگی *", "نام پدر", "جنس", "تاریخ تولد", "کد ملی", "محل تولد", "شماره شناسنامه", "کد پرسنلی*",
                    "شعبه صادرکننده شناسنامه", "تلفن", "موبایل", "کد پستی", "نشانی", "تاریخ عضویت", "درصد سهم", "سمت هیات مدیره*", "وضعیت تاهل"},
                {"1", "احمد", "موسوی", "حیدر", "مرد", "10/01/1365", "0123456789", "سنندج", "123456", "club-021",
                    "سنندج", "09190000000", "09190000000", "66676148179", "سنندج", "10/01/1396", "100", "مدیر عامل",
                    "مجرد"}
            };


            // Stays null when the selected software matches none of the cases below.
            string[,] example = null;
            switch (LauncherSettings.SelectedSoftware)
            {
                // Fitness falls through to Club and so receives the club grid.
                case Softwares.Club:
                case Softwares.Fitness:
                    example = club;
                    // Only cell [1, 0], the sample row's first value, is replaced. The arrays are
                    // built fresh on every call, so the change does not carry over to the next
                    // import.
                    if (type == @"سهامدار")
                        example[1, 0] = @"مجمع عمومی";

                    break;
                case Softwares.Queue:
                    example = social;
                    break;
                case Softwares.Charge:
                case Softwares.Apartment:
                case Softwares.Building:
                    example = charge;
                    break;
                case Softwares.GameClub:
                    example = game;
                    break;
                case Softwares.Academy:
                    example = academy;
                    if (type == @"سهامدار")
                        example[1, 0] = @"مجمع عمومی";
                    break;
                case Softwares.Shift:
                    example = fitness;
                    break;
            }

            // The chosen sample grid and SaveData go into the shared static excelData, which the
            // wizard receives below.
            excelData = new ExcelData(example, SaveData);
            // Fields are appended in this exact order. Every ExcelField is built with a name, a
            // flag, a fallback string, an optional converter, a data type and a default value.
            excelData.Fields.Add(new ExcelField(@"ردیف", true, "", null, ExcelDataType.String, ""));
            // The default value of this field depends on the software group: one value for the
            // Club group and another for every other group.
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Club)
                excelData.Fields.Add(new ExcelField(@"نوع حسابداری", false, "", null, ExcelDataType.String, @"عادی"));
            else
                excelData.Fields.Add(new ExcelField(@"نوع حسابداری", false, "", null, ExcelDataType.String, @"خانگی"));
            excelData.Fields.Add(new ExcelField(@"کدپستی", false, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"نام", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"نام خانوادگی", true, "", null, ExcelDataType.String, ""));
            // This field is the first one given a converter, ConvertFatherName, along with a "-"
            // fallback string. The issue-place and marital-status fields below follow the same
            // pattern.
            excelData.Fields.Add(new ExcelField(@"نام پدر", true, @"-", ConvertFatherName, ExcelDataType.String, ""));
            // This daily transaction field is added only for the Charge group.
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Charge)
                excelData.Fields.Add(new ExcelField(@"میزان تراکنشهای مجاز در شبانه روز", true, "", null, ExcelDataType.String, ""));
            // This Double field is added for the Charge group and for the GameClub product, even
            // though GameClub is checked by software rather than by group.
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Charge || LauncherSettings.SelectedSoftware == Softwares.GameClub)
                excelData.Fields.Add(new ExcelField(@"درصد فروشگاه", true, "", null, ExcelDataType.Double, ""));
            // For the Club group, the membership date gets today's date as its Date default.
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Club)
                excelData.Fields.Add(new ExcelField(@"تاریخ عضویت", true, "", null, ExcelDataType.Date, DateTime.Today));
            // This field is keyed on the Club and Fitness software values, not on the group.
            if (LauncherSettings.SelectedSoftware == Softwares.Club || LauncherSettings.SelectedSoftware == Softwares.Fitness)
                excelData.Fields.Add(new ExcelField(@"تاریخ صدور سند مالکیت", true, "", null, ExcelDataType.Date, DateTime.Today));
            excelData.Fields.Add(new ExcelField(@"جنس", true, "", null, ExcelDataType.String, ""));
            // This condition is repeated exactly for the study-field column below, so both columns
            // appear or are omitted together.
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Club || LauncherSettings.SelectedSoftware == Softwares.Queue || LauncherSettings.SelectedSoftware == Softwares.Shift)
                excelData.Fields.Add(new ExcelField(@"زمینه فعالیت", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"شماره شناسنامه", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"کد ملی", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"محل تولد", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"کد پرسنلی", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"شعبه صادرکننده شناسنامه", true, @"-", ConvertIssuePlace, ExcelDataType.String, ""));
            // The birth date is also given today's date as its default.
            excelData.Fields.Add(new ExcelField(@"تاریخ تولد", true, "", null, ExcelDataType.Date, DateTime.Today));
            if (LauncherSettings.SelectedGroup == SoftwareGroups.Club || LauncherSettings.SelectedSoftware == Softwares.Queue || LauncherSettings.SelectedSoftware == Softwares.Shift)
                excelData.Fields.Add(new ExcelField(@"رشته تحصیلی", true, "", null, ExcelDataType.String, ""));
            // The marital status field is added only for these four products and gets its own
            // converter and fallback string.
            if (LauncherSettings.SelectedSoftware == Softwares.Club || LauncherSettings.SelectedSoftware == Softwares.Fitness || LauncherSettings.SelectedSoftware == Softwares.Queue || LauncherSettings.SelectedSoftware == Softwares.Shift)
                excelData.Fields.Add(new ExcelField(@"وضعیت تاهل", true, @"مجرد", ConvertMaritalStatus, ExcelDataType.String, ""));
            // The remaining fields are added unconditionally for every software selection.
            excelData.Fields.Add(new ExcelField(@"تلفن منزل", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"همراه۱", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"نشانی محل سکونت", true, "", null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(@"توضیحات", true, "", null, ExcelDataType.String, ""));

            // ShowDialog blocks until the wizard closes.
            var form = new ExcelImportWizardForm(excelData);
            form.ShowDialog();
        }
    }
}
