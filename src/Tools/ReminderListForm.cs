/*
 * Lists reminders in an object list view and lets the user add, edit, copy, delete and toggle
 * their status. The base ListForm drives the flow: FillFilters loads the person filter, FillMethod
 * queries reminders and rebinds the list, and ControlsEnable switches the selection-dependent
 * buttons together. Every dialog that returns OK, and every status change, ends with FillMethod,
 * so the list is re-read from the store. In auto mode the list comes from GetShownList and the
 * filter toolbars are hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Branding;
using ZalteZo.Properties;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;

namespace ZalteZo.Tools
{
public class ReminderListForm : ValdaLor.Forms.ListForm
{
	private List<Reminder> Reminders = new List<Reminder>();
	/// <summary>
	/// FillMethod maps cboFilterPerson.SelectedIndex back into this list, so it must stay in the
	/// same order as the combo items and be refilled with them.
	/// </summary>
	private List<Person> Persons = new List<Person>();
	/// <summary>
	/// Set once in the constructor; true makes FillMethod ignore the date and person filters.
	/// </summary>
	private bool auto;

	private System.ComponentModel.IContainer components;
	private ToolStrip toolStrip2;
	private ToolStrip toolStrip1;
	private ToolStripButton toolStripBtnNew;
	private ToolStripButton toolStripBtnEdit;
	private ToolStripButton toolStripBtnDelete;
	private OLVColumn columnHeader1;
	private OLVColumn columnHeader2;
	private OLVColumn columnHeader3;
	private OLVColumn columnHeader4;
	private OLVColumn columnHeader5;
	private ToolStripLabel toolStripLabel1;
	private EasyCompletionToolStripComboBox cboFilterPerson;
	private ToolStripButton toolStripBtnStatus;
	private ToolStripLabel toolStripLabel2;
	private ToolStripButton toolStripBtnReport;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripButton toolStripBtnCopy;

	public ReminderListForm(bool auto)
	{
		InitializeComponent();
		// For this software the person filter toolbar is hidden and the person column dropped;
		// RebuildColumns is needed for the AllColumns change to show.
		if (LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Password)
		{
			toolStrip2.Visible = false;
			listView1.AllColumns.Remove(columnHeader2);
			listView1.RebuildColumns();
		}

		this.auto = auto;
		if (this.auto)
		{
			Text = "میز یاد آوری";
			toolStrip3.Visible = toolStrip2.Visible = false;
		}
		// Builds typed getters for the Reminder properties named by the columns' AspectName
		// values.
		var to = new TypedObjectListView<Reminder>(listView1);
		to.GenerateAspectGetters();
		base.Init(this);
		if (ValdaLor.Code.Utils.DisplayData.ToolbarImageSize == 1)
		{
			// Shrinks the person picture from its designer size of 66x66 to match the small
			// toolbar images.
			toolStripLabel2.Size = new System.Drawing.Size(23, 23);
		}
	}
	protected override void FillFilters()
	{
		Persons = Person.GetList();
		AppHelpers.FillEntityCompletionToolStripComboBox(Persons, ref cboFilterPerson);
	}

	protected override void FillMethod()
	{
		if (auto)
			Reminders = Reminder.GetShownList();
		else
		{
			// SelectedIndex -1 means no person is chosen, so null is passed and no person filter
			// applies.
			var person = cboFilterPerson.SelectedIndex >= 0
				? (int?) Persons[cboFilterPerson.SelectedIndex].ID
				: null;
			Reminders = Reminder.GetList(faDateFrom.Value, faDateTo.Value, person);
		}

		listView1.SetObjects(Reminders);
		statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(Reminders.Count.ToString());
		// Clears the selection after rebinding, since the old selected objects are no longer in
		// the list.
		DeselectAll();
	}

	protected override void ControlsEnable(bool en)
	{
		toolStripBtnEdit.Enabled = toolStripBtnDelete.Enabled = toolStripBtnCopy.Enabled = toolStripBtnStatus.Enabled = en;
	}

	protected override void btnAdd_Click(object sender, EventArgs e)
	{
		// Returns early when the button is disabled; the edit and copy paths below read
		// SelectedObjects[0] and need a selection.
		if (toolStripBtnNew.Enabled)
		{
			ReminderAddForm Form = new ReminderAddForm(0);
			if (Form.ShowDialog() == DialogResult.OK)
				FillMethod();
		}
	}

	protected override void btnEdit_Click(object sender, EventArgs e)
	{
		if (toolStripBtnEdit.Enabled)
		{
			int id = ((Reminder) listView1.SelectedObjects[0]).ID;
			ReminderAddForm Form = new ReminderAddForm(id);
			if (Form.ShowDialog() == DialogResult.OK)
				FillMethod();
		}
	}

	string GetName(int i)
	{
		return "";
	}

	protected override void btnDelete_Click(object sender, EventArgs e)
	{
		if (!toolStripBtnDelete.Enabled) return;

		if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, GetName, Reminder.Delete))
			FillMethod();
	}

	protected override void btnCopy_Click(object sender, EventArgs e)
	{
		if (!toolStripBtnCopy.Enabled) return;

		var f = new ReminderAddForm((Reminder) listView1.SelectedObjects[0]);
		if (f.ShowDialog() == DialogResult.OK)
			FillMethod();
	}

	/// <summary>
	/// Has no Enabled check of its own; it relies on the button being disabled and on the F-key
	/// guard in FormReminderList_KeyDown.
	/// </summary>
	void toolStripBtnStatus_Click(object sender, EventArgs e)
	{
		var id = ((Reminder) listView1.SelectedObjects[0]).ID;
		Reminder.ChangeStatus(id);
		FillMethod();
	}

	void FormReminderList_KeyDown(object sender, KeyEventArgs e)
	{
		CheckKeyDown(e);
		// F toggles status only while the status button is enabled, which keeps it off when
		// nothing is selected.
		if (e.KeyCode == Keys.F && toolStripBtnStatus.Enabled)
			toolStripBtnStatus_Click(this, e);
	}

	void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (listView1.SelectedObjects.Count > 0)
		{
			var m = (Reminder) listView1.SelectedObjects[0];
			// Shows the person's picture only for a positive person ID; every other case falls
			// through and clears the label image.
			if (m.PersonInfo != null && m.PersonInfo.ID > 0)
			{
				string url = LauncherSettings.ExecutableDirectory + "" + LauncherSettings.LinkText + "" +
				             m.PersonInfo.ID.ToString() + "";
				AppHelpers.SetBackgroundImage(toolStripLabel2, url, "");
				return;
			}
		}

		AppHelpers.SetBackgroundImage(toolStripLabel2, "", "");
	}

	void listView1_FormatRow(object sender, FormatRowEventArgs e)
	{
		if (e.Model == null) return;
		// Rows with Status true are white and the rest light gray.
		e.Item.BackColor = ((Reminder) e.Model).Status
			? System.Drawing.Color.White
			: System.Drawing.Color.LightGray;
	}

	void toolStripBtnReport_Click(object sender, System.EventArgs e)
	{
		// Opened non-modally as a child of this form's MDI parent.
		var f = new Report.ReminderReportForm()
		{
			MdiParent = ParentForm
		};
		f.Show();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReminderListForm));
		this.columnHeader1 = new OLVColumn();
		this.columnHeader2 = new OLVColumn();
		this.columnHeader3 = new OLVColumn();
		this.columnHeader4 = new OLVColumn();
		this.columnHeader5 = new OLVColumn();
		this.toolStrip1 = new ToolStrip();
		this.toolStripBtnNew = new ToolStripButton();
		this.toolStripBtnEdit = new ToolStripButton();
		this.toolStripBtnDelete = new ToolStripButton();
		this.toolStripLabel2 = new ToolStripLabel();
		this.toolStripBtnCopy = new ToolStripButton();
		this.toolStripBtnStatus = new ToolStripButton();
		this.toolStripSeparator1 = new ToolStripSeparator();
		this.toolStripBtnReport = new ToolStripButton();
		this.toolStrip2 = new ToolStrip();
		this.toolStripLabel1 = new ToolStripLabel();
		this.cboFilterPerson = new EasyCompletionToolStripComboBox();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
		this.toolStrip1.SuspendLayout();
		this.toolStrip2.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.AutoSize = true;
		this.panel1.Controls.Add(this.toolStrip2);
		this.panel1.Controls.Add(this.toolStrip1);
		this.panel1.Location = new System.Drawing.Point(5, 0);
		this.panel1.Size = new System.Drawing.Size(853, 94);
		// 
		// panel2
		// 
		this.panel2.Size = new System.Drawing.Size(5, 379);
		// 
		// listView1
		// 
		this.listView1.AllColumns.Add(this.columnHeader1);
		this.listView1.AllColumns.Add(this.columnHeader2);
		this.listView1.AllColumns.Add(this.columnHeader3);
		this.listView1.AllColumns.Add(this.columnHeader4);
		this.listView1.AllColumns.Add(this.columnHeader5);
		this.listView1.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
		this.listView1.Size = new System.Drawing.Size(853, 238);
		this.listView1.FormatRow += new EventHandler<FormatRowEventArgs>(this.listView1_FormatRow);
		this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
		// 
		// columnHeader1
		// 
		this.columnHeader1.AspectName = "Date";
		this.columnHeader1.Text = "تاریخ";
		this.columnHeader1.Width = 80;
		// 
		// columnHeader2
		// 
		this.columnHeader2.AspectName = "PersonInfo";
		this.columnHeader2.Text = "شخص";
		this.columnHeader2.Width = 132;
		// 
		// columnHeader3
		// 
		this.columnHeader3.AspectName = "Type";
		this.columnHeader3.Text = "نوع";
		this.columnHeader3.Width = 131;
		// 
		// columnHeader4
		// 
		this.columnHeader4.AspectName = "Name";
		this.columnHeader4.Text = "شرح";
		this.columnHeader4.Width = 296;
		// 
		// columnHeader5
		// 
		this.columnHeader5.AspectName = "Number";
		this.columnHeader5.Text = "تعداد";
		this.columnHeader5.Width = 109;
		// 
		// toolStrip1
		// 
		this.toolStrip1.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
		this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolStripBtnNew,
			this.toolStripBtnEdit,
			this.toolStripBtnDelete,
			this.toolStripLabel2,
			this.toolStripBtnCopy,
			this.toolStripBtnStatus,
			this.toolStripSeparator1,
			this.toolStripBtnReport});
		this.toolStrip1.Location = new System.Drawing.Point(0, 0);
		this.toolStrip1.Name = "";
		this.toolStrip1.Size = new System.Drawing.Size(853, 69);
		this.toolStrip1.TabIndex = 0;
		this.toolStrip1.Text = "";
		// 
		// toolStripBtnNew
		// 
		this.toolStripBtnNew.Image = Resources.FolderAdd_48;
		this.toolStripBtnNew.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnNew.Name = "";
		this.toolStripBtnNew.Size = new System.Drawing.Size(52, 66);
		this.toolStripBtnNew.Text = "جدید";
		this.toolStripBtnNew.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnNew.ToolTipText = "ثبت یک یادآوری جدید";
		this.toolStripBtnNew.Click += new EventHandler(this.btnAdd_Click);
		// 
		// toolStripBtnEdit
		// 
		this.toolStripBtnEdit.Enabled = false;
		this.toolStripBtnEdit.Image = Resources.FolderEdit_48;
		this.toolStripBtnEdit.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnEdit.Name = "";
		this.toolStripBtnEdit.Size = new System.Drawing.Size(52, 66);
		this.toolStripBtnEdit.Text = "ویرایش";
		this.toolStripBtnEdit.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnEdit.ToolTipText = "ویرایش یادآوری انتخاب شده";
		this.toolStripBtnEdit.Click += new EventHandler(this.btnEdit_Click);
		// 
		// toolStripBtnDelete
		// 
		this.toolStripBtnDelete.Enabled = false;
		this.toolStripBtnDelete.Image = Resources.FolderDelete_48;
		this.toolStripBtnDelete.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnDelete.Name = "";
		this.toolStripBtnDelete.Size = new System.Drawing.Size(52, 66);
		this.toolStripBtnDelete.Text = "حذف";
		this.toolStripBtnDelete.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnDelete.ToolTipText = "حذف یادآوری انتخاب شده";
		this.toolStripBtnDelete.Click += new EventHandler(this.btnDelete_Click);
		// 
		// toolStripLabel2
		// 
		this.toolStripLabel2.Alignment = ToolStripItemAlignment.Right;
		this.toolStripLabel2.AutoSize = false;
		this.toolStripLabel2.BackgroundImageLayout = ImageLayout.Zoom;
		this.toolStripLabel2.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.toolStripLabel2.Name = "";
		this.toolStripLabel2.Size = new System.Drawing.Size(66, 66);
		this.toolStripLabel2.TextImageRelation = TextImageRelation.Overlay;
		// 
		// toolStripBtnCopy
		// 
		this.toolStripBtnCopy.Enabled = false;
		this.toolStripBtnCopy.Image = Resources.FolderCopy_48;
		this.toolStripBtnCopy.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnCopy.Name = "";
		this.toolStripBtnCopy.Size = new System.Drawing.Size(52, 66);
		this.toolStripBtnCopy.Text = "مشابه";
		this.toolStripBtnCopy.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnCopy.ToolTipText = "افزودن یک یادآوری مشابه";
		this.toolStripBtnCopy.Click += new EventHandler(this.btnCopy_Click);
		// 
		// toolStripBtnStatus
		// 
		this.toolStripBtnStatus.Enabled = false;
		this.toolStripBtnStatus.Image = Resources.FolderCancel_48;
		this.toolStripBtnStatus.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnStatus.Name = "";
		this.toolStripBtnStatus.Size = new System.Drawing.Size(150, 66);
		this.toolStripBtnStatus.Text = "تغییر وضعیت";
		this.toolStripBtnStatus.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnStatus.ToolTipText = "تغییر وضعیت یادآوری انتخاب شده (F)";
		this.toolStripBtnStatus.Click += new EventHandler(this.toolStripBtnStatus_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Margin = new Padding(5, 0, 5, 0);
		this.toolStripSeparator1.Name = "";
		this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
		// 
		// toolStripBtnReport
		// 
		this.toolStripBtnReport.Image = Resources.FolderReport_48;
		this.toolStripBtnReport.ImageScaling = ToolStripItemImageScaling.None;
		this.toolStripBtnReport.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripBtnReport.Name = "";
		this.toolStripBtnReport.Size = new System.Drawing.Size(52, 66);
		this.toolStripBtnReport.Text = "گزارش";
		this.toolStripBtnReport.TextImageRelation = TextImageRelation.ImageAboveText;
		this.toolStripBtnReport.ToolTipText = "گزارش یادآوری ها";
		this.toolStripBtnReport.Click += new EventHandler(this.toolStripBtnReport_Click);
		// 
		// toolStrip2
		// 
		this.toolStrip2.Items.AddRange(new ToolStripItem[] {
			this.toolStripLabel1,
			this.cboFilterPerson});
		this.toolStrip2.Location = new System.Drawing.Point(0, 69);
		this.toolStrip2.Name = "";
		this.toolStrip2.Size = new System.Drawing.Size(853, 25);
		this.toolStrip2.TabIndex = 1;
		this.toolStrip2.Text = "";
		// 
		// toolStripLabel1
		// 
		this.toolStripLabel1.Font = new System.Drawing.Font("", 9F);
		this.toolStripLabel1.Name = "";
		this.toolStripLabel1.Size = new System.Drawing.Size(63, 22);
		this.toolStripLabel1.Text = "شخص:";
		// 
		// cboFilterPerson
		// 
		this.cboFilterPerson.FlatStyle = FlatStyle.Standard;
		this.cboFilterPerson.Font = new System.Drawing.Font("", 9F);
		this.cboFilterPerson.HighlightMatches = false;
		this.cboFilterPerson.MatchingMethod = StringMatchingMethod.UseRegexs;
		this.cboFilterPerson.Name = "";
		this.cboFilterPerson.Size = new System.Drawing.Size(200, 25);
		// 
		// ReminderListForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(858, 379);
		this.DisplayDate = true;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "ReminderListForm";
		this.Text = "یادآوری ها";
		this.KeyDown += new KeyEventHandler(this.FormReminderList_KeyDown);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
		this.toolStrip1.ResumeLayout(false);
		this.toolStrip1.PerformLayout();
		this.toolStrip2.ResumeLayout(false);
		this.toolStrip2.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
}
