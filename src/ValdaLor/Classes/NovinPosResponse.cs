/*
 * Holds the fields of one terminal response as a plain struct and maps its numeric ResponseCode to
 * a fixed Persian message for display.
 */
namespace ValdaLor.Classes
{
    public struct NovinPosResponse
    {
        public bool Valid;
        public string TerminalId;
        public string Rnn;
        public string Stan;
        public string BatchNumber;
        public string Pan;
        public int ResponseType;
        public int ResponseCode;
        public string Time;

        public string ResponseText
        {
            get
            {
                // Only codes 0, 1, 92 and 99 have their own text; any other value, including
                // negatives, falls to the default message.
                switch(ResponseCode)
                {
                    case 0: return "تراکنش با موفقیت انجام شد";
                    case 1: return "ارتباط با سرور نصاف برقرار نشد";
                    case 92: return "شماره بانکی دستگاه درخواست شده نامعتبر می باشد";
                    case 99: return "دستگاه مشغول می باشد";
                    default: return "خطای نامشخص ";
                }
            }
        }
    }
}
