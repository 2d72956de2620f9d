namespace ValdaLor.Code
{
    /// <summary>
    /// اندازه چاپ: A4، A5، عادی یا فیش (حرارتی)
    /// </summary>
    public enum PrintTypes { A4, A5, Normal, Thermal }
}
