namespace ValdaLor.Controls
{
    /// <summary>
    /// اعتبارسنج فیلدهای فرم
    /// </summary>
    public interface IValidatorPro
    {
        bool Validate();
    }
}
