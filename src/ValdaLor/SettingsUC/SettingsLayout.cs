/*
 * Shared row layout for the settings pages: Field puts a control and its label on numbered rows
 * inside a group box, and Combo builds a read-only drop-down list.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// چیدمان سطری برگه‌های تنظیمات: در هر سطر گروه، کنترل و برچسبش در راست آن
    /// </summary>
    internal static class SettingsLayout
    {
        public static T Field<T>(GroupBox group, T box, string label, int row, int width) where T : Control
        {
            // Row r is placed at y = 25 + 30r. For example, row 3 at width 260 puts the control at
            // (10, 115) and the label at (280, 118).
            int y = 25 + row * 30;
            box.Location = new Point(10, y);
            box.Width = width;
            group.Controls.Add(box);
            group.Controls.Add(new Label { AutoSize = true, Location = new Point(width + 20, y + 3), Text = label });
            return box;
        }

        public static ComboBox Combo(params string[] items)
        {
            // DropDownList restricts the choice to the listed items, so SelectedIndex follows the
            // order of the items argument.
            ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmb.Items.AddRange(items);
            return cmb;
        }
    }
}
