using System;
using System.Collections.Generic;

namespace ValdaLor.Forms
{
    public enum ExcelDataType { String, Date, Double }

    public enum AddDBResult { Fail, Insert, Update, Ignored }

    /// <summary>
    /// تعریف ورود اطلاعات از اکسل: نمونه جدول، ستون‌ها و تابع ذخیره ردیف‌ها
    /// </summary>
    public class ExcelData
    {
        public string[,] Sample { get; private set; }
        public List<ExcelField> Fields { get; private set; }
        /// <summary>
        /// ذخیره ردیف‌ها؛ ورودی دوم: بازنویسی ردیف‌های موجود
        /// </summary>
        public Func<List<ExcelRow>, bool, bool> Save { get; private set; }

        public ExcelData(string[,] sample, Func<List<ExcelRow>, bool, bool> save)
        {
            Sample = sample;
            Save = save;
            Fields = new List<ExcelField>();
        }
    }

    /// <summary>
    /// یک ستون اکسل: عنوان، اختیاری بودن، نمونه، تبدیل مقدار، نوع و مقدار پیش فرض
    /// </summary>
    public class ExcelField
    {
        public string Title { get; private set; }
        public bool CanIgnore { get; private set; }
        public object Sample { get; private set; }
        public Func<object, object> Converter { get; private set; }
        public ExcelDataType Type { get; private set; }
        public object Default { get; private set; }
        public bool Ignored { get; set; }

        public ExcelField(string title, bool canIgnore, object sample, Func<object, object> converter, ExcelDataType type, object defaultValue)
        {
            Title = title;
            CanIgnore = canIgnore;
            Sample = sample;
            Converter = converter;
            Type = type;
            Default = defaultValue;
        }
    }

    /// <summary>
    /// یک ردیف خوانده شده از اکسل و نتیجه ذخیره آن
    /// </summary>
    public class ExcelRow
    {
        public object[] Values { get; set; }
        public bool IsValid { get; set; }
        public AddDBResult AddResult { get; set; }
        public string Desc { get; set; }
    }
}
