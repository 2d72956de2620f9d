using System;
using System.Collections.Generic;
using System.Linq;
using AccountingData;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ZalteZo
{
    public partial class Person
    {
        /// <summary>
        /// ذخیره ردیف‌های اکسل اشخاص؛ نوع شخص همان نوعی است که ورود اکسل با آن آغاز شده
        /// </summary>
        private static bool SaveData(List<ExcelRow> rows, bool update)
        {
            // Existing persons are read once, before the loop, so each row is matched only against
            // persons stored before this import. Two rows with the same name in one file are both
            // inserted.
            var items = GetList();
            Utils.OpenConnection();
            int newId = 1;
            try
            {
                // On an empty table MAX returns DBNull and the cast throws, so numbering starts at
                // 1.
                newId = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM " + Tables.Persons) + 1;
            }
            catch { }
            foreach (var row in rows.Where(r => r.IsValid))
            {
                try
                {
                    // Any gender value other than "زن", including an empty cell, is stored as "M".
                    var item = new Person(newId, Cell(row, "نام"), Cell(row, "نام خانوادگی"), Cell(row, "همراه۱"), Cell(row, "کد ملی"), Cell(row, "کد پرسنلی"))
                    {
                        GroupInfo = new PersonGroup(1, ""),
                        Type = importType,
                        Father = Cell(row, "نام پدر"),
                        Sex = Cell(row, "جنس") == "زن" ? "F" : "M",
                        ShSh = Cell(row, "شماره شناسنامه"),
                        PostalCode = Cell(row, "کدپستی"),
                        Marital = Cell(row, "وضعیت تاهل"),
                        Tel = Cell(row, "تلفن منزل"),
                        Address = Cell(row, "نشانی محل سکونت"),
                        Desc = Cell(row, "توضیحات"),
                        Birthday = CellDate(row, "تاریخ تولد"),
                        ClubRegDate = CellDate(row, "تاریخ عضویت")
                    };
                    // An existing person is matched on first and last name only, not on national
                    // or personnel code.
                    var oldItem = items.Find(x => x.FirstName == item.FirstName && x.LastName == item.LastName);
                    if (oldItem == null)
                    {
                        InsertPartial(item);
                        // The ID advances only after a successful insert, so a failed row leaves
                        // no gap.
                        newId++;
                        row.AddResult = AddDBResult.Insert;
                    }
                    else if (update)
                    {
                        item.ID = oldItem.ID;
                        // An update keeps the stored ID and group; only new persons are put in
                        // group 1.
                        item.GroupInfo = oldItem.GroupInfo;
                        UpdatePartial(item);
                        row.AddResult = AddDBResult.Update;
                    }
                    else
                    {
                        row.AddResult = AddDBResult.Ignored;
                    }
                }
                catch
                {
                    // A failing row is marked and the loop goes on; the method returns true
                    // whatever the rows did.
                    row.AddResult = AddDBResult.Fail;
                    row.Desc = "خطای نامشخص";
                }
            }
            DataAccess.MainConnection.Close();
            return true;
        }

        /// <summary>
        /// مقدار ستون اکسلی با عنوان داده شده (ستون نبوده یا نادیده گرفته شده: خالی)
        /// </summary>
        private static string Cell(ExcelRow row, string title)
        {
            int i = excelData.Fields.FindIndex(f => f.Title == title);
            return i < 0 || excelData.Fields[i].Ignored || row.Values[i] == null ? "" : row.Values[i].ToString().Trim();
        }

        private static DateTime? CellDate(ExcelRow row, string title)
        {
            int i = excelData.Fields.FindIndex(f => f.Title == title);
            // A date is taken only if the cell already holds a DateTime; text in the cell gives
            // null.
            return i < 0 || excelData.Fields[i].Ignored || !(row.Values[i] is DateTime) ? (DateTime?)null : (DateTime)row.Values[i];
        }

        private static object ConvertFatherName(object value)
        {
            return ConvertDash(value);
        }

        private static object ConvertIssuePlace(object value)
        {
            return ConvertDash(value);
        }

        /// <summary>
        /// وضعیت تاهل: "م" یا "متاهل" متاهل، بقیه مجرد
        /// </summary>
        private static object ConvertMaritalStatus(object value)
        {
            string s = (ConvertDash(value) ?? "").ToString();
            // An empty or "-" cell becomes "مجرد".
            return s.StartsWith("متاهل") || s == "م" ? "متاهل" : "مجرد";
        }

        /// <summary>
        /// "-" در اکسل یعنی خالی
        /// </summary>
        private static object ConvertDash(object value)
        {
            return value == null || value.ToString().Trim() == "-" ? "" : value.ToString().Trim();
        }
    }
}
