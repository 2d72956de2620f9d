namespace ValdaLor.Classes.Chart
{
    /// <summary>
    /// نوع نمودار گزارش؛ نام آن در اسکریپت نمودار به کار می‌رود (ColumnChart، PieChart و ...)
    /// </summary>
    public enum ChartModel { Column, Line, Bar, Area, Scatter, Pie, Pie3D }
}
