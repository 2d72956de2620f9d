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
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        public static void SetText(Control control, string text)
        {
            Run(control, () => control.Text = text);
        }

        public static void SetVisible(Control control, bool visible)
        {
            Run(control, () => control.Visible = visible);
        }

        public static void SetEnabled(Control control, bool enabled)
        {
            Run(control, () => control.Enabled = enabled);
        }
    }
}
