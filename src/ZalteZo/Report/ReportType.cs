namespace ZalteZo.Report
{
    /// <summary>
    /// نوع گزارش؛ نام آن گزینه نخست فهرست «گزارش بر» در گزارش واریزها است
    /// </summary>
    internal enum ReportType
    {
    }
}
