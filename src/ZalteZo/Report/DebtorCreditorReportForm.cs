/*
 * Builds a debtors-and-creditors report as an HTML table, plus one SMS text per listed person. The
 * constructor and the Load handler set up the toolbar filters, and FillFilters loads the group,
 * person and class lists. ReportRun reads those filters, fetches the DebtorCreditor rows, keeps
 * only the checked columns, sums the numeric ones into an optional footer and fills Messages.
 * btnSMS_Click later hands Messages to the sending form, so it always reflects the most recent
 * report run. The class and product filters replace the group and person filters, which the
 * selection handlers disable while either one is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using Tools;

namespace ZalteZo.Report
{
    /// <summary>
    /// Report form that adds person, group, state, transaction-type, class and product filters to
    /// the shared ReportForm toolbar and grid machinery.
    /// </summary>
    public class DebtorCreditorReportForm : ReportForm
    {
        private IContainer components;

        private ToolStripLabel lblPersons;

        private EasyMultiColumnToolStripComboBox cbxPersons;

        private ToolStripLabel lblSate;

        private ToolStripComboBox cmbState;

        private ToolStrip toolStrip3;

        private ToolStripLabel lblGroups;

        private EasyCompletionToolStripComboBox cboPersonGroups;

        private ToolStripLabel lblCreditor;

        private ToolStripComboBox cmbCreditor;

        private ToolStripLabel lblCompleteClasses;

        private EasyCompletionToolStripComboBox cmbCompleteClasses;

        private ToolStripLabel lblCompleteProducts;

        private EasyCompletionToolStripComboBox cmbCompleteProducts;

        /// <summary>
        /// Filled only by ReportRun, one entry per report row, and read by btnSMS_Click; it is
        /// cleared at the start of every run so earlier results are not sent again.
        /// </summary>
        private List<SMSMessage> Messages = new List<SMSMessage>();

        public DebtorCreditorReportForm()
        {
            this.InitializeComponent();
            // Only the Charge software group gets the transaction-type list and the product
            // filter. Index 0, "all items", is selected, so GetCaption adds no transaction-type
            // text by default.
            if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Charge)
            {
                this.cmbCreditor.Items.Add((object)"تمام موارد");
                this.cmbCreditor.Items.Add((object)"فاکتورهای فروش خدمات");
                this.cmbCreditor.Items.Add((object)"فاکتورهای خرید از اشخاص");
                this.cmbCreditor.Items.Add((object)"فاکتورهای خرید کالا");
                this.cmbCreditor.Items.Add((object)"فاکتورهای فروش کالا");
                this.cmbCreditor.Items.Add((object)"فاکتورهای خرید خدمات");
                this.cmbCreditor.SelectedIndex = 0;
                this.lblCreditor.Visible = this.cmbCreditor.Visible = true;
                this.lblCompleteProducts.Visible = this.cmbCompleteProducts.Visible = true;
            }
            // The class filter is shown only for the Club and Academy products; elsewhere it stays
            // hidden as set in InitializeComponent.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
                this.cmbCompleteClasses.Visible = this.lblCompleteClasses.Visible = true;
            // Fills the column checklist from DebtorCreditor.SortItems. Its item order must match
            // the 21-value row array built in ReportRun, because the columns are selected by
            // index.
            this.FillCheckedList(this.Text, DebtorCreditor.SortItems, 1, true, 4, true);
            this.Init((ReportForm)this);
            // The SMS button is shown for every product except Building.
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Building)
            {
                this.btnSMS.Enabled = this.btnSMS.Visible = this.separator12.Visible = true;
            }
            // Appends a label to the toolbar telling the reader which currency the amounts are in.
            ToolStripLabel toolStripLabel = new ToolStripLabel()
            {
                Text = "مبالغ برحسب " + CurrencyLabel.Currency,
                ForeColor = Color.Crimson,
                Margin = new Padding(0, 0, 10, 0)
            };
            this.toolStrip3.Items.Add((ToolStripItem)toolStripLabel);
        }

        private void DebtorCreditorReportForm_Load(object sender, EventArgs e)
        {
            // The four states are in this order: all, debtors only, creditors only, zero accounts
            // only. Their indexes are passed straight to SearchFilter.DebtorCreditorState and used
            // to index the caption array in GetCaption, so the order must stay in step with both.
            this.cmbState.Items.AddRange(new object[4]
            {
        (object) "تمام موارد",
        (object) "فقط بدهکاران",
        (object) "فقط بستانکاران",
        (object) "فقط حسابهای صفر"
            });
            this.cmbState.SelectedIndex = 0;
            this.cmbInterval.SelectedIndex = 7;
        }

        /// <summary>
        /// Each of these lists is indexed by the selected index of its combo box, so a list and its
        /// combo must always be refilled together.
        /// </summary>
        private List<Class> ClassList;

        private List<PersonGroup> PersonGroupList;

        private List<Person> PersonList;

        protected override void FillFilters()
        {
            // Groups are loaded first because the person query below reads the group combo's
            // selection; a null group ID fetches persons from every group.
            this.PersonGroupList = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<PersonGroup>(this.PersonGroupList, ref this.cboPersonGroups);
            this.PersonList = Person.GetList(this.cboPersonGroups.SelectedIndex >= 0 ? new int?(this.PersonGroupList[this.cboPersonGroups.SelectedIndex].ID) : new int?(), "", new bool?());
            AppHelpers.FillPersonToolStripComboBox(ref this.cbxPersons, this.PersonList);
            this.ClassList = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Class>(this.ClassList, ref this.cmbCompleteClasses);
        }

        /// <summary>
        /// Reloads the person list for the newly chosen group, or for all groups when nothing is
        /// selected, so the person choices stay inside that group.
        /// </summary>
        private void cboPersonGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PersonList = Person.GetList(this.cboPersonGroups.SelectedIndex >= 0 ? new int?(this.PersonGroupList[this.cboPersonGroups.SelectedIndex].ID) : new int?(), "", new bool?());
            AppHelpers.FillPersonToolStripComboBox(ref this.cbxPersons, this.PersonList);
        }

        private void cmbCompleteClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a class turns off the group and person filters, because ReportRun's class
            // branch ignores them. Clearing the selection (index -1) leaves them enabled.
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = true;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = true;
            if (this.cmbCompleteClasses.SelectedIndex <= -1)
                return;
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = false;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = false;
        }

        private void cmbCompleteClasses_TextChanged(object sender, EventArgs e)
        {
            // Only an empty text re-enables the filters; typing a partial class name keeps them
            // disabled until the box is cleared.
            if (!(this.cmbCompleteClasses.Text == ""))
                return;
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = true;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = true;
        }

        /// <summary>
        /// Works like the class handler: a chosen product disables the group and person filters,
        /// which the class/product branch of ReportRun does not use.
        /// </summary>
        private void cmbCompleteProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = true;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = true;
            if (this.cmbCompleteProducts.SelectedIndex <= -1)
                return;
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = false;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = false;
        }

        private void cmbCompleteProducts_TextChanged(object sender, EventArgs e)
        {
            if (!(this.cmbCompleteProducts.Text == ""))
                return;
            this.lblGroups.Enabled = this.cboPersonGroups.Enabled = true;
            this.lblPersons.Enabled = this.cbxPersons.Enabled = true;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            this.ReportRun();
        }

        private string GetCaption()
        {
            // The group and person names are added only when their combos are enabled, so a
            // disabled filter left over from an earlier choice does not show in the title.
            string str1 = this.cboPersonGroups.Enabled && this.cboPersonGroups.SelectedIndex > -1 ? "، " + this.PersonGroupList[this.cboPersonGroups.SelectedIndex].Name : "";
            string str2 = this.cbxPersons.Enabled && this.cbxPersons.SelectedIndex > -1 ? "، " + this.PersonList[this.cbxPersons.SelectedIndex].Name : "";
            string str3 = this.cmbCreditor.SelectedIndex > 0 ? "، " + this.cmbCreditor.SelectedItem?.ToString() : "";
            string str5 = this.cmbCompleteClasses.SelectedIndex >= 0 ? "، " + this.ClassList[this.cmbCompleteClasses.SelectedIndex].Name : "";
            // Indexed by cmbState.SelectedIndex (0 to 3) and parallel to the state list added in
            // the Load handler. For example, index 2 gives the creditors-only title.
            string[] strArray = new string[4]
            {
        "گزارش بدهکاران و بستانکاران",
        "گزارش بدهکاران",
        "گزارش بستانکاران",
        "گزارش حسابهای صفر"
            };
            string str6 = strArray[this.cmbState.SelectedIndex] + str1 + str2 + str3 + str5;
            // Each date bound that is set goes on its own line under the title, formatted as a
            // Persian display date.
            if (this.faDateFrom.Value.HasValue)
                str6 = str6 + Environment.NewLine + "از تاریخ " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                str6 = str6 + Environment.NewLine + "تا تاریخ " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return str6;
        }

        private void ReportRun()
        {
            // Stops early when the base form's BeginReport check fails, leaving the previous
            // report and messages untouched.
            if (!this.BeginReport())
                return;
            // Takes the debtor SMS template from the launcher settings; its placeholders are
            // filled once per row below.
            SMSSection sms = Array.Find<SMSSection>(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.Debtor);
            this.Messages.Clear();
            // The footer row starts with one blank cell; column totals are appended after it only
            // for checked numeric columns.
            List<string> stringList = new List<string>()
            {
                ""
            };
            // Running totals. num2 holds the signed sum of SumAll, and the others hold the totals
            // of the pre-debt, receive, pay, debtor, creditor, class and service columns.
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            double num9 = 0.0;
            double num10 = 0.0;
            List<DebtorCreditor> list;
            // With no class or product chosen, the query filters by person and group. Otherwise
            // the query runs against the IDs of the persons enrolled in the selected class, and no
            // person or group filter is applied.
            if (this.cmbCompleteClasses.SelectedIndex < 0 && this.cmbCompleteProducts.SelectedIndex < 0)
            {
                SearchFilter searchFilter1 = new SearchFilter();
                searchFilter1.Sort1 = SelectedSort1.DBName;
                searchFilter1.SortAsc1 = this.Asc1;
                searchFilter1.Sort2 = SelectedSort2.DBName;
                searchFilter1.SortAsc2 = this.Asc2;
                searchFilter1.DateFrom = this.faDateFrom.Value;
                searchFilter1.DateTo = this.faDateTo.Value;
                SearchFilter searchFilter2 = searchFilter1;
                int? nullable1;
                if (this.cbxPersons.SelectedIndex >= 0)
                {
                    List<Person> personList = this.PersonList;
                    int index = this.cbxPersons.SelectedIndex;
                    nullable1 = new int?(personList[index].ID);
                }
                else
                    nullable1 = new int?();
                searchFilter2.PersonID = nullable1;
                SearchFilter searchFilter3 = searchFilter1;
                int? nullable2;
                if (this.cboPersonGroups.SelectedIndex >= 0)
                {
                    List<PersonGroup> personGroupList = this.PersonGroupList;
                    int index = this.cboPersonGroups.SelectedIndex;
                    nullable2 = new int?(personGroupList[index].ID);
                }
                else
                    nullable2 = new int?();
                searchFilter3.PersonGroupID = nullable2;
                searchFilter1.DebtorCreditorState = this.cmbState.SelectedIndex;
                searchFilter1.PersonType = this.cmbCreditor.Text;
                SearchFilter searchFilter4 = searchFilter1;
                list = DebtorCreditor.GetList(searchFilter4);
            }
            else
            {
                List<int> intList = new List<int>();
                // Collects the person IDs enrolled in the selected class, with no date or second
                // ID limit, to restrict the report to them.
                foreach (PersonClass personClass in PersonClass.GetList(new DateTime?(), new DateTime?(), new int?(this.ClassList[this.cmbCompleteClasses.SelectedIndex].ID), new int?()))
                    intList.Add(personClass.PersonInfo.ID);
                SearchFilter searchFilter = new SearchFilter()
                {
                    Sort1 = SelectedSort1.DBName,
                    SortAsc1 = this.Asc1,
                    Sort2 = SelectedSort2.DBName,
                    SortAsc2 = this.Asc2,
                    DateFrom = this.faDateFrom.Value,
                    DateTo = this.faDateTo.Value,
                    DebtorCreditorState = this.cmbState.SelectedIndex,
                    PersonType = this.cmbCreditor.Text
                };
                list = DebtorCreditor.GetList(searchFilter, intList);
            }
            int num11 = 0;
            foreach (DebtorCreditor debtorCreditor in list)
            {
                ++num11;
                // The 21 values must stay in the same order as the checklist items. Indexes 12 to
                // 20 are the numeric and state columns that the footer checks below refer to by
                // number.
                string[] strArray1 = new string[21]
                {
          num11.ToString(),
          debtorCreditor.ID.ToString(),
          debtorCreditor.GroupName,
          debtorCreditor.PersonCode,
          debtorCreditor.Name,
          debtorCreditor.Sex,
          debtorCreditor.Tel,
          debtorCreditor.Mobile,
          debtorCreditor.Fax,
          debtorCreditor.Email,
          debtorCreditor.Address,
          debtorCreditor.Desc,
          AppHelpers.FormatSignedNumber(debtorCreditor.PreDebt),
          Utils.ToNumberString(debtorCreditor.SumReceive, true),
          Utils.ToNumberString(debtorCreditor.SumPay, true),
          Utils.ToNumberString(debtorCreditor.SumDebtor, true),
          Utils.ToNumberString(debtorCreditor.SumCreditor, true),
          Utils.ToNumberString(debtorCreditor.SumClass, true),
          Utils.ToNumberString(debtorCreditor.SumService, true),
          debtorCreditor.State,
          Utils.ToNumberString(Math.Abs(debtorCreditor.SumAll), true)
                };
                num3 += debtorCreditor.PreDebt;
                num4 += debtorCreditor.SumReceive;
                num5 += debtorCreditor.SumPay;
                num6 += debtorCreditor.SumDebtor;
                num7 += debtorCreditor.SumCreditor;
                num9 += debtorCreditor.SumClass;
                num10 += debtorCreditor.SumService;
                num2 += debtorCreditor.SumAll;
                int num12 = 0;
                // Copies only the checked columns, in checklist order, into a row the size of
                // HeadersExcel, so the header count and the checked count have to agree.
                string[] strArray2 = new string[this.HeadersExcel.Count];
                for (int index = 0; index < this.chkListItems.Items.Count; ++index)
                {
                    if (this.chkListItems.GetItemChecked(index))
                    {
                        strArray2[num12] = strArray1[index];
                        ++num12;
                    }
                }
                this.DataExcel.Add(strArray2);
                // Every row gets a message, whether or not it has a mobile number. {price}
                // receives the unsigned balance, and {state} carries the debtor or creditor
                // wording.
                string text = sms.Text;
                string str1 = text.Replace("{title}", Person.GetSexTitle(debtorCreditor.Sex)).Replace("{firstName}", debtorCreditor.FirstName).Replace("{lastName}", debtorCreditor.LastName).Replace("{state}", debtorCreditor.State);
                string str2 = Utils.ToNumberString(Math.Abs(debtorCreditor.SumAll), true);
                string str3 = str1.Replace("{price}", str2);
                this.Messages.Add(new SMSMessage(debtorCreditor.Name, debtorCreditor.Mobile, str3));
            }
            // Classifies the signed grand total. Any magnitude under 1 counts as settled, a
            // negative total is creditor, and a positive one is debtor; for example, -250 becomes
            // creditor, shown as 250.
            string str = "";
            if (Math.Abs(num2) < 1.0)
                str = "تسویه";
            else if (num2 < 0.0)
                str = "بستانکار";
            else
                str = "بدهکار";
            num2 = Math.Abs(num2);
            // Each total is added only when its column is checked, so the footer lines up with the
            // shown columns that follow the leading blank cell.
            if (this.chkListItems.GetItemChecked(12))
                stringList.Add(AppHelpers.FormatSignedNumber(num3));
            if (this.chkListItems.GetItemChecked(13))
                stringList.Add(Utils.ToNumberString(num4, true));
            if (this.chkListItems.GetItemChecked(14))
                stringList.Add(Utils.ToNumberString(num5, true));
            if (this.chkListItems.GetItemChecked(15))
                stringList.Add(Utils.ToNumberString(num6, true));
            if (this.chkListItems.GetItemChecked(16))
                stringList.Add(Utils.ToNumberString(num7, true));
            if (this.chkListItems.GetItemChecked(17))
                stringList.Add(Utils.ToNumberString(num9, true));
            if (this.chkListItems.GetItemChecked(18))
                stringList.Add(Utils.ToNumberString(num10, true));
            if (this.chkListItems.GetItemChecked(19))
                stringList.Add(str);
            if (this.chkListItems.GetItemChecked(20))
                stringList.Add(Utils.ToNumberString(num2, true));
            stringList = stringList.Select((v, k) => k > 0 && v == "" ? "0" : v).ToList(); // جمع صفر خالی نماند تا خانه‌های جمع جابجا نشوند
            // The footer is dropped when no totals were added, when the base form's Count is 1 or
            // less, or when the report has fewer than two rows, since a single row would total to
            // itself.
            if (stringList.Count < 2 || this.Count <= 1 || num11 <= 1)
                stringList = (List<string>)null;
            // Renders the caption, headers, rows and the optional footer into the browser control.
            // This non-empty DocumentText is what btnSMS_Click checks for.
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.GetCaption(), this.HeadersExcel, this.DataExcel, stringList?.ToArray(), this.A4);
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            // Sending is refused until a report has been built, since Messages is filled only by
            // ReportRun.
            if (this.webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("ابتدا گزارش را ایجاد کنید.", "ارسال پیامک", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            else
            {
                // Any answer other than Yes cancels the send.
                if (MessageBoxFa.Show("ایده آل است که پیامک به صورت تشریفاتی و خارج از محیط نرم افزار، ارسال گردد! در غیر اینصورت قوانین وضع شده مربوط به مسائل پیامکی جهت تایید جزوات آموزشی رعایت نمی گردد. آیا زمان ارسال جزوات آموزشی فرا رسیده است؟", "توجه", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                    return;
                // Opens the sending form as a modal dialog over the messages from the last report
                // run.
                ZalteZo.Tools.SMSSendingForm smsSendingForm = new ZalteZo.Tools.SMSSendingForm(this.Messages);
                smsSendingForm.ShowDialog();
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It adds the twelve filter items to toolStrip3 in display order, hides
        /// the transaction-type, class and product controls until the constructor shows them, and
        /// wires the filter handlers and the Load handler that fills the state list.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DebtorCreditorReportForm));
            this.toolStrip3 = new ToolStrip();
            this.lblSate = new ToolStripLabel();
            this.cmbState = new ToolStripComboBox();
            this.lblGroups = new ToolStripLabel();
            this.cboPersonGroups = new EasyCompletionToolStripComboBox();
            this.lblPersons = new ToolStripLabel();
            this.cbxPersons = new EasyMultiColumnToolStripComboBox();
            this.lblCreditor = new ToolStripLabel();
            this.cmbCreditor = new ToolStripComboBox();
            this.lblCompleteClasses = new ToolStripLabel();
            this.cmbCompleteClasses = new EasyCompletionToolStripComboBox();
            this.lblCompleteProducts = new ToolStripLabel();
            this.cmbCompleteProducts = new EasyCompletionToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer1.Margin = new Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new Size(1184, 402);
            this.splitContainer1.SplitterWidth = 6;
            this.groupOperations.Margin = new Padding(2);
            this.groupOperations.Padding = new Padding(2);
            this.chkListOperations.Location = new Point(2, 16);
            this.chkListOperations.Margin = new Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new Size(216, 68);
            this.chkListItems.Margin = new Padding(6, 8, 6, 8);
            this.chkListItems.Size = new Size(220, 116);
            this.panel1.Controls.Add((Control)this.toolStrip3);
            this.panel1.Margin = new Padding(4, 5, 4, 5);
            this.panel1.Size = new Size(958, 25);
            this.toolStrip3.CanOverflow = false;
            this.toolStrip3.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.toolStrip3.ImageScalingSize = new Size(24, 24);
            this.toolStrip3.Items.AddRange(new ToolStripItem[12]
            {
        (ToolStripItem) this.lblSate,
        (ToolStripItem) this.cmbState,
        (ToolStripItem) this.lblGroups,
        (ToolStripItem) this.cboPersonGroups,
        (ToolStripItem) this.lblPersons,
        (ToolStripItem) this.cbxPersons,
        (ToolStripItem) this.lblCreditor,
        (ToolStripItem) this.cmbCreditor,
        (ToolStripItem) this.lblCompleteClasses,
        (ToolStripItem) this.cmbCompleteClasses,
        (ToolStripItem) this.lblCompleteProducts,
        (ToolStripItem) this.cmbCompleteProducts
            });
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new Padding(0, 0, 2, 0);
            this.toolStrip3.Size = new Size(958, 25);
            this.toolStrip3.TabIndex = 0;
            this.lblSate.Name = "lblSate";
            this.lblSate.Size = new Size(46, 22);
            this.lblSate.Text = "وضعیت:";
            this.cmbState.DropDownHeight = 120;
            this.cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbState.FlatStyle = FlatStyle.Flat;
            this.cmbState.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmbState.IntegralHeight = false;
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new Size(150, 25);
            this.lblGroups.Font = new Font("Tahoma", 9f);
            this.lblGroups.Name = "lblGroups";
            this.lblGroups.Size = new Size(71, 22);
            this.lblGroups.Text = "گروه اشخاص:";
            this.cboPersonGroups.FlatStyle = FlatStyle.Flat;
            this.cboPersonGroups.Font = new Font("Tahoma", 9f);
            this.cboPersonGroups.HighlightMatches = false;
            this.cboPersonGroups.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cboPersonGroups.Name = "cboPersonGroups";
            this.cboPersonGroups.Size = new Size(170, 25);
            this.cboPersonGroups.SelectedIndexChanged += new EventHandler(this.cboPersonGroups_SelectedIndexChanged);
            this.lblPersons.Name = "lblPersons";
            this.lblPersons.Size = new Size(63, 22);
            this.lblPersons.Text = "اشخاص من:";
            this.cbxPersons.Font = new Font("Tahoma", 9f);
            this.cbxPersons.Name = "cbxPersons";
            this.cbxPersons.Size = new Size(170, 22);
            this.lblCreditor.Margin = new Padding(0, 1, 5, 2);
            this.lblCreditor.Name = "lblCreditor";
            this.lblCreditor.Size = new Size(64, 22);
            this.lblCreditor.Text = "نوع تراکنش:";
            this.lblCreditor.Visible = false;
            this.cmbCreditor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCreditor.FlatStyle = FlatStyle.Flat;
            this.cmbCreditor.Font = new Font("Tahoma", 9f);
            this.cmbCreditor.Name = "cmbCreditor";
            this.cmbCreditor.Size = new Size(150, 25);
            this.cmbCreditor.Visible = false;
            this.lblCompleteClasses.Name = "lblCompleteClasses";
            this.lblCompleteClasses.Size = new Size(59, 22);
            this.lblCompleteClasses.Text = "دوره مشمول:";
            this.lblCompleteClasses.Visible = false;
            this.cmbCompleteClasses.DropDownHeight = 300;
            this.cmbCompleteClasses.FlatStyle = FlatStyle.Flat;
            this.cmbCompleteClasses.Font = new Font("Tahoma", 9f);
            this.cmbCompleteClasses.HighlightMatches = false;
            this.cmbCompleteClasses.IntegralHeight = false;
            this.cmbCompleteClasses.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbCompleteClasses.Name = "cmbCompleteClasses";
            this.cmbCompleteClasses.Size = new Size(170, 25);
            this.cmbCompleteClasses.Visible = false;
            this.cmbCompleteClasses.SelectedIndexChanged += new EventHandler(this.cmbCompleteClasses_SelectedIndexChanged);
            this.cmbCompleteClasses.TextChanged += new EventHandler(this.cmbCompleteClasses_TextChanged);
            this.lblCompleteProducts.Name = "lblCompleteProducts";
            this.lblCompleteProducts.Size = new Size(34, 22);
            this.lblCompleteProducts.Text = "کالای:";
            this.lblCompleteProducts.Visible = false;
            this.cmbCompleteProducts.FlatStyle = FlatStyle.Flat;
            this.cmbCompleteProducts.Font = new Font("Tahoma", 9f);
            this.cmbCompleteProducts.HighlightMatches = false;
            this.cmbCompleteProducts.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbCompleteProducts.Name = "cmbCompleteProducts";
            this.cmbCompleteProducts.Size = new Size(150, 25);
            this.cmbCompleteProducts.Visible = false;
            this.cmbCompleteProducts.SelectedIndexChanged += new EventHandler(this.cmbCompleteProducts_SelectedIndexChanged);
            this.cmbCompleteProducts.TextChanged += new EventHandler(this.cmbCompleteProducts_TextChanged);
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1184, 402);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "gfr_DebtorCreditor";
            this.Text = "گزارش بدهکاران و بستانکاران";
            this.Load += new EventHandler(this.DebtorCreditorReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
