/*
 * Event handlers for the main MDI window. Most of them open one screen each, either as a modal
 * dialog through ShowDialog or as a child inside this window by setting MdiParent before Show.
 * Many first call ActivateExistingForm with a string key and build the form only when it returns
 * true; the rest create a new instance on every call. A few check the current user's ID, launch
 * web pages with any errors swallowed, or adjust the window itself: toolbar and clock visibility,
 * the menu strip's layout style, the order of its trailing items, and closing the active child
 * from the keyboard. No state is shared between handlers beyond the controls' own properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalteZo.About;
using ZalteZo.Backup;
using ZalteZo.Evidence;
using ZalteZo.Financial;
using ZalteZo.Framework;
using ZalteZo.PersonManage;
using ZalteZo.Report;
using ZalteZo.Setting;
using ZalteZo.Tools;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.EasyLock;
using ValdaLor.Forms;

namespace ZalteZo
{
    public partial class MainForm : LocalForm
    {
        /// <summary>
        /// Flips the shortcut toolbar's visibility and swaps the arrow icon on parentsMenuItem to
        /// match, so the only state is mainToolbar.Visible itself: a hidden toolbar shows the down
        /// arrow, a visible one the up arrow.
        /// </summary>
        private void ToggleShortcutToolStrip(object sender, EventArgs e)
        {
            if (mainToolbar.Visible)
            {
                mainToolbar.Visible = false;
                parentsMenuItem.Image = global::ZalteZo.Properties.Resources.down_1_16;
            }
            else
            {
                mainToolbar.Visible = true;
                parentsMenuItem.Image = global::ZalteZo.Properties.Resources.up_1_16;
            }
        }

        /// <summary>
        /// Closes every MDI child of this window, one at a time.
        /// </summary>
        private void CloseAllChildForms(object sender, EventArgs e)
        {
            // Walks from the last index down because each successful Close removes that child, and
            // MdiChildren is read again on each pass. Going backwards keeps index i-1 pointing at
            // a child that is still open. With three children it closes index 2, then 1, then 0. A
            // child that cancels its close just stays, and the loop carries on.
            for (int i = (this.MdiChildren.Length - 1); i >= 0; i--)
            {
                this.MdiChildren[i].Close();
            }
        }

        /// <summary>
        /// Chooses the menu strip's layout from the total width of its items, then puts four fixed
        /// items back at the end in an order that depends on that layout.
        /// </summary>
        private void ArrangeMenuLayout(object sender, EventArgs e)
        {
            // Sums the current widths of all items. For example, items 120, 200 and 300 pixels
            // wide give 620. With a client width of 600 the strip switches to Flow; with 700 it
            // stays StackWithOverflow.
            int xxx = 0;
            foreach (ToolStripItem item in menuStrip1.Items)
            {
                xxx = xxx + item.Width;
            }

            // The previous style is kept so the item shuffle below runs only on an actual change,
            // not on every resize.
            ToolStripLayoutStyle oldStyle = menuStrip1.LayoutStyle;
            ToolStripLayoutStyle newStyle;
            if (xxx >= this.ClientSize.Width)
                newStyle = menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            else
                newStyle = menuStrip1.LayoutStyle = ToolStripLayoutStyle.StackWithOverflow;

            // When the style changes, the last item moves one slot left, which swaps the last two:
            // [A, B, C, D] becomes [A, B, D, C]. This needs at least two items, because with fewer
            // the index becomes negative and the collection throws.
            if (oldStyle != newStyle)
            {
                menuStrip1.LayoutStyle = newStyle;
                int lastItem = menuStrip1.Items.Count - 1;
                ToolStripItem temp;
                temp = menuStrip1.Items[lastItem];
                menuStrip1.Items.RemoveAt(lastItem);
                menuStrip1.Items.Insert(lastItem - 1, temp);
            }


            // Removing these four first means the Add calls below neither duplicate them nor leave
            // them in their old slots. Whatever the layout, they end up as the last four items.
            menuStrip1.Items.Remove(parentsMenuItem);
            menuStrip1.Items.Remove(healthMenuItem);
            menuStrip1.Items.Remove(aboutMenuItem);
            menuStrip1.Items.Remove(loginHistoryMenuItem);

            // In Flow layout they are appended as login history, about, health, parents; in the
            // stacked layout the order is reversed, with parents first.
            if (menuStrip1.LayoutStyle == ToolStripLayoutStyle.Flow)
            {
                menuStrip1.Items.Add(loginHistoryMenuItem);
                menuStrip1.Items.Add(aboutMenuItem);
                menuStrip1.Items.Add(healthMenuItem);
                menuStrip1.Items.Add(parentsMenuItem);
            }
            else
            {
                menuStrip1.Items.Add(parentsMenuItem);
                menuStrip1.Items.Add(healthMenuItem);
                menuStrip1.Items.Add(aboutMenuItem);
                menuStrip1.Items.Add(loginHistoryMenuItem);
            }
        }

        /// <summary>
        /// Ctrl+W closes the active MDI child. The null-conditional call does nothing when no child
        /// is active, and other keys pass through untouched.
        /// </summary>
        private void HandleCloseShortcut(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.W)
            {
                ActiveMdiChild?.Close();
            }
        }

        /// <summary>
        /// Uses the same toggle pattern as the toolbar, but with the icons the other way round: a
        /// visible clock shows the down arrow, and a hidden one the up arrow.
        /// </summary>
        private void ToggleClock(object sender, EventArgs e)
        {
            if (analogClock.Visible)
            {
                analogClock.Visible = false;
                clockLabel.Image = global::ZalteZo.Properties.Resources.up_1_16;
            }
            else
            {
                analogClock.Visible = true;
                clockLabel.Image = global::ZalteZo.Properties.Resources.down_1_16;
            }
        }

        /// <summary>
        /// Builds the About dialog only when ActivateExistingForm returns true for its key. The
        /// dialog is modal, so the main window waits until it closes.
        /// </summary>
        private void ShowAboutForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavAbout"))
            {
                AboutForm f = new AboutForm();
                f.ShowDialog();
            }
        }
        private void ShowProfileForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavAbout"))
            {
                ProfileForm f = new ProfileForm();
                f.ShowDialog();
            }
        }
        /// <summary>
        /// History opens as a non-modal MDI child. Setting MdiParent before Show places it inside
        /// this window's client area, where it can stay open beside other children.
        /// </summary>
        private void ShowHistoryForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavHistory"))
            {
                HistoryForm f = new HistoryForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowCommentListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavComment"))
            {
                CommentListForm f = new CommentListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Opens modally, under the same key-check pattern as About.
        /// </summary>
        private void ShowValdaLorForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavValdaLor"))
            {
                ValdaLorForm f = new ValdaLorForm();
                f.ShowDialog();
            }
        }
        /// <summary>
        /// PdfForm receives an embedded resource name and a window title. The two help handlers
        /// differ only in those two strings and in their ActivateExistingForm keys.
        /// </summary>
        private void ShowFirstPdfForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgHelpGuide"))
            {
                PdfForm f = new PdfForm("ZalteZo.Resources.راهنمای سامانه.pdf", "راهنمای سامانه");
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowSecondPdfForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgHelpQuickGuide"))
            {
                PdfForm f = new PdfForm("ZalteZo.Resources.راهنمای سریع.pdf", "راهنمای سریع");
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Opens license activation with ActivationType.Extension, passing the license service from
        /// Launcher.AppStartup and the backup connection from AccountingData.DataAccess. There is
        /// no key check, so each click builds a new modal form.
        /// </summary>
        private void ShowLicenseActivationForm(object sender, EventArgs e)
        {
            LicenseActivation.ActivationForm f = new LicenseActivation.ActivationForm(ActivationType.Extension, Launcher.AppStartup.LicenseService, AccountingData.DataAccess.BackupConnection);
            f.ShowDialog();
        }
        private void ShowUpdateForm(object sender, EventArgs e)
        {
            UpdateForm f = new UpdateForm(false);
            f.ShowDialog();
        }
        /// <summary>
        /// The backup, restore and web backup dialogs are modal, so the rest of the application
        /// takes no input while one of them is open.
        /// </summary>
        private void ShowBackupForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgBackup"))
            {
                BackupForm f = new BackupForm();
                f.ShowDialog();
            }
        }
        private void ShowRestoreForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgRestoreBackup"))
            {
                RestoreForm f = new RestoreForm();
                f.ShowDialog();
            }
        }
        /// <summary>
        /// Unlike manual backup and restore, the automatic backup dialog opens without a key check.
        /// </summary>
        private void ShowAutoBackupForm(object sender, EventArgs e)
        {
            AutoBackupForm f = new AutoBackupForm();
            f.ShowDialog();
        }
        /// <summary>
        /// Only the user whose ID is exactly 1 may continue. Anyone else gets an information
        /// message box, and the handler returns before the form is created. The same check guards
        /// the reset, log report and user log report handlers.
        /// </summary>
        private void ShowDatabaseOptimiseForm(object sender, EventArgs e)
        {
            if (User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("شما مجوز لازم را برای این کار ندارید.", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            DatabaseOptimiseForm f = new DatabaseOptimiseForm();
            f.ShowDialog();
        }
        private void ShowDatabaseResetForm(object sender, EventArgs e)
        {
            if (User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("شما مجوز لازم را برای این کار ندارید.", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            DatabaseResetForm f = new DatabaseResetForm();
            f.ShowDialog();
        }
        private void ShowWebBackupForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgBackupWeb"))
            {
                WebBackupForm f = new WebBackupForm();
                f.ShowDialog();
            }
        }
        /// <summary>
        /// Unlike the two database forms, the log reports open as MDI children once the ID check
        /// passes.
        /// </summary>
        private void ShowLogReportForm(object sender, EventArgs e)
        {
            if (User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("شما مجوز لازم را برای این کار ندارید.", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            LogReportForm f = new LogReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowUserLogReportForm(object sender, EventArgs e)
        {
            if (User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("شما مجوز لازم را برای این کار ندارید.", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            UserLogReportForm f = new UserLogReportForm();
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// Creates a new child on every click, since there is no key check. The namespace
        /// qualification selects the Tools version of the form.
        /// </summary>
        private void ShowTellListForm(object sender, EventArgs e)
        {
            ZalteZo.Tools.TellListForm f = new ZalteZo.Tools.TellListForm();
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// The reminder list is key-checked and built with false as its constructor argument.
        /// </summary>
        private void ShowReminderListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavMessage"))
            {
                ReminderListForm f = new ReminderListForm(false);
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowSmsGroupSendForm(object sender, EventArgs e)
        {
            SMSGroupSendForm f = new ZalteZo.Tools.SMSGroupSendForm();
            f.ShowDialog();
        }
        /// <summary>
        /// Process.Start hands the string to the shell. The empty catch swallows any failure, so a
        /// missing browser or an unlaunchable target fails without a message. The contact and forum
        /// handlers follow the same pattern.
        /// </summary>
        private void OpenSupportLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("www.Jalnonia.com");
            }
            catch
            {

            }
        }
        /// <summary>
        /// The POS price and Zaman forms below open modally with no key check.
        /// </summary>
        private void ShowPosPriceForm(object sender, EventArgs e)
        {
            PosPriceForm f = new PosPriceForm();
            f.ShowDialog();
        }

        private void ShowZamanForm(object sender, EventArgs e)
        {
            ZamanForm f = new ZamanForm();
            f.ShowDialog();
        }

        private void OpenContactLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.branch-expert.ir");
            }
            catch
            {

            }
        }

        private void OpenForumLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.easymenu.ir");
            }
            catch
            {

            }
        }
        private void ShowPersonList(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavStudent"))
            {
                PersonListForm f = new PersonListForm("Student");
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowStudentList(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavPerson"))
            {
                PersonListForm f = new PersonListForm("Student");
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// The coach list reuses PersonListForm, passing "Coach" where the two person-list handlers
        /// above pass "Student".
        /// </summary>
        private void ShowCoachListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavCoach"))
            {
                PersonListForm f = new PersonListForm("Coach");
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Group, lesson and class lists follow the key-checked MDI child pattern, so at most one
        /// new instance is built per successful check.
        /// </summary>
        private void ShowPersonGroupListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavGroup"))
            {
                PersonGroupListForm f = new PersonGroupListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowLessonListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavLesson"))
            {
                LessonListForm f = new LessonListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowClassListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavClass"))
            {
                ClassListForm f = new ClassListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowBankListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavBank"))
            {
                BankListForm f = new BankListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowCostTypeListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavCostType"))
            {
                CostTypeListForm f = new CostTypeListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowServiceTypeListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavTransactionType"))
            {
                ServiceTypeListForm f = new ServiceTypeListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// The POS list is guarded by a settings key but still opens as an MDI child rather than a
        /// dialog.
        /// </summary>
        private void ShowPosListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgSettingPos"))
            {
                PosListForm f = new PosListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowUserListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgUserPass"))
            {
                UserListForm f = new UserListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Opens the password form for the current user's own ID, modally and without a key check.
        /// </summary>
        private void ShowUserPasswordForm(object sender, EventArgs e)
        {
            UserPassForm f = new UserPassForm(User.CurrentUser.ID);
            f.ShowDialog();
        }
        /// <summary>
        /// Restarting is delegated entirely to Utils.RestartApp.
        /// </summary>
        private void RestartApplication(object sender, EventArgs e)
        {
            Utils.RestartApp();
        }
        /// <summary>
        /// Closing the MDI parent makes WinForms raise closing events on each child first, and any
        /// child can cancel the shutdown.
        /// </summary>
        private void CloseMainForm(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens with both constructor arguments set to zero and no key check, so repeated clicks
        /// stack new children. The detail list handler below works the same way.
        /// </summary>
        private void ShowPersonClassListForm(object sender, EventArgs e)
        {
            PersonClassListForm f = new PersonClassListForm(0, 0);
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// The forming list is key-checked, like the other list screens.
        /// </summary>
        private void ShowFormingListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavFraming"))
            {
                FormingListForm f = new FormingListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowPersonClassDetailListForm(object sender, EventArgs e)
        {
            PersonClassDetailListForm f = new PersonClassDetailListForm(0, 0);
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// The pay, receive, cost, service and transfer lists are each guarded by their own key.
        /// The service form is namespace-qualified to pick the Financial version.
        /// </summary>
        private void ShowPayListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavPay"))
            {
                PayListForm f = new PayListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowReceiveListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavRecive"))
            {
                ReceiveListForm f = new ReceiveListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowCostListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavEmployee"))
            {
                CostListForm f = new CostListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowServiceListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavService"))
            {
                ZalteZo.Financial.ServiceListForm f = new ZalteZo.Financial.ServiceListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowTransferListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgNavTransfer"))
            {
                TransferListForm f = new TransferListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// The debtor and creditor lists are key-checked children filed under report keys.
        /// </summary>
        private void ShowDebtorListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgReportDebtor"))
            {
                DebtorListForm f = new DebtorListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowCreditorListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgReportCreditor"))
            {
                CreditorListForm f = new CreditorListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// Both settings handlers open MainSettingsForm: this one passes MotabarTypes.Other, and
        /// the backup-settings key passes MotabarTypes.Log, so one form class serves both menu
        /// entries.
        /// </summary>
        private void ShowMainSettingsForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgSettings"))
            {
                MainSettingsForm f = new MainSettingsForm(MainSettingsForm.MotabarTypes.Other);
                f.MdiParent = this;
                f.Show();
            }
        }
        private void ShowSecondMainSettingsForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgSettingBackup"))
            {
                MainSettingsForm f = new MainSettingsForm(MainSettingsForm.MotabarTypes.Log);
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// The holiday list uses the same key-checked child pattern.
        /// </summary>
        private void ShowHolidayListForm(object sender, EventArgs e)
        {
            if (ActivateExistingForm("PgSettingHoliday"))
            {
                HolidayListForm f = new HolidayListForm();
                f.MdiParent = this;
                f.Show();
            }
        }
        /// <summary>
        /// From here on, every report handler creates a fresh MDI child with no key check, so each
        /// click opens another copy beside any already open.
        /// </summary>
        private void ShowPersonReportForm(object sender, EventArgs e)
        {
            PersonReportForm f = new ZalteZo.Report.PersonReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowBankReportForm(object sender, EventArgs e)
        {
            BankReportForm f = new ZalteZo.Report.BankReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowClassReportForm(object sender, EventArgs e)
        {
            ClassReportForm f = new ZalteZo.Report.ClassReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowPersonClassReportForm(object sender, EventArgs e)
        {
            PersonClassReportForm f = new ZalteZo.Report.PersonClassReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowLessonReportForm(object sender, EventArgs e)
        {
            LessonReportForm f = new ZalteZo.Report.LessonReportForm();
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// The fully qualified type name here has the same effect as the short names used by the
        /// neighbouring report handlers.
        /// </summary>
        private void ShowFormingReportForm(object sender, EventArgs e)
        {
            ZalteZo.Report.FormingReportForm f = new ZalteZo.Report.FormingReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowWeeklyScheduleReportForm(object sender, EventArgs e)
        {
            WeeklyScheduleReportForm f = new ZalteZo.Report.WeeklyScheduleReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowPayReportForm(object sender, EventArgs e)
        {
            PayReportForm f = new ZalteZo.Report.PayReportForm();
            f.MdiParent = this;
            f.Show();
        }
        private void ShowReceiveReportForm(object sender, EventArgs e)
        {
            ReceiveReportForm f = new ZalteZo.Report.ReceiveReportForm();
            f.MdiParent = this;
            f.Show();
        }
        /// <summary>
        /// The cost report is the last handler and follows the same unchecked child pattern as the
        /// reports above.
        /// </summary>
        private void ShowCostReportForm(object sender, EventArgs e)
        {
            CostReportForm f = new ZalteZo.Report.CostReportForm();
            f.MdiParent = this;
            f.Show();
        }
    }
}
