namespace ValdaLor.Classes
{
    /// <summary>
    /// موجودیتی با شناسه و نام (برای لیست‌ها و کامبوها)
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Both members must stay settable, because User's constructor assigns ID and Name through
        /// them.
        /// </summary>
        int ID { get; set; }
        string Name { get; set; }
    }
}
