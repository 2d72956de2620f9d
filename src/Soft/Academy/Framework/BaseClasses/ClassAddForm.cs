/*
 * A Windows Forms dialog that creates a class record or edits an existing one. Each constructor
 * runs InitForm to build the controls and the per-day arrays, then Construct to load coaches and
 * sports and set defaults. The Load handler then fills any stored record and hooks the handlers
 * that keep start date, finish date and session count in step; each of these detaches the other
 * handler while it writes, so they do not call each other endlessly. On OK the fields become a
 * Class passed to Class.Insert when _id is 0, otherwise to Class.Update. The weekly schedule is
 * stored as one string of "index-from-to$" entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes;
using static ValdaLor.Code.Utils;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Tools;

namespace ZalteZo.Framework
{
	public class ClassAddForm : LocalForm
	{
		#region Fields

		/// <summary>
		/// Zero means a new record. A nonzero value is loaded in ClassAddForm_Load, passed to
		/// Class.CheckDuplicate and copied into the Class sent to Class.Update.
		/// </summary>
		private int _id;
		/// <summary>
		/// btnOk_Click reads this by txtSport.SelectedIndex, so it must be refilled together with
		/// the combo box, as Construct and button3_Click do.
		/// </summary>
		private List<Sport> _Sports;
		/// <summary>
		/// Slot 0 is always a placeholder Person with ID -1; btnOk_Click turns SelectedIndex 0 into
		/// a null CoachInfo.
		/// </summary>
		private List<Person> _coaches;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtClassHall;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtClassName;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox txtSport;
		private System.Windows.Forms.ComboBox txtSex;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ComboBox txtCreditType;
		private System.Windows.Forms.Label label13;
		private ValdaLor.Controls.ValidatorExtender validatorExtender1;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label7;
		private ValdaLor.Controls.NumericTextBox txtFixedFee;
		private System.Windows.Forms.CheckBox chkSaturday;
		private System.Windows.Forms.CheckBox chkSunday;
		private System.Windows.Forms.CheckBox chkWeds;
		private System.Windows.Forms.CheckBox chkThrs;
		private System.Windows.Forms.CheckBox chkFri;
		private System.Windows.Forms.CheckBox chkMonday;
		private System.Windows.Forms.CheckBox chkTue;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox cbFullTime;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private ValdaLor.Controls.NumericTextBox numSessions;
		private ValdaLor.Controls.CurrencyLabel currencyLabel1;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker satFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker sunFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker wedsFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker thrsFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker friFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker monFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker tuesFrom;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker satTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker sunTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker wedsTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker thrsTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker friTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker monTo;
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker tuesTo;
		private ValdaLor.EasyDateTime txtFinishDate;
		private ValdaLor.EasyDateTime txtStartDate;
		private System.Windows.Forms.ComboBox txtClassType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private ValdaLor.Controls.NumericTextBox qtyMaxCapacity;
		private System.Windows.Forms.Label labMaxCapacity;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private ValdaLor.Controls.EasyMultiColumnComboBox txtCoachName;
		/// <summary>
		/// One-based class type: Construct selects txtClassType index _type - 1, so 2 selects the
		/// second item. Types 1 and 3 make the finish date and session count derive from each
		/// other.
		/// </summary>
		private int _type = 2;
		/// <summary>
		/// Compared by exact string in btnCreditChk, btnSessionsChk and the Load handler, so it
		/// must match the txtCreditType items literally.
		/// </summary>
		private string _credit = "زمانی";
		/// <summary>
		/// Indexed 0 to 6 by the day number held in each check box's Tag. fromTimes and toTimes use
		/// the same index, so one index addresses a day's check box and both of its pickers.
		/// </summary>
		private CheckBox[] chkSaturday1 = new CheckBox[7];
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker[] fromTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
		private ValdaLor.EasyMaskedTextBox.EasyTimePicker[] toTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
		#endregion Fields 

		#region Constructors

		/// <summary>
		/// InitForm must run before Construct, because Construct writes into controls that
		/// InitializeComponent creates.
		/// </summary>
		public ClassAddForm(int type, string credit)
		{
			InitForm();
			_type = type;
			_credit = credit;
			this.Construct();
		}

		/// <summary>
		/// Only the id is stored here; the record itself is read in ClassAddForm_Load.
		/// </summary>
		public ClassAddForm(int id)
		{
             _type = 2;
            _credit = "زمانی";
            chkSaturday1 = new CheckBox[7];
            fromTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
            toTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
			InitForm();
			_id = id;
			this.Construct();
		}

        /// <summary>
        /// Prefills the form from info while _id stays 0, so OK inserts a new record. FillData runs
        /// after Construct so its values override the defaults.
        /// </summary>
        public ClassAddForm(Class info)
        {
            _type = 2;
            _credit = "زمانی";
            chkSaturday1 = new CheckBox[7];
            fromTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
            toTimes = new ValdaLor.EasyMaskedTextBox.EasyTimePicker[7];
			InitForm();
			_id = 0;
			this.Construct();
            FillData(info);
        }

		#endregion Constructors 

		#region Methods

		public void InitForm()
		{
			this.InitializeComponent();

            // Replaces two designer label texts when the Academy software is selected.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
            {
                label21.Text = "تعداد کلاس در هفته";
                label7.Text = "حقوق مربی";
            }

			// Three items, so _type is expected to be 1 to 3.
			txtClassType.Items.AddRange(new object[] { 
			"زمان دار",
			"ماهیانه",
			"دوره ای"});

			// The array order must match each check box's Tag set in InitializeComponent
			// (chkSaturday "0" through chkTue "6"); the handler indexes fromTimes and toTimes by
			// that Tag.
			chkSaturday1[0] = chkSaturday;
			chkSaturday1[1] = chkSunday;
			chkSaturday1[2] = chkWeds;
			chkSaturday1[3] = chkThrs;
			chkSaturday1[4] = chkFri;
			chkSaturday1[5] = chkMonday;
			chkSaturday1[6] = chkTue;

			fromTimes[0] = satFrom;
			fromTimes[1] = sunFrom;
			fromTimes[2] = wedsFrom;
			fromTimes[3] = thrsFrom;
			fromTimes[4] = friFrom;
			fromTimes[5] = monFrom;
			fromTimes[6] = tuesFrom;

			toTimes[0] = satTo;
			toTimes[1] = sunTo;
			toTimes[2] = wedsTo;
			toTimes[3] = thrsTo;
			toTimes[4] = friTo;
			toTimes[5] = monTo;
			toTimes[6] = tuesTo;

			for (int i = 0; i <= 6; i++)
			{
				chkSaturday1[i].CheckedChanged += new System.EventHandler(chkSaturday_CheckedChanged);
			}
		}

		private void Construct()
		{
			if (DisplayData.EnterDateLanguage == 1)
			{
				txtStartDate.UsePersianFormat = false;
				txtFinishDate.UsePersianFormat = false;
			}

			// Selecting an index here raises txtClassType_SelectedIndexChanged, and setting Text
			// raises txtCreditType_SelectedIndexChanged, so both pickers start in the matching
			// state.
			txtClassType.SelectedIndex = _type - 1;
			txtCreditType.Text = _credit;

			// The placeholder keeps combo index 0 for no coach, so list indexes stay aligned with
			// combo indexes.
			this._coaches = new List<Person>() { new Person(-1, "تعیین نشده")};
			this._coaches.AddRange(Person.GetList("Coach"));
			AppHelpers.FillPersonComboBox(ref txtCoachName, this._coaches);
			txtCoachName.SelectedIndex = 0;

			this._Sports = Sport.GetList();
			if (this._Sports == null || this._Sports.Count == 0)
			{
                if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club)
                {
                    MessageBoxFa.Show("ورزشی تعریف نشده است برای تعریف کلاس ابتدا یک ورزش در سیستم تعریف کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                }
                else if (LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
                {
                    MessageBoxFa.Show("دوره آموزشی تعریف نشده است برای تعریف کلاس ابتدا یک دوره در سیستم تعریف کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                }
                // The form cannot close while it is being constructed, so closing waits for Load.
                // ClassAddForm_Load was subscribed earlier in InitializeComponent, so it runs
                // before this delegate.
                this.Load += delegate { this.Close(); };

				// Returning here skips the sport, sex and start-date defaults.
				return;
			}
			AppHelpers.FillEntityComboBox(this._Sports, ref txtSport);
			txtSport.SelectedIndex = 0;
			txtSex.SelectedIndex = 0;

			txtStartDate.Value = DateTime.Today;
		}

		private void ClassAddForm_Load(object sender, EventArgs e)
		{
			// A nonzero _id loads the stored record. Construct has already run, so these values
			// replace its defaults.
			if (this._id != 0)
			{
				Class info = Class.Get(this._id);
				FillData(info);
			}

			if (this._credit == "جلسات")
			{
				label27.Text = "زمان شروع";
			}

			// The handlers are attached only after FillData, so loading a record does not
			// recalculate finish date or sessions from half-filled fields.
			txtStartDate.ValueChanged += new System.EventHandler(txtStartDate_ValueChanged);
			numSessions.TextChanged += new System.EventHandler(numSessions_TextChanged);
			txtFinishDate.ValueChanged += new System.EventHandler(txtFinishDate_ValueChanged);

			// Run once so a new type-1 or type-3 class gets a finish date from today and the
			// session count.
			btnCreditChk();
		}

		private void FillData(Class info)
		{
			txtClassName.Text = info.Name;
			txtSport.Text = info.SportInfo.Name;
			txtFixedFee.Text = info.FixedFee.ToString();
			txtClassHall.Text = info.Salon;
			this._type = info.ClassType;
			txtClassType.SelectedIndex = info.ClassType - 1;
			txtCreditType.Text = _credit = info.CreditType;
			numSessions.Text = info.Sessions.ToString();
			// Finds the combo slot whose entity ID matches the stored coach; a missing coach falls
			// back to slot 0, the placeholder.
			txtCoachName.SelectedIndex = info.CoachInfo != null ? AppHelpers.IndexOfEntityId(info.CoachInfo.ID, this._coaches.ToArray()) : 0;
			qtyMaxCapacity.Text = info.MaxCapacity.ToString();
			txtSex.Text = info.Sex;
			txtStartDate.Value = info.StartDate;
			txtFinishDate.Value = info.FinishDate;
			txtDesc.Text = info.Desc;
			cbFullTime.Checked = info.FullTime;
			RefreshData(info.Schedule);

			// Type-1 classes keep their stored start date and session count read-only.
			if (info.ClassType == 1)
			{
				numSessions.Enabled = false;
				txtStartDate.Enabled = false;
			}
		}

		private void txtStartDate_ValueChanged(object sender, EventArgs e)
		{
			btnCreditChk();
		}

		/// <summary>
		/// Derives the finish date from the start date plus the session count, read as days.
		/// Example: start 1 Jan with 30 in numSessions gives 31 Jan. Only time-based credit with
		/// type 1 or 3 changes the finish date; any other combination leaves it alone.
		/// </summary>
		private void btnCreditChk()
		{
			// Detaching first stops this write from firing btnSessionsChk, which would rewrite
			// numSessions and call back here. Removing with a new delegate works because delegates
			// with the same target and method compare equal.
			txtFinishDate.ValueChanged -= new EventHandler(txtFinishDate_ValueChanged);
			// Clears the finish date first, so with no start date it stays empty.
			if (this._credit == "زمانی" && (this._type == 1 || this._type == 3))
			{
				txtFinishDate.Value = null;
			}

			if (txtStartDate.Value != null && this._credit == "زمانی")
			{
				if (this._type == 1 || this._type == 3)
				{
					txtFinishDate.Value = txtStartDate.Value.Value.AddDays(numSessions.GetValue());
				}
			}

			txtFinishDate.ValueChanged += new EventHandler(txtFinishDate_ValueChanged);
		}

		private void txtFinishDate_ValueChanged(object sender, EventArgs e)
		{
			btnSessionsChk();
		}

		/// <summary>
		/// The reverse of btnCreditChk: it turns the span between the two dates into a session
		/// count. Example: 1 Jan to 31 Jan gives 30. The int cast drops part days. A finish date
		/// before the start gives a negative count, which leaves numSessions empty.
		/// </summary>
		private void btnSessionsChk()
		{
			// Detached so writing numSessions does not run btnCreditChk and reset the finish date
			// being edited.
			numSessions.TextChanged -= new EventHandler(numSessions_TextChanged);
			if (this._credit == "زمانی" && (this._type == 1 || this._type == 3))
			{
				numSessions.Text = "";
			}

			if (txtStartDate.Value != null)
			{
				if (txtFinishDate.Value != null && this._credit == "زمانی")
				{
					if (this._type == 1 || this._type == 3)
					{
						int days = (int)(txtFinishDate.Value.Value - txtStartDate.Value.Value).TotalDays;
						if (days >= 0)
						{
							numSessions.Text = days.ToString();
						}
					}
				}
			}

			numSessions.TextChanged += new EventHandler(numSessions_TextChanged);
		}

		private void numSessions_TextChanged(object sender, EventArgs e)
		{
			btnCreditChk();
		}

		/// <summary>
		/// Parses the string built by RefreshMemoCell. Example: "0-08:00-10:00$3-16:00-18:00$"
		/// checks days 0 and 3 and fills their pickers. Setting Checked raises
		/// chkSaturday_CheckedChanged, which enables the pickers. A null or empty string leaves
		/// every day unchecked.
		/// </summary>
		private void RefreshData(string a)
		{
			if (string.IsNullOrEmpty(a))
			{
				return;
			}

			char[] mainKeys = new char[] { '$' };
			char[] dataKeys = new char[] { '-' };
			string[] divided = a.Split(mainKeys, StringSplitOptions.RemoveEmptyEntries);
			foreach (string item in divided)
			{
				string[] innerDiv = item.Split(dataKeys, StringSplitOptions.RemoveEmptyEntries);
				int i = int.Parse(innerDiv[0]);
				chkSaturday1[i].Checked = true;
				fromTimes[i].Text = innerDiv[1];
				toTimes[i].Text = innerDiv[2];
			}
		}

		/// <summary>
		/// Writes each checked day in ascending index order as "index-from-to$". It gives an empty
		/// string when no day is checked.
		/// </summary>
		private string RefreshMemoCell()
		{
			string a = "";
			for (int i = 0; i <= 6; i++)
			{
				if (chkSaturday1[i].Checked)
				{
					a = a + i.ToString() + "-";
					a = a + fromTimes[i].Text.Trim() + "-";
					a = a + toTimes[i].Text.Trim() + "$";
				}
			}

			return a;
		}

		private void chkSaturday_CheckedChanged(object sender, EventArgs e)
		{
			// The Tag set by InitDayCheckBox holds the day index as text. A day's two pickers are
			// enabled only while its box is checked.
			int key = int.Parse(((CheckBox)sender).Tag.ToString());
			if (((CheckBox)sender).Checked)
			{
				fromTimes[key].Enabled = true;
				toTimes[key].Enabled = true;
			}
			else
			{
				fromTimes[key].Enabled = false;
				toTimes[key].Enabled = false;
			}
		}

		/// <summary>
		/// Capacity starts disabled in the designer. Only the first type enables it, and no branch
		/// disables it again.
		/// </summary>
		private void txtClassType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (txtClassType.SelectedIndex == 0)
			{
				qtyMaxCapacity.Enabled = true;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Stops here if any rule in validatorExtender1_ValidatePro or any required-field check
			// fails.
			if (!validatorExtender1.Validate())
			{
				return;
			}

			// StartDate uses .Value.Value, so it relies on txtStartDate being required. FinishDate
			// stays nullable and is passed as it is.
			Class newCI = new Class(0, txtClassName.Text)
			{
				SportInfo = new Sport(this._Sports[txtSport.SelectedIndex].ID, this._Sports[txtSport.SelectedIndex].Name),
				CoachInfo = txtCoachName.SelectedIndex == 0 ? null : this._coaches[txtCoachName.SelectedIndex],
				ClassType = this._type,
				Salon = txtClassHall.Text,
				Schedule = this.RefreshMemoCell(),
				FixedFee = txtFixedFee.GetValue(),
				CreditType = txtCreditType.Text,
				Sessions = numSessions.GetValue(),
				MaxCapacity = (int)qtyMaxCapacity.GetValue(),
				Sex = txtSex.Text,
				StartDate = txtStartDate.Value.Value,
				FinishDate = txtFinishDate.Value,
				Desc = txtDesc.Text,
				FullTime = cbFullTime.Checked
			};

			// Zero inserts a new record; otherwise the loaded id is put on the object and the
			// record is updated.
			if (_id == 0)
			{
				Class.Insert(newCI);
			}
			else
			{
				newCI.ID = _id;
				Class.Update(newCI);
			}

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Full-time classes disable the whole weekly schedule box. The check marks stay, so
		/// RefreshMemoCell still saves them.
		/// </summary>
		private void cbFullTime_CheckedChanged(object sender, EventArgs e)
		{
			groupBox3.Enabled = !cbFullTime.Checked;
		}

		/// <summary>
		/// Item order matches the designer list: index 0 allows a finish date, and index 1, the
		/// string the Load handler tests for, disables it and relabels label27.
		/// </summary>
		private void txtCreditType_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (txtCreditType.SelectedIndex)
			{
				case 0:
					label27.Text = "تاریخ شروع";
					txtFinishDate.Enabled = true;
                    break;
				case 1:
					label27.Text = "زمان شروع";
					txtFinishDate.Enabled = false;
                    break;
			}
		}

		/// <summary>
		/// After a sport is added, it reloads the list and selects the last item.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			LessonAddForm LessonForm = new LessonAddForm(0);
			if (LessonForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				_Sports = Sport.GetList();
				AppHelpers.FillEntityComboBox(_Sports, ref txtSport);
				txtSport.SelectedIndex = txtSport.Items.Count - 1;
			}
		}

		/// <summary>
		/// Rebuilds the coach list with the same placeholder as Construct, then selects the last
		/// entry.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			PersonAddForm personForm = new PersonAddForm(0, "Coach");
			if (personForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this._coaches = new List<Person>() { new Person(-1, "تعیین نشده")};
				this._coaches.AddRange(Person.GetList("Coach"));
				AppHelpers.FillPersonComboBox(ref txtCoachName, this._coaches);
				txtCoachName.SelectedIndex = txtCoachName.Items.Count - 1;
			}
		}

		/// <summary>
		/// Replaces the default check for the class name, fixed fee and session count, and returns
		/// on the first failure found. The name must be non-blank and not used by another class
		/// (the current _id is passed along). The fee and session count must be non-empty and not
		/// negative. Other controls leave PerformDefault as it was.
		/// </summary>
		private void validatorExtender1_ValidatePro(object sender, ValidateProEventArgs e)
		{
			if (e.Control.Name == txtClassName.Name)
			{
				e.PerformDefault = false;
				if (txtClassName.Text.Trim() == "")
				{
					e.ErrorString = "نام کلاس را مشخص کنید";
					e.ValidateOK = false;
					return;
				}

				if (Class.CheckDuplicate(_id, txtClassName.Text))
				{
					e.ErrorString = "این نام برای کلاس مورد تایید نمی باشد.کلاس دیگری با این نام در سیستم وجود دارد";
					e.ValidateOK = false;
					return;
				}
			}
            else if (e.Control.Name == txtFixedFee.Name)
			{
				e.PerformDefault = false;
				if (txtFixedFee.Text == "")
				{
					e.ErrorString = "مبلغ ثابت را مشخص کنید";
					e.ValidateOK = false;
					return;
				}

				if (txtFixedFee.GetValue() < 0)
				{
                    e.ErrorString = "مبلغ ثابت صحیح نیست";
					e.ValidateOK = false;
					return;
				}
			}
			else if (e.Control.Name == numSessions.Name)
			{
				e.PerformDefault = false;
				if (numSessions.Text == "")
				{
					e.ErrorString = "تعداد جلسه ها را مشخص کنید";
					e.ValidateOK = false;
					return;
				}

				if (numSessions.GetValue() < 0)
				{
					e.ErrorString = "تعداد جلسه ها صحیح نیست";
					e.ValidateOK = false;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods 

		#region Designer

		/// <summary>
		/// Settings shared by all fourteen time pickers: 24-hour entry without seconds, starting
		/// disabled until their day is checked.
		/// </summary>
		private void InitTimePicker(ValdaLor.EasyMaskedTextBox.EasyTimePicker picker, string name, System.Drawing.Point location, int tabIndex)
		{
			picker.ByDigit = false;
			picker.CaretVisible = true;
			picker.CaretWrapsAround = true;
			picker.ChopRunningText = false;
			picker.Cursor = System.Windows.Forms.Cursors.Default;
			picker.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			picker.DeleteKeyShiftsTextLeft = true;
			picker.Enabled = false;
			picker.EscapeKeyRevertsValue = false;
			picker.ImmediateValueChange = true;
			picker.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			picker.KeepSelectedIncludesWhitespace = false;
			picker.KeepTokenSelected = false;
			picker.Location = location;
			picker.MilliDigitsCount = 0;
			picker.Name = name;
			picker.PromptChar = '0';
			picker.RightToLeft = System.Windows.Forms.RightToLeft.No;
			picker.ShowClock = false;
			picker.ShowSeconds = false;
			picker.ShowUpDown = true;
			picker.Size = new System.Drawing.Size(55, 21);
			picker.SplitChars = null;
			picker.TabIndex = tabIndex;
			picker.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			picker.Use24Hour = true;
			picker.UseMaxValueIfTooLarge = false;
			picker.ValuesCarryOver = false;
			picker.ValuesWrapAround = true;
			picker.ValuesWrapIfNoCarryRoom = true;
			picker.ValueTooLargeFixMode = ValdaLor.EasyMaskedTextBox.ValueFixMode.None;
			picker.ValueTooSmallFixMode = ValdaLor.EasyMaskedTextBox.ValueFixMode.None;
		}

		/// <summary>
		/// The tag is the day index that chkSaturday_CheckedChanged parses; it must equal the box's
		/// slot in chkSaturday1.
		/// </summary>
		private void InitDayCheckBox(System.Windows.Forms.CheckBox checkBox, string name, System.Drawing.Point location, System.Drawing.Size size, int tabIndex, string tag)
		{
			checkBox.AutoSize = true;
			checkBox.Location = location;
			checkBox.Name = name;
			checkBox.Size = size;
			checkBox.TabIndex = tabIndex;
			checkBox.Tag = tag;
			checkBox.UseVisualStyleBackColor = true;
		}

		private void InitLabel(System.Windows.Forms.Label label, string name, System.Drawing.Point location, System.Drawing.Size size, int tabIndex)
		{
			label.AutoSize = true;
			label.Location = location;
			label.Name = name;
			label.Size = size;
			label.TabIndex = tabIndex;
		}

		/// <summary>
		/// Builds and lays out the controls, marks required fields on validatorExtender1 and wires
		/// the button, combo and Load handlers. The date, session and day handlers are wired later
		/// in InitForm and ClassAddForm_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassAddForm));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.qtyMaxCapacity = new ValdaLor.Controls.NumericTextBox();
			this.labMaxCapacity = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.txtClassType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFinishDate = new ValdaLor.EasyDateTime();
			this.txtStartDate = new ValdaLor.EasyDateTime();
			this.currencyLabel1 = new ValdaLor.Controls.CurrencyLabel();
			this.numSessions = new ValdaLor.Controls.NumericTextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cbFullTime = new System.Windows.Forms.CheckBox();
			this.txtFixedFee = new ValdaLor.Controls.NumericTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtCreditType = new System.Windows.Forms.ComboBox();
			this.txtSport = new System.Windows.Forms.ComboBox();
			this.txtSex = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tuesTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.monTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.friTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.thrsTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.wedsTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.sunTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.satTo = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.tuesFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.monFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.friFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.thrsFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.wedsFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.sunFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.satFrom = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.chkMonday = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.chkThrs = new System.Windows.Forms.CheckBox();
			this.chkWeds = new System.Windows.Forms.CheckBox();
			this.chkSunday = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.chkSaturday = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtClassHall = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtClassName = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.validatorExtender1 = new ValdaLor.Controls.ValidatorExtender(this.components);
			this.txtCoachName = new ValdaLor.Controls.EasyMultiColumnComboBox();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(533, 426);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(614, 426);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.txtCoachName);
			this.groupBox2.Controls.Add(this.button4);
			this.groupBox2.Controls.Add(this.button3);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.qtyMaxCapacity);
			this.groupBox2.Controls.Add(this.labMaxCapacity);
			this.groupBox2.Controls.Add(this.label27);
			this.groupBox2.Controls.Add(this.txtClassType);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.txtFinishDate);
			this.groupBox2.Controls.Add(this.txtStartDate);
			this.groupBox2.Controls.Add(this.currencyLabel1);
			this.groupBox2.Controls.Add(this.numSessions);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.cbFullTime);
			this.groupBox2.Controls.Add(this.txtFixedFee);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtDesc);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.txtCreditType);
			this.groupBox2.Controls.Add(this.txtSport);
			this.groupBox2.Controls.Add(this.txtSex);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.txtClassHall);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.txtClassName);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(677, 408);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// button4
			// 
			this.button4.Image = global::ZalteZo.Properties.Resources.Add_13;
			this.button4.Location = new System.Drawing.Point(394, 161);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(21, 21);
			this.button4.TabIndex = 12;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Image = global::ZalteZo.Properties.Resources.Add_13;
			this.button3.Location = new System.Drawing.Point(31, 52);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(21, 21);
			this.button3.TabIndex = 4;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label7, label8
			// 
			this.InitLabel(this.label7, "label7", new System.Drawing.Point(577, 164), new System.Drawing.Size(86, 13), 50);
			this.InitLabel(this.label8, "label8", new System.Drawing.Point(301, 109), new System.Drawing.Size(114, 13), 42);
			// 
			// qtyMaxCapacity
			// 
			this.qtyMaxCapacity.AcceptNegative = false;
			this.qtyMaxCapacity.Enabled = false;
			this.qtyMaxCapacity.HasDecimal = false;
			this.qtyMaxCapacity.Location = new System.Drawing.Point(421, 106);
			this.qtyMaxCapacity.MaxLength = 5;
			this.qtyMaxCapacity.Name = "qtyMaxCapacity";
			this.validatorExtender1.SetRequired(this.qtyMaxCapacity, true);
			this.qtyMaxCapacity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.qtyMaxCapacity.Size = new System.Drawing.Size(150, 21);
			this.qtyMaxCapacity.TabIndex = 7;
			// 
			// labMaxCapacity, label27
			// 
			this.InitLabel(this.labMaxCapacity, "labMaxCapacity", new System.Drawing.Point(577, 109), new System.Drawing.Size(75, 13), 40);
			this.InitLabel(this.label27, "label27", new System.Drawing.Point(16, 82), new System.Drawing.Size(20, 13), 39);
			// 
			// txtClassType
			// 
			this.txtClassType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtClassType.Enabled = false;
			this.txtClassType.FormattingEnabled = true;
			this.txtClassType.Location = new System.Drawing.Point(421, 25);
			this.txtClassType.Name = "txtClassType";
			this.txtClassType.Size = new System.Drawing.Size(150, 21);
			this.txtClassType.TabIndex = 0;
			this.txtClassType.SelectedIndexChanged += new System.EventHandler(this.txtClassType_SelectedIndexChanged);
			// 
			// label3
			// 
			this.InitLabel(this.label3, "label3", new System.Drawing.Point(575, 28), new System.Drawing.Size(55, 13), 37);
			// 
			// txtFinishDate
			// 
			this.txtFinishDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtFinishDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.txtFinishDate.Enabled = false;
			this.txtFinishDate.Location = new System.Drawing.Point(58, 133);
			this.txtFinishDate.Name = "txtFinishDate";
			this.validatorExtender1.SetRequired(this.txtFinishDate, true);
			this.txtFinishDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFinishDate.Size = new System.Drawing.Size(150, 22);
			this.txtFinishDate.TabIndex = 10;
			this.txtFinishDate.UsePersianFormat = true;
			// 
			// txtStartDate
			// 
			this.txtStartDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtStartDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.txtStartDate.Location = new System.Drawing.Point(421, 133);
			this.txtStartDate.Name = "txtStartDate";
			this.validatorExtender1.SetRequired(this.txtStartDate, true);
			this.txtStartDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtStartDate.Size = new System.Drawing.Size(150, 22);
			this.txtStartDate.TabIndex = 9;
			this.txtStartDate.UsePersianFormat = true;
			// 
			// currencyLabel1
			// 
			this.currencyLabel1.Location = new System.Drawing.Point(360, 82);
			this.currencyLabel1.Name = "currencyLabel1";
			this.currencyLabel1.Size = new System.Drawing.Size(55, 13);
			this.currencyLabel1.TabIndex = 36;
			// 
			// numSessions
			// 
			this.numSessions.AcceptNegative = false;
			this.numSessions.HasDecimal = false;
			this.numSessions.Location = new System.Drawing.Point(58, 79);
			this.numSessions.MaxLength = 17;
			this.numSessions.Name = "numSessions";
			this.validatorExtender1.SetRequired(this.numSessions, true);
			this.numSessions.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numSessions.Size = new System.Drawing.Size(150, 21);
			this.numSessions.TabIndex = 6;
			// 
			// label26, label6
			// 
			this.InitLabel(this.label26, "label26", new System.Drawing.Point(215, 136), new System.Drawing.Size(58, 13), 35);
			this.InitLabel(this.label6, "label6", new System.Drawing.Point(577, 139), new System.Drawing.Size(63, 13), 34);
			// 
			// cbFullTime
			// 
			this.cbFullTime.AutoSize = true;
			this.cbFullTime.Location = new System.Drawing.Point(592, 197);
			this.cbFullTime.Name = "cbFullTime";
			this.cbFullTime.Size = new System.Drawing.Size(69, 17);
			this.cbFullTime.TabIndex = 14;
			this.cbFullTime.UseVisualStyleBackColor = true;
			this.cbFullTime.CheckedChanged += new System.EventHandler(this.cbFullTime_CheckedChanged);
			// 
			// txtFixedFee
			// 
			this.txtFixedFee.AcceptNegative = false;
			this.txtFixedFee.HasDecimal = false;
			this.txtFixedFee.Location = new System.Drawing.Point(421, 79);
			this.txtFixedFee.MaxLength = 17;
			this.txtFixedFee.Name = "txtFixedFee";
			this.validatorExtender1.SetRequired(this.txtFixedFee, true);
			this.txtFixedFee.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFixedFee.Size = new System.Drawing.Size(150, 21);
			this.txtFixedFee.TabIndex = 5;
			// 
			// label1
			// 
			this.InitLabel(this.label1, "label1", new System.Drawing.Point(214, 82), new System.Drawing.Size(60, 13), 18);
			// 
			// txtDesc
			// 
			this.txtDesc.AcceptsReturn = true;
			this.txtDesc.Location = new System.Drawing.Point(15, 351);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(567, 43);
			this.txtDesc.TabIndex = 16;
			// 
			// label23
			// 
			this.InitLabel(this.label23, "label23", new System.Drawing.Point(588, 354), new System.Drawing.Size(51, 13), 17);
			// 
			// txtCreditType
			// 
			this.txtCreditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtCreditType.Enabled = false;
			this.txtCreditType.FormattingEnabled = true;
			this.txtCreditType.Items.AddRange(new object[] {
			"زمانی",
			"جلسات"});
			this.txtCreditType.Location = new System.Drawing.Point(58, 25);
			this.txtCreditType.Name = "txtCreditType";
			this.txtCreditType.Size = new System.Drawing.Size(150, 21);
			this.txtCreditType.TabIndex = 1;
			this.txtCreditType.SelectedIndexChanged += new System.EventHandler(this.txtCreditType_SelectedIndexChanged);
			// 
			// txtSport
			// 
			this.txtSport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtSport.FormattingEnabled = true;
			this.txtSport.Location = new System.Drawing.Point(58, 52);
			this.txtSport.Name = "txtSport";
			this.txtSport.Size = new System.Drawing.Size(150, 21);
			this.txtSport.TabIndex = 3;
			// 
			// txtSex
			// 
			this.txtSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtSex.FormattingEnabled = true;
			this.txtSex.Items.AddRange(new object[] {
			"مختلط",
			"آقایان",
			"بانوان"});
			this.txtSex.Location = new System.Drawing.Point(58, 161);
			this.txtSex.Name = "txtSex";
			this.txtSex.Size = new System.Drawing.Size(150, 21);
			this.txtSex.TabIndex = 13;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tuesTo);
			this.groupBox3.Controls.Add(this.monTo);
			this.groupBox3.Controls.Add(this.friTo);
			this.groupBox3.Controls.Add(this.thrsTo);
			this.groupBox3.Controls.Add(this.wedsTo);
			this.groupBox3.Controls.Add(this.sunTo);
			this.groupBox3.Controls.Add(this.satTo);
			this.groupBox3.Controls.Add(this.tuesFrom);
			this.groupBox3.Controls.Add(this.monFrom);
			this.groupBox3.Controls.Add(this.friFrom);
			this.groupBox3.Controls.Add(this.thrsFrom);
			this.groupBox3.Controls.Add(this.wedsFrom);
			this.groupBox3.Controls.Add(this.sunFrom);
			this.groupBox3.Controls.Add(this.satFrom);
			this.groupBox3.Controls.Add(this.chkTue);
			this.groupBox3.Controls.Add(this.chkMonday);
			this.groupBox3.Controls.Add(this.chkFri);
			this.groupBox3.Controls.Add(this.chkThrs);
			this.groupBox3.Controls.Add(this.chkWeds);
			this.groupBox3.Controls.Add(this.chkSunday);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.chkSaturday);
			this.groupBox3.Location = new System.Drawing.Point(15, 222);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(645, 123);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			// 
			// time pickers
			// 
			this.InitTimePicker(this.tuesTo, "tuesTo", new System.Drawing.Point(37, 86), 29);
			this.InitTimePicker(this.monTo, "monTo", new System.Drawing.Point(114, 86), 26);
			this.InitTimePicker(this.friTo, "friTo", new System.Drawing.Point(191, 86), 23);
			this.InitTimePicker(this.thrsTo, "thrsTo", new System.Drawing.Point(268, 86), 20);
			this.InitTimePicker(this.wedsTo, "wedsTo", new System.Drawing.Point(345, 86), 17);
			this.InitTimePicker(this.sunTo, "sunTo", new System.Drawing.Point(422, 86), 14);
			this.InitTimePicker(this.satTo, "satTo", new System.Drawing.Point(499, 86), 11);
			this.InitTimePicker(this.tuesFrom, "tuesFrom", new System.Drawing.Point(37, 59), 28);
			this.InitTimePicker(this.monFrom, "monFrom", new System.Drawing.Point(114, 59), 25);
			this.InitTimePicker(this.friFrom, "friFrom", new System.Drawing.Point(191, 59), 22);
			this.InitTimePicker(this.thrsFrom, "thrsFrom", new System.Drawing.Point(268, 59), 19);
			this.InitTimePicker(this.wedsFrom, "wedsFrom", new System.Drawing.Point(345, 59), 16);
			this.InitTimePicker(this.sunFrom, "sunFrom", new System.Drawing.Point(422, 59), 13);
			this.InitTimePicker(this.satFrom, "satFrom", new System.Drawing.Point(499, 59), 10);
			// 
			// day check boxes
			// 
			this.InitDayCheckBox(this.chkTue, "chkTue", new System.Drawing.Point(40, 36), new System.Drawing.Size(52, 17), 27, "6");
			this.InitDayCheckBox(this.chkMonday, "chkMonday", new System.Drawing.Point(103, 36), new System.Drawing.Size(66, 17), 24, "5");
			this.InitDayCheckBox(this.chkFri, "chkFri", new System.Drawing.Point(175, 36), new System.Drawing.Size(71, 17), 21, "4");
			this.InitDayCheckBox(this.chkThrs, "chkThrs", new System.Drawing.Point(252, 36), new System.Drawing.Size(71, 17), 18, "3");
			this.InitDayCheckBox(this.chkWeds, "chkWeds", new System.Drawing.Point(339, 36), new System.Drawing.Size(61, 17), 15, "2");
			this.InitDayCheckBox(this.chkSunday, "chkSunday", new System.Drawing.Point(416, 36), new System.Drawing.Size(61, 17), 12, "1");
			// 
			// label15, label14
			// 
			this.InitLabel(this.label15, "label15", new System.Drawing.Point(560, 89), new System.Drawing.Size(68, 13), 2);
			this.InitLabel(this.label14, "label14", new System.Drawing.Point(560, 62), new System.Drawing.Size(73, 13), 1);
			// 
			// chkSaturday
			// 
			this.InitDayCheckBox(this.chkSaturday, "chkSaturday", new System.Drawing.Point(503, 36), new System.Drawing.Size(51, 17), 9, "0");
			// 
			// labels
			// 
			this.InitLabel(this.label13, "label13", new System.Drawing.Point(214, 28), new System.Drawing.Size(54, 13), 0);
			this.InitLabel(this.label21, "label21", new System.Drawing.Point(214, 55), new System.Drawing.Size(74, 13), 0);
			this.InitLabel(this.label4, "label4", new System.Drawing.Point(214, 164), new System.Drawing.Size(48, 13), 0);
			this.InitLabel(this.label9, "label9", new System.Drawing.Point(577, 82), new System.Drawing.Size(87, 13), 0);
			// 
			// txtClassHall
			// 
			this.txtClassHall.Location = new System.Drawing.Point(58, 106);
			this.txtClassHall.Name = "txtClassHall";
			this.txtClassHall.Size = new System.Drawing.Size(150, 21);
			this.txtClassHall.TabIndex = 8;
			// 
			// label10
			// 
			this.InitLabel(this.label10, "label10", new System.Drawing.Point(213, 109), new System.Drawing.Size(71, 13), 0);
			// 
			// txtClassName
			// 
			this.txtClassName.Location = new System.Drawing.Point(421, 52);
			this.txtClassName.Name = "txtClassName";
			this.validatorExtender1.SetRequired(this.txtClassName, true);
			this.txtClassName.Size = new System.Drawing.Size(150, 21);
			this.txtClassName.TabIndex = 2;
			// 
			// label12
			// 
			this.InitLabel(this.label12, "label12", new System.Drawing.Point(577, 55), new System.Drawing.Size(53, 13), 0);
			// 
			// validatorExtender1
			// 
			this.validatorExtender1.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.validatorExtender1_ValidatePro);
			// 
			// txtCoachName
			// 
			this.txtCoachName.ColumnWidth = null;
			this.txtCoachName.DataSource = null;
			this.txtCoachName.DisplayColumnNo = 1;
			this.txtCoachName.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
			this.txtCoachName.FormattingEnabled = true;
			this.txtCoachName.GridLine = ValdaLor.Controls.GridLines.Both;
			this.txtCoachName.HighlightMatches = false;
			this.txtCoachName.Location = new System.Drawing.Point(421, 161);
			this.txtCoachName.MaxDropDownHeight = 200;
			this.txtCoachName.Name = "txtCoachName";
			this.validatorExtender1.SetRequired(this.txtCoachName, true);
			this.txtCoachName.SelectedItem = null;
			this.txtCoachName.ShowHeader = true;
			this.txtCoachName.Size = new System.Drawing.Size(150, 22);
			this.txtCoachName.SourceDataHeader = null;
			this.txtCoachName.SourceDataString = null;
			this.txtCoachName.TabIndex = 11;
			this.txtCoachName.ValueColumnNo = 0;
			// texts (روزها به ترتیب Tag: صفر = شنبه)
			this.button1.Text = "تایید";
			this.button2.Text = "انصراف";
			this.groupBox2.Text = "مشخصات کلاس";
			this.groupBox3.Text = "برنامه هفتگی";
			this.label3.Text = "نوع کلاس";
			this.label12.Text = "نام کلاس";
			this.label9.Text = "مبلغ ثابت";
			this.labMaxCapacity.Text = "حداکثر ظرفیت";
			this.label8.Text = "(صفر: بدون محدودیت)";
			this.label6.Text = "تاریخ شروع";
			this.label7.Text = "مربی";
			this.label13.Text = "نوع اعتبار";
			this.label21.Text = "رشته ورزشی";
			this.label1.Text = "تعداد جلسات";
			this.label10.Text = "سالن";
			this.label26.Text = "تاریخ پایان";
			this.label4.Text = "جنسیت";
			this.label23.Text = "توضیحات";
			this.cbFullTime.Text = "تمام وقت";
			this.label14.Text = "از ساعت";
			this.label15.Text = "تا ساعت";
			this.chkSaturday.Text = "شنبه";
			this.chkSunday.Text = "یکشنبه";
			this.chkWeds.Text = "دوشنبه";
			this.chkThrs.Text = "سه شنبه";
			this.chkFri.Text = "چهارشنبه";
			this.chkMonday.Text = "پنجشنبه";
			this.chkTue.Text = "جمعه";
			// 
			// ClassAddForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(701, 461);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(717, 500);
			this.Name = "ClassAddForm";
			this.Text = "تعریف کلاس";
			this.Load += new System.EventHandler(this.ClassAddForm_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}
