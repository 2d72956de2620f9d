using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;
using ZalteZo.Properties;

namespace ZalteZo
{
    public partial class MainForm : LocalForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.tabStrip = new ValdaLor.MdiTabStrip.MdiTabStrip();
            this.tabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pinTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.dateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.versionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.trialLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.userLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.licenseLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.holidayLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.clockLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainToolbar = new System.Windows.Forms.ToolStrip();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            this.classesToolButton = new System.Windows.Forms.ToolStripButton();
            this.refreshToolButton = new System.Windows.Forms.ToolStripButton();
            this.newToolButton = new System.Windows.Forms.ToolStripButton();
            this.searchToolButton = new System.Windows.Forms.ToolStripButton();
            this.reminderToolButton = new System.Windows.Forms.ToolStripButton();
            this.backupToolButton = new System.Windows.Forms.ToolStripButton();
            this.activationToolButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unpinTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personClassMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.studentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.payMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coursesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.examsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoiceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.demoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feedbackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportFormsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.financeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staffMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.libraryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.budgetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.daftarMoeenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noticesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ticketsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ledgerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surveyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.templatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortcutsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timetableToolButton = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarToolButton = new System.Windows.Forms.ToolStripMenuItem();
            this.tabRefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transcriptsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timetableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.backupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.healthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mdiContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.closeTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.holidaysMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogClock = new ValdaLor.AnalogClock.Clock();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.tabContextMenu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.mainToolbar.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.mdiContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // trayIcon
            // 
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.trayIcon.Text = "ZalteZo";
            this.trayIcon.Visible = true;
            // 
            // tabStrip
            // 
            this.tabStrip.ActiveTabFont = new System.Drawing.Font("Tahoma", 8F);
            this.tabStrip.AllowDrop = true;
            this.tabStrip.ContextMenuStrip = this.tabContextMenu;
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip.InactiveTabFont = new System.Drawing.Font("Tahoma", 8F);
            this.tabStrip.Location = new System.Drawing.Point(0, 93);
            this.tabStrip.MdiNewTabImage = null;
            this.tabStrip.MdiWindowState = ValdaLor.MdiTabStrip.MdiChildWindowState.Maximized;
            this.tabStrip.MinimumSize = new System.Drawing.Size(50, 33);
            this.tabStrip.MouseOverTabFont = new System.Drawing.Font("Tahoma", 8F);
            this.tabStrip.Name = "mdiTabStrip1";
            this.tabStrip.NewTabToolTipText = "نافدة جديدة";
            this.tabStrip.Padding = new System.Windows.Forms.Padding(5, 3, 20, 5);
            this.tabStrip.Size = new System.Drawing.Size(984, 35);
            this.tabStrip.TabIndex = 9;
            this.tabStrip.Text = "mdiTabStrip1";
            this.tabStrip.Visible = false;
            this.tabStrip.MdiTabAdded += new ValdaLor.MdiTabStrip.MdiTabStrip.MdiTabAddedEventHandler(this.OnFirstTabOpened);
            this.tabStrip.MdiTabRemoved += new ValdaLor.MdiTabStrip.MdiTabStrip.MdiTabRemovedEventHandler(this.OnLastTabClosed);
            // 
            // tabContextMenu
            // 
            this.tabContextMenu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pinTabMenuItem});
            this.tabContextMenu.Name = "contextMenuStrip1";
            this.tabContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tabContextMenu.Size = new System.Drawing.Size(175, 26);
            // 
            // pinTabMenuItem
            // 
            this.pinTabMenuItem.Image = global::ZalteZo.Properties.Resources.Cancel_16;
            this.pinTabMenuItem.Name = "closeTabToolStripMenuItem";
            this.pinTabMenuItem.Size = new System.Drawing.Size(174, 22);
            this.pinTabMenuItem.Tag = "FormClosing";
            this.pinTabMenuItem.Text = "اغلاق النافذة";
            this.pinTabMenuItem.Click += new System.EventHandler(this.CloseAllChildForms);
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateLabel,
            this.versionLabel,
            this.trialLabel,
            this.userLabel,
            this.licenseLabel,
            this.holidayLabel,
            this.clockLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 589);
            this.statusBar.Name = "statusStrip1";
            this.statusBar.Size = new System.Drawing.Size(984, 22);
            this.statusBar.TabIndex = 5;
            this.statusBar.Text = "statusStrip1";
            // 
            // dateLabel
            // 
            this.dateLabel.Name = "lblStudName";
            this.dateLabel.Size = new System.Drawing.Size(38, 17);
            this.dateLabel.Text = "Status:";
            // 
            // versionLabel
            // 
            this.versionLabel.Name = "toolStripStatusLabel1";
            this.versionLabel.Size = new System.Drawing.Size(12, 17);
            this.versionLabel.Text = " ";
            // 
            // trialLabel
            // 
            this.trialLabel.Name = "toolStripStatusLabel2";
            this.trialLabel.Size = new System.Drawing.Size(83, 17);
            this.trialLabel.Text = "Sync Status:";
            this.trialLabel.Visible = false;
            // 
            // userLabel
            // 
            this.userLabel.Name = "lblSyncStatus";
            this.userLabel.Size = new System.Drawing.Size(37, 17);
            this.userLabel.Text = "5000";
            // 
            // licenseLabel
            // 
            this.licenseLabel.ForeColor = System.Drawing.Color.Red;
            this.licenseLabel.Name = "statusServer";
            this.licenseLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // holidayLabel
            // 
            this.holidayLabel.Name = "lbl_Date";
            this.holidayLabel.Size = new System.Drawing.Size(866, 17);
            this.holidayLabel.Spring = true;
            this.holidayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clockLabel
            // 
            this.clockLabel.Image = global::ZalteZo.Properties.Resources.up_1_16;
            this.clockLabel.Name = "lblShowMinMax";
            this.clockLabel.Size = new System.Drawing.Size(16, 17);
            this.clockLabel.Click += new System.EventHandler(this.ToggleClock);
            // 
            // mainToolbar
            // 
            this.mainToolbar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainToolbar.ImageScalingSize = new System.Drawing.Size(96, 48);
            this.mainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolButton,
            this.classesToolButton,
            this.refreshToolButton,
            this.newToolButton,
            this.searchToolButton,
            this.reminderToolButton,
            this.backupToolButton,
            this.activationToolButton});
            this.mainToolbar.Location = new System.Drawing.Point(0, 24);
            this.mainToolbar.Name = "toolStrip1";
            this.mainToolbar.Size = new System.Drawing.Size(984, 69);
            this.mainToolbar.TabIndex = 3;
            this.mainToolbar.Text = "toolStrip1";
            // 
            // printToolButton
            // 
            this.printToolButton.Image = global::ZalteZo.Properties.Resources.Person_48;
            this.printToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.printToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolButton.Name = "mainFormBtnStudReg";
            this.printToolButton.Size = new System.Drawing.Size(52, 66);
            this.printToolButton.Tag = "FormOpen";
            this.printToolButton.Text = "الطلاب";
            this.printToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.printToolButton.Click += new System.EventHandler(this.ShowPersonList);
            // 
            // classesToolButton
            // 
            this.classesToolButton.Image = global::ZalteZo.Properties.Resources.Sans_48;
            this.classesToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.classesToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.classesToolButton.Name = "mainFormBtnStudRegFees";
            this.classesToolButton.Size = new System.Drawing.Size(57, 66);
            this.classesToolButton.Tag = "FormStudRegFeesOpen";
            this.classesToolButton.Text = "الاقساط";
            this.classesToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.classesToolButton.Click += new System.EventHandler(this.ShowClassListForm);
            // 
            // refreshToolButton
            // 
            this.refreshToolButton.Image = global::ZalteZo.Properties.Resources.Sans_48;
            this.refreshToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.refreshToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolButton.Name = "mainFormBtnStatusRegMonth";
            this.refreshToolButton.Size = new System.Drawing.Size(94, 66);
            this.refreshToolButton.Tag = "FormStudRegMonthOpen";
            this.refreshToolButton.Text = "ملخص شهري";
            this.refreshToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.refreshToolButton.Click += new System.EventHandler(this.ShowPersonClassListForm);
            // 
            // newToolButton
            // 
            this.newToolButton.Image = global::ZalteZo.Properties.Resources.Forming_48;
            this.newToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolButton.Name = "mainFormBtnUploadData";
            this.newToolButton.Size = new System.Drawing.Size(97, 66);
            this.newToolButton.Tag = "ExportDatabase";
            this.newToolButton.Text = "رفع البينات";
            this.newToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.newToolButton.ToolTipText = "رفع البيانات على السيرفر";
            this.newToolButton.Click += new System.EventHandler(this.ShowFormingListForm);
            // 
            // searchToolButton
            // 
            this.searchToolButton.Image = global::ZalteZo.Properties.Resources.ReportDown_48;
            this.searchToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolButton.Name = "mainFormBtnUpdateData";
            this.searchToolButton.Size = new System.Drawing.Size(97, 66);
            this.searchToolButton.Tag = "UpdateDatabase";
            this.searchToolButton.Text = "تحديث البيانات";
            this.searchToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.searchToolButton.Click += new System.EventHandler(this.ShowReceiveReportForm);
            // 
            // reminderToolButton
            // 
            this.reminderToolButton.Image = global::ZalteZo.Properties.Resources.Report_48;
            this.reminderToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.reminderToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reminderToolButton.Name = "mainFormBtnBackupRestor";
            this.reminderToolButton.Size = new System.Drawing.Size(95, 66);
            this.reminderToolButton.Tag = "BackupDatabase";
            this.reminderToolButton.Text = "نسخ واستعادة";
            this.reminderToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.reminderToolButton.Click += new System.EventHandler(this.FinanceReportClick);
            // 
            // backupToolButton
            // 
            this.backupToolButton.Image = global::ZalteZo.Properties.Resources.Database_48;
            this.backupToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.backupToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backupToolButton.Name = "btnExit";
            this.backupToolButton.Size = new System.Drawing.Size(76, 66);
            this.backupToolButton.Tag = "ExitApplication";
            this.backupToolButton.Text = "خروج";
            this.backupToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.backupToolButton.Click += new System.EventHandler(this.ShowBackupForm);
            // 
            // activationToolButton
            // 
            this.activationToolButton.Image = global::ZalteZo.Properties.Resources.Pay_48;
            this.activationToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.activationToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.activationToolButton.Name = "activationToolButton";
            this.activationToolButton.Size = new System.Drawing.Size(86, 66);
            this.activationToolButton.Tag = "ActivateLicense";
            this.activationToolButton.Text = "تفعيل";
            this.activationToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.activationToolButton.Click += new System.EventHandler(this.ShowLicenseActivationForm);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataMenuItem,
            this.previewMenuItem,
            this.studentsMenuItem,
            this.calculatorMenuItem,
            this.reportFormsMenuItem,
            this.staffMenuItem,
            this.classesMenuItem,
            this.exitMenuItem,
            this.transcriptsMenuItem,
            this.aboutMenuItem2,
            this.parentsMenuItem,
            this.healthMenuItem,
            this.aboutMenuItem,
            this.loginHistoryMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dataMenuItem
            // 
            this.dataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenuItem,
            this.archiveMenuItem,
            this.unpinTabMenuItem,
            this.exportMenuItem,
            this.printMenuItem,
            this.dashboardMenuItem,
            this.onlineHelpMenuItem,
            this.themeMenuItem,
            this.copyTabMenuItem,
            this.accountsMenuItem,
            this.termMenuItem,
            this.moveTabMenuItem,
            this.toolsMenuItem});
            this.dataMenuItem.Name = "mainFormStudRegMTitle";
            this.dataMenuItem.Size = new System.Drawing.Size(50, 20);
            this.dataMenuItem.Text = "بيانات";
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Image = global::ZalteZo.Properties.Resources.Person_16;
            this.viewMenuItem.Name = "mainFormStudRegMIcon";
            this.viewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.viewMenuItem.Size = new System.Drawing.Size(165, 22);
            this.viewMenuItem.Text = "الطلاب-تسجيل";
            this.viewMenuItem.Click += new System.EventHandler(this.ShowPersonList);
            // 
            // archiveMenuItem
            // 
            this.archiveMenuItem.Image = global::ZalteZo.Properties.Resources.Coach_16;
            this.archiveMenuItem.Name = "mainFormTeacReg";
            this.archiveMenuItem.Size = new System.Drawing.Size(165, 22);
            this.archiveMenuItem.Text = "المدرسين-تسجيل";
            this.archiveMenuItem.Click += new System.EventHandler(this.ShowCoachListForm);
            // 
            // unpinTabMenuItem
            // 
            this.unpinTabMenuItem.Name = "unpinTabMenuItem";
            this.unpinTabMenuItem.Size = new System.Drawing.Size(165, 22);
            this.unpinTabMenuItem.Text = "المجموعات";
            this.unpinTabMenuItem.Click += new System.EventHandler(this.ShowPersonGroupListForm);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Image = global::ZalteZo.Properties.Resources.Lesson_16;
            this.exportMenuItem.Name = "mainFormDayReg";
            this.exportMenuItem.Size = new System.Drawing.Size(165, 22);
            this.exportMenuItem.Text = "تسجيل الايام الدراسية";
            this.exportMenuItem.Click += new System.EventHandler(this.ShowLessonListForm);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Image = global::ZalteZo.Properties.Resources.Sans_16;
            this.printMenuItem.Name = "mainFormTeacRegFees";
            this.printMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.printMenuItem.Size = new System.Drawing.Size(165, 22);
            this.printMenuItem.Text = "مصاريف مدرس";
            this.printMenuItem.Click += new System.EventHandler(this.ShowClassListForm);
            // 
            // dashboardMenuItem
            // 
            this.dashboardMenuItem.Image = global::ZalteZo.Properties.Resources.Bank_16;
            this.dashboardMenuItem.Name = "mainFormStudRegFees";
            this.dashboardMenuItem.Size = new System.Drawing.Size(165, 22);
            this.dashboardMenuItem.Text = "مصاريف طالب";
            this.dashboardMenuItem.Click += new System.EventHandler(this.ShowBankListForm);
            // 
            // onlineHelpMenuItem
            // 
            this.onlineHelpMenuItem.Image = global::ZalteZo.Properties.Resources.Cost_16;
            this.onlineHelpMenuItem.Name = "mainFormBankReg";
            this.onlineHelpMenuItem.Size = new System.Drawing.Size(165, 22);
            this.onlineHelpMenuItem.Text = "قيد";
            this.onlineHelpMenuItem.Click += new System.EventHandler(this.ShowCostTypeListForm);
            // 
            // themeMenuItem
            // 
            this.themeMenuItem.Image = global::ZalteZo.Properties.Resources.Services_16;
            this.themeMenuItem.Name = "mainFormBankPOS";
            this.themeMenuItem.Size = new System.Drawing.Size(165, 22);
            this.themeMenuItem.Text = "الدفع عن طريق نقاط البيع";
            this.themeMenuItem.Click += new System.EventHandler(this.ShowServiceTypeListForm);
            // 
            // copyTabMenuItem
            // 
            this.copyTabMenuItem.Image = global::ZalteZo.Properties.Resources.Pos_16;
            this.copyTabMenuItem.Name = "copyTabMenuItem";
            this.copyTabMenuItem.Size = new System.Drawing.Size(165, 22);
            this.copyTabMenuItem.Text = "نقاط البيع";
            this.copyTabMenuItem.Click += new System.EventHandler(this.ShowPosListForm);
            // 
            // accountsMenuItem
            // 
            this.accountsMenuItem.Image = global::ZalteZo.Properties.Resources.PersonBlue_16;
            this.accountsMenuItem.Name = "accountsMenuItem";
            this.accountsMenuItem.Size = new System.Drawing.Size(165, 22);
            this.accountsMenuItem.Text = "المستخدمين";
            this.accountsMenuItem.Click += new System.EventHandler(this.ShowUserListForm);
            // 
            // termMenuItem
            // 
            this.termMenuItem.Name = "termMenuItem";
            this.termMenuItem.Size = new System.Drawing.Size(165, 22);
            this.termMenuItem.Text = "تغيير كلمة المرور";
            this.termMenuItem.Click += new System.EventHandler(this.ShowUserPasswordForm);
            // 
            // moveTabMenuItem
            // 
            this.moveTabMenuItem.Name = "moveTabMenuItem";
            this.moveTabMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F3;
            this.moveTabMenuItem.Size = new System.Drawing.Size(165, 22);
            this.moveTabMenuItem.Text = "اعادة تشغيل البرنامج";
            this.moveTabMenuItem.Click += new System.EventHandler(this.RestartApplication);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.Image = global::ZalteZo.Properties.Resources.Exit_16;
            this.toolsMenuItem.Name = "mainFormExit";
            this.toolsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
            this.toolsMenuItem.Size = new System.Drawing.Size(165, 22);
            this.toolsMenuItem.Text = "خروج من البرنامج";
            this.toolsMenuItem.Click += new System.EventHandler(this.CloseMainForm);
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.personClassMenuItem,
            this.syncMenuItem,
            this.yearMenuItem});
            this.previewMenuItem.Name = "التسجيلToolStripMenuItem";
            this.previewMenuItem.Size = new System.Drawing.Size(86, 20);
            this.previewMenuItem.Text = "تهيئة النظام";
            // 
            // personClassMenuItem
            // 
            this.personClassMenuItem.Image = global::ZalteZo.Properties.Resources.Sans_16;
            this.personClassMenuItem.Name = "mainFormAcademyConfig";
            this.personClassMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.personClassMenuItem.Size = new System.Drawing.Size(196, 22);
            this.personClassMenuItem.Text = "بيانات الاكاديمينة";
            this.personClassMenuItem.Click += new System.EventHandler(this.ShowPersonClassListForm);
            // 
            // syncMenuItem
            // 
            this.syncMenuItem.Image = global::ZalteZo.Properties.Resources.Forming_16;
            this.syncMenuItem.Name = "mainFormAcademyName";
            this.syncMenuItem.Size = new System.Drawing.Size(196, 22);
            this.syncMenuItem.Text = "تعريف المادة";
            this.syncMenuItem.Click += new System.EventHandler(this.ShowFormingListForm);
            // 
            // yearMenuItem
            // 
            this.yearMenuItem.Image = global::ZalteZo.Properties.Resources.Sans_16;
            this.yearMenuItem.Name = "mainFormStudService";
            this.yearMenuItem.Size = new System.Drawing.Size(196, 22);
            this.yearMenuItem.Text = "تعريف اشتراك طالب";
            this.yearMenuItem.Click += new System.EventHandler(this.ShowPersonClassDetailListForm);
            // 
            // studentsMenuItem
            // 
            this.studentsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.payMenuItem,
            this.coursesMenuItem,
            this.examsMenuItem,
            this.serviceMenuItem,
            this.mailMenuItem,
            this.invoiceMenuItem,
            this.receiptMenuItem});
            this.studentsMenuItem.Name = "mainFormTransfer";
            this.studentsMenuItem.Size = new System.Drawing.Size(66, 20);
            this.studentsMenuItem.Text = "نقل+سحب";
            // 
            // payMenuItem
            // 
            this.payMenuItem.Image = global::ZalteZo.Properties.Resources.Up_16;
            this.payMenuItem.Name = "mainFormTransferDown";
            this.payMenuItem.Size = new System.Drawing.Size(142, 22);
            this.payMenuItem.Text = "نقل الي السيرفر";
            this.payMenuItem.Click += new System.EventHandler(this.ShowPayListForm);
            // 
            // coursesMenuItem
            // 
            this.coursesMenuItem.Image = global::ZalteZo.Properties.Resources.Down_16;
            this.coursesMenuItem.Name = "mainFormTransferUp";
            this.coursesMenuItem.Size = new System.Drawing.Size(142, 22);
            this.coursesMenuItem.Text = "تحميل من السيرفر";
            this.coursesMenuItem.Click += new System.EventHandler(this.ShowReceiveListForm);
            // 
            // examsMenuItem
            // 
            this.examsMenuItem.Image = global::ZalteZo.Properties.Resources.Cost_16;
            this.examsMenuItem.Name = "mainFormTransferCost";
            this.examsMenuItem.Size = new System.Drawing.Size(142, 22);
            this.examsMenuItem.Text = "قيود";
            this.examsMenuItem.Click += new System.EventHandler(this.ShowCostListForm);
            // 
            // serviceMenuItem
            // 
            this.serviceMenuItem.Image = global::ZalteZo.Properties.Resources.Services_16;
            this.serviceMenuItem.Name = "mainFormTransferServices";
            this.serviceMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.serviceMenuItem.Size = new System.Drawing.Size(142, 22);
            this.serviceMenuItem.Text = "خدمات مرفوعة";
            this.serviceMenuItem.Click += new System.EventHandler(this.ShowServiceListForm);
            // 
            // mailMenuItem
            // 
            this.mailMenuItem.Image = global::ZalteZo.Properties.Resources.Refresh_16;
            this.mailMenuItem.Name = "mainFormTransferRefresh";
            this.mailMenuItem.Size = new System.Drawing.Size(142, 22);
            this.mailMenuItem.Text = "تحديث البيانات";
            this.mailMenuItem.Click += new System.EventHandler(this.ShowTransferListForm);
            // 
            // invoiceMenuItem
            // 
            this.invoiceMenuItem.Image = global::ZalteZo.Properties.Resources.PersonRed_16;
            this.invoiceMenuItem.Name = "mainFormTransferStudAcc";
            this.invoiceMenuItem.Size = new System.Drawing.Size(142, 22);
            this.invoiceMenuItem.Text = "حسابات طلاب";
            this.invoiceMenuItem.Click += new System.EventHandler(this.ShowDebtorListForm);
            // 
            // receiptMenuItem
            // 
            this.receiptMenuItem.Image = global::ZalteZo.Properties.Resources.PersonGreen_16;
            this.receiptMenuItem.Name = "mainFormTransferTeacAcc";
            this.receiptMenuItem.Size = new System.Drawing.Size(142, 22);
            this.receiptMenuItem.Text = "حسابات مدرس";
            this.receiptMenuItem.Click += new System.EventHandler(this.ShowCreditorListForm);
            // 
            // calculatorMenuItem
            // 
            this.calculatorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.auditMenuItem,
            this.demoMenuItem,
            this.feedbackMenuItem});
            this.calculatorMenuItem.Name = "mainFormWindows";
            this.calculatorMenuItem.Size = new System.Drawing.Size(59, 20);
            this.calculatorMenuItem.Text = "نوافذ";
            // 
            // auditMenuItem
            // 
            this.auditMenuItem.Image = global::ZalteZo.Properties.Resources.Settings_16;
            this.auditMenuItem.Name = "mainFormWindowsCascade";
            this.auditMenuItem.Size = new System.Drawing.Size(199, 22);
            this.auditMenuItem.Text = "عرض متسلسل";
            this.auditMenuItem.Click += new System.EventHandler(this.ShowMainSettingsForm);
            // 
            // demoMenuItem
            // 
            this.demoMenuItem.Name = "mainFormWindowsTileHorizontal";
            this.demoMenuItem.Size = new System.Drawing.Size(199, 22);
            this.demoMenuItem.Text = "عرض افقي";
            this.demoMenuItem.Click += new System.EventHandler(this.ShowSecondMainSettingsForm);
            // 
            // feedbackMenuItem
            // 
            this.feedbackMenuItem.Name = "mainFormWindowsTileVertical";
            this.feedbackMenuItem.Size = new System.Drawing.Size(199, 22);
            this.feedbackMenuItem.Text = "عرض رأسي";
            this.feedbackMenuItem.Visible = false;
            this.feedbackMenuItem.Click += new System.EventHandler(this.ShowHolidayListForm);
            // 
            // reportFormsMenuItem
            // 
            this.reportFormsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportsMenuItem,
            this.financeMenuItem,
            this.smsMenuItem,
            this.emailMenuItem,
            this.importDataMenuItem,
            this.newsMenuItem});
            this.reportFormsMenuItem.Name = "reportFormsMenuItem";
            this.reportFormsMenuItem.Size = new System.Drawing.Size(84, 20);
            this.reportFormsMenuItem.Text = "كشوفات";
            // 
            // reportsMenuItem
            // 
            this.reportsMenuItem.Image = global::ZalteZo.Properties.Resources.Report_16;
            this.reportsMenuItem.Name = "mainFormStudSearchRegFees";
            this.reportsMenuItem.Size = new System.Drawing.Size(197, 22);
            this.reportsMenuItem.Text = "كشف حساب شهري";
            this.reportsMenuItem.Click += new System.EventHandler(this.ShowPersonReportForm);
            // 
            // financeMenuItem
            // 
            this.financeMenuItem.Name = "mainFormTeacSearchRegFees";
            this.financeMenuItem.Size = new System.Drawing.Size(197, 22);
            this.financeMenuItem.Text = "كشف حساب مدرس";
            this.financeMenuItem.Click += new System.EventHandler(this.ShowBankReportForm);
            // 
            // smsMenuItem
            // 
            this.smsMenuItem.Name = "mainFormIncomeStoreSearch";
            this.smsMenuItem.Size = new System.Drawing.Size(197, 22);
            this.smsMenuItem.Text = "بحث قيود";
            this.smsMenuItem.Click += new System.EventHandler(this.ShowClassReportForm);
            // 
            // emailMenuItem
            // 
            this.emailMenuItem.Name = "emailMenuItem";
            this.emailMenuItem.Size = new System.Drawing.Size(197, 22);
            this.emailMenuItem.Text = "كشف الدروس";
            this.emailMenuItem.Click += new System.EventHandler(this.ShowLessonReportForm);
            // 
            // importDataMenuItem
            // 
            this.importDataMenuItem.Name = "importDataMenuItem";
            this.importDataMenuItem.Size = new System.Drawing.Size(197, 22);
            this.importDataMenuItem.Text = "كشف المواد";
            this.importDataMenuItem.Click += new System.EventHandler(this.ShowFormingReportForm);
            // 
            // newsMenuItem
            // 
            this.newsMenuItem.Name = "newsMenuItem";
            this.newsMenuItem.Size = new System.Drawing.Size(197, 22);
            this.newsMenuItem.Text = "الجدول الاسبوعي";
            this.newsMenuItem.Click += new System.EventHandler(this.ShowWeeklyScheduleReportForm);
            // 
            // staffMenuItem
            // 
            this.staffMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.messagesMenuItem,
            this.libraryMenuItem,
            this.calendarMenuItem,
            this.backgroundMenuItem,
            this.gradesMenuItem,
            this.passwordMenuItem,
            this.tabColorMenuItem,
            this.logoutMenuItem,
            this.budgetMenuItem,
            this.salaryMenuItem,
            this.daftarMoeenMenuItem,
            this.tabHelpMenuItem,
            this.languageMenuItem});
            this.staffMenuItem.Name = "mainFormReport";
            this.staffMenuItem.Size = new System.Drawing.Size(95, 20);
            this.staffMenuItem.Text = "تقارير";
            // 
            // messagesMenuItem
            // 
            this.messagesMenuItem.Image = global::ZalteZo.Properties.Resources.Report_16;
            this.messagesMenuItem.Name = "mainFormReportStudList";
            this.messagesMenuItem.Size = new System.Drawing.Size(219, 22);
            this.messagesMenuItem.Text = "كشف طلاب";
            this.messagesMenuItem.Click += new System.EventHandler(this.ShowPayReportForm);
            // 
            // libraryMenuItem
            // 
            this.libraryMenuItem.Name = "mainFormReportStudregFees";
            this.libraryMenuItem.Size = new System.Drawing.Size(219, 22);
            this.libraryMenuItem.Text = "كشف قيود طالب";
            this.libraryMenuItem.Click += new System.EventHandler(this.ShowReceiveReportForm);
            // 
            // calendarMenuItem
            // 
            this.calendarMenuItem.Name = "mainFormReportStudSum";
            this.calendarMenuItem.Size = new System.Drawing.Size(219, 22);
            this.calendarMenuItem.Text = "كشف حساب طالب";
            this.calendarMenuItem.Click += new System.EventHandler(this.ShowCostReportForm);
            // 
            // backgroundMenuItem
            // 
            this.backgroundMenuItem.Name = "mainFormReportTeacList";
            this.backgroundMenuItem.Size = new System.Drawing.Size(219, 22);
            this.backgroundMenuItem.Text = "كشف مدرسين";
            this.backgroundMenuItem.Click += new System.EventHandler(this.ServiceReportClick);
            // 
            // gradesMenuItem
            // 
            this.gradesMenuItem.Name = "mainFormReportTeacregFees";
            this.gradesMenuItem.Size = new System.Drawing.Size(219, 22);
            this.gradesMenuItem.Text = "كشف قيود مدرس";
            this.gradesMenuItem.Click += new System.EventHandler(this.TransferReportClick);
            // 
            // passwordMenuItem
            // 
            this.passwordMenuItem.Name = "mainFormDataTransfer";
            this.passwordMenuItem.Size = new System.Drawing.Size(219, 22);
            this.passwordMenuItem.Text = "متابعة شهري";
            this.passwordMenuItem.Click += new System.EventHandler(this.BriefReportClick);
            // 
            // tabColorMenuItem
            // 
            this.tabColorMenuItem.Name = "mainFormReportTeacSum";
            this.tabColorMenuItem.Size = new System.Drawing.Size(219, 22);
            this.tabColorMenuItem.Text = "تحديث البيانات";
            this.tabColorMenuItem.Click += new System.EventHandler(this.ProfitReportClick);
            // 
            // logoutMenuItem
            // 
            this.logoutMenuItem.Name = "mainFormReportLog";
            this.logoutMenuItem.Size = new System.Drawing.Size(219, 22);
            this.logoutMenuItem.Text = "سجل العمليات";
            this.logoutMenuItem.Click += new System.EventHandler(this.DebtorCreditorReportClick);
            // 
            // budgetMenuItem
            // 
            this.budgetMenuItem.Name = "reportToolStripMenuItem";
            this.budgetMenuItem.Size = new System.Drawing.Size(219, 22);
            this.budgetMenuItem.Text = "تقرير";
            this.budgetMenuItem.Click += new System.EventHandler(this.DebtorReportClick);
            // 
            // salaryMenuItem
            // 
            this.salaryMenuItem.Name = "toolStripMenuItem3";
            this.salaryMenuItem.Size = new System.Drawing.Size(219, 22);
            this.salaryMenuItem.Text = "معاينة تقرير قيود طالب";
            this.salaryMenuItem.Click += new System.EventHandler(this.CreditorReportClick);
            // 
            // daftarMoeenMenuItem
            // 
            this.daftarMoeenMenuItem.Name = "mainFormMyStudData";
            this.daftarMoeenMenuItem.Size = new System.Drawing.Size(219, 22);
            this.daftarMoeenMenuItem.Text = "كشف طالب";
            this.daftarMoeenMenuItem.Click += new System.EventHandler(this.DaftarMoeenReportClick);
            // 
            // tabHelpMenuItem
            // 
            this.tabHelpMenuItem.Name = "mainFormMyStudRegFees";
            this.tabHelpMenuItem.Size = new System.Drawing.Size(219, 22);
            this.tabHelpMenuItem.Text = "كشف قيود طالب";
            this.tabHelpMenuItem.Click += new System.EventHandler(this.MoeenHesabReportClick);
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "mainFormMyStudRegMonth";
            this.languageMenuItem.Size = new System.Drawing.Size(219, 22);
            this.languageMenuItem.Text = "كشف حساب طالب شهري";
            this.languageMenuItem.Click += new System.EventHandler(this.FinanceReportClick);
            // 
            // classesMenuItem
            // 
            this.classesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noticesMenuItem,
            this.ticketsMenuItem,
            this.smsGroupMenuItem,
            this.contactMenuItem,
            this.ledgerMenuItem,
            this.eventsMenuItem,
            this.surveyMenuItem,
            this.timerMenuItem});
            this.classesMenuItem.Name = "mainFormTools";
            this.classesMenuItem.Size = new System.Drawing.Size(55, 20);
            this.classesMenuItem.Text = "ادوات";
            // 
            // noticesMenuItem
            // 
            this.noticesMenuItem.Image = global::ZalteZo.Properties.Resources.Phone_16;
            this.noticesMenuItem.Name = "mainFormToolsPdf";
            this.noticesMenuItem.Size = new System.Drawing.Size(201, 22);
            this.noticesMenuItem.Text = "ملفات بي دي إف";
            this.noticesMenuItem.Click += new System.EventHandler(this.ShowTellListForm);
            // 
            // ticketsMenuItem
            // 
            this.ticketsMenuItem.Image = global::ZalteZo.Properties.Resources.Reminder_16;
            this.ticketsMenuItem.Name = "mainFormToolsConvertImages";
            this.ticketsMenuItem.Size = new System.Drawing.Size(201, 22);
            this.ticketsMenuItem.Text = "تحويل الصور";
            this.ticketsMenuItem.Click += new System.EventHandler(this.ShowReminderListForm);
            // 
            // smsGroupMenuItem
            // 
            this.smsGroupMenuItem.Image = global::ZalteZo.Properties.Resources.SMS_16;
            this.smsGroupMenuItem.Name = "mainFormToolsPhones";
            this.smsGroupMenuItem.Size = new System.Drawing.Size(201, 22);
            this.smsGroupMenuItem.Text = "الهواتف";
            this.smsGroupMenuItem.Click += new System.EventHandler(this.ShowSmsGroupSendForm);
            // 
            // contactMenuItem
            // 
            this.contactMenuItem.Image = global::ZalteZo.Properties.Resources.Calculator_16;
            this.contactMenuItem.Name = "mainFormToolsSMSService";
            this.contactMenuItem.Size = new System.Drawing.Size(201, 22);
            this.contactMenuItem.Text = "خدمات الرسائل من المكتبة";
            this.contactMenuItem.Click += new System.EventHandler(this.OpenSupportLink);
            // 
            // ledgerMenuItem
            // 
            this.ledgerMenuItem.Image = global::ZalteZo.Properties.Resources.Pos_16;
            this.ledgerMenuItem.Name = "mainFormToolsCalculator";
            this.ledgerMenuItem.Size = new System.Drawing.Size(201, 22);
            this.ledgerMenuItem.Text = "الحساب";
            this.ledgerMenuItem.Click += new System.EventHandler(this.ShowPosPriceForm);
            // 
            // eventsMenuItem
            // 
            this.eventsMenuItem.Image = global::ZalteZo.Properties.Resources.Calendar_16;
            this.eventsMenuItem.Name = "mainFormToolsPos";
            this.eventsMenuItem.Size = new System.Drawing.Size(201, 22);
            this.eventsMenuItem.Text = "تقويم السنة";
            this.eventsMenuItem.Click += new System.EventHandler(this.ShowZamanForm);
            // 
            // surveyMenuItem
            // 
            this.surveyMenuItem.Image = global::ZalteZo.Properties.Resources.Tools_16;
            this.surveyMenuItem.Name = "mainFormToolsCalendar";
            this.surveyMenuItem.Size = new System.Drawing.Size(201, 22);
            this.surveyMenuItem.Text = "الاعدادات الزمنية";
            this.surveyMenuItem.Click += new System.EventHandler(this.OpenForumLink);
            // 
            // timerMenuItem
            // 
            this.timerMenuItem.Image = global::ZalteZo.Properties.Resources.GameClub_16;
            this.timerMenuItem.Name = "mainFormToolsGameClub";
            this.timerMenuItem.Size = new System.Drawing.Size(201, 22);
            this.timerMenuItem.Text = "نادي الالعاب والانشطة الرياضية";
            this.timerMenuItem.Click += new System.EventHandler(this.OpenContactLink);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersMenuItem,
            this.settingsMenuItem,
            this.templatesMenuItem,
            this.windowListMenuItem,
            this.shortcutsMenuItem,
            this.timetableToolButton,
            this.calendarToolButton,
            this.tabRefreshMenuItem});
            this.exitMenuItem.Name = "mainFormSevices";
            this.exitMenuItem.Size = new System.Drawing.Size(66, 20);
            this.exitMenuItem.Text = "الخدمات المقدمة";
            // 
            // usersMenuItem
            // 
            this.usersMenuItem.Image = global::ZalteZo.Properties.Resources.Database_16;
            this.usersMenuItem.Name = "mainFormSevicesSms";
            this.usersMenuItem.Size = new System.Drawing.Size(195, 22);
            this.usersMenuItem.Text = "قاعدة البيانات";
            this.usersMenuItem.Click += new System.EventHandler(this.ShowBackupForm);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(195, 22);
            this.settingsMenuItem.Text = "استعادة نسخة احتياطية";
            this.settingsMenuItem.Click += new System.EventHandler(this.ShowRestoreForm);
            // 
            // templatesMenuItem
            // 
            this.templatesMenuItem.Name = "templatesMenuItem";
            this.templatesMenuItem.Size = new System.Drawing.Size(195, 22);
            this.templatesMenuItem.Text = "النسخ الاحتياطي التلقائي";
            this.templatesMenuItem.Click += new System.EventHandler(this.ShowAutoBackupForm);
            // 
            // windowListMenuItem
            // 
            this.windowListMenuItem.Name = "windowListMenuItem";
            this.windowListMenuItem.Size = new System.Drawing.Size(195, 22);
            this.windowListMenuItem.Text = "تحسين قاعدة البيانات";
            this.windowListMenuItem.Click += new System.EventHandler(this.ShowDatabaseOptimiseForm);
            // 
            // shortcutsMenuItem
            // 
            this.shortcutsMenuItem.Name = "shortcutsMenuItem";
            this.shortcutsMenuItem.Size = new System.Drawing.Size(195, 22);
            this.shortcutsMenuItem.Text = "تهيئة قاعدة البيانات";
            this.shortcutsMenuItem.Click += new System.EventHandler(this.ShowDatabaseResetForm);
            // 
            // timetableToolButton
            // 
            this.timetableToolButton.Name = "timetableToolButton";
            this.timetableToolButton.Size = new System.Drawing.Size(195, 22);
            this.timetableToolButton.Text = "نسخ احتياطي على الانترنت";
            this.timetableToolButton.Click += new System.EventHandler(this.ShowWebBackupForm);
            // 
            // calendarToolButton
            // 
            this.calendarToolButton.Image = global::ZalteZo.Properties.Resources.Report_16;
            this.calendarToolButton.Name = "mainFormSevicesLog";
            this.calendarToolButton.Size = new System.Drawing.Size(195, 22);
            this.calendarToolButton.Text = "سجل البرنامج";
            this.calendarToolButton.Click += new System.EventHandler(this.ShowLogReportForm);
            // 
            // tabRefreshMenuItem
            // 
            this.tabRefreshMenuItem.Name = "tabRefreshMenuItem";
            this.tabRefreshMenuItem.Size = new System.Drawing.Size(195, 22);
            this.tabRefreshMenuItem.Text = "سجل المستخدمين";
            this.tabRefreshMenuItem.Click += new System.EventHandler(this.ShowUserLogReportForm);
            // 
            // transcriptsMenuItem
            // 
            this.transcriptsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.feesMenuItem,
            this.timetableMenuItem,
            this.licenseMenuItem,
            this.updateMenuItem});
            this.transcriptsMenuItem.Name = "mainFormHelp";
            this.transcriptsMenuItem.Size = new System.Drawing.Size(49, 20);
            this.transcriptsMenuItem.Text = "مساعدة";
            // 
            // feesMenuItem
            // 
            this.feesMenuItem.Image = global::ZalteZo.Properties.Resources.Pdf_16;
            this.feesMenuItem.Name = "mainFormHelpContent";
            this.feesMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.feesMenuItem.Size = new System.Drawing.Size(210, 22);
            this.feesMenuItem.Text = "الفهرس";
            this.feesMenuItem.Click += new System.EventHandler(this.ShowFirstPdfForm);
            // 
            // timetableMenuItem
            // 
            this.timetableMenuItem.Name = "mainFormHelpFirstAid";
            this.timetableMenuItem.Size = new System.Drawing.Size(210, 22);
            this.timetableMenuItem.Text = "الفهرس";
            this.timetableMenuItem.Click += new System.EventHandler(this.ShowSecondPdfForm);
            // 
            // licenseMenuItem
            // 
            this.licenseMenuItem.Name = "mainFormHelpActivateProgram";
            this.licenseMenuItem.Size = new System.Drawing.Size(210, 22);
            this.licenseMenuItem.Text = "تفعيل نسخة البرنامج";
            this.licenseMenuItem.Click += new System.EventHandler(this.ShowLicenseActivationForm);
            // 
            // updateMenuItem
            // 
            this.updateMenuItem.Image = global::ZalteZo.Properties.Resources.Update_16;
            this.updateMenuItem.Name = "updateMenuItem";
            this.updateMenuItem.Size = new System.Drawing.Size(210, 22);
            this.updateMenuItem.Text = "تحديث البرنامج";
            this.updateMenuItem.Click += new System.EventHandler(this.ShowUpdateForm);
            // 
            // aboutMenuItem2
            // 
            this.aboutMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupMenuItem,
            this.reportSettingsMenuItem,
            this.supportMenuItem,
            this.importMenuItem,
            this.restoreMenuItem});
            this.aboutMenuItem2.Name = "aboutMenuItem2";
            this.aboutMenuItem2.Size = new System.Drawing.Size(60, 20);
            this.aboutMenuItem2.Text = "حول";
            // 
            // backupMenuItem
            // 
            this.backupMenuItem.Image = global::ZalteZo.Properties.Resources.Academy_16;
            this.backupMenuItem.Name = "mainFormHelpAbout";
            this.backupMenuItem.Size = new System.Drawing.Size(183, 22);
            this.backupMenuItem.Text = "عن البرنامج";
            this.backupMenuItem.Click += new System.EventHandler(this.ShowAboutForm);
            // 
            // reportSettingsMenuItem
            // 
            this.reportSettingsMenuItem.Name = "reportSettingsMenuItem";
            this.reportSettingsMenuItem.Size = new System.Drawing.Size(183, 22);
            this.reportSettingsMenuItem.Text = "الملف الشخصي";
            this.reportSettingsMenuItem.Click += new System.EventHandler(this.ShowProfileForm);
            // 
            // supportMenuItem
            // 
            this.supportMenuItem.Name = "supportMenuItem";
            this.supportMenuItem.Size = new System.Drawing.Size(183, 22);
            this.supportMenuItem.Text = "سجل الاصدارات";
            this.supportMenuItem.Click += new System.EventHandler(this.ShowHistoryForm);
            // 
            // importMenuItem
            // 
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Size = new System.Drawing.Size(183, 22);
            this.importMenuItem.Text = "الملاحظات";
            this.importMenuItem.Click += new System.EventHandler(this.ShowCommentListForm);
            // 
            // restoreMenuItem
            // 
            this.restoreMenuItem.Image = global::ZalteZo.Properties.Resources.ValdaLor_16;
            this.restoreMenuItem.Name = "baToolStripMenuItem1";
            this.restoreMenuItem.Size = new System.Drawing.Size(183, 22);
            this.restoreMenuItem.Text = "النظام الافتراضي";
            this.restoreMenuItem.Click += new System.EventHandler(this.ShowValdaLorForm);
            // 
            // parentsMenuItem
            // 
            this.parentsMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.parentsMenuItem.Image = global::ZalteZo.Properties.Resources.up_1_16;
            this.parentsMenuItem.Name = "mainFormSearch";
            this.parentsMenuItem.Size = new System.Drawing.Size(28, 20);
            this.parentsMenuItem.Click += new System.EventHandler(this.ToggleShortcutToolStrip);
            // 
            // healthMenuItem
            // 
            this.healthMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.healthMenuItem.Image = global::ZalteZo.Properties.Resources.SiteBlue_16;
            this.healthMenuItem.Name = "mainFormStudSearch";
            this.healthMenuItem.Size = new System.Drawing.Size(28, 20);
            this.healthMenuItem.ToolTipText = "بحث";
            this.healthMenuItem.Click += new System.EventHandler(this.OpenOnlineHelp);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.aboutMenuItem.Image = global::ZalteZo.Properties.Resources.ProfileBlue_16;
            this.aboutMenuItem.Name = "mainFormTeacSearch";
            this.aboutMenuItem.Size = new System.Drawing.Size(28, 20);
            this.aboutMenuItem.ToolTipText = "بحث";
            this.aboutMenuItem.Click += new System.EventHandler(this.ShowProfileForm);
            // 
            // loginHistoryMenuItem
            // 
            this.loginHistoryMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.loginHistoryMenuItem.Image = global::ZalteZo.Properties.Resources.Settings_16;
            this.loginHistoryMenuItem.Name = "mainFormDaySearch";
            this.loginHistoryMenuItem.Size = new System.Drawing.Size(28, 20);
            this.loginHistoryMenuItem.ToolTipText = "بحث";
            this.loginHistoryMenuItem.Click += new System.EventHandler(this.ShowMainSettingsForm);
            // 
            // mdiContextMenu
            // 
            this.mdiContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeTabMenuItem,
            this.closeAllMenuItem,
            this.holidaysMenuItem,
            this.tileMenuItem,
            this.cascadeMenuItem,
            this.nextTabMenuItem,
            this.previousTabMenuItem});
            this.mdiContextMenu.Name = "contextMenuStrip2";
            this.mdiContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.mdiContextMenu.Size = new System.Drawing.Size(161, 158);
            // 
            // closeTabMenuItem
            // 
            this.closeTabMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.closeTabMenuItem.Image = global::ZalteZo.Properties.Resources.Person_16;
            this.closeTabMenuItem.Name = "mainFormStudRegGridMIcon";
            this.closeTabMenuItem.Size = new System.Drawing.Size(160, 22);
            this.closeTabMenuItem.Tag = "FormOpen";
            this.closeTabMenuItem.Text = "الطلاب-تسجيل";
            this.closeTabMenuItem.Click += new System.EventHandler(this.ShowPersonList);
            // 
            // closeAllMenuItem
            // 
            this.closeAllMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.closeAllMenuItem.Image = global::ZalteZo.Properties.Resources.Sans_16;
            this.closeAllMenuItem.Name = "mainFormStudRegGridMOpen";
            this.closeAllMenuItem.Size = new System.Drawing.Size(160, 22);
            this.closeAllMenuItem.Tag = "FormOpen";
            this.closeAllMenuItem.Text = "فتح";
            this.closeAllMenuItem.Click += new System.EventHandler(this.ShowClassListForm);
            // 
            // holidaysMenuItem
            // 
            this.holidaysMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.holidaysMenuItem.Image = global::ZalteZo.Properties.Resources.Sans_16;
            this.holidaysMenuItem.Name = "mainFormStudRegGridMTitle";
            this.holidaysMenuItem.Size = new System.Drawing.Size(160, 22);
            this.holidaysMenuItem.Tag = "FormOpen";
            this.holidaysMenuItem.Text = "خصائص";
            this.holidaysMenuItem.Click += new System.EventHandler(this.ShowPersonClassListForm);
            // 
            // tileMenuItem
            // 
            this.tileMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tileMenuItem.Image = global::ZalteZo.Properties.Resources.Forming_16;
            this.tileMenuItem.Name = "mainFormStudRegGridMUpdate";
            this.tileMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileMenuItem.Tag = "FormStudRegReport";
            this.tileMenuItem.Text = "تقرير الطالب";
            this.tileMenuItem.Click += new System.EventHandler(this.ShowFormingListForm);
            // 
            // cascadeMenuItem
            // 
            this.cascadeMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cascadeMenuItem.Image = global::ZalteZo.Properties.Resources.Report_16;
            this.cascadeMenuItem.Name = "mainFormStudRegGridMReport";
            this.cascadeMenuItem.Size = new System.Drawing.Size(160, 22);
            this.cascadeMenuItem.Tag = "FormReport";
            this.cascadeMenuItem.Text = "تقرير";
            this.cascadeMenuItem.Click += new System.EventHandler(this.ShowReceiveReportForm);
            // 
            // nextTabMenuItem
            // 
            this.nextTabMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.nextTabMenuItem.Image = global::ZalteZo.Properties.Resources.Report_16;
            this.nextTabMenuItem.Name = "mainFormStudRegGridMDelete";
            this.nextTabMenuItem.Size = new System.Drawing.Size(160, 22);
            this.nextTabMenuItem.Tag = "FormStudRegDelete";
            this.nextTabMenuItem.Text = "حذف طالب";
            this.nextTabMenuItem.Click += new System.EventHandler(this.FinanceReportClick);
            // 
            // previousTabMenuItem
            // 
            this.previousTabMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.previousTabMenuItem.Image = global::ZalteZo.Properties.Resources.Database_16;
            this.previousTabMenuItem.Name = "mainFormStudRegGridMRegMonths";
            this.previousTabMenuItem.Size = new System.Drawing.Size(160, 22);
            this.previousTabMenuItem.Tag = "FormRegMonths";
            this.previousTabMenuItem.Text = "تسجيل رسوم الشهر";
            this.previousTabMenuItem.Click += new System.EventHandler(this.ShowBackupForm);
            // 
            // analogClock
            // 
            this.analogClock.AccessibleDescription = "";
            this.analogClock.AccessibleName = "";
            this.analogClock.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.analogClock.BackColor = System.Drawing.Color.White;
            this.analogClock.BigMarkers = new ValdaLor.AnalogClock.Marker[] {
        new ValdaLor.AnalogClock.Marker("Big", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Big", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null)};
            this.analogClock.BorderStyle = ValdaLor.AnalogClock.BorderStyles.Screw;
            this.analogClock.CenterPoint.Color = System.Drawing.Color.White;
            this.analogClock.CenterPoint.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F);
            this.analogClock.CenterPoint.RelativeRadius = 0.03F;
            this.analogClock.CenterPoint.Tag = null;
            this.analogClock.HourHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F);
            this.analogClock.HourHand.RelativeRadius = 0.6F;
            this.analogClock.HourHand.Tag = null;
            this.analogClock.HourHand.Width = 4F;
            this.analogClock.Location = new System.Drawing.Point(854, 457);
            this.analogClock.MinuteHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F);
            this.analogClock.MinuteHand.RelativeRadius = 0.8F;
            this.analogClock.MinuteHand.Tag = null;
            this.analogClock.MinuteHand.Width = 3F;
            this.analogClock.Name = "classClock1";
            this.analogClock.SecondHand.Color = System.Drawing.Color.Red;
            this.analogClock.SecondHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F);
            this.analogClock.SecondHand.RelativeRadius = 0.9F;
            this.analogClock.SecondHand.Tag = null;
            this.analogClock.SecondHand.Width = 2F;
            this.analogClock.Size = new System.Drawing.Size(125, 125);
            this.analogClock.SmallMarkers = new ValdaLor.AnalogClock.Marker[] {
        new ValdaLor.AnalogClock.Marker("Small", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 84F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 78F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 72F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 66F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 54F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 48F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 42F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 36F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 24F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 18F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 12F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 6F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 354F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 348F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 342F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 336F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 324F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 318F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 312F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 306F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 294F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 288F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 282F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 276F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 264F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 258F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 252F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 246F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 234F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 228F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 222F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 216F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 204F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 198F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 192F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 186F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 174F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 168F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 162F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 156F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 144F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 138F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 132F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 126F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 114F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 108F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 102F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("Small", 96F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Dot, true, 62.5F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.FillEllipse, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null)};
            this.analogClock.Symbols = new ValdaLor.AnalogClock.Symbol[] {
        new ValdaLor.AnalogClock.Symbol("Symbol", 90F, "ZalteZo", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 0, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 60F, "1", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 1, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 30F, "2", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 2, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 0F, "3", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 3, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 330F, "4", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 4, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 300F, "5", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 5, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 270F, "6", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 6, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 240F, "7", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 7, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 210F, "8", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 8, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 180F, "9", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 9, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 150F, "10", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 10, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("Symbol", 120F, "11", new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 11, true, true, ValdaLor.AnalogClock.SymbolStyle.ForwardDiagonalHatch, 62.5F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null)};
            this.analogClock.TabIndex = 16;
            this.analogClock.TabStop = false;
            this.analogClock.Tag = "";
            this.analogClock.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 611);
            this.Controls.Add(this.analogClock);
            this.Controls.Add(this.tabStrip);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainToolbar);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.ShowInTaskbar = true;
            this.Text = "ZalteZo - رفع المستوى الدراسي ومتابعة الاقساط";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.SizeChanged += new System.EventHandler(this.ArrangeMenuLayout);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleCloseShortcut);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.tabContextMenu.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.mainToolbar.ResumeLayout(false);
            this.mainToolbar.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mdiContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
