/*
 * Runs the main MDI window of an academy management application, where every other screen opens as
 * a tabbed child. On load it applies display settings, then runs database queries for the holiday
 * label, licence status and user permissions, and gathers startup flags on
 * DataAccess.MainConnection, between Utils.OpenConnection and the connection's Close. After that
 * it opens reminder, history and backup windows as the flags ask. Permissions hide menu items
 * through tags built from each item's position. ActivateExistingForm and the tab-strip handlers
 * share openingKey so that an open child can be found and reused. Closing the window runs the
 * automatic backups.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Controls;
using System.Data.OleDb;
using TimeZone = System.TimeZone;
using ZalteZo.Properties;
using System.Drawing;
using System.Diagnostics;
using ZalteZo.Tools;
using ValdaLor.Forms;
using AccountingData;
using Branding;
using Formatting;
using Launcher;

namespace ZalteZo
{
    public partial class MainForm : LocalForm
    {
        /// <summary>
        /// Assigned by SetBackground, which finds the MdiClient among Controls; OnFormLoad and the
        /// tab handlers swap its context menu, so SetBackground must run before they use it.
        /// </summary>
        private System.Windows.Forms.MdiClient mdiClient;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem backupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStrip mainToolbar;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripMenuItem dashboardMenuItem;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel userLabel;
        private System.Windows.Forms.ToolStripButton backupToolButton;
        private ValdaLor.MdiTabStrip.MdiTabStrip tabStrip;
        private System.Windows.Forms.ToolStripMenuItem studentsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coursesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem teachersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem examsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem financeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staffMenuItem;
        private System.Windows.Forms.ToolStripMenuItem libraryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messagesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gradesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transcriptsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timetableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem classesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noticesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ticketsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel licenseLabel;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripMenuItem updateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportMenuItem;
        /// <summary>
        /// Its first Items.Count - 4 top-level menus are the ones ApplyUserPermissions tags and
        /// filters.
        /// </summary>
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton reminderToolButton;
        private System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem passwordMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutMenuItem;
        private System.Windows.Forms.ToolStripButton studentsToolButton;
        private System.Windows.Forms.ToolStripButton newToolButton;
        private System.Windows.Forms.ToolStripButton searchToolButton;
        private System.Windows.Forms.ToolStripMenuItem templatesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem archiveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundMenuItem;
        private System.Windows.Forms.ToolStripButton licenseToolButton;
        private System.Windows.Forms.ToolStripMenuItem calculatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginHistoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem demoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notesMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel holidayLabel;
        private System.Windows.Forms.ToolStripStatusLabel dateLabel;
        private System.Windows.Forms.ToolStripStatusLabel versionLabel;
        private System.Windows.Forms.ToolStripMenuItem contactMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feedbackMenuItem;
        private System.Windows.Forms.ContextMenuStrip mdiContextMenu;
        private System.Windows.Forms.ToolStripMenuItem closeTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowListMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shortcutsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarToolButton;
        private System.Windows.Forms.ToolStripMenuItem timerMenuItem;
        private System.Windows.Forms.ToolStripButton refreshToolButton;
        private System.Windows.Forms.ToolStripMenuItem schoolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yearMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termMenuItem;
        private System.Windows.Forms.ToolStripMenuItem holidaysMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parentsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem healthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ContextMenuStrip tabContextMenu;
        private System.Windows.Forms.ToolStripMenuItem pinTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unpinTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabColorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabRefreshMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel trialLabel;
        private System.Windows.Forms.ToolStripMenuItem ledgerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invoiceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem budgetMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salaryMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel clockLabel;
        private ValdaLor.AnalogClock.Clock analogClock;
        private System.Windows.Forms.ToolStripMenuItem timetableToolButton;
        private System.Windows.Forms.ToolStripMenuItem eventsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surveyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personClassMenuItem;
        private System.Windows.Forms.ToolStripMenuItem payMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serviceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportFormsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem daftarMoeenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsGroupMenuItem;
        private System.Windows.Forms.ToolStripButton classesToolButton;
        /// <summary>
        /// Each mainToolbar and mdiContextMenu item must carry a non-null Tag, because
        /// ApplyUserPermissions calls Tag.ToString() on every one of them.
        /// </summary>
        private System.Windows.Forms.ToolStripButton activationToolButton;
        // کلید صفحه‌ای که باز می‌شود (ActivateExistingForm)
        private string openingKey;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: SetBackground fills mdiClient before it gets the context menu, and every
        /// query runs after OpenConnection and before MainConnection is closed. Windows that need
        /// no database are opened after the close.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.Text = "Academy Management - " + LauncherSettings.HeaderText;
            this.analogClock.UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

            SetToolbarImageSize();
            SetSoftwareFont();
            SetBackground();

            this.mdiClient.ContextMenuStrip = this.mdiContextMenu;

            ChangeDate();
            RefreshUserLabel();

            // In dated-backup mode the trial label shows, and accounts, backup, users,
            // previous-tab and demo entries are both hidden and disabled.
            if (DataAccess.UseDatedBackups)
            {
                this.trialLabel.Visible = true;
                this.accountsMenuItem.Visible = this.accountsMenuItem.Enabled = false;
                this.backupToolButton.Visible = this.backupToolButton.Enabled = false;
                this.usersMenuItem.Visible = this.usersMenuItem.Enabled = false;
                this.previousTabMenuItem.Visible = this.previousTabMenuItem.Enabled = false;
                this.demoMenuItem.Visible = this.demoMenuItem.Enabled = false;
            }

            Utils.OpenConnection();

            DisplayHoliday();
            CheckLicenseExpiry();
            ApplyUserPermissions();

            // All four flags are read while the connection is open; they are used only after the
            // connection is closed.
            bool doSendVersion = Internet.NeedSendVersion();
            bool hasReminder = Reminder.HasReminder();
            bool isNewVersion = DataAccess.CheckAppVersionOutdated();
            int needBackup = DataAccess.GetBackupStatus();

            // The update check runs only when launcher settings are initialized, and any failure
            // is swallowed. Otherwise the update menu entry is hidden.
            if (LauncherSettings.IsInitialized)
            {
                try
                {
                    Utils.CheckUpdates();
                }
                catch { }
            }
            else
            {
                this.updateMenuItem.Visible = false;
            }

            DataAccess.MainConnection.Close();

            ShowReminders(hasReminder);

            if (isNewVersion)
            {
                new ZalteZo.About.HistoryForm() { MdiParent = this }.Show();
            }

            // A positive status opens the backup check dialog modally, so loading waits for it. -1
            // builds the automatic backup path in the root instead. 0 or any other negative value
            // does nothing.
            if (needBackup > 0)
            {
                new ZalteZo.Backup.CheckBackupForm().ShowDialog();
            }
            else if (needBackup == -1)
            {
                DataAccess.BuildBackupPathInRoot(DataAccess.BackupKind.Automatic, "Backup");
            }

            if (doSendVersion)
            {
                Internet.SendVersion();
            }

            // Any exception from the hash check is swallowed, so loading finishes either way.
            try
            {
                SystemHash.CheckHash();
            }
            catch { }
        }

        /// <summary>
        /// Shows today's Persian weekday name, three spaces, then the long Persian date. It is
        /// public so the label can be refreshed when the day changes.
        /// </summary>
        public void ChangeDate()
        {
            this.dateLabel.Text = PersianDateHelper.PersianWeekdayName(DateTime.Today) + "   " + PersianDateHelper.FormatPersianDateLong(DateTime.Today);
        }

        public void SetSoftwareFont()
        {
            Font font;

            // The chained assignment gives the menu strip, the toolbar and the status bar the same
            // SoftwareFont object.
            this.mainToolbar.Font = font = this.menuStrip1.Font = Utils.DisplayData.SoftwareFont;
            this.statusBar.Font = font;
        }

        /// <summary>
        /// Icons are matched to toolbar items by index, so the toolbar must keep at most eight
        /// items, in the order both arrays list them.
        /// </summary>
        public void SetToolbarImageSize()
        {
            var iconsBig = new Image[] 
            {
                Resources.Person_48,
                Resources.Sans_48,
                Resources.Sans_48,
                Resources.Forming_48,
                Resources.ReportDown_48,
                Resources.Report_48,
                Resources.Database_48,
                Resources.Pay_48
            };

            var iconsSmall = new Image[] 
            {
                Resources.Person_16,
                Resources.Sans_16,
                Resources.Sans_16,
                Resources.Forming_16,
                Resources.Report_16,
                Resources.Report_16,
                Resources.Database_16,
                Resources.Pay_16
            };

            for (int i = 0; i < this.mainToolbar.Items.Count; i++)
            {
                // A setting of 1 gives 16-pixel icons beside the text. Any other value, such as 0
                // or 2, gives 48-pixel icons above the text.
                if (Utils.DisplayData.MainToolbarImageSize == 1)
                {
                    this.mainToolbar.Items[i].TextImageRelation = TextImageRelation.ImageBeforeText;
                    this.mainToolbar.Items[i].Image = iconsSmall[i];
                }
                else
                {
                    this.mainToolbar.Items[i].TextImageRelation = TextImageRelation.ImageAboveText;
                    this.mainToolbar.Items[i].Image = iconsBig[i];
                }
            }
        }

        /// <summary>
        /// Returns false when a child whose Name or Text equals the key is found and activated, so
        /// the caller should not create another. Returns true when none matches, after storing the
        /// key for the next window to open.
        /// </summary>
        internal bool ActivateExistingForm(string name)
        {
            foreach (Form form in this.MdiChildren)
            {
                if (name == form.Name || name == form.Text)
                {
                    form.Activate();
                    return false;
                }
            }

            // فرم‌ها به نام کلاس خود نامیده می‌شوند، نه به این کلید: پنجره‌ای که هم‌اکنون باز می‌شود کلید را نام خود می‌گیرد (OnFirstTabOpened)
            this.openingKey = name;
            // BeginInvoke clears the key once the current message is handled, so only a form shown
            // in the same handler picks it up. Example: ActivateExistingForm("Fees") returns true,
            // the caller shows a new form and OnFirstTabOpened names it "Fees". A second call then
            // finds it by Name and returns false.
            BeginInvoke(new Action(() => this.openingKey = null));
            return true;
        }

        public void RefreshUserLabel()
        {
            // Trim removes the joining space when either name is empty; with both empty the label
            // reads just "User: ".
            this.userLabel.Text = "User: " + (ValdaLor.Classes.User.CurrentUser.FirstName + " " + ValdaLor.Classes.User.CurrentUser.LastName).Trim();
        }

        /// <summary>
        /// Besides setting colours and the image, this stores the MdiClient in the mdiClient field,
        /// which later code relies on. Right-to-left is turned off only on that client area.
        /// </summary>
        public void SetBackground()
        {
            foreach (Control control in Controls)
            {
                if (control is MdiClient)
                {
                    this.mdiClient = (MdiClient)control;
                    ((MdiClient)control).RightToLeft = RightToLeft.No;
                    ((MdiClient)control).BackColor = Utils.DisplayData.BackgroundColor;
                }
            }

            try
            {
                // The index is cast straight to ImageLayout: 0 None, 1 Tile, 2 Center, 3 Stretch,
                // 4 Zoom.
                this.BackgroundImageLayout = (ImageLayout)Utils.DisplayData.BackgroundLayoutIndex;
                this.BackgroundImage = null;

                // A BackgroundIndex of 0 or less leaves no image. A positive one loads
                // Background.jpg from the executable folder, and any error while loading is
                // swallowed by the catch.
                if (Utils.DisplayData.BackgroundIndex > 0)
                {
                    this.BackgroundImage = Image.FromFile(System.IO.Path.Combine(LauncherSettings.ExecutableDirectory, "Background.jpg"));
                }
            }
            catch { }
        }

        /// <summary>
        /// Needs MainConnection open. The positional ? parameter gets today's date, and only the
        /// first enabled match is shown. With no match the label keeps whatever text it already
        /// had.
        /// </summary>
        public void DisplayHoliday()
        {
            string sql = "SELECT Title FROM Holiday WHERE ? = (HolidayDate) AND Enabled = true";
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("", DateTime.Today);
            OleDbDataReader DR = cmd.ExecuteReader();

            if (DR.HasRows)
            {
                DR.Read();
                this.holidayLabel.Text = DR["Title"].ToString();
            }

            DR.Close();
        }

        private void CheckLicenseExpiry()
        {
            // The expiry ticks minus the current ticks, truncated to whole days by TimeSpan.Days.
            // Example: expiry 10.6 days away gives 10. An expiry already passed gives a negative
            // count.
            long endspan = AppStartup.LicenseService.ExpiryDate.Ticks;
            TimeSpan span = new TimeSpan(endspan);
            int days = span.Subtract(new TimeSpan(DateTime.Now.Ticks)).Days;

            // Permanent licences return early, so the day count is computed but not used on that
            // path.
            if (AppStartup.LicenseService.IsPermanent)
            {
                this.licenseMenuItem.Visible = false;
                this.activationToolButton.Visible = false;
                this.licenseLabel.Visible = false;
                return;
            }

            // Any count below 32, negative ones included, replaces the label text. Otherwise the
            // label keeps its designer text.
            if (days < 32)
            { this.licenseLabel.Text = "System will be expired in " + days.ToString() + " days"; }
        }

        /// <summary>
        /// Needs MainConnection open. Tags are built from menu positions, so moving a drop-down
        /// item or a top-level menu changes which stored permission applies to it.
        /// </summary>
        private void ApplyUserPermissions()
        {
            // The last four top-level menus are neither tagged nor hidden by permissions.
            int len = this.menuStrip1.Items.Count - 4;

            #region Set Tags

            for (int i = 0; i < len; i++)
            {
                ToolStripMenuItem toolStripMenuItemMain = (ToolStripMenuItem)this.menuStrip1.Items[i];

                for (int j = 0; j < toolStripMenuItemMain.DropDownItems.Count; j++)
                {
                    ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)toolStripMenuItemMain.DropDownItems[j];

                    if (toolStripMenu.Text == "-")
                        continue;

                    // Tags are 1-based "menu,item" pairs. Example: the third drop-down entry of
                    // the second menu gets "2,3", which is matched against
                    // ReadPermission.tagMenuItem.
                    toolStripMenu.Tag = (i + 1).ToString() + "," + (j + 1).ToString();
                }
            }

            #endregion

            // User ID 1 keeps every item. All other users lose the about, report-settings and
            // accounts entries, plus every item listed with Value '0'.
            if (User.CurrentUser.ID != 1)
            {
                this.aboutMenuItem.Visible = this.aboutMenuItem.Enabled = false;
                this.reportSettingsMenuItem.Visible = this.reportSettingsMenuItem.Enabled = false;
                this.accountsMenuItem.Visible = this.accountsMenuItem.Enabled = false;
                string sql = "SELECT tagMenuItem FROM ReadPermission WHERE userID = " + User.CurrentUser.ID + " AND Value = '0'";
                OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
                OleDbDataReader DR = cmd.ExecuteReader();

                // Each denied tag is looked for in three places: the drop-down items under every
                // tagged menu, the toolbar buttons, and the MDI context menu. The first match in
                // each scan is hidden and disabled.
                while (DR.Read())
                {
                    for (int i = 0; i < len; i++)
                    {
                        ToolStripMenuItem toolStripMenuItemMain = (ToolStripMenuItem)this.menuStrip1.Items[i];

                        for (int j = 0; j < toolStripMenuItemMain.DropDownItems.Count; j++)
                        {
                            ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)toolStripMenuItemMain.DropDownItems[j];

                            // The break only leaves the current top-level menu. The outer loop
                            // still checks the remaining menus for the same tag.
                            if (toolStripMenu.Text != "-" && toolStripMenu.Tag.ToString() == DR[0].ToString())
                            {
                                toolStripMenu.Visible = false;
                                toolStripMenu.Enabled = false;
                                break;
                            }
                        }
                    }

                    for (int i = 0; i < this.mainToolbar.Items.Count; i++)
                    {
                        ToolStripButton toolStripButton = (ToolStripButton)this.mainToolbar.Items[i];

                        if (toolStripButton.Tag.ToString() == DR[0].ToString())
                        {
                            toolStripButton.Visible = false;
                            toolStripButton.Enabled = false;
                            break;
                        }
                    }

                    for (int i = 0; i < this.mdiContextMenu.Items.Count; i++)
                    {
                        ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)this.mdiContextMenu.Items[i];

                        if (toolStripMenu.Tag.ToString() == DR[0].ToString())
                        {
                            toolStripMenu.Visible = false;
                            toolStripMenu.Enabled = false;
                            break;
                        }
                    }
                }

                DR.Close();

                // A top-level menu is hidden once none of its non-"-" entries is still enabled.
                for (int i = 0; i < len; i++)
                {
                    ToolStripMenuItem toolStripMenuItemMain = (ToolStripMenuItem)this.menuStrip1.Items[i];
                    bool okay = false;

                    for (int j = 0; j < toolStripMenuItemMain.DropDownItems.Count; j++)
                    {
                        ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)toolStripMenuItemMain.DropDownItems[j];

                        if (toolStripMenu.Text != "-" && toolStripMenu.Enabled)
                        {
                            okay = true;
                        }
                    }

                    if (!okay)
                    {
                        toolStripMenuItemMain.Visible = false;
                    }
                }

                // Login history follows the audit entry: hidden whenever audit was disabled by a
                // permission.
                this.loginHistoryMenuItem.Visible = this.loginHistoryMenuItem.Enabled = this.auditMenuItem.Enabled;
            }
        }

        /// <summary>
        /// The flag comes from Reminder.HasReminder, read while the connection was open. The list
        /// opens as a non-modal MDI child.
        /// </summary>
        private void ShowReminders(bool hasReminder)
        {
            if (hasReminder)
            {
                new ReminderListForm(true) { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Auto-exit and dated-backup mode close the window without any backup. Otherwise a failed
        /// local backup and a failed web backup each ask the user, and answering No cancels the
        /// close.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (Utils.AutoExit)
                return;

            if (DataAccess.UseDatedBackups)
                return;

            if (!DataAccess.RunAutoBackup())
            {
                if (MessageBoxFa.Show("تمام برنامه‌های باز شده بسته نخواهند شد. آیا مطمئنید که می‌خواهید خارج شوید؟", "خروج", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
                {
                    e.Cancel = true;
                }
            }

            // The web backup runs even if the first prompt already cancelled the close, so the
            // user may be asked twice.
            if (!DataAccess.RunAutoWebBackup())
            {
                if (MessageBoxFa.Show("آیا مطمئن هستید که می‌خواهید از برنامه خارج شوید؟", "خروج", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// While any tab exists the client-area context menu is removed, so right-clicks go to the
        /// tab strip. A pending openingKey becomes the new form's Name, which lets
        /// ActivateExistingForm find it later.
        /// </summary>
        private void OnFirstTabOpened(object sender, ValdaLor.MdiTabStrip.MdiTabStripTabEventArgs e)
        {
            this.mdiClient.ContextMenuStrip = null;
            this.tabStrip.Visible = true;
            if (this.openingKey != null)
                e.MdiTab.Form.Name = this.openingKey;
            this.openingKey = null;
        }

        /// <summary>
        /// Restores the context menu and hides the strip only when the tab count is zero; otherwise
        /// the strip stays visible.
        /// </summary>
        private void OnLastTabClosed(object sender, ValdaLor.MdiTabStrip.MdiTabStripTabEventArgs e)
        {
            if (this.tabStrip.Tabs.Count == 0)
            {
                this.mdiClient.ContextMenuStrip = this.mdiContextMenu;
                this.tabStrip.Visible = false;
            }
            else
            {
                this.tabStrip.Visible = true;
            }
        }

        /// <summary>
        /// Opens the help address through the shell. Any failure to start it is swallowed.
        /// </summary>
        private void OpenOnlineHelp(object sender, EventArgs e)
        {
            try
            {
                string path = "https://help.example/";
                Process.Start(path);
            }
            catch { }
        }
    }
}
