using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Threading;
using ValdaLor.Code;

namespace ZalteZo
{
    /// <summary>
    /// گزارش نسخه برنامه به وب سرویس سازنده (نشانی در تنظیم VersionWebService). تا گزارش پذیرفته نشده، سطر «ارسال نسخه»
    /// جدول Display (سطر ۲۳) نادرست است و برنامه در هر بار آغاز دوباره می‌فرستد؛ بی‌نشانی یا بی‌اینترنت، بی‌صدا چیزی فرستاده نمی‌شود.
    /// </summary>
    public static class Internet
    {
        public static bool NeedSendVersion()
        {
            return !Utils.DisplayData.SendVersionStatus;
        }

        public static void SendVersion()
        {
            string url = ConfigurationManager.AppSettings["VersionWebService"];
            if (string.IsNullOrEmpty(url))
                return;
            NameValueCollection values = new NameValueCollection
            {
                { "Product", Branding.LauncherSettings.StatusText },
                { "Version", Assembly.GetExecutingAssembly().GetName().Version.ToString() },
                { "MachineCode", Licensing.LicenseManager.CurrentMachineCode }
            };
            // پاسخ در رشته پنجره اصلی ذخیره می‌شود، که پیوند بانک اطلاعات از آن اوست
            SynchronizationContext ui = SynchronizationContext.Current;
            new Thread(() =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                        client.UploadValues(url, values);
                }
                catch (Exception)
                {
                    return;
                }
                SendOrPostCallback save = s =>
                {
                    try
                    {
                        DisplayInfo.SaveRow(23, "True");
                        Utils.DisplayData.SendVersionStatus = true;
                    }
                    catch (Exception) { }
                };
                if (ui != null) ui.Post(save, null); else save(null);
            }) { IsBackground = true }.Start();
        }
    }
}
