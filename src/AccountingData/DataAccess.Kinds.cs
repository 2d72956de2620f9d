namespace AccountingData
{
    internal partial class DataAccess
    {
        /// <summary>
        /// نوع پشتیبان: نوزده مورد نخست به ترتیب نام‌های CreateBackup
        /// </summary>
        public enum BackupKind
        {
            Bazar, Default, WebUpdate, Resi, Factors, Items, Hesab, Jari, Casting, Prsnl, PrsF, Image, Dranger, Wkshp, Word07, Periphal, Wkshp07, PreWkshp07, Rep,
            Database, BeforeDelete, BeforeUpgrade, BeforeBatchOperation, Fa, ServiceGroup, DeleteClass, Automatic, PersonClassGroup, ResetReceipts, ResetCostParent, ResetApp
        }
    }
}
