/*
 * Shows the bank accounts and their amounts as an HTML table in the embedded browser, with an
 * optional pie chart. The constructor adds two check boxes to the inherited toolbar, fills the
 * column and sort lists from Bank.SortItems, and calls Init. Loading the form and pressing the
 * report button both run ShowReport. ShowReport fetches the sorted banks, keeps only the checked
 * columns of each row, sums the amounts, and renders either the chart report or the plain table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Classes.Chart;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;
using ReportGeneration;
using Reporting;

namespace ZalteZo.Report
{
	public class BankReportForm : ReportForm
	{
		private ToolStripSeparator	toolStripSeparator3;

		private ToolStripCheckBox	cbShowGrids;

		private ToolStripCheckBox	cbShowInfo;

		private bool				chartEnabled;
		
		private IContainer			components;

		public BankReportForm()
		{
			// These toolbar items are created before InitializeComponent and added to toolStrip1
			// only after it has run.
			this.toolStripSeparator3 = new ToolStripSeparator
			{
				Margin = new Padding(5, 0, 5, 0), 
				Name = "toolStripSeparator3", 
				Size = new Size(6, 25)
			};
			ToolStripCheckBox toolStripCheckBox = new ToolStripCheckBox
			{
				BackColor = Color.Transparent, 
				Checked = false, 
				CheckState = CheckState.Unchecked, 
				Font = new Font("Segoe UI", 9f), 
				Margin = new Padding(0, 1, 5, 2), 
				Name = "cbShowGrids", 
				Size = new Size(91, 22)
			};
			toolStripCheckBox.Text = "نمایش نمودار";
			this.cbShowGrids = toolStripCheckBox;
			ToolStripCheckBox toolStripCheckBox2 = new ToolStripCheckBox
			{
				BackColor = Color.Transparent, 
				Checked = false, 
				CheckState = CheckState.Unchecked, 
				Font = new Font("Segoe UI", 9f), 
				Margin = new Padding(0, 1, 5, 2), 
				Name = "cbShowInfo", 
				Size = new Size(91, 22)
			};
			toolStripCheckBox2.Text = "نمایش اطلاعات";
			this.cbShowInfo = toolStripCheckBox2;
			this.InitializeComponent();
			this.toolStrip1.Items.Add(this.toolStripSeparator3);
			this.toolStrip1.Items.Add(this.cbShowInfo);
			// Together with cbShowGrids, this flag decides in ShowReport whether the chart variant
			// is built.
			this.chartEnabled = true;
			this.toolStrip1.Items.Add(this.cbShowGrids);
			this.FillCheckedList(this.Text, Bank.SortItems, 0, true, 1, true);
			this.Init(this);
		}

		private void BankReportForm_Load(object sender, System.EventArgs e)
		{
			this.ShowReport();
		}

		protected override void btnReport_Click(object sender, System.EventArgs e)
		{
			this.ShowReport();
		}

		private void ShowReport()
		{
			if (!this.BeginReport())
			{
				return;
			}
			// Holds the totals row: a label cell, then the summed amount, which is filled in after
			// the loop. It becomes null when no total should be shown.
			string[] array = new string[]
			{
				"جمع", 
				""
			};
			double num = 0.0;
			// The two sort columns and their directions come from the sort selections on the form.
			SearchFilter searchFilter = new SearchFilter();
			searchFilter.Sort1 = this.SelectedSort1.DBName;
			searchFilter.SortAsc1 = this.Asc1;
			searchFilter.Sort2 = this.SelectedSort2.DBName;
			searchFilter.SortAsc2 = this.Asc2;
			SearchFilter searchFilter2 = searchFilter;
			List<Bank> listWithAmount = Bank.GetListWithAmount(searchFilter2);
			List<ChartData> list = new List<ChartData>();
			int num2 = 0;
			foreach (Bank current in listWithAmount)
			{
				num2++;
				// Holds all nine values in a fixed order that has to match the order of
				// chkListItems, because checked item i takes obj[i]. For example, with items 0, 2
				// and 8 checked, the row becomes number, name and amount.
				string[] obj = new string[]
				{
					num2.ToString(), 
					AppHelpers.FormatDate(current.RegTime), 
					current.Name, 
					ValdaLor.Code.Utils.ToNumberString(current.FirstAmount, true), 
					current.No, 
					current.Cart, 
					current.Shaba, 
					current.Desc, 
					ValdaLor.Code.Utils.ToNumberString(current.Amount, true)
				};
				int num3 = 0;
				string[] array2 = new string[this.HeadersExcel.Count];
				for (int i = 0; i < this.chkListItems.Items.Count; i++)
				{
					if (this.chkListItems.GetItemChecked(i))
					{
						array2[num3] = obj[i];
						num3++;
					}
				}
				this.DataExcel.Add(array2);
				num += current.Amount;
				// Only positive amounts become chart entries, so zero and negative balances get no
				// slice.
				if (current.Amount > 0.0)
				{
					ChartData chartData = new ChartData();
					chartData.text = current.Name;
					chartData.amount = current.Amount;
					list.Add(chartData);
				}
			}
			// The total appears only when the last column (the amount) is checked, Count is above
			// 1 and more than one bank was listed. With a single bank, array becomes null.
			if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && this.Count > 1 && num2 > 1)
			{
				array[1] = ValdaLor.Code.Utils.ToNumberString(num, true);
			}
			else
			{
				array = null;
			}
			this.webBrowser1.Refresh();
			string text = "گزارش حساب های بانکی";
			if (this.cbShowInfo.Checked)
			{
				// Appends today's date in numeric Persian form to the title.
				text = text + " در تاریخ: " + PersianDateHelper.FormatPersianDateNumeric(DateTime.Today) + "  ";
			}
			if (this.chartEnabled && this.cbShowGrids.Checked)
			{
				this.webBrowser1.DocumentText = ReportBuilder.BuildTableReport(text, this.HeadersExcel, this.DataExcel, array, this.A4, list, ChartModel.Pie, 5);
				return;
			}
			this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(text, this.HeadersExcel, this.DataExcel, array, this.A4);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BankReportForm));
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupOperations.SuspendLayout();
			this.SuspendLayout();
			this.splitContainer1.Margin = new Padding(4, 5, 4, 5);
			this.splitContainer1.Size = new Size(1041, 402);
			this.splitContainer1.SplitterWidth = 6;
			this.groupOperations.Margin = new Padding(2);
			this.groupOperations.Padding = new Padding(2);
			this.chkListOperations.Location = new Point(2, 16);
			this.chkListOperations.Margin = new Padding(4, 5, 4, 5);
			this.chkListOperations.Size = new Size(216, 68);
			this.chkListItems.Margin = new Padding(6, 8, 6, 8);
			this.chkListItems.Size = new Size(220, 116);
			this.panel1.Margin = new Padding(2);
			this.panel1.Size = new Size(815, 26);
			this.ActivateEnable = true;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1041, 402);
			this.DisplayDate = false;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "BankReportForm";
			this.Text = "گزارش حساب های بانکی";
			this.Load += new EventHandler(this.BankReportForm_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.groupOperations.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
