using System;
using System.Configuration;
using System.Net;

namespace UpdateServices
{
    /// <summary>
    /// پرسش آخرین نسخه از سرور به‌روزرسانی (نشانی در تنظیم UpdateUrl، با نسخه کنونی در version؛ پاسخ: شماره آخرین نسخه)
    /// </summary>
    public static class VersionChecker
    {
        public static bool NewVersionExit(Version current)
        {
            string url = ConfigurationManager.AppSettings["UpdateUrl"];
            if (string.IsNullOrEmpty(url))
                return false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.QueryString.Add("version", current.ToString());
                    return new Version(client.DownloadString(url).Trim()) > current;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
