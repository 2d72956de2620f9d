namespace ValdaLor.Classes
{
    /// <summary>
    /// پاسخ دستگاه کارتخوان آذرخش (TerminalLink.TerminalClient): طول چهار رقمی، سرآیند و فیلدها
    /// هر فیلد: برچسب دو حرفی، طول سه رقمی و مقدار، مانند پیام درخواست
    /// </summary>
    public class Response
    {
        public string RawResponse { get; set; }

        /// <summary>
        /// کد پاسخ تراکنش (فیلد RS)؛ اگر نباشد 1-
        /// </summary>
        public string GetTrxnResp()
        {
            string text = (RawResponse ?? "").TrimEnd('\0');
            int position = 9;
            while (position + 5 <= text.Length)
            {
                string tag = text.Substring(position, 2).Trim();
                int length;
                if (!int.TryParse(text.Substring(position + 2, 3), out length) || position + 5 + length > text.Length)
                    break;
                if (tag == "RS")
                    return text.Substring(position + 5, length);
                position += 5 + length;
            }
            return "-1";
        }

        public string ResponseText(int code)
        {
            switch (code)
            {
                case 0: return "تراکنش با موفقیت انجام شد";
                case 51: return "موجودی کافی نیست";
                case 55: return "رمز کارت نادرست است";
                case 99: return "عملیات توسط کاربر لغو شد";
                default: return "تراکنش ناموفق بود، کد: " + code;
            }
        }
    }
}
