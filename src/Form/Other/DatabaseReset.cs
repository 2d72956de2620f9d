/*
 * Runs database reset sequences from a dialog with three buttons, each wired to one sequence. Each
 * button handler asks a Yes/No question, calls DataAccess.BuildBackupPath with its own BackupKind
 * before any statement runs, runs its sequence, shows a message and restarts the application. The
 * private helpers each open the connection through Utils.OpenConnection and close
 * DataAccess.MainConnection when done. The full reset chains the sport and bank helpers, then
 * reopens the connection for its own statements. Label texts depend on
 * LauncherSettings.SelectedSoftware.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccountingData;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    public class DatabaseResetForm : LocalForm
    {
        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox;
        private Button closeButton;
        private Label resetApp;
        private Button resetReceiptsButton;
        private Label titleLabel;
        private Button resetAppButton;
        private Label resetAppDescription;
        private Label separator2;
        private Label separator1;
        private Label resetReceipts;
        private Button resetCostParentButton;
        private Label resetCostParentNote;

        public DatabaseResetForm()
        {
            // InitializeComponent must run first because it sets the default label texts, which
            // the switch below replaces; any other software value keeps those defaults.
            InitializeComponent();
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Apartment:
                    resetReceipts.Text = Strings.ResetReceiptsAP;
                    resetApp.Text = Strings.ResetAppAP;
                    break;
                case Constants.Softwares.Building:
                    resetReceipts.Text = Strings.ResetReceiptsBD;
                    resetApp.Text = Strings.ResetAppBD;
                    break;
            }
        }

        private void closeClick(object sender, EventArgs e)
        {
            // Clicking the button also closes the form through its designer DialogResult and the
            // form's CancelButton; this handler sets the same result explicitly.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the sport delete, seeds the default Sport row with id 1, then applies the sport,
        /// group and person reset statements in this order on the connection it opened.
        /// </summary>
        private void ResetSport()
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(Strings.SQL_DELETE_SPORT);
            Sport.InsertPartial(new Sport(1, Strings.DEFAULT_TITLE));
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT_GROUP);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT_GROUP_0);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT_GROUP_1);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT_PERSON);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_SPORT_PERSON_0);
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Runs the bank delete and resets 0 to 6, seeds the wallet Bank row with id 0, and only
        /// then runs SQL_RESET_BANK_3, so that statement sees the seeded row.
        /// </summary>
        private void ResetBank()
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(Strings.SQL_DELETE_BANK);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_0);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_1);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_2);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_4);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_5);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_6);
            Bank.InsertPartial(new Bank(0, Strings.BankNameWallet));
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_BANK_3);
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// ResetSport and ResetBank each close MainConnection, so the connection is reopened here
        /// before the person, cost, note and param statements. The cost type with id 1 and person
        /// groups 1 and 2 are seeded after their resets.
        /// </summary>
        private void ResetApp()
        {
            ResetSport();
            ResetBank();
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_PERSON);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST_0);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST_1);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST_2);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST_3);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_COST_4);
            CostType.InsertPartial(new CostType(1, Strings.EmptyCost1));
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_NOTE);
            DataAccess.ExecuteNonQuery3(Strings.SQL_RESET_PARAM);
            PersonGroup.InsertPartial(new PersonGroup(1, Strings.PersonGroup1));
            PersonGroup.InsertPartial(new PersonGroup(2, Strings.PersonGroup2));
            DataAccess.MainConnection.Close();
        }

        private void ResetReceipts(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the database untouched.
            if (MessageBoxFa.Show(Strings.Ask1005, Strings.MsgTitle, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            // Called before ResetBank, so the backup request precedes every data change.
            DataAccess.BuildBackupPath(DataAccess.BackupKind.ResetReceipts);
            ResetBank();
            MessageBoxFa.Show(Strings.Mess1006, Strings.MsgTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            try
            {
                // Any exception from RunProcessStatus is swallowed so the restart below still
                // happens.
                DataAccess.RunProcessStatus();
            }
            catch
            {
            }
            Utils.RestartApp();
        }

        private void ResetCostParent(object sender, EventArgs e)
        {
            // Despite the names, this button runs ResetSport; it does not call RunProcessStatus
            // before restarting.
            if (MessageBoxFa.Show(Strings.ResetCostParentAsk, Strings.MsgTitle, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            DataAccess.BuildBackupPath(DataAccess.BackupKind.ResetCostParent);
            ResetSport();
            MessageBoxFa.Show(Strings.Mess1006, Strings.MsgTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            Utils.RestartApp();
        }

        private void ResetApp(object sender, EventArgs e)
        {
            if (MessageBoxFa.Show(Strings.ResetAppAsk, Strings.MsgTitle, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            // Same order as the other handlers: confirm, backup path, reset, notify, restart.
            // Person pictures are deleted only after the database reset completes.
            DataAccess.BuildBackupPath(DataAccess.BackupKind.ResetApp);
            ResetApp();
            Utils.DeletePersonPics();
            MessageBoxFa.Show(Strings.BackupRestoreSuccessful, Strings.MsgTitle);
            try
            {
                DataAccess.RunProcessStatus();
            }
            catch
            {
            }
            Utils.RestartApp();
        }

        /// <summary>
        /// Disposes designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Escape maps to closeButton through CancelButton, and right-anchored
        /// buttons keep their column when the form widens past MinimumSize.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseResetForm));
            closeButton = new Button();
            groupBox = new GroupBox();
            resetCostParentNote = new Label();
            separator1 = new Label();
            resetReceipts = new Label();
            resetCostParentButton = new Button();
            resetAppButton = new Button();
            resetAppDescription = new Label();
            separator2 = new Label();
            titleLabel = new Label();
            resetReceiptsButton = new Button();
            resetApp = new Label();
            groupBox.SuspendLayout();
            SuspendLayout();
            // closeButton
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(487, 326);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(75, 23);
            closeButton.TabIndex = 9;
            closeButton.Text = Strings.DatabaseResetClose;
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(closeClick);
            // groupBox
            groupBox.Controls.Add(resetCostParentNote);
            groupBox.Controls.Add(separator1);
            groupBox.Controls.Add(resetReceipts);
            groupBox.Controls.Add(resetCostParentButton);
            groupBox.Controls.Add(resetAppButton);
            groupBox.Controls.Add(resetAppDescription);
            groupBox.Controls.Add(separator2);
            groupBox.Controls.Add(titleLabel);
            groupBox.Controls.Add(resetReceiptsButton);
            groupBox.Controls.Add(resetApp);
            groupBox.Location = new Point(12, 12);
            groupBox.Name = "groupBox";
            groupBox.Size = new Size(548, 308);
            groupBox.TabIndex = 0;
            groupBox.TabStop = false;
            groupBox.Text = Strings.DatabaseResetGroup;
            // resetCostParentNote
            resetCostParentNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            resetCostParentNote.Font = new Font(Strings.DatabaseResetFont, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            resetCostParentNote.ForeColor = Color.FromArgb(192, 0, 0);
            resetCostParentNote.Location = new Point(37, 106);
            resetCostParentNote.Name = "resetCostParentNote";
            resetCostParentNote.Size = new Size(310, 36);
            resetCostParentNote.TabIndex = 21;
            resetCostParentNote.Text = Strings.DatabaseResetCostParentNote;
            resetCostParentNote.TextAlign = ContentAlignment.MiddleLeft;
            // separator1
            separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            separator1.BackColor = Color.Silver;
            separator1.Location = new Point(7, 151);
            separator1.Name = "separator1";
            separator1.Size = new Size(536, 3);
            separator1.TabIndex = 20;
            separator1.TextAlign = ContentAlignment.MiddleCenter;
            // resetReceipts
            resetReceipts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            resetReceipts.Font = new Font(Strings.DatabaseResetFont, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            resetReceipts.Location = new Point(13, 72);
            resetReceipts.Name = "resetReceipts";
            resetReceipts.Size = new Size(334, 36);
            resetReceipts.TabIndex = 19;
            resetReceipts.Text = Strings.DatabaseResetReceipts;
            resetReceipts.TextAlign = ContentAlignment.MiddleLeft;
            // resetCostParentButton
            resetCostParentButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            resetCostParentButton.Location = new Point(360, 72);
            resetCostParentButton.Name = "resetCostParentButton";
            resetCostParentButton.Size = new Size(180, 70);
            resetCostParentButton.TabIndex = 1;
            resetCostParentButton.Text = Strings.DatabaseResetCostParentButton;
            resetCostParentButton.UseVisualStyleBackColor = true;
            resetCostParentButton.Click += new EventHandler(ResetCostParent);
            // resetAppButton
            resetAppButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            resetAppButton.Location = new Point(360, 240);
            resetAppButton.Name = "resetAppButton";
            resetAppButton.Size = new Size(180, 60);
            resetAppButton.TabIndex = 16;
            resetAppButton.Text = Strings.DatabaseResetAppButton;
            resetAppButton.UseVisualStyleBackColor = true;
            resetAppButton.Click += new EventHandler(ResetApp);
            // resetAppDescription
            resetAppDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            resetAppDescription.Font = new Font(Strings.DatabaseResetFont, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            resetAppDescription.Location = new Point(13, 240);
            resetAppDescription.Name = "resetAppDescription";
            resetAppDescription.Size = new Size(328, 60);
            resetAppDescription.TabIndex = 15;
            resetAppDescription.Text = Strings.DatabaseResetAppDescription;
            resetAppDescription.TextAlign = ContentAlignment.MiddleLeft;
            // separator2
            separator2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            separator2.BackColor = Color.Silver;
            separator2.Location = new Point(7, 230);
            separator2.Name = "separator2";
            separator2.Size = new Size(536, 3);
            separator2.TabIndex = 14;
            separator2.TextAlign = ContentAlignment.MiddleCenter;
            // titleLabel
            titleLabel.Font = new Font(Strings.DatabaseResetFont, 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            titleLabel.ForeColor = Color.DarkRed;
            titleLabel.Location = new Point(6, 26);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new Size(456, 22);
            titleLabel.TabIndex = 0;
            titleLabel.Text = Strings.DatabaseResetWarning;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // resetReceiptsButton
            resetReceiptsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            resetReceiptsButton.Location = new Point(360, 162);
            resetReceiptsButton.Name = "resetReceiptsButton";
            resetReceiptsButton.Size = new Size(180, 60);
            resetReceiptsButton.TabIndex = 9;
            resetReceiptsButton.Text = Strings.DatabaseResetReceiptsButton;
            resetReceiptsButton.UseVisualStyleBackColor = true;
            resetReceiptsButton.Click += new EventHandler(ResetReceipts);
            // resetApp
            resetApp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            resetApp.Font = new Font(Strings.DatabaseResetFont, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            resetApp.Location = new Point(13, 162);
            resetApp.Name = "resetApp";
            resetApp.Size = new Size(331, 60);
            resetApp.TabIndex = 0;
            resetApp.Text = Strings.DatabaseResetApp;
            resetApp.TextAlign = ContentAlignment.MiddleLeft;
            // DatabaseResetForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = closeButton;
            ClientSize = new Size(574, 361);
            Controls.Add(closeButton);
            Controls.Add(groupBox);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(590, 400);
            Name = "DatabaseResetForm";
            Text = Strings.DatabaseResetTitle;
            groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
