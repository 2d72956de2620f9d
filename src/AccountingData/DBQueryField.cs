namespace AccountingData
{
    public enum DBDataType { Ignore, String, StringTrim, Integer, Double, Date, Boolean, DateTime, Now }

    /// <summary>
    /// یک ستون با مقدار آن برای درج و ویرایش (DataAccess.InsertRecord/UpdateRecord)
    /// </summary>
    public class DBQueryField
    {
        public string Name { get; private set; }
        public object Value { get; set; }
        public DBDataType DataType { get; private set; }

        public DBQueryField(string name, object value, DBDataType type)
        {
            Name = name;
            Value = value;
            DataType = type;
        }

        public DBQueryField(string name, object value) : this(name, value, DBDataType.String)
        {
        }
    }

    /// <summary>
    /// یک فیلد با زیرشناسه
    /// </summary>
    public class DBField
    {
        public int SubID { get; set; }
    }
}
