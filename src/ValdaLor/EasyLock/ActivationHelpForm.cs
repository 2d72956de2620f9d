/*
 * Help window that renders the given HTML string in a WebBrowser filling a 600 by 450 client area,
 * centred over its owner.
 */
using System.Windows.Forms;

namespace ValdaLor.EasyLock
{
    /// <summary>
    /// راهنمای فعال‌سازی (متن HTML)
    /// </summary>
    public class ActivationHelpForm : Forms.LocalForm
    {
        public ActivationHelpForm(string html)
        {
            Text = "راهنما";
            WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, DocumentText = html };
            Controls.Add(browser);
            ClientSize = new System.Drawing.Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
