namespace ValdaLor.Code
{
    /// <summary>
    /// یک ستون قابل مرتب‌سازی: نام ستون در پایگاه داده و عنوان فارسی آن
    /// </summary>
    public class SortItem
    {
        public string DBName { get; set; }
        public string FaName { get; set; }
        public bool Checked { get; set; }

        public SortItem(string dbName, string faName, bool isChecked)
        {
            DBName = dbName;
            FaName = faName;
            Checked = isChecked;
        }

        public SortItem(string dbName, string faName) : this(dbName, faName, true)
        {
        }

        public override string ToString()
        {
            return FaName;
        }
    }
}
