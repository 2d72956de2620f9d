/*
 * Builds a printable receipt or voucher for one financial record and shows it as HTML in an
 * embedded browser, with toolbar buttons for print, preview, page setup and PDF export. The
 * constructor fixes the paper mode and, from the record kind, sets the title, the column-name
 * prefixes, the header captions and which option check boxes are visible. Document reads the
 * record through one OLE DB query and fills two parallel lists of captions and values. It hands
 * them to a report builder, and the returned HTML becomes the browser content. Changing the paper
 * size or any option check box reruns Document, so the page always follows the current toggles.
 */
using AccountingData;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using ReportPrinting;
using Reporting;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ZalteZo.Financial
{
    /// <summary>
    /// The A4/A5 combo and each of the five option check boxes trigger a full rebuild, and nothing
    /// is cached between builds.
    /// </summary>
    public class FinancialPrintForm : LocalForm
    {
        /// <summary>
        /// Captions for the printed rows, rebuilt by every Document call and paired by index with
        /// Values, so both lists must grow in the same order.
        /// </summary>
        private List<string> HeaderKeys;
        /// <summary>
        /// Cell values matching HeaderKeys position by position.
        /// </summary>
        private List<string> Values;
        /// <summary>
        /// Key of the record to print, appended to the WHERE clause of the type's query.
        /// </summary>
        private int Id;
        private FinanceTypes Type;
        private PrintTypes Mode;

        /// <summary>
        /// Used in the first two row captions and in the report heading.
        /// </summary>
        private string Title;
        /// <summary>
        /// Column-alias prefix: the queries alias columns as prefix plus Sign, Amount, EntryTime
        /// and Description so Document reads every type with the same code, e.g. "Pay" gives
        /// PayAmount and PayEntryTime.
        /// </summary>
        private string fieldPrefix;
        /// <summary>
        /// Prefix for the name column, read as prefix plus "Name" (and plus "Code" for checks);
        /// Cost yields CostName, aliased from the cost type's Name.
        /// </summary>
        private string namePrefix;
        private string descriptionHeader;
        private string userHeader;
        /// <summary>
        /// Set only for the two check types, and read only in the check-specific block of Document.
        /// </summary>
        private string dateHeader;

        private System.ComponentModel.IContainer components = null;
        private ToolStripButton printPreviewToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripButton printSetupToolStripButton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox comboBoxMode;
        private ToolStripButton toolStripButtonPdf;
        private ToolStrip toolStrip2;
        private WebBrowser webBrowser1;
        private ToolStripCheckBox checkBoxReceiver;
        private ToolStripCheckBox checkBoxUser;
        private ToolStripCheckBox checkBoxDescription;
        private ToolStripCheckBox checkBoxDate;
        private ToolStripCheckBox checkBoxAn;

        /// <summary>
        /// The mode decides paper handling and the type decides every caption and prefix Document
        /// relies on; a type not listed below leaves those fields null.
        /// </summary>
        public FinancialPrintForm(int id, PrintTypes mode, FinanceTypes type)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);

            this.Id = id;
            this.Type = type;
            this.Mode = mode;

            // Thermal leaves the combo hidden with nothing selected; Document then treats the
            // index as A4, but the thermal builder is chosen regardless.
            switch (Mode)
            {
                case PrintTypes.A4: comboBoxMode.SelectedIndex = 0; break;
                case PrintTypes.A5: comboBoxMode.SelectedIndex = 1; break;
                case PrintTypes.Thermal:
                    this.Size = new System.Drawing.Size(550, 500);
                    comboBoxMode.Visible = false;
                    toolStripButtonPdf.Text = "چاپ مستقیم";
                    break;
            }

            // Only the check types keep the date and balance boxes visible; Transfer and Dealing
            // also hide the user box, whose state their branch in Document never reads.
            switch (type)
            {
                case FinanceTypes.Pay:
                case FinanceTypes.PayLoan:
                    Title = "هزینه";
                    fieldPrefix = "Pay";
                    namePrefix = "Person";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "نمایش اطلاعات طرف حساب";
                    checkBoxUser.Text = "نمایش اطلاعات شخص";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ هزینه";
                    break;
                case FinanceTypes.Received:
                case FinanceTypes.ReceivedLoan:
                    Title = "درآمد";
                    fieldPrefix = "Receive";
                    namePrefix = "Person";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "نمایش اطلاعات طرف حساب";
                    checkBoxUser.Text = "نمایش اطلاعات شخص";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ درآمد";
                    break;
                case FinanceTypes.Cost:
                    Title = "هزینه ثابت";
                    fieldPrefix = "Cost";
                    namePrefix = "Cost";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "نمایش اطلاعات عنوان";
                    checkBoxUser.Text = "نمایش اطلاعات شخص";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ هزینه ثابت";
                    break;
                case FinanceTypes.Income:
                    Title = "درآمد ثابت";
                    fieldPrefix = "Income";
                    namePrefix = "Income";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "نمایش اطلاعات عنوان";
                    checkBoxUser.Text = "نمایش اطلاعات شخص";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ درآمد ثابت";
                    break;
                case FinanceTypes.Transfer:
                    Title = "نقل و انتقال";
                    fieldPrefix = "Transfer";
                    namePrefix = "Transfer";
                    descriptionHeader = "";
                    userHeader = "شماره حساب مقصد";
                    checkBoxReceiver.Text = "";
                    checkBoxUser.Text = "";
                    checkBoxUser.Visible = false;
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ نقل و انتقال";
                    break;
                case FinanceTypes.Dealing:
                    Title = "معاملات ارزی";
                    fieldPrefix = "Dealing";
                    namePrefix = "Dealing";
                    descriptionHeader = "";
                    userHeader = "شماره حساب مقصد";
                    checkBoxReceiver.Text = "";
                    checkBoxUser.Text = "";
                    checkBoxUser.Visible = false;
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ معاملات ارزی";
                    break;
                case FinanceTypes.BuyCheck:
                    Title = "خرید چک";
                    fieldPrefix = "Check";
                    namePrefix = "Check";
                    descriptionHeader = "شرح";
                    userHeader = "شماره حساب دور";
                    dateHeader = "تاریخ  :";
                    checkBoxReceiver.Text = "حساب نزدیک";
                    checkBoxUser.Text = "حساب دور";
                    this.Text = "چاپ چک";
                    break;
                case FinanceTypes.SellCheck:
                    Title = "فروش چک";
                    fieldPrefix = "Check";
                    namePrefix = "Check";
                    descriptionHeader = "شرح";
                    userHeader = "شماره حساب دور";
                    dateHeader = "تاریخ  :";
                    checkBoxDate.Text = "تاریخ";
                    checkBoxReceiver.Text = "حساب نزدیک";
                    checkBoxUser.Text = "حساب دور";
                    this.Text = "چاپ چک";
                    break;
                case FinanceTypes.Harvest:
                    Title = "برداشت از صندوق";
                    fieldPrefix = "Harvest";
                    namePrefix = "Person";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "کد حساب";
                    checkBoxUser.Text = "عنوان";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ برداشت از صندوق";
                    break;
                case FinanceTypes.Fund:
                    Title = "واریز به صندوق";
                    fieldPrefix = "Fund";
                    namePrefix = "Person";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "کد حساب";
                    checkBoxUser.Text = "عنوان";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ واریز به صندوق";
                    break;
                case FinanceTypes.Wage:
                    Title = "حقوق ثابت";
                    fieldPrefix = "Wage";
                    namePrefix = "Person";
                    descriptionHeader = "شرح";
                    userHeader = "شخص";
                    checkBoxReceiver.Text = "نمایش اطلاعات عنوان";
                    checkBoxUser.Text = "نمایش اطلاعات شخص";
                    checkBoxDate.Visible = false;
                    checkBoxAn.Visible = false;
                    this.Text = "چاپ حقوق ثابت";
                    break;
            }
        }

        /// <summary>
        /// Handlers are attached here so the constructor's SelectedIndex assignment does not start
        /// a build before the form loads; Document then runs once for the initial page.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            comboBoxMode.SelectedIndexChanged += new EventHandler(comboBoxMode_SelectedIndexChanged);
            webBrowser1.PreviewKeyDown += new PreviewKeyDownEventHandler(FinancialForm_PreviewKeyDown);

            Document();
        }

        /// <summary>
        /// Bound to the browser because it holds focus over the page: Escape closes, Ctrl+P prints,
        /// Ctrl+Q previews and Ctrl+T runs the same export as the PDF button.
        /// </summary>
        private void FinancialForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.Control && e.KeyCode == Keys.P) webBrowser1.ShowPrintDialog();
            else if (e.Control && e.KeyCode == Keys.Q) webBrowser1.ShowPrintPreviewDialog();
            else if (e.Control && e.KeyCode == Keys.T) toolStripButtonPdf_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the whole page from the database each time: opens the shared connection, reads
        /// one row, closes the reader and connection, then assigns the HTML.
        /// </summary>
        private void Document()
        {
            // Index 1 is A5; index 0, and the unselected index in thermal mode, count as A4.
            bool isA4 = !(comboBoxMode.SelectedIndex == 1);

            HeaderKeys = new List<string>();
            Values = new List<string>();

            // Eight captions are added in fixed order before the query runs, and the values below
            // follow the same order, e.g. the sixth caption, the amount, pairs with the sixth
            // value, the formatted number.
            HeaderKeys.Add("طرف " + Title);
            HeaderKeys.Add("تاریخ " + Title);

            // Thermal pads the description caption with three trailing spaces.
            if (Mode == PrintTypes.Thermal) HeaderKeys.Add(descriptionHeader + "   ");
            else HeaderKeys.Add(descriptionHeader);

            if (Type == FinanceTypes.Transfer)
            {
                HeaderKeys.Add("از حساب  :");
                HeaderKeys.Add("به حساب  :");
            }
            else if (Type == FinanceTypes.Dealing)
            {
                HeaderKeys.Add("حساب مبدا  :");
                HeaderKeys.Add("حساب مقصد  :");
            }
            else
            {
                HeaderKeys.Add(userHeader);
                HeaderKeys.Add("نام شخص  :");
            }

            // Coin shows no currency unit in the caption because its amount value carries the
            // record's own currency name.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Coin) HeaderKeys.Add("مبلغ :");
            else HeaderKeys.Add("مبلغ (" + CurrencyLabel.Currency + ")  :");

            // Thermal receipts get an empty caption in this slot.
            HeaderKeys.Add(Mode == PrintTypes.Thermal ? "" : " تاریخ چاپ");
            HeaderKeys.Add("نام چاپ گیرنده  :");

            // The connection is opened before DataAccess.MainConnection is used and closed again
            // once the reader is done.
            Utils.OpenConnection();
            string sql = "";
            // The listed software kinds read BranchName instead of CompanyName; the column is
            // joined into the Dealing, check, Harvest, Fund and Wage queries.
            string company = "CompanyName";
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.GameClub || LauncherSettings.SelectedSoftware == Constants.Softwares.Charge || LauncherSettings.SelectedSoftware == Constants.Softwares.Queue ||
                LauncherSettings.SelectedSoftware == Constants.Softwares.Apartment || LauncherSettings.SelectedSoftware == Constants.Softwares.Building || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy) company = "BranchName";
            string table = "Representative";
            string fundCurrencyFieldName = "";
            // The trailing comma lets this slot into the Wage select list: for Coin it yields
            // "..., FundCurrency.CurrencyName, Wage.WageCode", otherwise "..., Wage.WageCode".
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Coin) fundCurrencyFieldName = "FundCurrency.CurrencyName,";

            // Each query aliases columns to the prefix convention; Pay, Received, Cost and Income
            // select a literal 0 as the sign, and Pay and Received expose the person's full name
            // both as PersonName and as UserPersonalPropertyName.
            switch (Type)
            {
                case FinanceTypes.Pay: sql = "SELECT Pay.*, P.FirstName & ' ' & P.LastName AS PersonName, P.Address AS PersonAddress, P.Tel AS PersonPhone, P.Mobile AS PersonMobile, 0 AS PaySign, Pay.Price AS PayAmount, Pay.[Date] AS PayEntryTime, Pay.[Desc] AS PayDescription, P.FirstName & ' ' & P.LastName AS UserPersonalPropertyName FROM Pay LEFT JOIN Person AS P ON Pay.PersonID=P.ID WHERE Pay.PayID=" + Id; break;
                case FinanceTypes.Received: sql = "SELECT Receive.*, P.FirstName & ' ' & P.LastName AS PersonName, P.Address AS PersonAddress, P.Tel AS PersonPhone, P.Mobile AS PersonMobile, 0 AS ReceiveSign, Receive.Price AS ReceiveAmount, Receive.[Date] AS ReceiveEntryTime, Receive.[Desc] AS ReceiveDescription, P.FirstName & ' ' & P.LastName AS UserPersonalPropertyName FROM Receive LEFT JOIN Person AS P ON Receive.PersonID=P.ID WHERE Receive.ID=" + Id; break;
                case FinanceTypes.Cost: sql = "SELECT Cost.*, T.Name AS CostName, 0 AS CostSign, Cost.Price AS CostAmount, Cost.[Date] AS CostEntryTime, Cost.Description AS CostDescription, '' AS UserPersonalPropertyName FROM Cost LEFT JOIN CostTypes AS T ON Cost.CostType=T.ID WHERE Cost.ID=" + Id; break;
                case FinanceTypes.Income: sql = "SELECT Incomes.*, T.Name AS IncomeName, 0 AS IncomeSign, Incomes.Price AS IncomeAmount, Incomes.[Date] AS IncomeEntryTime, Incomes.[Desc] AS IncomeDescription, '' AS UserPersonalPropertyName FROM Incomes LEFT JOIN IncomeType AS T ON Incomes.IncomeTypeID=T.ID WHERE Incomes.ID=" + Id; break;
                case FinanceTypes.Transfer: sql = "SELECT T.*, T.DSC AS TransferName, T.T_DATE AS TransferEntryTime, T.AMOUNT AS TransferAmount, T.DSC AS TransferDescription, F.NAME AS FromAccount, O.NAME AS ToAccount FROM (TBL_TRANSFER AS T LEFT JOIN TBL_BANK AS F ON T.I_FR_B=F.ID) LEFT JOIN TBL_BANK AS O ON T.I_TO_B=O.ID WHERE T.ID=" + Id; break;
                case FinanceTypes.Dealing: sql = "SELECT Dealing.*, Company." + company + " FROM (Dealing LEFT JOIN Company ON Dealing.CompanyCode=Company.CompanyCode) LEFT JOIN " + table + " AS R ON Dealing.RepresentativeCode=R.RepresentativeCode WHERE Dealing.DealingCode=" + Id; break;
                case FinanceTypes.BuyCheck: sql = "SELECT Checks.*, Person.*, Company." + company + " FROM (Checks LEFT JOIN Person ON Checks.PersonCode=Person.PersonCode) LEFT JOIN Company ON Checks.CompanyCode=Company.CompanyCode WHERE Checks.CheckCode=" + Id; break;
                case FinanceTypes.SellCheck: sql = "SELECT Checks.*, Person.*, Company." + company + " FROM (Checks LEFT JOIN Person ON Checks.PersonCode=Person.PersonCode) LEFT JOIN Company ON Checks.CompanyCode=Company.CompanyCode WHERE Checks.CheckCode=" + Id; break;
                case FinanceTypes.PayLoan: sql = "SELECT * FROM (Pay LEFT JOIN Person ON Pay.PersonCode=Person.PersonCode) LEFT JOIN Relationship ON Pay.RelationshipCode=Relationship.RelationshipCode WHERE Pay.PayCode=" + Id; break;
                case FinanceTypes.ReceivedLoan: sql = "SELECT * FROM (Receive LEFT JOIN Person ON Receive.PersonCode=Person.PersonCode) LEFT JOIN Relationship ON Receive.RelationshipCode=Relationship.RelationshipCode WHERE Receive.ReceiveCode=" + Id; break;
                case FinanceTypes.Harvest: sql = "SELECT Harvest.*, Person.*, Company." + company + " FROM (Harvest LEFT JOIN Person ON Harvest.PersonCode=Person.PersonCode) LEFT JOIN Company ON Harvest.CompanyCode=Company.CompanyCode WHERE Harvest.HarvestCode=" + Id; break;
                case FinanceTypes.Fund: sql = "SELECT Fund.*, Person.*, Company." + company + " FROM (Fund LEFT JOIN Person ON Fund.PersonCode=Person.PersonCode) LEFT JOIN Company ON Fund.CompanyCode=Company.CompanyCode WHERE Fund.FundCode=" + Id; break;
                case FinanceTypes.Wage: sql = "SELECT Wage.*, Person.*, Company." + company + ", " + fundCurrencyFieldName + " Wage.WageCode FROM ((Wage LEFT JOIN Person ON Wage.PersonCode=Person.PersonCode) LEFT JOIN Company ON Wage.CompanyCode=Company.CompanyCode) LEFT JOIN FundCurrency ON Wage.CurrencyCode=FundCurrency.CurrencyCode WHERE Wage.WageCode=" + Id; break;
            }

            // Only the first row is read, since each query filters on one key.
            OleDbCommand Command = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader Reader = Command.ExecuteReader();
            Reader.Read();

            // Person-based types merge name, phone, mobile and address into one address line laid
            // out for thermal or A5; loan types use the relationship's columns; Cost and Income
            // use their description; Transfer and Dealing leave it empty.
            string title = "";
            switch (Type)
            {
                case FinanceTypes.Pay:
                case FinanceTypes.Received:
                case FinanceTypes.BuyCheck:
                case FinanceTypes.SellCheck:
                case FinanceTypes.Fund:
                case FinanceTypes.Harvest:
                case FinanceTypes.Wage:
                    title = ReceiptLayout.BuildAddressLine(Reader["PersonName"].ToString(), Reader["PersonPhone"].ToString(), Reader["PersonMobile"].ToString(), Reader["PersonAddress"].ToString(), Mode == PrintTypes.Thermal ? PrintTypes.Thermal : PrintTypes.A5);
                    break;
                case FinanceTypes.Cost:
                    title = Reader["CostDescription"].ToString();
                    break;
                case FinanceTypes.Income:
                    title = Reader["IncomeDescription"].ToString();
                    break;
                case FinanceTypes.PayLoan:
                case FinanceTypes.ReceivedLoan:
                    title = ReceiptLayout.BuildAddressLine(Reader["RelationshipName"].ToString(), Reader["RelationshipPhone"].ToString(), Reader["RelationshipMobile"].ToString(), Reader["RelationshipAddress"].ToString(), Mode == PrintTypes.Thermal ? PrintTypes.Thermal : PrintTypes.A5);
                    break;
                case FinanceTypes.Transfer: break;
                case FinanceTypes.Dealing: break;
            }
            // Sign codes map to text: 1 gives " -", 2 gives " +", 3 gives " -/+", and any other
            // value leaves it empty. For Pay, whose query selects 0 AS PaySign, the result is
            // empty. The cast expects an integer column.
            string sign = "";
            if (Type != FinanceTypes.Transfer && Type != FinanceTypes.Dealing && Type != FinanceTypes.SellCheck && Type != FinanceTypes.BuyCheck)
            {
                if ((int)Reader[fieldPrefix + "Sign"] == 1) sign = " -";
                else if ((int)Reader[fieldPrefix + "Sign"] == 2) sign = " +";
                else if ((int)Reader[fieldPrefix + "Sign"] == 3) sign = " -/+";
            }

            // Check types skip the sign lookup and show a fixed label in the sign slot.
            if (Type == FinanceTypes.SellCheck || Type == FinanceTypes.BuyCheck)
            {
                sign = "نزدیک";
            }


            // The amount is parsed from its string form, so any numeric column type works; a null
            // amount reads as an empty string and makes the parse throw.
            string amountText = PersianDateHelper.FormatMoney(double.Parse(Reader[fieldPrefix + "Amount"].ToString()));

            // Unchecking the first option blanks the counterpart name but keeps its row, so
            // positions stay aligned.
            Values.Add(checkBoxReceiver.Checked ? Reader[namePrefix + "Name"].ToString() : "");
            Values.Add(PersianDateHelper.FormatDisplayDate(DateTime.Parse(Reader[fieldPrefix + "EntryTime"].ToString())));
            Values.Add(title);
            // Transfer and Dealing fill the next two slots with account names. Harvest, Fund and
            // Wage always print sign and person. The remaining types print them only when the user
            // box is checked; otherwise two blanks keep the count.
            if (Type == FinanceTypes.Transfer)
            {
                Values.Add(Reader["FromAccount"].ToString());
                Values.Add(Reader["ToAccount"].ToString());
            }
            else if (Type == FinanceTypes.Dealing)
            {
                Values.Add(Reader["SourceAccount"].ToString());
                Values.Add(Reader["DestinationAccount"].ToString());
            }
            else if (Type == FinanceTypes.Harvest || Type == FinanceTypes.Fund || Type == FinanceTypes.Wage)
            {
                Values.Add(sign);
                Values.Add(Reader["PersonName"].ToString());
            }
            else
            {
                if (checkBoxUser.Checked)
                {
                    Values.Add(sign);
                    // In the Charge and Club groups and in GameClub, UserPersonalPropertyName is
                    // shown instead of PersonName.
                    if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Charge || LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.GameClub) Values.Add(Reader["UserPersonalPropertyName"].ToString());
                    else Values.Add(Reader["PersonName"].ToString());
                }
                else
                {
                    Values.Add("");
                    Values.Add("");
                }
            }
            // Two amount values follow: the number from ToNumberString and the text from
            // FormatMoney. Coin appends the record's currency name to the number, and the others
            // append the app currency to the text.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Coin)
            {
                Values.Add(Utils.ToNumberString((double)Reader[fieldPrefix + "Amount"], true) + " " + Reader["CurrencyName"]?.ToString());
                Values.Add(amountText);
            }
            else
            {
                Values.Add(Utils.ToNumberString((double)Reader[fieldPrefix + "Amount"], true));
                Values.Add(amountText + " " + CurrencyLabel.Currency);
            }
            // The description is blank unless its box is checked, and that box starts unchecked.
            Values.Add(checkBoxDescription.Checked ? Reader[fieldPrefix + "Description"].ToString() : "");

            // Check types add three more caption/value pairs, eleven in all: the check code, its
            // date when the date box is on, and the Value column when the balance box is on.
            if (Type == FinanceTypes.SellCheck || Type == FinanceTypes.BuyCheck)
            {
                HeaderKeys.Add("کد " + Title);
                Values.Add(Reader[namePrefix + "Code"].ToString());
                HeaderKeys.Add(dateHeader);
                Values.Add(checkBoxDate.Checked ? PersianDateHelper.FormatDisplayDate(DateTime.Parse(Reader[fieldPrefix + "Date"].ToString())) : "");
                HeaderKeys.Add("موجودی  :");
                Values.Add(checkBoxAn.Checked ? Reader["Value"].ToString() : "");

            }
            

            Reader.Close();
            // Both extra lists are passed as null, so the builders receive only the caption/value
            // pairs.
            List<string> AmountList = null;
            List<string[]> ListList = null;
            DataAccess.MainConnection.Close();
            // Thermal uses the narrow receipt builder and ignores isA4; the other modes use the
            // two-signature layout with the A4 or A5 choice.
            string page = Mode == PrintTypes.Thermal ? ReportFormatter.BuildFishWidthReport("رسید " + Title, HeaderKeys, Values, AmountList, ListList) : ReportFormatter.BuildDoubleSignReport("سند " + Title, isA4, HeaderKeys, Values, AmountList, ListList);
            // For the Exchange group, Utils.TextReplace is given the form itself, while
            // page.Replace edits every occurrence of a word in the generated HTML.
            if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Exchange)
            {
                Utils.TextReplace(this, "صندوق", "");
                page = page.Replace("مبلغ", "قیمت");
                if (Type == FinanceTypes.Pay)
                {
                    Utils.TextReplace(this, "طرف حساب", "دلال");
                    Utils.TextReplace(this, "هزینه", "فروش");
                    page = page.Replace("شرح", "نرخ");
                    page = page.Replace("شرح", "کد بین المللی");
                }
                else if (Type == FinanceTypes.Received)
                {
                    Utils.TextReplace(this, "واحد پول", "کالایی");
                    Utils.TextReplace(this, "درآمد", "خرید");
                    page = page.Replace("شرح", "کد قرارداد");
                    page = page.Replace("شرح", "شماره بارنامه");
                }
            }
            // Assigning DocumentText replaces whatever page the browser showed before.
            webBrowser1.DocumentText = page;
        }

        private void printToolStripButton1_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintDialog();
        }

        private void printPreviewToolStripButton_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        private void printSetupToolStripButton_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPageSetupDialog();
        }

        /// <summary>
        /// Wired in Form_Load; rebuilds the page for the newly chosen paper size.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Document();
        }

        /// <summary>
        /// An empty DocumentText means no page has been built yet, so the user gets an error box
        /// and nothing is exported. In thermal mode this button has a different caption but still
        /// calls ExportPdf.
        /// </summary>
        private void toolStripButtonPdf_Click(object sender, EventArgs e)
        {
            if (webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("داده‌هایی جهت چاپ وجود ندارد.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

            Utils.ExportPdf(webBrowser1);
        }

        /// <summary>
        /// Shared by all five option check boxes through the designer wiring, so any toggle
        /// rebuilds the page.
        /// </summary>
        private void checkBoxReceiver_CheckedChanged(object sender, EventArgs e)
        {
            Document();
        }

        /// <summary>
        /// Disposes the designer components container, then the base form.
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
        /// Lays out two tool strips above a browser that fills the rest. The check box defaults set
        /// here decide what the first build shows: all are checked except description.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinancialPrintForm));
            this.printPreviewToolStripButton = new ToolStripButton();
            this.printToolStripButton = new ToolStripButton();
            this.printSetupToolStripButton = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.comboBoxMode = new ToolStripComboBox();
            this.toolStripButtonPdf = new ToolStripButton();
            this.toolStrip2 = new ToolStrip();
            this.checkBoxReceiver = new ToolStripCheckBox();
            this.checkBoxUser = new ToolStripCheckBox();
            this.checkBoxDescription = new ToolStripCheckBox();
            this.checkBoxDate = new ToolStripCheckBox();
            this.checkBoxAn = new ToolStripCheckBox();
            this.webBrowser1 = new WebBrowser();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewToolStripButton
            // 
            this.printPreviewToolStripButton.Image = ZalteZo.Properties.Resources.PrintPreview_16;
            this.printPreviewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printPreviewToolStripButton.Name = "printPreviewToolStripButton";
            this.printPreviewToolStripButton.Size = new System.Drawing.Size(87, 22);
            this.printPreviewToolStripButton.Text = "پیش نمایش";
            this.printPreviewToolStripButton.ToolTipText = "پیش نمایش چاپ";
            this.printPreviewToolStripButton.Click += new EventHandler(this.printPreviewToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.Image = ZalteZo.Properties.Resources.Print_16;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.printToolStripButton.Text = "چاپ";
            this.printToolStripButton.ToolTipText = "چاپ";
            this.printToolStripButton.Click += new EventHandler(this.printToolStripButton1_Click);
            // 
            // printSetupToolStripButton
            // 
            this.printSetupToolStripButton.Image = ZalteZo.Properties.Resources.PrintSetup_16;
            this.printSetupToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printSetupToolStripButton.Name = "printSetupToolStripButton";
            this.printSetupToolStripButton.Size = new System.Drawing.Size(101, 22);
            this.printSetupToolStripButton.Text = "تنظیمات صفحه";
            this.printSetupToolStripButton.Click += new EventHandler(this.printSetupToolStripButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.printToolStripButton,
            this.printPreviewToolStripButton,
            this.printSetupToolStripButton,
            this.toolStripSeparator1,
            this.comboBoxMode,
            this.toolStripButtonPdf});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(735, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMode.FlatStyle = FlatStyle.Standard;
            this.comboBoxMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMode.Items.AddRange(new object[] {
            "A4",
            "A5"});
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripButtonPdf
            // 
            this.toolStripButtonPdf.Image = ZalteZo.Properties.Resources.Pdf_16;
            this.toolStripButtonPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPdf.Name = "toolStripButtonPdf";
            this.toolStripButtonPdf.Size = new System.Drawing.Size(92, 22);
            this.toolStripButtonPdf.Text = "خروجی PDF";
            this.toolStripButtonPdf.ToolTipText = "خروجی PDF";
            this.toolStripButtonPdf.Click += new EventHandler(this.toolStripButtonPdf_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.checkBoxReceiver,
            this.checkBoxUser,
            this.checkBoxDescription,
            this.checkBoxDate,
            this.checkBoxAn});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(735, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // checkBoxReceiver
            // 
            this.checkBoxReceiver.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxReceiver.Checked = true;
            this.checkBoxReceiver.CheckState = CheckState.Checked;
            this.checkBoxReceiver.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkBoxReceiver.Margin = new Padding(0, 1, 5, 2);
            this.checkBoxReceiver.Name = "checkBoxReceiver";
            this.checkBoxReceiver.Size = new System.Drawing.Size(79, 22);
            this.checkBoxReceiver.Text = "طرف حساب";
            this.checkBoxReceiver.CheckedChanged += new EventHandler(this.checkBoxReceiver_CheckedChanged);
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUser.Checked = true;
            this.checkBoxUser.CheckState = CheckState.Checked;
            this.checkBoxUser.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkBoxUser.Margin = new Padding(0, 1, 5, 2);
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.Size = new System.Drawing.Size(147, 22);
            this.checkBoxUser.Text = "نمایش اطلاعات شخص";
            this.checkBoxUser.CheckedChanged += new EventHandler(this.checkBoxReceiver_CheckedChanged);
            // 
            // checkBoxDescription
            // 
            this.checkBoxDescription.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDescription.Checked = false;
            this.checkBoxDescription.CheckState = CheckState.Unchecked;
            this.checkBoxDescription.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkBoxDescription.Margin = new Padding(0, 1, 5, 2);
            this.checkBoxDescription.Name = "checkBoxDescription";
            this.checkBoxDescription.Size = new System.Drawing.Size(69, 22);
            this.checkBoxDescription.Text = "شرح";
            this.checkBoxDescription.CheckedChanged += new EventHandler(this.checkBoxReceiver_CheckedChanged);
            // 
            // checkBoxDate
            // 
            this.checkBoxDate.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDate.Checked = true;
            this.checkBoxDate.CheckState = CheckState.Checked;
            this.checkBoxDate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkBoxDate.Margin = new Padding(0, 1, 5, 2);
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new System.Drawing.Size(88, 22);
            this.checkBoxDate.Text = "تاریخ";
            this.checkBoxDate.CheckedChanged += new EventHandler(this.checkBoxReceiver_CheckedChanged);
            // 
            // checkBoxAn
            // 
            this.checkBoxAn.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAn.Checked = true;
            this.checkBoxAn.CheckState = CheckState.Checked;
            this.checkBoxAn.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkBoxAn.Margin = new Padding(0, 1, 5, 2);
            this.checkBoxAn.Name = "checkBoxAn";
            this.checkBoxAn.Size = new System.Drawing.Size(60, 22);
            this.checkBoxAn.Text = "موجودی";
            this.checkBoxAn.CheckedChanged += new EventHandler(this.checkBoxReceiver_CheckedChanged);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 50);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(735, 343);
            this.webBrowser1.TabIndex = 7;
            // 
            // FinancialPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 393);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FinancialPrintForm";
            this.Text = "چاپ";
            this.Load += new EventHandler(this.Form_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
