/*
 * Hosts a CheckBox inside a tool strip and exposes its Checked and CheckState. The inner
 * CheckedChanged is re-raised with the host item as sender, so handlers see the tool strip item
 * rather than the hosted box.
 */
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// چک‌باکس درون نوار ابزار
    /// </summary>
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public event EventHandler CheckedChanged;

        public ToolStripCheckBox() : base(new CheckBox())
        {
            CheckBox.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
        }

        private CheckBox CheckBox
        {
            get { return (CheckBox)Control; }
        }

        public bool Checked
        {
            get { return CheckBox.Checked; }
            set { CheckBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return CheckBox.CheckState; }
            set { CheckBox.CheckState = value; }
        }
    }
}
