namespace ValdaLor.Code
{
    /// <summary>
    /// زبان چاپ (کارت عضویت): فارسی یا انگلیسی
    /// </summary>
    public enum Languages { Fa, En }
}
