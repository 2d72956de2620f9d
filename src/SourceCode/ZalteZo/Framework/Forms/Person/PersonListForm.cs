/*
 * Shows a filterable list of Person records in an ObjectListView, with toolbar buttons and Ctrl
 * shortcuts for add, edit, copy, delete, status change, Excel import, code generation, report,
 * SMS, card printing and birthday-reminder refresh. InitForm shapes the columns, labels and icons
 * once, based on the selected software and the type string. That same type string later flows into
 * Person.GetList, PersonAddForm, ImportExcel and CreatePersonCodeForm. FillMethod is the reload
 * path that the handlers changing person data call after they succeed; it refreshes the rows,
 * count, debt total and status-strip text. Handlers that read SelectedObjects[0] assume at least
 * one row is selected.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ZalteZo.Properties;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;
using Branding;
using Formatting;
using AccountingData;
using Launcher;
using Form = System.Windows.Forms.Form;
using ValdaLor.Classes;
using Softwares = ValdaLor.Classes.Constants.Softwares;
using SoftwareGroups = ValdaLor.Classes.Constants.SoftwareGroups;

namespace ZalteZo.Framework
{
    /// <summary>
    /// این کلاس مربوط به فرم لیست اطلاعات شخصی هنرجو و مربیان است
    /// </summary>
    public partial class PersonListForm : ListForm
    {
		/// <summary>
		/// Compared with "Coach" to choose coach labels and icons. It is passed on as the list
		/// filter when cmbFilter is not available. The parameterless constructor leaves it empty,
		/// which takes the non-coach branches.
		/// </summary>
		private string type = "";

		public PersonListForm(string type)
        {
            this.type = type;
            InitForm();
        }

        public PersonListForm()
        {
            InitForm();
        }

        /// <summary>
        /// تابع اولیه دهی فرم
        /// </summary>
        private void InitForm()
        {
            // InitializeComponent must run first, because every control touched below is created
            // by it.
            InitializeComponent();
            //---
            personGroupItems = PersonGroup.GetList();
			// The order of personGroupItems matters: FillMethod maps cmbGroup.SelectedIndex
			// straight back into this list, so the combo items must line up index for index.
			AppHelpers.FillEntityCompletionToolStripComboBox(personGroupItems, ref cmbGroup);
            //---
            var personGroupsolv = new TypedObjectListView<Person>(this.listView1);
            personGroupsolv.GenerateAspectGetters();
            // Negative debts are shown as their absolute value followed by CurrencyLabel.Currency,
            // while zero or positive debts are shown without the label. For example, -1500 becomes
            // the formatted 1500 plus the currency label, and 1500 becomes just the formatted
            // 1500.
            personGroupsolv.GetColumn(cPreDebt.Index).AspectGetter = p =>
                {
                    var debt = p.PreDebt;
                    if (debt < 0)
                        return (debt * -1).ToNumberString(true) + CurrencyLabel.Currency;
                    return debt.ToNumberString(true);
                };
            personGroupsolv.GetColumn(cGender.Index).AspectGetter = p => Person.GetSexTitle(p.Sex);
            //---
            this.Icon = Resources.Person;
			// Each software variant removes columns it does not use from AllColumns and relabels
			// cWeight and btnChangeCode. The text set on btnChangeCode here later decides the mode
			// passed to CreatePersonCodeForm.
			switch (LauncherSettings.SelectedSoftware) 
			{
				case Softwares.Club:
				case Softwares.Fitness:
					this.listView1.AllColumns.Remove(cPreDebt);
					this.listView1.AllColumns.Remove(cPostalCode);
					cWeight.Text = "وزن";
					btnChangeCode.Text = "ایجاد کد خودکار";
					btnPrintFa.Visible = btnPrintEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible =
					toolStripSeparator4.Visible = true;
					if (type == "Coach")
					{
						this.Text = "مربیان";
						cmbFilter.Items.Add("همه مربیان");
						cmbFilter.SelectedIndex = 0;
						this.Icon = Resources.Coach;
						btnAdd.Image = Resources.CoachAdd_48;
						btnEdit.Image = Resources.CoachEdit_48;
						btnDelete.Image = Resources.CoachDelete_48;
						btnDeactive.Image = Resources.CoachDisable_48;
						btnCopy.Image = Resources.CoachCopy_48;
						btnPrintFa.Image = Resources.CoachPrint_48;
						btnPrintEn.Image = Resources.CoachPrint_48;
						btnExcel.Image = Resources.CoachExcel_48;
						btnReport.Image = Resources.CoachReport_48;
						btnSMS.Image = Resources.CoachSMS_48;
						btnBirthday.Image = Resources.CoachBirthday_48;
					}
					else
					{
						this.Text = "هنرجویان";
						cmbFilter.Items.Add("همه گروه ها");
						cmbFilter.SelectedIndex = 0;
					}
					break;
				case Softwares.Academy:
					this.listView1.AllColumns.Remove(cCustomField);
					this.listView1.AllColumns.Remove(cRegisterDate);
					this.listView1.AllColumns.Remove(cPreDebt);
					this.listView1.AllColumns.Remove(cPostalCode);
					this.listView1.AllColumns.Remove(cIsAdd);
					cWeight.Text = "تعداد هفتگی";
					btnChangeCode.Text = "ایجاد کد خودکار";
					btnPrintFa.Visible = btnPrintEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible
						= toolStripSeparator4.Visible = true;
					if (type == "Coach")
					{
                        this.Icon = Resources.Coach;
						this.Text = "مربیان";
						cmbFilter.Items.Add("همه مربیان");
						cmbFilter.SelectedIndex = 0;
						btnAdd.Image = Resources.CoachAdd_48;
						btnEdit.Image = Resources.CoachEdit_48;
						btnDelete.Image = Resources.CoachDelete_48;
						btnDeactive.Image = Resources.CoachDisable_48;
						btnPrintFa.Image = Resources.CoachPrint_48;
						btnPrintEn.Image = Resources.CoachPrint_48;
						btnExcel.Image = Resources.CoachExcel_48;
						btnSMS.Image = Resources.CoachSMS_48;
						btnBirthday.Image = Resources.CoachBirthday_48;
					}
					else
					{
						this.Text = "هنرجویان";
						cmbFilter.Items.Add("همه گروه ها");
						cmbFilter.SelectedIndex = 0;
					}
					break;
				case Softwares.Queue:
					btnReport.Visible = false;
					this.listView1.AllColumns.Remove(cRegisterDate);
					this.listView1.AllColumns.Remove(cExportInt);
					this.listView1.AllColumns.Remove(cPreDebt);
					this.listView1.AllColumns.Remove(cPostalCode);
					this.listView1.AllColumns.Remove(cIsAdd);
					break;
				// Only these variants fill cmbFilter with several groups and make it visible.
				// Elsewhere cmbFilter gets at most one item, and FillMethod falls back to the type
				// string whenever the combo is not Available.
				case Softwares.Charge:
                case Softwares.Apartment:
                case Softwares.Building:
					cmbFilter.Items.Add("اشخاص");
					cmbFilter.Items.Add("ساکنین");
					cmbFilter.Items.Add("فروشندگان");
					cmbFilter.Items.Add("ستاد");
					cmbFilter.Items.Add("سایر");
					cmbFilter.Items.Add("همه گروه ها");
					cmbFilter.SelectedIndex = 0;
					cmbFilter.Visible = lblFilter.Visible = true;
					this.listView1.AllColumns.Remove(cCustomField);
					this.listView1.AllColumns.Remove(cNatalDate);
					this.listView1.AllColumns.Remove(cNationalCardNumber);
					this.listView1.AllColumns.Remove(cRegisterDate);
					this.listView1.AllColumns.Remove(cExportInt);
					this.listView1.AllColumns.Remove(cIsAdd);
					break;
				case Softwares.GameClub:
					this.listView1.AllColumns.Remove(cCustomField);
					this.listView1.AllColumns.Remove(cNatalDate);
					this.listView1.AllColumns.Remove(cNationalCardNumber);
					this.listView1.AllColumns.Remove(cRegisterDate);
					this.listView1.AllColumns.Remove(cExportInt);
					this.listView1.AllColumns.Remove(cPostalCode);
					this.listView1.AllColumns.Remove(cIsAdd);
					break;
				case Softwares.Shift:
					btnReport.Visible = false;
					this.listView1.AllColumns.Remove(cRegisterDate);
					this.listView1.AllColumns.Remove(cExportInt);
					this.listView1.AllColumns.Remove(cPreDebt);
					this.listView1.AllColumns.Remove(cPostalCode);
					this.listView1.AllColumns.Remove(cIsAdd);
					break;
			}
			// Changes to AllColumns only reach the displayed columns after RebuildColumns, so this
			// call must come after the whole switch.
			listView1.RebuildColumns();
            //---
            Init(this);
            if (Utils.DisplayData.ToolbarImageSize == 1)
            {
                statusStrip.Size = new Size(23, 23);
            }
        }

        protected override void FillMethod()
		{
			// When no group is selected (SelectedIndex -1), null is passed, so Person.GetList
			// receives no group id at all rather than an index.
			var personGroupId = cmbGroup.SelectedIndex >= 0
                ? (int?)personGroupItems[cmbGroup.SelectedIndex].ID
                                    : null;
			// The visible filter combo's text wins over the type field. A hidden combo makes the
			// constructor's type the filter instead.
			personItems = Person.GetList(personGroupId, cmbFilter.Available ? cmbFilter.Text : type);
			listView1.SetObjects(personItems);
			statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(personItems.Count.ToString());
			// The debt total is shown only for variants other than Queue, Club and Fitness; in
			// those three the status text is left as is.
			if (LauncherSettings.SelectedSoftware != Softwares.Queue &&
				LauncherSettings.SelectedSoftware != Softwares.Club &&
				LauncherSettings.SelectedSoftware != Softwares.Fitness)
			{
				var sum = "";
				// Example: debts of 200 and -500 sum to -300. That is shown as the formatted 300
				// plus the currency label with an extra suffix letter, while a total of 0 or more
				// gets no suffix.
				var x = personItems.Sum(t => t.PreDebt);
                if (x >= 0)
                    sum = x.ToNumberString(true) + @" " + CurrencyLabel.Currency;
				else if (x < 0)
                    sum = (x * -1).ToNumberString(true) + @" " + CurrencyLabel.Currency + @"ی";
                statusSum.Text = @"جمع کل قابل پرداخت: " + sum;
			}
			// Clearing the selection after a reload means the status strip text set next always
			// starts from the no-selection case.
			DeselectAll();
			ShowContactInMenu();
		}

		protected override void ControlsEnable(bool en)
		{
			// These buttons act on the selected row, so they follow en together.
			btnEdit.Enabled = btnDelete.Enabled = en;
			btnDeactive.Enabled = btnCopy.Enabled = en;
			// Print and SMS buttons are toggled only in the Club software group; in other groups
			// they keep whatever state InitForm and the designer gave them.
			if (LauncherSettings.SelectedGroup == SoftwareGroups.Club)
			{
				btnPrintFa.Enabled = btnPrintEn.Enabled = btnSMS.Enabled = en;
			}
			// Queue hides btnReport in InitForm, so its enabled state is left alone there.
			if (LauncherSettings.SelectedSoftware != Softwares.Queue)
				btnReport.Enabled = en;
			ShowContactInMenu();
		}

		/// <summary>
		/// Writes the executable directory, LinkText and the first selected person's ID onto the
		/// status strip background. With no selection it passes empty strings, which replaces the
		/// previous text.
		/// </summary>
		private void ShowContactInMenu()
		{
			if (listView1.SelectedObjects.Count > 0)
			{
				var id = ((Person)listView1.SelectedObjects[0]).ID;
				var contact = LauncherSettings.ExecutableDirectory + ": " + 
					LauncherSettings.LinkText + "     " + id;
				AppHelpers.SetBackgroundImage(statusStrip, contact, "");
				return;
			}
			AppHelpers.SetBackgroundImage(statusStrip, "", "");
		}

        /// <summary>
        /// متد جدید کردن اطلاعات متناظر با نمایش
        /// </summary>
        protected override void btnAdd_Click(object sender, EventArgs e)
		{
			// The Enabled check makes a call that does not come from a click a no-op while the
			// button is disabled.
			if(btnAdd.Enabled)
			{
				// An id of 0 together with type opens the add form for a new record. The list is
				// reloaded only when the dialog returns OK.
				var personAddForm = new PersonAddForm(0, type);
				if (personAddForm.ShowDialog() == DialogResult.OK)
					FillMethod();
			}
		}
		/// <summary>
        /// متد ویرایش اطلاعات متناظر با نمایش
        /// </summary>
		protected override void btnEdit_Click(object sender, EventArgs e)
		{
			if(btnEdit.Enabled)
			{
				// Only the first selected person is edited, even when several rows are selected.
				var id = ((Person)listView1.SelectedObjects[0]).ID;
				var personAddForm = new PersonAddForm(id, type);
				if (personAddForm.ShowDialog() == DialogResult.OK)
					FillMethod();
			}
		}
        /// <summary>
        /// تابع چک بودند اطلاعات به منظور حذف
        /// </summary>
        private string CallCanDelete(int id)
		{
			// The result is a flag set. None means deletion is allowed, and the method then
			// returns an empty string.
			var personInvoiceState = Person.CanDelete(id);
			if (personInvoiceState != PersonDeleteState.None)
			{
				var error = "";
				// NotFound takes precedence: the other flags are not reported when it is set.
				if ((personInvoiceState & PersonDeleteState.NotFound) > 0)
				{
					error += "رکورد مورد نظر یافت نشد";
				} else
				{
					// Each requirement line ends in spaces plus a newline, and several
					// registration-related flags share one message. A survey line is added only
					// when NReminder is not set.
					error += "این هنرجو الزامات زیر را داراست:" + "    \n";
					error += (((personInvoiceState & PersonDeleteState.RelatedFactor) > 0) ? "این هنرجو دارای فاکتور فروش است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.PreInvoice) > 0) ? "این هنرجو دارای فاکتور است    \n" : "");
					error += (((personInvoiceState & (PersonDeleteState.RelatedPersonClass | PersonDeleteState.RelatedCoachPersonClass | PersonDeleteState.RelatedCoachClass)) > 0) ? "این هنرجو دارای نام نویسی است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.CashDrawer) > 0) ? "اسناد صندوق و فاکتور فروش مربوط به کلاس دارد    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.ESale) > 0) ? "اسناد صندوق و فاکتور فروش مربوط به کلاس دارد    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.TblCheck) > 0) ? "چک های این هنرجو دارای سند است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.RelatedService) > 0) ? "هنرجو دارای نوبت یا غذا است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.RelatedReminder) > 0) ? "هنرجو دارای پیام است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.PersonComment) > 0 && (personInvoiceState & PersonDeleteState.NReminder) <= 0) ? "برای هنرجو نظرسنجی ثبت شده   \n" : "");
					error += (((personInvoiceState & PersonDeleteState.RelatedPay) > 0) ? "این هنرجو دارای پرداخت است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.RelatedWorkHourOutLog) > 0) ? "این هنرجو دارای حضور و غیاب است    \n" : "");
					error += (((personInvoiceState & PersonDeleteState.RelatedReceive) > 0) ? "این هنرجو دارای سند است    \n" : "");
					// Drops the last three characters, the trailing two spaces and newline of the
					// final line. The header alone guarantees the string is long enough for this.
					error = error.Substring(0, error.Length - 3);
				}
				return error;
			}
			return "";
		}
        /// <summary>
        /// متد حذف اطلاعات متناظر با نمایش
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
		{
			if (!btnDelete.Enabled)
				return;
			// CallCanDelete supplies the empty-or-message check for each selected id, and
			// Person.Delete performs the removal. The list is reloaded only when the helper
			// returns true.
			if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, new Func<int, string>(CallCanDelete), new Action<int>(Person.Delete)))
				FillMethod();
		}

        /// <summary>
        /// متد کپی اطلاعات متناظر با نمایش
        /// </summary>
        protected override void btnCopy_Click(object sender, EventArgs e)
		{
			if (!btnCopy.Enabled)
				return;
			// The add form is built from the selected Person object itself rather than an id, so
			// it starts prefilled from that record.
			var personAddForm = new PersonAddForm((Person)listView1.SelectedObjects[0]);
			if (personAddForm.ShowDialog() == DialogResult.OK)
				FillMethod();
		}

        /// <summary>
        /// متد ایجاد فعال یا غیر فعال اطلاعات متناظر با نمایش
        /// </summary>
		private void btnDeactive_Click(object sender, EventArgs e)
		{
			// There is no Enabled guard here; the Ctrl+Y shortcut checks btnDeactive.Enabled
			// before calling this.
			var person = (Person)listView1.SelectedObjects[0];
			Person.ChangeStatus(person.ID);
			// Reloading lets listView1_FormatRow recolour the row according to the changed Status.
			FillMethod();
		}

        /// <summary>
        /// متد ورود اطلاعات از فایل اکسل
        /// </summary>
		protected override void btnExcel_Click(object sender, EventArgs e)
		{
			if (!btnExcel.Enabled)
				return;
			// The import receives type, and the list is reloaded whether or not anything was
			// imported.
			Person.ImportExcel(type);
			FillMethod();
		}

        /// <summary>
        /// متد اصلاح خودکار کد اطلاعات متناظر با نمایش
        /// </summary>
		private void btnChangeCode_Click(object sender, EventArgs e)
		{
			// The "Auto" mode is chosen when the button text contains the word InitForm sets for
			// Club, Fitness and Academy; any other text gives "Binding".
			var personChangeCodeWindow = new CreatePersonCodeForm(btnChangeCode.Text.Contains("خودکار")
                ? "Auto" : "Binding",type);
			if(personChangeCodeWindow.ShowDialog() == DialogResult.OK)
				FillMethod();
		}
		private void btnReport_Click(object sender, EventArgs e)
		{
			var person = (Person)listView1.SelectedObjects[0];
			// Reports are refused for inactive persons (Status false).
			if (!person.Status)
			{
				MessageBoxFa.Show("امکان نمایش گزارش برای هنرجوی غیر فعال وجود ندارد", "نمایش گزارش هنرجو", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			}
			// The report opens modelessly as an MDI child of the main window, so this list stays
			// usable while it is open.
			var personReportForm = new Report.DaftarMoeenReportForm(person.ID)
				{
					MdiParent = AppStartup.MainWindow
				};
			personReportForm.Show();
		}

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            if (btnSMS.Enabled)
            {
                int id = ((Person)listView1.SelectedObjects[0]).ID;
				// Sends the registration SMS for the first selected person only.
				Person.SendMemberRegisterSMS(id,false);
            }
        }

		/// <summary>
		/// متد چاپ کارت اطلاعات متناظر با نمایش
		/// </summary>
		private void btnPrintFa_Click(object sender, EventArgs e)
		{
			if (btnPrintFa.Enabled)
			{
				var id = ((Person)listView1.SelectedObjects[0]).ID;
				// The Fa and En handlers differ only in the language passed to PersonCardForm.
				// Both open the card modally.
				var card = new PersonCardForm(id, Languages.Fa);
				card.ShowDialog();
			}
		}
		/// <summary>
		/// متد چاپ کارت اطلاعات متناظر با نمایش
		/// </summary>
		private void btnPrintEn_Click(object sender, EventArgs e)
		{
			if (btnPrintEn.Enabled)
			{
				var id = ((Person)listView1.SelectedObjects[0]).ID;
				var card = new PersonCardForm(id, Languages.En);
				card.ShowDialog();
			}
		}
		/// <summary>
		/// متد بروزرسانی یادآور تولدهای هنرجو
		/// </summary>
		private void btnBirthday_Click(object sender, EventArgs e)
		{
			// The backup path is built before any reminder is updated.
			DataAccess.BuildBackupPath(DataAccess.BackupKind.Fa);
			// Only the persons from the last FillMethod are processed, so the current group and
			// filter limit which reminders change.
			foreach (var person in personItems)
			{
				var reminder = Reminder.Get(person.ID, "Birthday");
				// Only existing "Birthday" reminders of persons with a Birthday are redated; no
				// missing reminder is created. The success message is shown whatever the count.
				if (person.Birthday != null && reminder != null)
				{
					reminder.Date = Reminder.GetBirthDate(person.Birthday.Value);
					Reminder.Update(reminder);
				}
			}
			MessageBoxFa.Show("یادآور تولدها با موفقیت به روز شد",
			                  "به روز رسانی یادآور تولد", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
		}
		/// <summary>
		/// متد افزودن کلیدهای میانبر بین دکمه های فرم
		/// </summary>
		private void PersonListForm_KeyDown(object sender, KeyEventArgs e)
		{
			CheckKeyDown(e);
			if(!e.Control)
				return;
			// Each shortcut fires only when its button is enabled, and the first match returns, so
			// one key press runs at most one action.
			if  (e.KeyCode == Keys.X && btnExcel.Enabled)
			{
				btnExcel_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.Y && btnDeactive.Enabled)
			{
				btnDeactive_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.P && btnPrintFa.Enabled)
			{
				btnPrintFa_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.Q && btnPrintEn.Enabled)
			{
				btnPrintEn_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.B && btnBirthday.Enabled)
			{
				btnBirthday_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.M && btnReport.Enabled)
			{
				btnReport_Click(this, e);
				return;
			}
			if (e.KeyCode == Keys.I && btnChangeCode.Enabled)
			{
				btnChangeCode_Click(this, e);
			}
		}

		private void listView1_FormatRow(object sender, FormatRowEventArgs e)
		{
			if (e.Model == null)
				return;
			// Active rows alternate between BackColor on even indexes and AlternateRowBackColor on
			// odd ones; for example, row 3 gets the alternate colour. Inactive rows always get
			// DisabledRowBackColor.
			e.Item.BackColor = ((Person)e.Model).Status
				                   ? e.RowIndex%2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor
				                   : listView1.DisabledRowBackColor;
		}
    }
}
