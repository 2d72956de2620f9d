/*
 * A payments report form with three modes, picked in cmbType: one row per payment, payment totals
 * per person, or payment totals per bank account. Choosing a mode enables the filters that mode's
 * query uses and fills the column and sort list. The report button sends control to the matching
 * builder. Each builder runs a filtered query, copies only the checked columns into DataExcel,
 * adds up the amounts and renders an HTML table into webBrowser1. The three entity lists are read
 * by combo SelectedIndex, so FillFilters must fill them before any report or header method runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;
using Tools;
using Formatting;
using Reporting;

namespace ZalteZo.Report
{
	public class PayReportForm : ValdaLor.Forms.ReportForm
	{
		/// <summary>
		/// Read through cmbPersonGroup.SelectedIndex, so its order must match the order of the
		/// items the combo was filled with.
		/// </summary>
		List<PersonGroup> _PersonGroups;
		/// <summary>
		/// Replaced whenever the group changes, so that indexes into cmbPerson stay aligned with
		/// the current person list.
		/// </summary>
		List<Person> _Persons;
		List<Bank> _Banks;
		private System.ComponentModel.IContainer components;

		public PayReportForm()
		{
			// Init receives the form only after InitializeComponent has created the controls.
			InitializeComponent();
			Init(this);
		}

		private void PayReportForm_Load(object sender, EventArgs e)
		{
			// The switch statements in cmbType_SelectedIndexChanged and btnReport_Click key on
			// these positions: 0 lists single payments, 1 sums by person and 2 sums by bank.
			cmbType.Items.AddRange(new object[] {
			Utils.GetFerstTOLower(typeof(ReportType).Name), 
			Utils.GetFerstTOLower(typeof(Person).Name),
			Utils.GetFerstTOLower(typeof(Bank).Name)
			});
			// Setting the index raises SelectedIndexChanged, which sets up the filters and columns
			// for the first mode before any report is built.
			cmbType.SelectedIndex = 0;
		}

		protected override void FillFilters()
		{
			_PersonGroups = PersonGroup.GetList();
			AppHelpers.FillEntityCompletionToolStripComboBox(_PersonGroups, ref cmbPersonGroup);
			// With no group selected a null group ID is passed, so the person list is not narrowed
			// by group.
			_Persons = Person.GetList(cmbPersonGroup.SelectedIndex < 0 ? null : (int?)_PersonGroups[cmbPersonGroup.SelectedIndex].ID, "", null);
			AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, _Persons);
			_Banks = Bank.GetList();
			AppHelpers.FillEntityCompletionToolStripComboBox(_Banks, ref cmbBank);
		}

		private void cmbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo is refilled together with _Persons so that both follow the newly chosen
			// group.
			_Persons = Person.GetList(cmbPersonGroup.SelectedIndex < 0 ? null : (int?)_PersonGroups[cmbPersonGroup.SelectedIndex].ID, "", null);
			AppHelpers.FillPersonToolStripComboBox(ref cmbPerson, _Persons);
		}

		protected override void btnReport_Click(object sender, EventArgs e)
		{
			switch (cmbType.SelectedIndex)
			{
				case 0:
					PersonReport();
					break;
				case 1:
					UserReport();
					break;
				// Covers index 2 and any other value, including -1.
				default:
					BankReport();
					break;
			}
		}

		private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each mode disables the filters its builder never reads: UserReport sets no BankID,
            // and BankReport sets only BankID.
            switch (cmbType.SelectedIndex)
            {
                case 0:
					cmbPersonGroup.Enabled = true;
					cmbPerson.Enabled = true;
					cmbBank.Enabled = true;
					// Only the per-payment list uses a second sort key.
					TwoLevelSorting = true;
					FillCheckedList("لیست واریز های", Pay.SortItems, 2, false, 0, false);
                    break;
                case 1:
					cmbPersonGroup.Enabled = true;
					cmbPerson.Enabled = true;
					cmbBank.Enabled = false;
					TwoLevelSorting = false;
					FillCheckedList("مبلغ واریز های به نام", Pay.SortItemsPersonSum, 0, true, 1, true);
                    break;
				default:
					cmbPersonGroup.Enabled = false;
					cmbPerson.Enabled = false;
					cmbBank.Enabled = true;
					TwoLevelSorting = false;
					FillCheckedList("مبلغ واریزی به حساب های", Pay.SortItemsBankSum, 0, true, 1, true);
					break;
            }
        }

		private string GeterateHeader()
		{
			// Pieces for unselected filters become empty strings. For example, a selected group
			// plus only a start date gives the title, the group part and a "from" date.
			string PersonGroupName = cmbPersonGroup.Visible && cmbPersonGroup.SelectedIndex > -1 ? " گروه: " + _PersonGroups[cmbPersonGroup.SelectedIndex].Name : "";
			string PersonName = cmbPerson.SelectedIndex < 0 ? "" : "واریز کننده: " + _Persons[cmbPerson.SelectedIndex].Name;
			string BankName = cmbBank.SelectedIndex < 0 ? "" : " بانک: " + _Banks[cmbBank.SelectedIndex].Name;
			string header = "گزارش واریز های " + PersonGroupName + PersonName + BankName;
			if (faDateFrom.Value.HasValue)
				header += " از " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
			if (faDateTo.Value.HasValue)
				header += " تا " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
			return header;

		}

		private void PersonReport()
		{
			if (!BeginReport())
				return;
			// The total row has two cells: a blank label cell and the formatted sum, which
			// replaces "0". Setting it to null leaves the total row out.
			string[] Sum = new string[] { "", "0" };
			double SumValue = 0;
			SearchFilter filter = new SearchFilter()
				{
					Sort1 = SelectedSort1.DBName,
					SortAsc1 = Asc1,
					Sort2 = SelectedSort2.DBName,
					SortAsc2 = Asc2,
					DateFrom = faDateFrom.Value,
					DateTo = faDateTo.Value,
					PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)_Persons[cmbPerson.SelectedIndex].ID,
					BankID = cmbBank.SelectedIndex < 0 ? null : (int?)_Banks[cmbBank.SelectedIndex].ID,
					PersonGroupID = cmbPersonGroup.SelectedIndex < 0 ? null : (int?)_PersonGroups[cmbPersonGroup.SelectedIndex].ID

				};
			List<Pay> items = Pay.GetList(filter);
			int i = 0;
			foreach (Pay item in items)
			{
				i++;
				// The order of these values must match the order of items in chkListItems, because
				// the j-th list item selects lst[j].
				string[] lst = new string[]{
                i.ToString(), 
                AppHelpers.FormatDate(item.RegTime),
                item.ID.ToString(),
                PersianDateHelper.FormatDisplayDate(item.Date),
                item.PersonGroupInfo.Name,
                item.PersonInfo.Code,
                item.PersonInfo.Name,
                item.PersonInfo.Father,
                item.PersonInfo.Sex,
                item.PersonInfo.NationalCode,
                item.PersonInfo.ShSh,
                item.PersonInfo.Mobile,
                item.PersonInfo.Tel,
                item.PersonInfo.Fax,
                item.PersonInfo.Email,
                item.PersonInfo.PostalCode,
                item.PersonInfo.Address,
                item.PersonInfo.Desc,
                AppHelpers.GetLabel(item.Type),  
                item.BankInfo.Name,
                item.Desc,
                Utils.ToNumberString(item.Price, true)};
				// z counts only checked columns, so chosen values are packed to the left of row.
				// If items 0, 3 and the last one are checked, row begins with the number, date and
				// price.
				int z = 0;
				string[] row = new string[HeadersExcel.Count];
				for (int j = 0; j < chkListItems.Items.Count; j++)
				{
					if (chkListItems.GetItemChecked(j))
					{
						row[z] = lst[j];
						z++;
					}
				}
				DataExcel.Add(row);
				// Every payment's amount is added, whether or not its column is shown.
				SumValue += item.Price;
			}
			// The total is shown only when the last (amount) column is checked, Count exceeds 1
			// and there are at least two rows. A single payment therefore produces no total row.
			if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1 && i > 1)
				Sum[1] = Utils.ToNumberString(SumValue, true);
			else
				Sum = null;
			webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(GeterateHeader(), HeadersExcel, DataExcel, Sum, A4);

		}



		/// <summary>
		/// Has no bank part, because the per-person mode disables the bank filter.
		/// </summary>
		private string GeterateHeader_Person()
		{
			string PersonGroupName = cmbPersonGroup.Visible && cmbPersonGroup.SelectedIndex > -1 ? " گروه: " + _PersonGroups[cmbPersonGroup.SelectedIndex].Name : "";
			string PersonName = cmbPerson.SelectedIndex < 0 ? "" : "واریز کننده: " + _Persons[cmbPerson.SelectedIndex].Name;
			string header = "گزارش مجموع واریز های " + PersonGroupName + PersonName;
			if (faDateFrom.Value.HasValue)
				header += " از " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
			if (faDateTo.Value.HasValue)
				header += " تا " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
			return header;

		}
		private void UserReport()
		{
			if (!BeginReport())
				return;
			string[] Sum = new string[] { "", "0" };
			double SumValue = 0;
			SearchFilter filter = new SearchFilter()
				{
					Sort1 = SelectedSort1.DBName,
					SortAsc1 = Asc1,
					Sort2 = SelectedSort2.DBName,
					SortAsc2 = Asc2,
					DateFrom = faDateFrom.Value,
					DateTo = faDateTo.Value,
					PersonID = cmbPerson.SelectedIndex < 0 ? null : (int?)_Persons[cmbPerson.SelectedIndex].ID,
					PersonGroupID = cmbPersonGroup.SelectedIndex < 0 ? null : (int?)_PersonGroups[cmbPersonGroup.SelectedIndex].ID
				};
			// Each returned Person carries SumPrice, its total for the filtered payments.
			List<Person> items = Person.GetPaySumList(filter);
			int i = 0;
			foreach (Person item in items)
			{
				i++;
				// Three values in column order: row number, name and summed amount.
				string[] lst = new string[]{
                i.ToString(), 
				item.Name, 
                Utils.ToNumberString(item.SumPrice, true)};
				int z = 0;
				string[] row = new string[HeadersExcel.Count];
				for (int j = 0; j < chkListItems.Items.Count; j++)
				{
					if (chkListItems.GetItemChecked(j))
					{
						row[z] = lst[j];
						z++;
					}
				}
				DataExcel.Add(row);
				SumValue += item.SumPrice;
			}
			// Unlike the per-payment list, this total does not depend on which columns are
			// checked. It only needs two or more rows.
			if (i > 1)
				Sum[1] = Utils.ToNumberString(SumValue, true);
			else
				Sum = null;
			webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(GeterateHeader_Person(), HeadersExcel, DataExcel, Sum, A4);

		}



		private string GeterateHeader_Bank()
		{
			string BankName = cmbBank.SelectedIndex < 0 ? "" : " بانک: " + _Banks[cmbBank.SelectedIndex].Name;
			// Group and person parts are left out, because this mode disables those combos.
			string header = "گزارش مجموع واریزی به حساب های " + BankName;
			if (faDateFrom.Value.HasValue)
				header += " از " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
			if (faDateTo.Value.HasValue)
				header += " تا " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
			return header;

		}

		private void BankReport()
		{
			if (!BeginReport())
				return;
			string[] Sum = new string[] { "", "0" };
			double SumValue = 0;
			// Only the bank and date filters apply, matching the combos this mode leaves enabled.
			SearchFilter filter = new SearchFilter()
				{
					Sort1 = SelectedSort1.DBName,
					SortAsc1 = Asc1,
					Sort2 = SelectedSort2.DBName,
					SortAsc2 = Asc2,
					DateFrom = faDateFrom.Value,
					DateTo = faDateTo.Value,
					BankID = cmbBank.SelectedIndex < 0 ? null : (int?)_Banks[cmbBank.SelectedIndex].ID
				};
			List<Bank> items = Bank.GetPaySumList(filter);
			int i = 0;
			foreach (Bank item in items)
			{
				i++;
				string[] lst = new string[]{
                i.ToString(), 
				item.Name, 
                Utils.ToNumberString(item.SumPrice, true)};
				int z = 0;
				string[] row = new string[HeadersExcel.Count];
				for (int j = 0; j < chkListItems.Items.Count; j++)
				{
					if (chkListItems.GetItemChecked(j))
					{
						row[z] = lst[j];
						z++;
					}
				}
				DataExcel.Add(row);
				// Adds up the per-account totals to give the grand total across all listed
				// accounts.
				SumValue += item.SumPrice;
			}
			if (i > 1)
				Sum[1] = Utils.ToNumberString(SumValue, true);
			else
				Sum = null;
			webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(GeterateHeader_Bank(), HeadersExcel, DataExcel, Sum, A4);

		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only on explicit disposal, then lets the base form
			// release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolstrip with the mode selector and the group, person and bank combos. It
		/// also adjusts controls that come from the base report form (splitContainer1,
		/// chkListItems, panel1). Only cmbType, cmbPersonGroup and the form's Load event get
		/// handlers here; changing the person or bank combos does nothing until the report is run.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayReportForm));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cmbPersonGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbPerson = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.cmbBank = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new System.Drawing.Size(1184, 461);
            this.splitContainer1.SplitterWidth = 6;
            // 
            // groupOperations
            // 
            this.groupOperations.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupOperations.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Location = new System.Drawing.Point(2, 16);
            this.chkListOperations.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new System.Drawing.Size(216, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.chkListItems.Size = new System.Drawing.Size(220, 212);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(958, 25);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cmbType,
            this.toolStripLabel3,
            this.cmbPersonGroup,
            this.toolStripLabel2,
            this.cmbPerson,
            this.toolStripLabel4,
            this.cmbBank});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip2.Size = new System.Drawing.Size(958, 25);
            this.toolStrip2.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(63, 22);
            this.toolStripLabel1.Text = "گزارش بر :";
            // 
            // cmbType
            // 
            this.cmbType.DropDownHeight = 120;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbType.IntegralHeight = false;
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(150, 25);
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(71, 22);
            this.toolStripLabel3.Text = "گروه واریز :";
            // 
            // cmbPersonGroup
            // 
            this.cmbPersonGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbPersonGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbPersonGroup.HighlightMatches = false;
            this.cmbPersonGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbPersonGroup.Name = "cmbPersonGroup";
            this.cmbPersonGroup.Size = new System.Drawing.Size(170, 25);
            this.cmbPersonGroup.SelectedIndexChanged += new System.EventHandler(this.cmbPersonGroup_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(63, 22);
            this.toolStripLabel2.Text = "واریز :آنام";
            // 
            // cmbPerson
            // 
            this.cmbPerson.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbPerson.Name = "cmbPerson";
            this.cmbPerson.Size = new System.Drawing.Size(170, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel4.Text = "حساب بانکی :";
            // 
            // cmbBank
            // 
            this.cmbBank.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbBank.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBank.HighlightMatches = false;
            this.cmbBank.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(170, 25);
            // 
            // PayReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 461);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PayReportForm";
            this.Text = "گزارش واریز ها";
            this.Load += new System.EventHandler(this.PayReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// A multi-column combo that AppHelpers.FillPersonToolStripComboBox fills, unlike the
        /// completion combos used for groups and banks.
        /// </summary>
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cmbPerson;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbBank;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cmbType;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbPersonGroup;
    }
}
