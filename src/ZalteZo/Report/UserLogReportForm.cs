using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Classes;

namespace ZalteZo.Report
{
    /// <summary>
    /// سجل کاربران: رویدادهای ثبت شده با کاربری که در آن هنگام وارد برنامه بوده، برای یک کاربر یا همه
    /// </summary>
    public class UserLogReportForm : LogReportForm
    {
        // پیش از سازنده پایه ساخته می‌شود، چون Init در سازنده پایه FillFilters را صدا می‌زند
        List<User> users = new List<User>();
        ToolStripComboBox cmbUser = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public UserLogReportForm() : base("گزارش رویدادهای کاربران")
        {
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("کاربر:"), cmbUser });
            panel1.Controls.Add(toolStripFilters);
            chkListItems.SetItemChecked(chkListItems.Items.Count - 1, true);
        }

        protected override void FillFilters()
        {
            base.FillFilters();
            users = User.GetList();
            cmbUser.Items.Clear();
            cmbUser.Items.Add("همه کاربران");
            foreach (User user in users)
                cmbUser.Items.Add(userNames[user.ID]);
            cmbUser.SelectedIndex = 0;
        }

        protected override int? SelectedUserID
        {
            get { return cmbUser.SelectedIndex > 0 ? (int?)users[cmbUser.SelectedIndex - 1].ID : null; }
        }
    }
}
