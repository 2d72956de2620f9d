/*
 * Helpers that let worker threads change WinForms controls. Each change goes through Run, which
 * hands it to the control's UI thread when needed. The button methods and ApplyPosResult only
 * forward to SetEnabled and ShowResultsInToolTip.
 */
using System;
using System.Windows.Forms;

namespace FormHelpers
{
    /// <summary>
    /// تغییر کنترل‌ها از رشته‌های دیگر (از راه Invoke)
    /// </summary>
    public static class ControlHelper
    {
        private static void Run(Control control, Action action)
        {
            // Control.Invoke blocks the calling thread until the UI thread has run the action. On
            // the UI thread itself the action runs directly.
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        public static void SetText(Control control, string text)
        {
            Run(control, () => control.Text = text);
        }

        /// <summary>
        /// بستن فرمی که در رشته دیگری نشان داده شده (صفحه آغاز)
        /// </summary>
        public static void SafeClose(Form form)
        {
            Run(form, form.Close);
        }

        public static void SetVisible(Control control, bool visible)
        {
            Run(control, () => control.Visible = visible);
        }

        public static void SetEnabled(Control control, bool enabled)
        {
            Run(control, () => control.Enabled = enabled);
        }

        /// <summary>
        /// نتیجه کارتخوان در راهنمای کنار دکمه
        /// </summary>
        public static void ShowResultsInToolTip(Form form, ValdaLor.Controls.EasyToolTip toolTip, string result, Button button)
        {
            // The call is marshaled through the form, not the button. The tip appears just below
            // the button's lower edge for 5000 ms.
            Run(form, () => toolTip.Show(result, button, new System.Drawing.Point(0, button.Height), 5000));
        }

        public static void ApplyPosResult(Form form, ValdaLor.Controls.EasyToolTip toolTip, string result, Button button)
        {
            ShowResultsInToolTip(form, toolTip, result, button);
        }

        public static void EnabledButtonAndObserveToolTip(Button button, bool enabled)
        {
            SetEnabled(button, enabled);
        }

        public static void SetButtonsEnable(Button button, bool enabled)
        {
            SetEnabled(button, enabled);
        }
    }
}
