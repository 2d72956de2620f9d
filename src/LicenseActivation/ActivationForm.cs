/*
 * Runs a paged activation wizard that sends this machine's hardware code, with a contract code, to
 * a desk web service, or accepts a code the user types in by hand. Buttons and links move between
 * wizard pages by index, and the wizard's after-switch event pushes each page it leaves onto a
 * stack so Back can return to it. Server calls run on worker threads: each tries server 1, falls
 * back to server 2 only when the first call throws, and reads the reply through ParseReply. A
 * successful reply ends in SaveLicense, which writes the contract code and key to the license
 * database and restarts the application. The contract code, agent code and the last rejected
 * inputs live in fields that the UI and the worker threads share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data.OleDb;
using ValdaLor.Controls;
using ValdaLor.EasyLock;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.ComponentModel;
using ValdaLor.Code;

namespace LicenseActivation
{
 /// <summary>
 /// Wizard page indexes follow the order of the Pages.AddRange call in InitializeComponent: 0
 /// license info, 1 category, 2 register, 3 connection, 4 agent info, 5 enter code, 6 contract, 7
 /// renewal. Every SwitchPage and UpdatePageState number in this class refers to that order.
 /// </summary>
 internal class ActivationForm : ValdaLor.Forms.LocalForm
 {
 /// <summary>
 /// Chooses the startup path in ActivationForm_Load: Activation only reads the system identifier,
 /// while Extension loads the stored contract code and jumps straight to the connection page.
 /// </summary>
 private ActivationType activationType;
 private Licensing.LicenseManager licenseManager;
 /// <summary>
 /// Connection to the license database that SaveLicense opens and closes around its two updates. It
 /// is passed in by the caller and not disposed here.
 /// </summary>
 private OleDbConnection licenseConnection;
 private System.ComponentModel.IContainer components;
 private System.Windows.Forms.OpenFileDialog openFileDialog;
 private System.Windows.Forms.SaveFileDialog saveFileDialog;
 private ValdaLor.Controls.EasyWizardPage pageEnterCode;
 private ValdaLor.Controls.EasyWizardPage pageConnection;
 private ValdaLor.Controls.EasyWizardPage pageCategory;
 private System.Windows.Forms.Button buttonJustice;
 private System.Windows.Forms.Button buttonSchools;
 private ValdaLor.Controls.EasyWizardPage pageRegister;
 private System.Windows.Forms.Label labelPhone;
 private System.Windows.Forms.TextBox textPhone;
 private System.Windows.Forms.Label labelEmail;
 private System.Windows.Forms.TextBox textEmail;
 private System.Windows.Forms.Label labelName;
 private System.Windows.Forms.TextBox textName;
 private System.Windows.Forms.Button buttonRegister;
 private System.Windows.Forms.Button buttonOffline;
 private System.Windows.Forms.Button buttonOnline;
 private System.Windows.Forms.Label labelReceivedCode;
 private System.Windows.Forms.TextBox textReceivedCode;
 private System.Windows.Forms.Button buttonApplyCode;
 private ValdaLor.Controls.EasyWizardPage pageRenewal;
 private ValdaLor.Controls.EasyWizardPage pageContract;
 private System.Windows.Forms.Label labelPassword;
 private System.Windows.Forms.TextBox textPassword;
 private System.Windows.Forms.Label labelContractNumber;
 private System.Windows.Forms.Button buttonCheckContract;
 private System.Windows.Forms.Button buttonNewCode;
 private System.Windows.Forms.Button buttonRenewalCode;
 private ValdaLor.Controls.EasyWizard wizard;
 private System.Windows.Forms.Panel infoPanel;
 private System.Windows.Forms.Label labelHardwareCode;
 private System.Windows.Forms.TextBox textHardwareCode;
 private System.Windows.Forms.Label labelRenewed;
 private System.Windows.Forms.TextBox textContractCode;
 private ValdaLor.Controls.EasyWizardPage pageLicenseInfo;
 private System.Windows.Forms.WebBrowser licenseInfoBrowser;
 private System.Windows.Forms.Label labelRenewalCode;
 private System.Windows.Forms.LinkLabel linkAgent;
 private System.Windows.Forms.LinkLabel linkChangeAgent;
 private System.Windows.Forms.LinkLabel linkReportEnterCode;
 private System.Windows.Forms.LinkLabel linkReportConnection;
 private System.Windows.Forms.LinkLabel linkReportRegister;
 private System.Windows.Forms.LinkLabel linkReportRenewal;
 private System.Windows.Forms.LinkLabel linkReportContract;
 private ValdaLor.Controls.NumericTextBox textContractNumber;
 private System.Windows.Forms.Label labelAgentCode;
 private System.Windows.Forms.TextBox textAgentCode;
 private System.Windows.Forms.Label labelStep;
 private ValdaLor.Controls.NumericTextBox textRenewalCode;
 private System.Windows.Forms.Label labelRegisterHint;
 private System.Windows.Forms.Label labelEnterCodeHint;
 private System.Windows.Forms.Label labelContractHint;
 private System.Windows.Forms.LinkLabel linkSalesAgents;
 private ValdaLor.Controls.EasyWizardPage pageAgentInfo;
 private System.Windows.Forms.WebBrowser agentInfoBrowser;
 private System.Windows.Forms.Panel academyPanel;
 private System.Windows.Forms.LinkLabel linkAcademyCourses;
 private System.Windows.Forms.LinkLabel linkAcademySite;
 private System.Windows.Forms.LinkLabel linkRenewService;
 private System.Windows.Forms.Label labelOfflineHint;
 private System.Windows.Forms.LinkLabel linkSendMessage;
 private System.Windows.Forms.LinkLabel linkSendMessageEnterCode;
 private System.Windows.Forms.LinkLabel linkRegisterHelp;
 private System.Windows.Forms.LinkLabel linkSupportCenter;
 private System.Windows.Forms.Label separatorCategory;
 private System.Windows.Forms.Label separatorRegister;
 private System.Windows.Forms.Label separatorConnection;
 private System.Windows.Forms.Label separatorRenewal;
 private System.Windows.Forms.Label separatorContract;
 private System.Windows.Forms.Label separatorEnterCode;
 private System.Windows.Forms.Label labelOfficePhone;
 private System.Windows.Forms.Label labelVirtualSchool;
 private System.Windows.Forms.LinkLabel linkOfficialSite;
 private System.Windows.Forms.LinkLabel linkSupport;

 /// <summary>
 /// Computed by a field initializer, so it is set before the constructor body copies it into
 /// textHardwareCode. Every server call and the offline transfer use this value, not the text box.
 /// </summary>
 private string hardwareCode = Licensing.LicenseManager.GetHardwareCode();
 /// <summary>
 /// Holds the indexes of pages the user has left, newest on top. Wizard_AfterSwitchPages pushes
 /// onto it, Wizard_BackClick pops from it, and UpdatePageState clears it on page 3 so Back cannot
 /// return past the connection page.
 /// </summary>
 private Stack<int> pageHistory = new Stack<int>();
 /// <summary>
 /// lastEmail, lastPhone and lastRegisterMessage remember the most recent registration that the
 /// server rejected with code 2, 3 or 4. ButtonRegister_Click compares against them so the same
 /// inputs get the cached message instead of another server call.
 /// </summary>
 private string lastEmail = "";
 private string lastPhone = "";
 private string lastRegisterMessage = "";
 /// <summary>
 /// The same kind of cache for the contract check: it is filled on server code 6 and read in
 /// ButtonCheckContract_Click.
 /// </summary>
 private string lastContractNumber = "";
 private string lastPassword = "";
 private string lastContractMessage = "";
 private string email = "";
 private string phone = "";
 /// <summary>
 /// Seven-character contract code. It is loaded from the config table in Extension mode, or set by
 /// a registration reply, a contract-check reply or the enter-code page, and it is sent to the
 /// activation and permanent-license calls.
 /// </summary>
 private string contractCode = "";
 private string licenseKey = "";
 /// <summary>
 /// Empty means no agent was chosen. It is set only through the agent dialog in
 /// LinkAgent_LinkClicked and is passed along to the registration, activation and contract-check
 /// calls.
 /// </summary>
 private string agentCode = "";
 /// <summary>
 /// Filled only in Activation mode. It stays empty when the lookup throws, and the empty value is
 /// still sent with registration.
 /// </summary>
 private string systemIdentifier = "";
 /// <summary>
 /// Opening markup that the constructor, the registration result and the help links prepend before
 /// adding their own body and the closing tags.
 /// </summary>
 private string htmlHeader = "<html><body>";

 /// <summary>
 /// Holds the three fields of a '#'-separated server reply. ResultCode -1 is produced locally when
 /// the reply cannot be parsed, and it is not a value the server sends.
 /// </summary>
 public struct ServerReply
 {
 public int ResultCode;
 public string ResultData;
 public string ResultMessage;
 };

 /// <summary>
 /// Splits a reply such as "101#1234567_x#text" into code 101, data "1234567_x" and message "text".
 /// Anything other than exactly three parts, or a first part that is not an integer, gives code -1.
 /// The method itself shows the error box for codes -1 and 0, which is why every caller just
 /// returns false on those two codes without showing anything more. An empty reply, for example
 /// when the server number is neither 1 nor 2, splits into one part and so gives -1.
 /// </summary>
 public static ServerReply ParseReply(string text)
 {
 char[] separators = { '#' };
 string[] parts = text.Split(separators);
 ServerReply reply = new ServerReply();
 // One '#' too many or too few, for example inside the message text, makes the part count wrong,
 // and the whole reply is then treated as unreadable.
 if (parts.Length != 3)
 reply.ResultCode = -1;
 else
 try
 {
 reply.ResultCode = int.Parse(parts[0]);
 reply.ResultData = parts[1];
 reply.ResultMessage = parts[2];
 }
 catch
 {
 reply.ResultCode = -1;
 reply.ResultData = "";
 reply.ResultMessage = "";
 }
 switch (reply.ResultCode)
 {
 case -1:
 MessageBoxFa.Show("عدم موفقیت در برقراری ارتباط بارجوع به واحد پشتیبانی", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
 break;
 case 0:
 MessageBoxFa.Show("خطا در تبدیل داده های قرارداد", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
 break;
 }
 return reply;
 }

 /// <summary>
 /// GDI+ puts a fallback family in place when the requested one is not installed, so comparing the
 /// resulting Name with the requested name shows whether the font exists. The temporary Font is
 /// disposed by the using block.
 /// </summary>
 private bool IsFontInstalled(string fontName)
 {
 using (Font font = new Font(fontName, 12f, FontStyle.Regular, GraphicsUnit.Pixel))
 {
 if (font.Name == fontName)
 return true;
 }
 return false;
 }

 /// <summary>
 /// Picks header and button fonts in a fixed order of preference. It first tries the first family
 /// of the private font collection in Utils.PfcYekan. Any exception there, including an empty
 /// Families array, falls back to the installed IranSans(FaNum), and if that is missing too, to
 /// Tahoma at slightly smaller sizes. The value 178 passed in the fallbacks is the GDI Arabic
 /// character set.
 /// </summary>
 private void ApplyFonts()
 {
 Font font, font2, font3;
 try
 {
 font = new Font(ValdaLor.Code.Utils.PfcYekan.Families[0], 21.75f, FontStyle.Regular);
 font2 = new Font(ValdaLor.Code.Utils.PfcYekan.Families[0], 11.25f, FontStyle.Regular);
 font3 = new Font(ValdaLor.Code.Utils.PfcYekan.Families[0], 20.25f, FontStyle.Regular);
 }
 catch
 {
 if (IsFontInstalled("IranSans(FaNum)"))
 {
 font = new Font("IranSans(FaNum)", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 178);
 font2 = new Font("IranSans(FaNum)", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
 font3 = new Font("IranSans(FaNum)", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
 }
 else
 {
 font = new Font("Tahoma", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
 font2 = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
 font3 = new Font("Tahoma", 18.75f, FontStyle.Regular, GraphicsUnit.Point, 178);
 }
 }
 // One Font instance is shared by all the buttons below. Disposing it through any one control
 // would affect the others.
 wizard.HeaderTitleFont = font;
 linkAcademySite.Font = font2;
 buttonSchools.Font = font3;
 buttonJustice.Font = font3;
 buttonRegister.Font = font3;
 buttonOnline.Font = font3;
 buttonOffline.Font = font3;
 buttonApplyCode.Font = font3;
 buttonCheckContract.Font = font3;
 buttonRenewalCode.Font = font3;
 buttonNewCode.Font = font3;
 }

 /// <summary>
 /// Starts by hiding Next and the footer links, then re-enables only what the given page needs.
 /// Next is shown on pages 0 and 4 only, and labelStep shows the page number except on page 0,
 /// where it is blank. Page 3 also clears the Back history and hides Back, so once the connection
 /// page is reached the earlier pages cannot be revisited.
 /// </summary>
 private void UpdatePageState(int page)
 {
  wizard.NextEnabled = false;
  wizard.NextVisible = false;
  linkOfficialSite.Visible = linkSupport.Visible = labelVirtualSchool.Visible = false;
  switch (page)
  {
   case 0:
   wizard.NextEnabled = true;
   wizard.NextVisible = true;
   FormHelpers.ControlHelper.SetText(labelStep, "");
   linkOfficialSite.Visible = linkSupport.Visible = labelVirtualSchool.Visible = true;
   break;
   case 1:
   FormHelpers.ControlHelper.SetText(labelStep, "1");
   break;
   case 2:
   FormHelpers.ControlHelper.SetText(labelStep, "2");
   break;
   case 3:
   pageHistory.Clear();
   wizard.BackEnabled = false;
   wizard.BackVisible = false;
   FormHelpers.ControlHelper.SetText(labelStep, "3");
   break;
   case 4:
   wizard.NextEnabled = true;
   wizard.NextVisible = true;
   FormHelpers.ControlHelper.SetText(labelStep, "4");
   break;
   case 5:
   FormHelpers.ControlHelper.SetText(labelStep, "5");
   break;
   case 6:
   FormHelpers.ControlHelper.SetText(labelStep, "6");
   break;
   case 7:
   FormHelpers.ControlHelper.SetText(labelStep, "7");
   break;
  }
 }

 /// <summary>
 /// The builder sets the controls up first and then sets the hardware code, the fonts, the HTML
 /// placeholders of both browser pages and the page titles. ApplyFonts must run after
 /// InitializeComponent because it overwrites the designer's fonts.
 /// </summary>
 public ActivationForm(ActivationType type, Licensing.LicenseManager manager, OleDbConnection connection)
 {
  InitializeComponent();
  activationType = type;
  licenseManager = manager;
  licenseConnection = connection;
  textHardwareCode.Text = hardwareCode;
  ApplyFonts();
  // The branding subtitle is joined into the HTML text as is, with no escaping, so any markup it
  // contains is rendered by the browser control.
  string style = "<style>th {text-align : center;background-color: #004084;color: white;font-size: 9pt;}td{font-size: 8pt;text-align: center;}</style>" + Branding.LauncherSettings.SubtitleText + "</div>";
  string html = htmlHeader + "<table border = '1'>" + style + "</table></body></html>";
  licenseInfoBrowser.DocumentText = html;
  style = "<style>th {text-align : right;background-color: #004084;color: white;font-size: 9pt;}td{font-size: 8pt;text-align: right;}</style>";
  html = htmlHeader + "<table border = '2'>" + style + "</table></body></html>";
  agentInfoBrowser.DocumentText = html;
  this.Text = "فعالسازی نرم افزار " + Branding.LauncherSettings.HeaderText;
  pageLicenseInfo.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageCategory.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageRegister.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageConnection.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageAgentInfo.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageEnterCode.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageContract.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  pageRenewal.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی " + Branding.LauncherSettings.SubtitleText;
  activationType = type;
 }

 /// <summary>
 /// Runs once when the form is shown. In Extension mode the stored contract code must be exactly
 /// seven characters. Otherwise, and also when reading it throws, the form restarts the application
 /// and closes with Cancel. On success it displays the code, hides the online button in favour of
 /// the offline hint and jumps to page 3.
 /// </summary>
 private void ActivationForm_Load(object sender, EventArgs e)
 {
  Launcher.AppStartup.CloseSplash();
  switch (activationType)
  {
   case ActivationType.Activation:
   try
   {
    systemIdentifier = Licensing.LicenseManager.GetSystemIdentifier();
   }
   catch
   {
    systemIdentifier = "";
   }
   break;
   case ActivationType.Extension:
   try
   {
    ValdaLor.Code.Utils.OpenConnectionLocal();
    string query = "SELECT txtcode FROM config";
    OleDbCommand command = new OleDbCommand(query, AccountingData.DataAccess.BackupConnection);
    OleDbDataReader reader = command.ExecuteReader();
    // Only the first row of config is read. The reader and the command are not wrapped in using
    // blocks, so the explicit Close calls are what release them.
    reader.Read();
    contractCode = reader["txtcode"].ToString().Trim();
    reader.Close();
    AccountingData.DataAccess.BackupConnection.Close();
   }
   catch
   {
    ValdaLor.Code.Utils.RestartApp();
    this.DialogResult = DialogResult.Cancel;
    this.Close();
   }
   // Also covers a failed read, because contractCode keeps its initial empty value, whose length
   // is 0.
   if (contractCode.Length != 7)
   {
    ValdaLor.Code.Utils.RestartApp();
    this.DialogResult = DialogResult.Cancel;
    this.Close();
    break;
   }
   FormHelpers.ControlHelper.SetText(textContractCode, contractCode);
   FormHelpers.ControlHelper.SetVisible(labelRenewed, true);
   FormHelpers.ControlHelper.SetVisible(buttonOnline, false);
   FormHelpers.ControlHelper.SetVisible(labelOfflineHint, true);
   wizard.SwitchPage(3, true);
   break;
  }
 }

 private void Wizard_BeforeSwitchPages(object sender, EasyWizard.BeforeSwitchPagesEventArgs e)
 {
 }

 /// <summary>
 /// Records the page the user came from for Back, after UpdatePageState has set up the buttons of
 /// the new page.
 /// </summary>
 private void Wizard_AfterSwitchPages(object sender, EasyWizard.AfterSwitchPagesEventArgs e)
 {
  UpdatePageState(e.NewIndex);
  pageHistory.Push(e.OldIndex);
 }

 private void AcademyLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   Process.Start("http://www.academy.example");
  }
  catch { }
 }

 private void TextHardwareCode_Click(object sender, EventArgs e)
 {
  textHardwareCode.SelectAll();
 }

 private void TextContractCode_Click(object sender, EventArgs e)
 {
  textContractCode.SelectAll();
 }

 private void TextAgentCode_Click(object sender, EventArgs e)
 {
  textAgentCode.SelectAll();
 }

 /// <summary>
 /// An empty stack makes Pop throw InvalidOperationException, which is swallowed, so Back then does
 /// nothing. The switch passes false for raising events, and UpdatePageState is called here
 /// directly to update the page controls.
 /// </summary>
 private void Wizard_BackClick(object sender, EventArgs e)
 {
  try
  {
   int page = pageHistory.Pop();
   wizard.SwitchPage(page, false);
   UpdatePageState(page);
  }
  catch (Exception)
  {
  }
 }

 /// <summary>
 /// The agent dialog opens with the current code. Only an OK result changes it, and an empty code
 /// returns the link, the label and the text box to their no-agent state.
 /// </summary>
 private void LinkAgent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  ActivationAgentForm agentForm = new ActivationAgentForm();
  agentForm.AgentCode = agentCode;
  if (agentForm.ShowDialog() == DialogResult.OK)
  {
   agentCode = agentForm.AgentCode;
   if (agentCode == "")
   {
    linkAgent.Text = "دارای نماینده";
    labelAgentCode.Visible = false;
    textAgentCode.Text = "";
   }
   else
   {
    linkAgent.Text = "کد نماینده تغییر داده شد";
    labelAgentCode.Visible = true;
    textAgentCode.Text = agentCode;
   }
  }
 }

 /// <summary>
 /// Makes the renewal-code box editable again and clears it before going to page 4. The offline
 /// paths instead lock it and fill it with the current contract code.
 /// </summary>
 private void LinkChangeAgent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  textRenewalCode.ReadOnly = false;
  textRenewalCode.BackColor = SystemColors.Window;
  textRenewalCode.Text = "";
  wizard.SwitchPage(4, true);
 }

 private void ButtonSchools_Click(object sender, EventArgs e)
 {
  wizard.SwitchPage(2, true);
 }

 private void ButtonJustice_Click(object sender, EventArgs e)
 {
  wizard.SwitchPage(7, true);
 }

 /// <summary>
 /// Only picks which error text RegisterThread shows when both servers fail and the internet is
 /// reachable. It has no effect on activation itself.
 /// </summary>
 private bool IsKnownHardwareCode(string code)
 {
  if (code == "06571438308" || code == "9728331020" || code == "0147401120" || code == "19451269" || code == "141625006" || code == "10101226659" || code == "4270087287" || code == "12653108017" || code == "04451172265" || code == "3730593102" || code == "5400407800" || code == "15773970011" || code == "15668361961" || code == "14621060011")
   return true;
  return false;
 }

 private bool ValidateEmail(string address)
 {
  string message1 = "شما ایمیل عمومی وارد کرده اید که در صورت وجود مشکلات فنی پشتیبانی نرم افزار بسیار سخت خواهد شد آیا مایل به ادامه می باشید ؟";
  string message2 = "ایمیل شما به درستی وارد نشده است";
  string text = "با استفاده از ایمیل عمومی ممکن است پشتیبانی نرم افزار با تاخیر انجام گیرد . در صورتی که ایمیل خود را می دانید آنرا وارد نمائید آیا مایل به ادامه می باشید ؟";
  if (!Regex.IsMatch(address, "^\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$"))
  {
   MessageBoxFa.Show(message2, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
  }
  if (address.StartsWith("info@") && MessageBoxFa.Show(message1, "هشدار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Warning) != MBFDialogResult.Yes)
   return false;
  string[] array = new string[13] {
   "gmail.com",
   "hotmail.com",
   "yahoo.com",
   "yahoo.de",
   "live.com",
   "msn.com",
   "protonmail.com",
   "aol.com",
   "gmx.com",
   "yandex.com",
   "yandex.ru",
   "inbox.com",
   "mail.com"
  };
  // Takes the text after the last '@'. The regex has already ensured there is exactly one '@', so
  // this is the whole domain. The comparison is case-sensitive, and ButtonRegister_Click
  // lowercases the address before calling this.
  string text2 = address.Substring(address.LastIndexOf("@") + 1);
  bool flag = false;
  string[] array2 = array;
  foreach (string text3 in array2)
  {
   if (text2 == text3)
   {
    flag = true;
    break;
   }
  }
  if (!flag && MessageBoxFa.Show(text, "هشدار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Warning) != MBFDialogResult.Yes)
   return false;
  return true;
 }

 /// <summary>
 /// Sends the registration to the numbered server; each server number pairs with its own service
 /// endpoint and key. Returns true only for code 101. Codes 2 to 4 store the inputs and the message
 /// for the duplicate check in ButtonRegister_Click. On 101 the data is split on '_': part 0
 /// becomes the contract code and part 1 is shown as the validity date. The entered name is written
 /// to the local config, a help window opens, and the wizard moves to the connection page.
 /// Exceptions from the web call are left to RegisterThread, which uses them to try the other
 /// server.
 /// </summary>
 private bool RegisterOnServer(int server)
 {
  string receiveString = "";
  if (server == 1)
   receiveString = new EasyWS.ir.valdalor.product_desk.DeskWebService().DeskRegisterPassOS("BMPLZhi2sYcRS5gCxTIX", hardwareCode, textName.Text, email, phone, agentCode, systemIdentifier);
  else
  {
   if (server == 2)
    receiveString = new EasyWS.ir.valdalors_desk.DeskWebService().DeskRegisterPassOS("UR7kqKMVDEo2vGqLYJz8", hardwareCode, textName.Text, email, phone, agentCode, systemIdentifier);
  }
  ServerReply reply = ParseReply(receiveString);
  switch (reply.ResultCode)
  {
   case -1:
   case 0:
   return false;
   case 2:
   case 3:
   case 4:
   lastEmail = email;
   lastPhone = phone;
   lastRegisterMessage = reply.ResultMessage;
   MessageBoxFa.Show(reply.ResultMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
   case 101:
   char[] separators = { '_' };
   string[] array = reply.ResultData.Split(separators);
   contractCode = array[0];
   FormHelpers.ControlHelper.SetText(textContractCode, contractCode);
   FormHelpers.ControlHelper.SetVisible(labelRenewed, true);
   try
   {
    // A failure to update the local config is ignored, so registration still goes on to the
    // connection page.
    ValdaLor.Code.Utils.OpenConnectionLocal();
    string query = "UPDATE config set userpass= ? , txtname = ?";
    OleDbCommand command = new OleDbCommand(query, AccountingData.DataAccess.BackupConnection);
    command.Parameters.AddWithValue("userpass", (object)textName.Text.Trim());
    command.Parameters.AddWithValue("txtname", (object)"");
    command.ExecuteNonQuery();
   }
   catch { }
   AccountingData.DataAccess.BackupConnection.Close();
   string body = "<style>th {text-align : right;background-color: #004084;color: white;font-size: 9pt;}td{font-size: 10pt;text-align: right;}</style><b>کد ثبت نام</b> : " + array[0] + "<br><b>تاریخ اعتبار</b> : " + array[1] + "</div>";
   string html = htmlHeader + "" + body + "</body></html>";
   // ShowHelp and SwitchPages marshal onto the UI thread with a blocking Invoke, so the page
   // switch waits until the help window is closed.
   ShowHelp(html);
   SwitchPages(wizard, 3, true);
   break;
   default:
   MessageBoxFa.Show(reply.ResultMessage, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
  }
  return true;
 }

 /// <summary>
 /// Checks the inputs on the UI thread and then starts RegisterThread. The name is required, and at
 /// least one of phone and email must be given. A phone is first converted to Latin digits and must
 /// be all digits and spaces, all lowercase letters and spaces, or a mobile number with an optional
 /// 098, 098- or +98 prefix. The register button stays disabled from here until RegisterThread's
 /// finally block, so a second click cannot start a second request.
 /// </summary>
 private void ButtonRegister_Click(object sender, EventArgs e)
 {
  textName.Text = textName.Text.Trim();
  textEmail.Text = textEmail.Text.Trim();
  textPhone.Text = textPhone.Text.Trim();
  // email is trimmed and lowercased, but textEmail keeps the user's casing. Only the lowercase
  // form goes to ValidateEmail and to the server.
  email = textEmail.Text.Trim().ToLower();
  string text = "نام نماینده وارد نشده است";
  string text2 = "ایمیل / موبایل / کد علمی وارد نشده است";
  phone = "";
  if (textName.Text == "")
  {
   MessageBoxFa.Show(text, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return;
  }
  if (textPhone.Text == "" && textEmail.Text == "")
  {
   MessageBoxFa.Show(text2, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return;
  }
  if (textPhone.Text != "")
  {
   string text3 = Formatting.PersianDateHelper.ToLatinDigits(textPhone.Text);
   if (!Regex.IsMatch(text3, "^[0-9 ]+$") && !Regex.IsMatch(text3, "^[a-z ]+$") && !Regex.IsMatch(text3, "^(098|098\\-|\\+98)?09[0-9 \\-]+$"))
   {
    string message = "حداقل ایمیل یا تلفن همراه (به همراه پیش شماره منطقه) خود را وارد نمائید";
    MessageBoxFa.Show(message, "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
    return;
   }
   if (text3.StartsWith("00"))
    text3 = "0" + text3.Substring(1);
   phone = text3;
  }
  if (textEmail.Text != "" && !ValidateEmail(email))
   return;
  FormHelpers.ControlHelper.SetEnabled(buttonRegister, false);
  // Repeating exactly the inputs the server last rejected shows the cached message again and makes
  // no request. The initial empty values cannot match, because at least one input must be
  // non-empty by this point.
  if (lastPhone == phone && lastEmail == email)
  {
   MessageBoxFa.Show(lastRegisterMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   FormHelpers.ControlHelper.SetEnabled(buttonRegister, true);
   return;
  }
  Thread th10 = new Thread(RegisterThread);
  th10.Start();
 }

 /// <summary>
 /// Sends the hardware code, contract code and agent code for online activation. Codes 102 to 104
 /// save the returned key through SaveLicense and return true. Code 5 shows the message, hides the
 /// online button and shows the offline hint, so the user must carry on offline. Other codes show
 /// the message and return false, which makes ActivateThread re-enable the online button.
 /// </summary>
 private bool ActivateOnServer(int server)
 {
  string receiveString = "";
  if (server == 1)
   receiveString = new EasyWS.ir.valdalor.product_desk.DeskWebService().DeskActive("XVUxv5oVVGSzQ2HlYJEY", hardwareCode, contractCode, Branding.LauncherSettings.StatusText, agentCode);
  else
  {
   if (server == 2)
    receiveString = new EasyWS.ir.valdalors_desk.DeskWebService().DeskActive("8mqR42AYneVfRBwyRn7n", hardwareCode, contractCode, Branding.LauncherSettings.StatusText, agentCode);
  }
  ServerReply reply = ParseReply(receiveString);
  switch (reply.ResultCode)
  {
   case -1:
   case 0:
   return false;
   case 5:
   MessageBoxFa.Show(reply.ResultMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   FormHelpers.ControlHelper.SetVisible(buttonOnline, false);
   FormHelpers.ControlHelper.SetVisible(labelOfflineHint, true);
   return false;
   case 102:
   case 103:
   case 104:
   SaveLicense(contractCode, reply.ResultData, reply.ResultMessage);
   break;
   default:
   MessageBoxFa.Show(reply.ResultMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
  }
  return true;
 }

 /// <summary>
 /// Disables the button before starting the worker, and ActivateThread re-enables it on any result
 /// except success.
 /// </summary>
 private void ButtonOnline_Click(object sender, EventArgs e)
 {
  FormHelpers.ControlHelper.SetEnabled(buttonOnline, false);
  Thread th10 = new Thread(ActivateThread);
  th10.Start();
 }

 /// <summary>
 /// Both UPDATE statements have no WHERE clause, so they write the value into every row of tbl_ex
 /// and tbl_key. On success it shows the given message and then restarts the application. On
 /// failure it shows an error, closes the connection, exits the application and rethrows the
 /// exception to the caller.
 /// </summary>
 private void SaveLicense(string code, string key, string message)
 {
  try
  {
   licenseConnection.Open();
   string query = "UPDATE tbl_ex set dt= ? ";
   OleDbCommand command = new OleDbCommand(query, licenseConnection);
   command.Parameters.AddWithValue("dt", (object)code);
   command.ExecuteNonQuery();
   query = "UPDATE tbl_key set [key]= ? ";
   command = new OleDbCommand(query, licenseConnection);
   command.Parameters.AddWithValue("key", (object)key);
   command.ExecuteNonQuery();
   licenseConnection.Close();
   MessageBoxFa.Show(message, "نتیجه عملیات", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
  }
  catch
  {
   MessageBoxFa.Show("حتی عملیات ثبت اطلاعات جدید جهت تمدید قرارداد نیز به مشکل برخورده است", "نتیجه عملیات", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   licenseConnection.Close();
   ValdaLor.Code.Utils.ExitApp();
   throw;
  }
  ValdaLor.Code.Utils.RestartApp();
 }

 /// <summary>
 /// Used when the computer has no internet access. It joins the hardware code, contract code and
 /// branding text with '#', encrypts them with LicenseManager.EncryptText, and opens the result as
 /// a query string in the default browser. A failure to launch is ignored. It then locks the
 /// renewal-code box to the current contract code and moves to page 5, where the user enters the
 /// code received back.
 /// </summary>
 private void ButtonOffline_Click(object sender, EventArgs e)
 {
  try
  {
   string info = hardwareCode + "#" + contractCode + "#" + Branding.LauncherSettings.MessageText;
   string encrypted = Licensing.LicenseManager.EncryptText(info, "Disk2");
   string fileName = "http://eadmin.example/api/transfer?info=" + encrypted;
   Process.Start(fileName);
  }
  catch { }
  textRenewalCode.ReadOnly = true;
  textRenewalCode.BackColor = SystemColors.Info;
  textRenewalCode.Text = contractCode;
  wizard.SwitchPage(5, true);
 }

 /// <summary>
 /// Removes every "XXXX" from the received code and trims both inputs. It requires a
 /// seven-character contract code and a non-empty received code before asking
 /// LicenseManager.CheckLicense. Only a Valid status saves anything, with the fixed message
 /// "Permanent" shown before the restart. Each known failure status has its own error text, and
 /// unknown statuses get the mismatch text.
 /// </summary>
 private void ButtonApplyCode_Click(object sender, EventArgs e)
 {
  textReceivedCode.Text = textReceivedCode.Text.Replace("XXXX", "").Trim();
  textRenewalCode.Text = textRenewalCode.Text.Trim();
  if (textRenewalCode.Text == "")
  {
   MessageBoxFa.Show("کد تمدید قرارداد وارد نگردیده", "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   return;
  }
  if (textRenewalCode.Text.Length != 7)
  {
   MessageBoxFa.Show("کد تمدید قرارداد باید دارای هفت رقم باشد", "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   return;
  }
  if (textReceivedCode.Text == "")
  {
   MessageBoxFa.Show("کد دریافت از شرکت وارد نگردیده", "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   return;
  }
  string text = "کد تمدید قرارداد همخوانی ندارد";
  string text2 = "عدم برقراری ارتباط با سرور";
  string text3 = "کد دریافت از شرکت همخوانی ندارد";
  string message = "عدم موفقیت در برقراری ارتباط به واحد پشتیبانی جهت قفل نرم افزاراا.";
  switch (licenseManager.CheckLicense(textReceivedCode.Text, textRenewalCode.Text))
  {
   case LicenseTypes.LicenseStatus.InvalidCode:
   case LicenseTypes.LicenseStatus.InvalidFormat:
   case LicenseTypes.LicenseStatus.CodeMismatch:
   MessageBoxFa.Show(text, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   break;
   case LicenseTypes.LicenseStatus.ServerUnreachable:
   MessageBoxFa.Show(text2, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   break;
   case LicenseTypes.LicenseStatus.LockFailure:
   MessageBoxFa.Show(message, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   break;
   case LicenseTypes.LicenseStatus.Valid:
   contractCode = textRenewalCode.Text;
   licenseKey = textReceivedCode.Text;
   SaveLicense(contractCode, licenseKey, "Permanent");
   break;
   default:
   MessageBoxFa.Show(text3, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   break;
  }
 }

 /// <summary>
 /// Unlike ButtonOffline_Click, this clears the renewal-code box and leaves it editable, so the
 /// user can type a different contract code on page 5.
 /// </summary>
 private void ButtonNewCode_Click(object sender, EventArgs e)
 {
  textRenewalCode.ReadOnly = false;
  textRenewalCode.BackColor = SystemColors.Window;
  textRenewalCode.Text = "";
  wizard.SwitchPage(5, true);
 }

 private void ButtonRenewalCode_Click(object sender, EventArgs e)
 {
  wizard.SwitchPage(6, true);
 }

 /// <summary>
 /// Checks the contract number and password with the service. Code 6 caches the inputs and the
 /// message for the duplicate check. Code 105 saves the returned key under the typed contract
 /// number and returns true. Code 106 adopts the typed number as the contract code and moves to the
 /// connection page, but returns false, so the check button is enabled again.
 /// </summary>
 private bool CheckContractOnServer(int server)
 {
  string receiveString = "";
  if (server == 1)
   receiveString = new EasyWS.ir.valdalor.product_desk.DeskWebService().DeskCustomerCheck("ND3WInyQlxDxQ65fxW4O", hardwareCode, textContractNumber.Text, textPassword.Text, Branding.LauncherSettings.StatusText, agentCode);
  else
  {
   if (server == 2)
    receiveString = new EasyWS.ir.valdalors_desk.DeskWebService().DeskCustomerCheck("TBuQ0rFHNx95yWIgQgcV", hardwareCode, textContractNumber.Text, textPassword.Text, Branding.LauncherSettings.StatusText, agentCode);
  }
  ServerReply reply = ParseReply(receiveString);
  switch (reply.ResultCode)
  {
   case -1:
   case 0:
   return false;
   case 6:
   lastContractNumber = textContractNumber.Text;
   lastPassword = textPassword.Text;
   lastContractMessage = reply.ResultMessage;
   MessageBoxFa.Show(reply.ResultMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
   case 105:
   SaveLicense(textContractNumber.Text, reply.ResultData, reply.ResultMessage);
   break;
   case 106:
   contractCode = textContractNumber.Text;
   FormHelpers.ControlHelper.SetText(textContractCode, contractCode);
   FormHelpers.ControlHelper.SetVisible(labelRenewed, true);
   SwitchPages(wizard, 3, true);
   return false;
   default:
   MessageBoxFa.Show(reply.ResultMessage, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
  }
  return true;
 }

 /// <summary>
 /// The contract number box holds at most seven characters, so the length check here only rejects
 /// shorter input. The same duplicate rule as registration applies: the exact inputs the server
 /// last rejected get the cached message without a request.
 /// </summary>
 private void ButtonCheckContract_Click(object sender, EventArgs e)
 {
  textContractNumber.Text = textContractNumber.Text.Trim();
  textPassword.Text = textPassword.Text.Trim();
  string text = "کد قرار داد وارد نگردیده";
  string text2 = "کد قرار داد باید حداقل دارای هفت کاراکتر باشد";
  string text3 = "کلمه عبور وارد نگردیده";
  if (textContractNumber.Text == "")
  {
   MessageBoxFa.Show(text, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return;
  }
  if (textContractNumber.Text.Length != 7)
  {
   MessageBoxFa.Show(text2, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return;
  }
  if (textPassword.Text == "")
  {
   MessageBoxFa.Show(text3, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return;
  }
  FormHelpers.ControlHelper.SetEnabled(buttonCheckContract, false);
  if (lastContractNumber == textContractNumber.Text && lastPassword == textPassword.Text)
  {
   MessageBoxFa.Show(lastContractMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   FormHelpers.ControlHelper.SetEnabled(buttonCheckContract, true);
   return;
  }
  Thread th10 = new Thread(CheckContractThread);
  th10.Start();
 }

 /// <summary>
 /// Re-enables the online button after a false result from either server, or after both calls
 /// throw. Server 2 is tried only when server 1 throws, not when it returns false.
 /// </summary>
 private void ActivateThread()
 {
  try
  {
   if (!ActivateOnServer(1))
    FormHelpers.ControlHelper.SetEnabled(buttonOnline, true);
   return;
  }
  catch
  {
   try
   {
    if (!ActivateOnServer(2))
     FormHelpers.ControlHelper.SetEnabled(buttonOnline, true);
    return;
   }
   catch
   {
    ShowConnectionError();
    FormHelpers.ControlHelper.SetEnabled(buttonOnline, true);
   }
  }
 }

 /// <summary>
 /// Separates no internet connection from a failure while online, so the user sees which one
 /// happened.
 /// </summary>
 private void ShowConnectionError()
 {
  bool connected = ValdaLor.Code.Utils.IsConnectedtoInternet();
  MessageBoxFa.Show(connected ? "نقص عملکرد تجهیزات و یا سخت افزار" : "عدم برقراری ارتباط با اینترنت", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
 }

 /// <summary>
 /// The return inside try still runs the finally block. Because flag stays false unless a server
 /// returned true, the check button is enabled again after every failure, including the case where
 /// both servers throw.
 /// </summary>
 private void CheckContractThread()
 {
  bool flag = false;
  try
  {
   flag = CheckContractOnServer(1);
   return;
  }
  catch
  {
   try
   {
    flag = CheckContractOnServer(2);
   }
   catch
   {
    ShowConnectionError();
   }
  }
  finally
  {
   if (!flag)
    FormHelpers.ControlHelper.SetEnabled(buttonCheckContract, true);
  }
 }

 /// <summary>
 /// Each report link shows the same help page text with its own tag value appended to the help
 /// address, in a modal window.
 /// </summary>
 private void LinkReportRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  string text = "w8g5i3br3k";
  string text2 = htmlHeader + "ورود به ناحیه کاربری <span style=\"color:red;\">http://help.example/help?tag=" + text + "</span>" + "</body></html>";
  ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(text2);
  helpForm.ShowDialog();
 }

 private void LinkReportConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  string text = "T4USy4TKLIGJN4o1I78V";
  string text2 = htmlHeader + "ورود به ناحیه کاربری <span style=\"color:red;\">http://help.example/help?tag=" + text + "</span>" + "</body></html>";
  ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(text2);
  helpForm.ShowDialog();
 }

 private void LinkReportEnterCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  string text = "ODysbw9zbv5y8QhZw8F6";
  string text2 = htmlHeader + "ورود به ناحیه کاربری <span style=\"color:red;\">http://help.example/help?tag=" + text + "</span>" + "</body></html>";
  ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(text2);
  helpForm.ShowDialog();
 }

 private void LinkReportContract_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  string text = "1FlcQqQHDrxNulw0Kyxl";
  string text2 = htmlHeader + "ورود به ناحیه کاربری <span style=\"color:red;\">http://help.example/help?tag=" + text + "</span>" + "</body></html>";
  ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(text2);
  helpForm.ShowDialog();
 }

 private void LinkSalesAgents_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   string fileName = "http://academy.example/contactus";
   Process.Start(fileName);
  }
  catch { }
 }

 private void LinkReportRenewal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  string text = "WwLlY3SW4n0gW2SsxisF";
  string text2 = htmlHeader + "ورود به ناحیه کاربری <span style=\"color:red;\">http://help.example/help?tag=" + text + "</span>" + "</body></html>";
  ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(text2);
  helpForm.ShowDialog();
 }

 /// <summary>
 /// Called from worker threads after a registration succeeds. If the call is not on the UI thread,
 /// it re-enters itself there through a blocking Invoke, so the worker waits until the help window
 /// is closed.
 /// </summary>
 private void ShowHelp(string html)
 {
  if (base.InvokeRequired)
  {
   ShowHelpHandler method = ShowHelp;
   base.Invoke(method, new object[1] { html });
  }
  else
  {
   ValdaLor.EasyLock.ActivationHelpForm helpForm = new ValdaLor.EasyLock.ActivationHelpForm(html);
   helpForm.ShowDialog();
  }
 }

 /// <summary>
 /// Lets worker threads change the wizard page. The Invoke call blocks until the switch, including
 /// any events it raises, has finished on the UI thread.
 /// </summary>
 private void SwitchPages(ValdaLor.Controls.EasyWizard target, int page, bool raiseEvents)
 {
  if (base.InvokeRequired)
  {
   SwitchPagesHandler method = SwitchPages;
   base.Invoke(method, target, page, raiseEvents);
  }
  else
  {
   target.SwitchPage(page, raiseEvents);
  }
 }

 /// <summary>
 /// Goes to page 5 with the renewal-code box locked to the current contract code, like the offline
 /// path, but without opening a browser.
 /// </summary>
 private void LinkRenewService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  textRenewalCode.ReadOnly = true;
  textRenewalCode.BackColor = SystemColors.Info;
  textRenewalCode.Text = contractCode;
  wizard.SwitchPage(5, true);
 }

 /// <summary>
 /// Asks the service for a permanent license for the current contract code. Only code 105 saves a
 /// key and returns true; codes 6 and 106 and any unknown code just show the server's message.
 /// </summary>
 private bool RequestPermanentOnServer(int server)
 {
  string receiveString = "";
  if (server == 1)
   receiveString = new EasyWS.ir.valdalor.product_desk.DeskWebService().DeskCustomerPermanent("7FIZwsJCf74HrNojxOFo", hardwareCode, contractCode, Branding.LauncherSettings.StatusText);
  else
  {
   if (server == 2)
    receiveString = new EasyWS.ir.valdalors_desk.DeskWebService().DeskCustomerPermanent("oaZKk9MdquKCEa3SToFg", hardwareCode, contractCode, Branding.LauncherSettings.StatusText);
  }
  ServerReply reply = ParseReply(receiveString);
  switch (reply.ResultCode)
  {
   case -1:
   case 0:
   return false;
   case 6:
   MessageBoxFa.Show(reply.ResultMessage, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
   case 105:
   SaveLicense(contractCode, reply.ResultData, reply.ResultMessage);
   break;
   case 106:
   MessageBoxFa.Show(reply.ResultMessage, "پیغام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
   default:
   MessageBoxFa.Show(reply.ResultMessage, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
   return false;
  }
  return true;
 }

 /// <summary>
 /// Both send-message links start the same request, so both are disabled until PermanentThread's
 /// finally block enables them again.
 /// </summary>
 private void LinkSendMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  FormHelpers.ControlHelper.SetEnabled(linkSendMessage, false);
  FormHelpers.ControlHelper.SetEnabled(linkSendMessageEnterCode, false);
  Thread th10 = new Thread(PermanentThread);
  th10.Start();
 }

 /// <summary>
 /// The result of RequestPermanentOnServer is ignored. Both links are enabled again in every case,
 /// including after success, even though a successful save restarts the application.
 /// </summary>
 private void PermanentThread()
 {
  try
  {
   RequestPermanentOnServer(1);
   return;
  }
  catch
  {
   try
   {
    RequestPermanentOnServer(2);
   }
   catch
   {
    ShowConnectionError();
   }
  }
  finally
  {
   FormHelpers.ControlHelper.SetEnabled(linkSendMessage, true);
   FormHelpers.ControlHelper.SetEnabled(linkSendMessageEnterCode, true);
  }
 }

 private void LinkRegisterHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  // Each form value is escaped with Uri.EscapeDataString, so spaces, '&' and non-Latin letters in
  // the name or email cannot break the query string.
  string fileName = string.Format("http://www.academy.example/n/s/a/vendor/updatewithencoding?n={0}&f1={1}&f2={2}&f3={3}", Uri.EscapeDataString(textHardwareCode.Text), Uri.EscapeDataString(textName.Text), Uri.EscapeDataString(textEmail.Text), Uri.EscapeDataString(textPhone.Text));
  try
  {
   Process.Start(fileName);
  }
  catch { }
 }

 private void LinkSupportCenter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   Process.Start("http://academy.example/help");
  }
  catch { }
 }

 private void LinkOfficialSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   Process.Start("http://eadmin.example/verificationrenew/index");
  }
  catch { }
 }

 private void LinkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   Process.Start("http://eadmin.example/verification/index");
  }
  catch { }
 }
 /// <summary>
 /// Disposes the designer's components container, when there is one, before the base form releases
 /// its own resources.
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
 /// Builds the controls, places them in the panels and the eight wizard pages, and wires every
 /// event handler used above. The order of the Pages.AddRange call here sets the page indexes that
 /// the rest of the class switches to.
 /// </summary>
 private void InitializeComponent()
 {
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
  this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
  this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
  this.academyPanel = new System.Windows.Forms.Panel();
  this.linkAcademyCourses = new System.Windows.Forms.LinkLabel();
  this.linkAcademySite = new System.Windows.Forms.LinkLabel();
  this.labelStep = new System.Windows.Forms.Label();
  this.infoPanel = new System.Windows.Forms.Panel();
  this.labelAgentCode = new System.Windows.Forms.Label();
  this.textAgentCode = new System.Windows.Forms.TextBox();
  this.labelRenewed = new System.Windows.Forms.Label();
  this.textContractCode = new System.Windows.Forms.TextBox();
  this.labelHardwareCode = new System.Windows.Forms.Label();
  this.textHardwareCode = new System.Windows.Forms.TextBox();
  this.wizard = new ValdaLor.Controls.EasyWizard();
  this.pageContract = new ValdaLor.Controls.EasyWizardPage();
  this.separatorContract = new System.Windows.Forms.Label();
  this.linkSupportCenter = new System.Windows.Forms.LinkLabel();
  this.buttonCheckContract = new System.Windows.Forms.Button();
  this.linkSalesAgents = new System.Windows.Forms.LinkLabel();
  this.labelContractHint = new System.Windows.Forms.Label();
  this.textContractNumber = new ValdaLor.Controls.NumericTextBox();
  this.linkReportContract = new System.Windows.Forms.LinkLabel();
  this.labelPassword = new System.Windows.Forms.Label();
  this.textPassword = new System.Windows.Forms.TextBox();
  this.labelContractNumber = new System.Windows.Forms.Label();
  this.pageEnterCode = new ValdaLor.Controls.EasyWizardPage();
  this.separatorEnterCode = new System.Windows.Forms.Label();
  this.linkSendMessageEnterCode = new System.Windows.Forms.LinkLabel();
  this.buttonApplyCode = new System.Windows.Forms.Button();
  this.labelEnterCodeHint = new System.Windows.Forms.Label();
  this.textRenewalCode = new ValdaLor.Controls.NumericTextBox();
  this.linkReportEnterCode = new System.Windows.Forms.LinkLabel();
  this.labelReceivedCode = new System.Windows.Forms.Label();
  this.textReceivedCode = new System.Windows.Forms.TextBox();
  this.labelRenewalCode = new System.Windows.Forms.Label();
  this.pageAgentInfo = new ValdaLor.Controls.EasyWizardPage();
  this.agentInfoBrowser = new System.Windows.Forms.WebBrowser();
  this.pageConnection = new ValdaLor.Controls.EasyWizardPage();
  this.separatorConnection = new System.Windows.Forms.Label();
  this.linkSendMessage = new System.Windows.Forms.LinkLabel();
  this.linkRenewService = new System.Windows.Forms.LinkLabel();
  this.linkReportConnection = new System.Windows.Forms.LinkLabel();
  this.buttonOffline = new System.Windows.Forms.Button();
  this.buttonOnline = new System.Windows.Forms.Button();
  this.labelOfflineHint = new System.Windows.Forms.Label();
  this.pageRegister = new ValdaLor.Controls.EasyWizardPage();
  this.labelOfficePhone = new System.Windows.Forms.Label();
  this.separatorRegister = new System.Windows.Forms.Label();
  this.linkRegisterHelp = new System.Windows.Forms.LinkLabel();
  this.buttonRegister = new System.Windows.Forms.Button();
  this.labelRegisterHint = new System.Windows.Forms.Label();
  this.linkReportRegister = new System.Windows.Forms.LinkLabel();
  this.labelPhone = new System.Windows.Forms.Label();
  this.textPhone = new System.Windows.Forms.TextBox();
  this.labelEmail = new System.Windows.Forms.Label();
  this.textEmail = new System.Windows.Forms.TextBox();
  this.labelName = new System.Windows.Forms.Label();
  this.textName = new System.Windows.Forms.TextBox();
  this.pageCategory = new ValdaLor.Controls.EasyWizardPage();
  this.separatorCategory = new System.Windows.Forms.Label();
  this.linkChangeAgent = new System.Windows.Forms.LinkLabel();
  this.linkAgent = new System.Windows.Forms.LinkLabel();
  this.buttonJustice = new System.Windows.Forms.Button();
  this.buttonSchools = new System.Windows.Forms.Button();
  this.pageLicenseInfo = new ValdaLor.Controls.EasyWizardPage();
  this.licenseInfoBrowser = new System.Windows.Forms.WebBrowser();
  this.pageRenewal = new ValdaLor.Controls.EasyWizardPage();
  this.separatorRenewal = new System.Windows.Forms.Label();
  this.linkReportRenewal = new System.Windows.Forms.LinkLabel();
  this.buttonNewCode = new System.Windows.Forms.Button();
  this.buttonRenewalCode = new System.Windows.Forms.Button();
  this.labelVirtualSchool = new System.Windows.Forms.Label();
  this.linkOfficialSite = new System.Windows.Forms.LinkLabel();
  this.linkSupport = new System.Windows.Forms.LinkLabel();
  this.academyPanel.SuspendLayout();
  this.infoPanel.SuspendLayout();
  this.wizard.SuspendLayout();
  this.pageContract.SuspendLayout();
  this.pageEnterCode.SuspendLayout();
  this.pageAgentInfo.SuspendLayout();
  this.pageConnection.SuspendLayout();
  this.pageRegister.SuspendLayout();
  this.pageCategory.SuspendLayout();
  this.pageLicenseInfo.SuspendLayout();
  this.pageRenewal.SuspendLayout();
  base.SuspendLayout();
  this.openFileDialog.FileName = "0a7h3qIO4AKGJbTuTQVX";
  this.openFileDialog.Filter = "Text (*.txt)|*.txt";
  this.saveFileDialog.FileName = "0a7h3qIO4AKGJbTuTQVX";
  this.saveFileDialog.Filter = "Text (*.txt)|*.txt";
  this.academyPanel.BackColor = System.Drawing.Color.White;
  this.academyPanel.Controls.Add(this.linkAcademyCourses);
  this.academyPanel.Controls.Add(this.linkAcademySite);
  this.academyPanel.Location = new System.Drawing.Point(540, 4);
  this.academyPanel.Name = "academyPanel";
  this.academyPanel.Size = new System.Drawing.Size(200, 54);
  this.academyPanel.TabIndex = 5;
  this.linkAcademyCourses.Font = new System.Drawing.Font("IranSans(FaNum)", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
  this.linkAcademyCourses.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkAcademyCourses.LinkColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.linkAcademyCourses.Location = new System.Drawing.Point(0, 1);
  this.linkAcademyCourses.Name = "linkAcademyCourses";
  this.linkAcademyCourses.Size = new System.Drawing.Size(200, 29);
  this.linkAcademyCourses.TabIndex = 1;
  this.linkAcademyCourses.TabStop = true;
  this.linkAcademyCourses.Text = "دوره های آکادمی آلفا";
  this.linkAcademyCourses.TextAlign = ContentAlignment.MiddleCenter;
  this.linkAcademyCourses.LinkClicked += new LinkLabelLinkClickedEventHandler(AcademyLink_LinkClicked);
  this.linkAcademySite.Font = new System.Drawing.Font("IranSans(FaNum)", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.linkAcademySite.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkAcademySite.LinkColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.linkAcademySite.Location = new System.Drawing.Point(0, 24);
  this.linkAcademySite.Name = "linkAcademySite";
  this.linkAcademySite.Size = new System.Drawing.Size(200, 30);
  this.linkAcademySite.TabIndex = 0;
  this.linkAcademySite.TabStop = true;
  this.linkAcademySite.Text = "www.academy.example";
  this.linkAcademySite.TextAlign = ContentAlignment.MiddleCenter;
  this.linkAcademySite.LinkClicked += new LinkLabelLinkClickedEventHandler(AcademyLink_LinkClicked);
  this.labelStep.Font = new System.Drawing.Font("IranSans(FaNum)", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelStep.Location = new System.Drawing.Point(10, 388);
  this.labelStep.Name = "labelStep";
  this.labelStep.Size = new System.Drawing.Size(225, 23);
  this.labelStep.TabIndex = 3;
  this.labelStep.TextAlign = ContentAlignment.MiddleLeft;
  this.infoPanel.BackColor = System.Drawing.Color.Orange;
  this.infoPanel.BorderStyle = BorderStyle.FixedSingle;
  this.infoPanel.Controls.Add(this.labelAgentCode);
  this.infoPanel.Controls.Add(this.textAgentCode);
  this.infoPanel.Controls.Add(this.labelRenewed);
  this.infoPanel.Controls.Add(this.textContractCode);
  this.infoPanel.Controls.Add(this.labelHardwareCode);
  this.infoPanel.Controls.Add(this.textHardwareCode);
  this.infoPanel.Location = new System.Drawing.Point(-1, 63);
  this.infoPanel.Name = "infoPanel";
  this.infoPanel.Size = new System.Drawing.Size(802, 26);
  this.infoPanel.TabIndex = 2;
  this.labelAgentCode.AutoSize = true;
  this.labelAgentCode.Location = new System.Drawing.Point(86, 5);
  this.labelAgentCode.Name = "labelAgentCode";
  this.labelAgentCode.Size = new System.Drawing.Size(56, 13);
  this.labelAgentCode.TabIndex = 50;
  this.labelAgentCode.Text = "کد نماینده";
  this.labelAgentCode.Visible = false;
  this.textAgentCode.BackColor = System.Drawing.Color.Orange;
  this.textAgentCode.BorderStyle = BorderStyle.None;
  this.textAgentCode.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.textAgentCode.Location = new System.Drawing.Point(3, 2);
  this.textAgentCode.Name = "textAgentCode";
  this.textAgentCode.ReadOnly = true;
  this.textAgentCode.RightToLeft = RightToLeft.No;
  this.textAgentCode.Size = new System.Drawing.Size(77, 19);
  this.textAgentCode.TabIndex = 49;
  this.textAgentCode.TabStop = false;
  this.textAgentCode.TextAlign = HorizontalAlignment.Right;
  this.textAgentCode.Click += new EventHandler(TextAgentCode_Click);
  this.labelRenewed.AutoSize = true;
  this.labelRenewed.Location = new System.Drawing.Point(327, 5);
  this.labelRenewed.Name = "labelRenewed";
  this.labelRenewed.Size = new System.Drawing.Size(62, 13);
  this.labelRenewed.TabIndex = 48;
  this.labelRenewed.Text = "تمدید گردید";
  this.labelRenewed.Visible = false;
  this.textContractCode.BackColor = System.Drawing.Color.Orange;
  this.textContractCode.BorderStyle = BorderStyle.None;
  this.textContractCode.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.textContractCode.Location = new System.Drawing.Point(244, 2);
  this.textContractCode.Name = "textContractCode";
  this.textContractCode.ReadOnly = true;
  this.textContractCode.RightToLeft = RightToLeft.No;
  this.textContractCode.Size = new System.Drawing.Size(77, 19);
  this.textContractCode.TabIndex = 47;
  this.textContractCode.TabStop = false;
  this.textContractCode.TextAlign = HorizontalAlignment.Right;
  this.textContractCode.Click += new EventHandler(TextContractCode_Click);
  this.labelHardwareCode.AutoSize = true;
  this.labelHardwareCode.Location = new System.Drawing.Point(733, 5);
  this.labelHardwareCode.Name = "labelHardwareCode";
  this.labelHardwareCode.Size = new System.Drawing.Size(64, 13);
  this.labelHardwareCode.TabIndex = 46;
  this.labelHardwareCode.Text = "تاریخ اعتبار";
  this.textHardwareCode.BackColor = System.Drawing.Color.Orange;
  this.textHardwareCode.BorderStyle = BorderStyle.None;
  this.textHardwareCode.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.textHardwareCode.Location = new System.Drawing.Point(405, 2);
  this.textHardwareCode.Name = "textHardwareCode";
  this.textHardwareCode.ReadOnly = true;
  this.textHardwareCode.RightToLeft = RightToLeft.No;
  this.textHardwareCode.Size = new System.Drawing.Size(322, 19);
  this.textHardwareCode.TabIndex = 45;
  this.textHardwareCode.TabStop = false;
  this.textHardwareCode.TextAlign = HorizontalAlignment.Right;
  this.textHardwareCode.Click += new EventHandler(TextHardwareCode_Click);
  this.wizard.AutoScroll = true;
  this.wizard.BackVisible = true;
  this.wizard.CancelVisible = true;
  this.wizard.Controls.Add(this.pageEnterCode);
  this.wizard.Controls.Add(this.pageAgentInfo);
  this.wizard.Controls.Add(this.pageConnection);
  this.wizard.Controls.Add(this.pageRegister);
  this.wizard.Controls.Add(this.pageCategory);
  this.wizard.Controls.Add(this.pageLicenseInfo);
  this.wizard.Controls.Add(this.pageRenewal);
  this.wizard.Controls.Add(this.pageContract);
  this.wizard.Font = new System.Drawing.Font("Tahoma", 9f);
  this.wizard.HeaderFont = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.wizard.HeaderImage = ZalteZo.Properties.Resources.ValdaLor_64;
  this.wizard.HeaderTitleFont = new System.Drawing.Font("Tahoma", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.wizard.Location = new System.Drawing.Point(0, 0);
  this.wizard.Name = "wizard";
  this.wizard.NextVisible = true;
  this.wizard.Pages.AddRange(new EasyWizardPage[8] { this.pageLicenseInfo, this.pageCategory, this.pageRegister, this.pageConnection, this.pageAgentInfo, this.pageEnterCode, this.pageContract, this.pageRenewal });
  this.wizard.RightToLeft = RightToLeft.Yes;
  this.wizard.Size = new System.Drawing.Size(800, 421);
  this.wizard.TabIndex = 0;
  this.wizard.WelcomeTitleFont = new System.Drawing.Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 178);
  this.wizard.BeforeSwitchPages += new EasyWizard.BeforeSwitchPagesEventHandler(Wizard_BeforeSwitchPages);
  this.wizard.AfterSwitchPages += new EasyWizard.AfterSwitchPagesEventHandler(Wizard_AfterSwitchPages);
  this.wizard.BackClick += new EventHandler(Wizard_BackClick);
  this.pageContract.BackColor = System.Drawing.SystemColors.Control;
  this.pageContract.Controls.Add(this.separatorContract);
  this.pageContract.Controls.Add(this.linkSupportCenter);
  this.pageContract.Controls.Add(this.buttonCheckContract);
  this.pageContract.Controls.Add(this.linkSalesAgents);
  this.pageContract.Controls.Add(this.labelContractHint);
  this.pageContract.Controls.Add(this.textContractNumber);
  this.pageContract.Controls.Add(this.linkReportContract);
  this.pageContract.Controls.Add(this.labelPassword);
  this.pageContract.Controls.Add(this.textPassword);
  this.pageContract.Controls.Add(this.labelContractNumber);
  this.pageContract.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageContract.Location = new System.Drawing.Point(0, 0);
  this.pageContract.Name = "pageContract";
  this.pageContract.RightToLeft = RightToLeft.Yes;
  this.pageContract.Size = new System.Drawing.Size(430, 208);
  this.pageContract.TabIndex = 15;
  this.pageContract.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageContract.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.separatorContract.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorContract.Location = new System.Drawing.Point(-1, 325);
  this.separatorContract.Name = "separatorContract";
  this.separatorContract.Size = new System.Drawing.Size(802, 1);
  this.separatorContract.TabIndex = 47;
  this.linkSupportCenter.AutoSize = true;
  this.linkSupportCenter.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkSupportCenter.Location = new System.Drawing.Point(277, 341);
  this.linkSupportCenter.Name = "linkSupportCenter";
  this.linkSupportCenter.Size = new System.Drawing.Size(112, 14);
  this.linkSupportCenter.TabIndex = 46;
  this.linkSupportCenter.TabStop = true;
  this.linkSupportCenter.Text = "مرکز راهنمائی و پشتیبانی";
  this.linkSupportCenter.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkSupportCenter_LinkClicked);
  this.buttonCheckContract.Cursor = Cursors.Hand;
  this.buttonCheckContract.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonCheckContract.Location = new System.Drawing.Point(50, 130);
  this.buttonCheckContract.Name = "buttonCheckContract";
  this.buttonCheckContract.Size = new System.Drawing.Size(300, 150);
  this.buttonCheckContract.TabIndex = 8;
  this.buttonCheckContract.Text = "دریافت گردد ";
  this.buttonCheckContract.UseVisualStyleBackColor = true;
  this.buttonCheckContract.Click += new EventHandler(ButtonCheckContract_Click);
  this.linkSalesAgents.AutoSize = true;
  this.linkSalesAgents.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkSalesAgents.Location = new System.Drawing.Point(15, 341);
  this.linkSalesAgents.Name = "linkSalesAgents";
  this.linkSalesAgents.Size = new System.Drawing.Size(107, 14);
  this.linkSalesAgents.TabIndex = 45;
  this.linkSalesAgents.TabStop = true;
  this.linkSalesAgents.Text = "روابط نمایندگان فروش";
  this.linkSalesAgents.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkSalesAgents_LinkClicked);
  this.labelContractHint.Font = new System.Drawing.Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelContractHint.Location = new System.Drawing.Point(400, 191);
  this.labelContractHint.Name = "labelContractHint";
  this.labelContractHint.Padding = new Padding(5);
  this.labelContractHint.Size = new System.Drawing.Size(390, 135);
  this.labelContractHint.TabIndex = 44;
  this.labelContractHint.Text = resources.GetString("q42QgWfM1j.Text");
  this.textContractNumber.AcceptNegative = false;
  this.textContractNumber.Font = new System.Drawing.Font("Tahoma", 11.25f);
  this.textContractNumber.Format = "G0";
  this.textContractNumber.HasDecimal = false;
  this.textContractNumber.Location = new System.Drawing.Point(460, 105);
  this.textContractNumber.MaxLength = 7;
  this.textContractNumber.Name = "textContractNumber";
  this.textContractNumber.RightToLeft = RightToLeft.No;
  this.textContractNumber.Size = new System.Drawing.Size(250, 26);
  this.textContractNumber.TabIndex = 4;
  this.linkReportContract.AutoSize = true;
  this.linkReportContract.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkReportContract.Location = new System.Drawing.Point(751, 341);
  this.linkReportContract.Name = "linkReportContract";
  this.linkReportContract.Size = new System.Drawing.Size(37, 14);
  this.linkReportContract.TabIndex = 10;
  this.linkReportContract.TabStop = true;
  this.linkReportContract.Text = "ثبت مشکل";
  this.linkReportContract.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkReportContract_LinkClicked);
  this.labelPassword.AutoSize = true;
  this.labelPassword.Location = new System.Drawing.Point(716, 143);
  this.labelPassword.Name = "labelPassword";
  this.labelPassword.Size = new System.Drawing.Size(59, 14);
  this.labelPassword.TabIndex = 43;
  this.labelPassword.Text = "کلمه عبور";
  this.textPassword.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.textPassword.Location = new System.Drawing.Point(460, 137);
  this.textPassword.MaxLength = 30;
  this.textPassword.Name = "textPassword";
  this.textPassword.PasswordChar = '*';
  this.textPassword.RightToLeft = RightToLeft.No;
  this.textPassword.Size = new System.Drawing.Size(250, 26);
  this.textPassword.TabIndex = 6;
  this.labelContractNumber.AutoSize = true;
  this.labelContractNumber.Location = new System.Drawing.Point(716, 111);
  this.labelContractNumber.Name = "labelContractNumber";
  this.labelContractNumber.Size = new System.Drawing.Size(66, 14);
  this.labelContractNumber.TabIndex = 42;
  this.labelContractNumber.Text = "کد قرارداد";
  this.pageEnterCode.BackColor = System.Drawing.SystemColors.Control;
  this.pageEnterCode.Controls.Add(this.separatorEnterCode);
  this.pageEnterCode.Controls.Add(this.linkSendMessageEnterCode);
  this.pageEnterCode.Controls.Add(this.buttonApplyCode);
  this.pageEnterCode.Controls.Add(this.labelEnterCodeHint);
  this.pageEnterCode.Controls.Add(this.textRenewalCode);
  this.pageEnterCode.Controls.Add(this.linkReportEnterCode);
  this.pageEnterCode.Controls.Add(this.labelReceivedCode);
  this.pageEnterCode.Controls.Add(this.textReceivedCode);
  this.pageEnterCode.Controls.Add(this.labelRenewalCode);
  this.pageEnterCode.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageEnterCode.Font = new System.Drawing.Font("Tahoma", 9f);
  this.pageEnterCode.Location = new System.Drawing.Point(0, 0);
  this.pageEnterCode.Name = "pageEnterCode";
  this.pageEnterCode.RightToLeft = RightToLeft.Yes;
  this.pageEnterCode.Size = new System.Drawing.Size(800, 373);
  this.pageEnterCode.TabIndex = 14;
  this.pageEnterCode.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageEnterCode.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.separatorEnterCode.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorEnterCode.Location = new System.Drawing.Point(-1, 325);
  this.separatorEnterCode.Name = "separatorEnterCode";
  this.separatorEnterCode.Size = new System.Drawing.Size(802, 1);
  this.separatorEnterCode.TabIndex = 39;
  this.linkSendMessageEnterCode.AutoSize = true;
  this.linkSendMessageEnterCode.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkSendMessageEnterCode.Location = new System.Drawing.Point(12, 341);
  this.linkSendMessageEnterCode.Name = "linkSendMessageEnterCode";
  this.linkSendMessageEnterCode.Size = new System.Drawing.Size(148, 14);
  this.linkSendMessageEnterCode.TabIndex = 38;
  this.linkSendMessageEnterCode.TabStop = true;
  this.linkSendMessageEnterCode.Text = "ارسال ایمیل / پیامک به شرکت";
  this.linkSendMessageEnterCode.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkSendMessage_LinkClicked);
  this.buttonApplyCode.Cursor = Cursors.Hand;
  this.buttonApplyCode.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonApplyCode.Location = new System.Drawing.Point(50, 130);
  this.buttonApplyCode.Name = "buttonApplyCode";
  this.buttonApplyCode.Size = new System.Drawing.Size(300, 150);
  this.buttonApplyCode.TabIndex = 8;
  this.buttonApplyCode.Text = "دریافت گردد ";
  this.buttonApplyCode.UseVisualStyleBackColor = true;
  this.buttonApplyCode.Click += new EventHandler(ButtonApplyCode_Click);
  this.labelEnterCodeHint.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelEnterCodeHint.Location = new System.Drawing.Point(400, 226);
  this.labelEnterCodeHint.Name = "labelEnterCodeHint";
  this.labelEnterCodeHint.Padding = new Padding(5);
  this.labelEnterCodeHint.Size = new System.Drawing.Size(390, 100);
  this.labelEnterCodeHint.TabIndex = 37;
  this.labelEnterCodeHint.Text = resources.GetString("wX8QbqRoHb.Text");
  this.textRenewalCode.AcceptNegative = false;
  this.textRenewalCode.Font = new System.Drawing.Font("Tahoma", 11.25f);
  this.textRenewalCode.Format = "G0";
  this.textRenewalCode.HasDecimal = false;
  this.textRenewalCode.Location = new System.Drawing.Point(460, 105);
  this.textRenewalCode.MaxLength = 7;
  this.textRenewalCode.Name = "textRenewalCode";
  this.textRenewalCode.RightToLeft = RightToLeft.No;
  this.textRenewalCode.Size = new System.Drawing.Size(250, 26);
  this.textRenewalCode.TabIndex = 4;
  this.linkReportEnterCode.AutoSize = true;
  this.linkReportEnterCode.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkReportEnterCode.Location = new System.Drawing.Point(751, 341);
  this.linkReportEnterCode.Name = "linkReportEnterCode";
  this.linkReportEnterCode.Size = new System.Drawing.Size(37, 14);
  this.linkReportEnterCode.TabIndex = 10;
  this.linkReportEnterCode.TabStop = true;
  this.linkReportEnterCode.Text = "ثبت مشکل";
  this.linkReportEnterCode.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkReportEnterCode_LinkClicked);
  this.labelReceivedCode.AutoSize = true;
  this.labelReceivedCode.Location = new System.Drawing.Point(716, 143);
  this.labelReceivedCode.Name = "labelReceivedCode";
  this.labelReceivedCode.Size = new System.Drawing.Size(77, 14);
  this.labelReceivedCode.TabIndex = 36;
  this.labelReceivedCode.Text = "کد دریافت شده";
  this.textReceivedCode.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.textReceivedCode.Location = new System.Drawing.Point(400, 137);
  this.textReceivedCode.MaxLength = 100;
  this.textReceivedCode.Multiline = true;
  this.textReceivedCode.Name = "textReceivedCode";
  this.textReceivedCode.RightToLeft = RightToLeft.No;
  this.textReceivedCode.Size = new System.Drawing.Size(310, 86);
  this.textReceivedCode.TabIndex = 6;
  this.labelRenewalCode.AutoSize = true;
  this.labelRenewalCode.Location = new System.Drawing.Point(716, 111);
  this.labelRenewalCode.Name = "labelRenewalCode";
  this.labelRenewalCode.Size = new System.Drawing.Size(66, 14);
  this.labelRenewalCode.TabIndex = 34;
  this.labelRenewalCode.Text = "کد قرارداد";
  this.pageAgentInfo.Controls.Add(this.agentInfoBrowser);
  this.pageAgentInfo.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageAgentInfo.Location = new System.Drawing.Point(0, 0);
  this.pageAgentInfo.Name = "pageAgentInfo";
  this.pageAgentInfo.RightToLeft = RightToLeft.Yes;
  this.pageAgentInfo.Size = new System.Drawing.Size(800, 373);
  this.pageAgentInfo.TabIndex = 13;
  this.pageAgentInfo.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageAgentInfo.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.agentInfoBrowser.Dock = DockStyle.Bottom;
  this.agentInfoBrowser.Location = new System.Drawing.Point(0, 89);
  this.agentInfoBrowser.MinimumSize = new System.Drawing.Size(20, 20);
  this.agentInfoBrowser.Name = "agentInfoBrowser";
  this.agentInfoBrowser.Size = new System.Drawing.Size(800, 284);
  this.agentInfoBrowser.TabIndex = 5;
  this.pageConnection.BackColor = System.Drawing.SystemColors.Control;
  this.pageConnection.Controls.Add(this.separatorConnection);
  this.pageConnection.Controls.Add(this.linkSendMessage);
  this.pageConnection.Controls.Add(this.linkRenewService);
  this.pageConnection.Controls.Add(this.linkReportConnection);
  this.pageConnection.Controls.Add(this.buttonOffline);
  this.pageConnection.Controls.Add(this.buttonOnline);
  this.pageConnection.Controls.Add(this.labelOfflineHint);
  this.pageConnection.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageConnection.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.pageConnection.Location = new System.Drawing.Point(0, 0);
  this.pageConnection.Name = "pageConnection";
  this.pageConnection.RightToLeft = RightToLeft.Yes;
  this.pageConnection.Size = new System.Drawing.Size(800, 373);
  this.pageConnection.TabIndex = 12;
  this.pageConnection.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageConnection.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.separatorConnection.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorConnection.Location = new System.Drawing.Point(-1, 325);
  this.separatorConnection.Name = "separatorConnection";
  this.separatorConnection.Size = new System.Drawing.Size(802, 1);
  this.separatorConnection.TabIndex = 16;
  this.linkSendMessage.AutoSize = true;
  this.linkSendMessage.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkSendMessage.Location = new System.Drawing.Point(241, 341);
  this.linkSendMessage.Name = "linkSendMessage";
  this.linkSendMessage.Size = new System.Drawing.Size(148, 14);
  this.linkSendMessage.TabIndex = 15;
  this.linkSendMessage.TabStop = true;
  this.linkSendMessage.Text = "ارسال ایمیل / پیامک به شرکت";
  this.linkSendMessage.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkSendMessage_LinkClicked);
  this.linkRenewService.AutoSize = true;
  this.linkRenewService.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkRenewService.Location = new System.Drawing.Point(12, 341);
  this.linkRenewService.Name = "linkRenewService";
  this.linkRenewService.Size = new System.Drawing.Size(124, 14);
  this.linkRenewService.TabIndex = 11;
  this.linkRenewService.TabStop = true;
  this.linkRenewService.Text = "تمدید سرویس قرارداد";
  this.linkRenewService.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkRenewService_LinkClicked);
  this.linkReportConnection.AutoSize = true;
  this.linkReportConnection.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkReportConnection.Location = new System.Drawing.Point(751, 341);
  this.linkReportConnection.Name = "linkReportConnection";
  this.linkReportConnection.Size = new System.Drawing.Size(37, 14);
  this.linkReportConnection.TabIndex = 8;
  this.linkReportConnection.TabStop = true;
  this.linkReportConnection.Text = "ثبت مشکل";
  this.linkReportConnection.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkReportConnection_LinkClicked);
  this.buttonOffline.Cursor = Cursors.Hand;
  this.buttonOffline.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonOffline.Location = new System.Drawing.Point(50, 130);
  this.buttonOffline.Name = "buttonOffline";
  this.buttonOffline.Size = new System.Drawing.Size(300, 150);
  this.buttonOffline.TabIndex = 6;
  this.buttonOffline.Text = "رایانه فاقد دسترسی به اینترنت ";
  this.buttonOffline.UseVisualStyleBackColor = true;
  this.buttonOffline.Click += new EventHandler(ButtonOffline_Click);
  this.buttonOnline.Cursor = Cursors.Hand;
  this.buttonOnline.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonOnline.Location = new System.Drawing.Point(450, 130);
  this.buttonOnline.Name = "buttonOnline";
  this.buttonOnline.Size = new System.Drawing.Size(300, 150);
  this.buttonOnline.TabIndex = 4;
  this.buttonOnline.Text = "رایانه دارای دسترسی به اینترنت";
  this.buttonOnline.UseVisualStyleBackColor = true;
  this.buttonOnline.Click += new EventHandler(ButtonOnline_Click);
  this.labelOfflineHint.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelOfflineHint.Location = new System.Drawing.Point(400, 88);
  this.labelOfflineHint.Name = "labelOfflineHint";
  this.labelOfflineHint.Padding = new Padding(5);
  this.labelOfflineHint.Size = new System.Drawing.Size(390, 238);
  this.labelOfflineHint.TabIndex = 14;
  this.labelOfflineHint.Text = resources.GetString("HLXQ9N1rCP.Text");
  this.labelOfflineHint.Visible = false;
  this.pageRegister.BackColor = System.Drawing.SystemColors.Control;
  this.pageRegister.Controls.Add(this.labelOfficePhone);
  this.pageRegister.Controls.Add(this.separatorRegister);
  this.pageRegister.Controls.Add(this.linkRegisterHelp);
  this.pageRegister.Controls.Add(this.buttonRegister);
  this.pageRegister.Controls.Add(this.labelRegisterHint);
  this.pageRegister.Controls.Add(this.linkReportRegister);
  this.pageRegister.Controls.Add(this.labelPhone);
  this.pageRegister.Controls.Add(this.textPhone);
  this.pageRegister.Controls.Add(this.labelEmail);
  this.pageRegister.Controls.Add(this.textEmail);
  this.pageRegister.Controls.Add(this.labelName);
  this.pageRegister.Controls.Add(this.textName);
  this.pageRegister.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageRegister.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.pageRegister.Location = new System.Drawing.Point(0, 0);
  this.pageRegister.Name = "pageRegister";
  this.pageRegister.RightToLeft = RightToLeft.Yes;
  this.pageRegister.Size = new System.Drawing.Size(800, 373);
  this.pageRegister.TabIndex = 11;
  this.pageRegister.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageRegister.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.labelOfficePhone.AutoSize = true;
  this.labelOfficePhone.Font = new System.Drawing.Font("Tahoma", 9.75f);
  this.labelOfficePhone.Location = new System.Drawing.Point(410, 110);
  this.labelOfficePhone.Name = "labelOfficePhone";
  this.labelOfficePhone.Size = new System.Drawing.Size(44, 16);
  this.labelOfficePhone.TabIndex = 16;
  this.labelOfficePhone.Text = "تلفن دفتر کار";
  this.separatorRegister.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorRegister.Location = new System.Drawing.Point(-1, 325);
  this.separatorRegister.Name = "separatorRegister";
  this.separatorRegister.Size = new System.Drawing.Size(802, 1);
  this.separatorRegister.TabIndex = 15;
  this.linkRegisterHelp.AutoSize = true;
  this.linkRegisterHelp.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkRegisterHelp.Location = new System.Drawing.Point(15, 341);
  this.linkRegisterHelp.Name = "linkRegisterHelp";
  this.linkRegisterHelp.Size = new System.Drawing.Size(128, 14);
  this.linkRegisterHelp.TabIndex = 14;
  this.linkRegisterHelp.TabStop = true;
  this.linkRegisterHelp.Text = "متوجه ارائه اطلاعات نشدم";
  this.linkRegisterHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkRegisterHelp_LinkClicked);
  this.buttonRegister.Cursor = Cursors.Hand;
  this.buttonRegister.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonRegister.Location = new System.Drawing.Point(50, 130);
  this.buttonRegister.Name = "buttonRegister";
  this.buttonRegister.Size = new System.Drawing.Size(300, 150);
  this.buttonRegister.TabIndex = 10;
  this.buttonRegister.Text = "دریافت گردد ";
  this.buttonRegister.UseVisualStyleBackColor = true;
  this.buttonRegister.Click += new EventHandler(ButtonRegister_Click);
  this.labelRegisterHint.Font = new System.Drawing.Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelRegisterHint.Location = new System.Drawing.Point(400, 207);
  this.labelRegisterHint.Name = "labelRegisterHint";
  this.labelRegisterHint.Padding = new Padding(5);
  this.labelRegisterHint.Size = new System.Drawing.Size(390, 117);
  this.labelRegisterHint.TabIndex = 13;
  this.labelRegisterHint.Text = resources.GetString("KEKQEXFsRw.Text");
  this.linkReportRegister.AutoSize = true;
  this.linkReportRegister.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkReportRegister.Location = new System.Drawing.Point(751, 341);
  this.linkReportRegister.Name = "linkReportRegister";
  this.linkReportRegister.Size = new System.Drawing.Size(37, 14);
  this.linkReportRegister.TabIndex = 12;
  this.linkReportRegister.TabStop = true;
  this.linkReportRegister.Text = "ثبت مشکل";
  this.linkReportRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkReportRegister_LinkClicked);
  this.labelPhone.AutoSize = true;
  this.labelPhone.Location = new System.Drawing.Point(716, 143);
  this.labelPhone.Name = "labelPhone";
  this.labelPhone.Size = new System.Drawing.Size(41, 14);
  this.labelPhone.TabIndex = 7;
  this.labelPhone.Text = "ایمیل شما";
  this.textPhone.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.textPhone.Location = new System.Drawing.Point(460, 137);
  this.textPhone.MaxLength = 13;
  this.textPhone.Name = "textPhone";
  this.textPhone.RightToLeft = RightToLeft.No;
  this.textPhone.Size = new System.Drawing.Size(250, 26);
  this.textPhone.TabIndex = 5;
  this.labelEmail.AutoSize = true;
  this.labelEmail.Location = new System.Drawing.Point(716, 175);
  this.labelEmail.Name = "labelEmail";
  this.labelEmail.Size = new System.Drawing.Size(37, 14);
  this.labelEmail.TabIndex = 5;
  this.labelEmail.Text = "موبایل";
  this.textEmail.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.textEmail.Location = new System.Drawing.Point(460, 169);
  this.textEmail.MaxLength = 50;
  this.textEmail.Name = "textEmail";
  this.textEmail.RightToLeft = RightToLeft.No;
  this.textEmail.Size = new System.Drawing.Size(250, 26);
  this.textEmail.TabIndex = 6;
  this.labelName.AutoSize = true;
  this.labelName.Location = new System.Drawing.Point(716, 111);
  this.labelName.Name = "labelName";
  this.labelName.Size = new System.Drawing.Size(25, 14);
  this.labelName.TabIndex = 3;
  this.labelName.Text = "نام";
  this.textName.Font = new System.Drawing.Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.textName.Location = new System.Drawing.Point(460, 105);
  this.textName.MaxLength = 30;
  this.textName.Name = "textName";
  this.textName.RightToLeft = RightToLeft.Yes;
  this.textName.Size = new System.Drawing.Size(250, 26);
  this.textName.TabIndex = 4;
  this.pageCategory.BackColor = System.Drawing.SystemColors.Control;
  this.pageCategory.Controls.Add(this.separatorCategory);
  this.pageCategory.Controls.Add(this.linkChangeAgent);
  this.pageCategory.Controls.Add(this.linkAgent);
  this.pageCategory.Controls.Add(this.buttonJustice);
  this.pageCategory.Controls.Add(this.buttonSchools);
  this.pageCategory.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageCategory.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.pageCategory.Location = new System.Drawing.Point(0, 0);
  this.pageCategory.Name = "pageCategory";
  this.pageCategory.RightToLeft = RightToLeft.Yes;
  this.pageCategory.Size = new System.Drawing.Size(800, 373);
  this.pageCategory.TabIndex = 10;
  this.pageCategory.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageCategory.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.separatorCategory.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorCategory.Location = new System.Drawing.Point(-1, 325);
  this.separatorCategory.Name = "separatorCategory";
  this.separatorCategory.Size = new System.Drawing.Size(802, 1);
  this.separatorCategory.TabIndex = 11;
  this.linkChangeAgent.AutoSize = true;
  this.linkChangeAgent.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkChangeAgent.Location = new System.Drawing.Point(15, 341);
  this.linkChangeAgent.Name = "linkChangeAgent";
  this.linkChangeAgent.Size = new System.Drawing.Size(200, 14);
  this.linkChangeAgent.TabIndex = 10;
  this.linkChangeAgent.TabStop = true;
  this.linkChangeAgent.Text = "کد نماینده فروش را تغییر می دهم";
  this.linkChangeAgent.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkChangeAgent_LinkClicked);
  this.linkAgent.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkAgent.Location = new System.Drawing.Point(668, 341);
  this.linkAgent.Name = "linkAgent";
  this.linkAgent.Size = new System.Drawing.Size(120, 14);
  this.linkAgent.TabIndex = 8;
  this.linkAgent.TabStop = true;
  this.linkAgent.Text = "دارای نماینده";
  this.linkAgent.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkAgent_LinkClicked);
  this.buttonJustice.Cursor = Cursors.Hand;
  this.buttonJustice.Font = new System.Drawing.Font("Tahoma", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.buttonJustice.ForeColor = System.Drawing.Color.Black;
  this.buttonJustice.Location = new System.Drawing.Point(50, 130);
  this.buttonJustice.Name = "buttonJustice";
  this.buttonJustice.Size = new System.Drawing.Size(300, 150);
  this.buttonJustice.TabIndex = 6;
  this.buttonJustice.Text = "دادگستری";
  this.buttonJustice.UseVisualStyleBackColor = true;
  this.buttonJustice.Click += new EventHandler(ButtonJustice_Click);
  this.buttonSchools.Cursor = Cursors.Hand;
  this.buttonSchools.Font = new System.Drawing.Font("Tahoma", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
  this.buttonSchools.Location = new System.Drawing.Point(450, 130);
  this.buttonSchools.Name = "buttonSchools";
  this.buttonSchools.Size = new System.Drawing.Size(300, 150);
  this.buttonSchools.TabIndex = 4;
  this.buttonSchools.Text = "مدارس و هنرستان ها";
  this.buttonSchools.UseVisualStyleBackColor = true;
  this.buttonSchools.Click += new EventHandler(ButtonSchools_Click);
  this.pageLicenseInfo.Controls.Add(this.licenseInfoBrowser);
  this.pageLicenseInfo.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageLicenseInfo.Location = new System.Drawing.Point(0, 0);
  this.pageLicenseInfo.Name = "pageLicenseInfo";
  this.pageLicenseInfo.RightToLeft = RightToLeft.Yes;
  this.pageLicenseInfo.Size = new System.Drawing.Size(800, 373);
  this.pageLicenseInfo.TabIndex = 9;
  this.pageLicenseInfo.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageLicenseInfo.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.licenseInfoBrowser.Dock = DockStyle.Bottom;
  this.licenseInfoBrowser.Location = new System.Drawing.Point(0, 89);
  this.licenseInfoBrowser.MinimumSize = new System.Drawing.Size(20, 20);
  this.licenseInfoBrowser.Name = "licenseInfoBrowser";
  this.licenseInfoBrowser.Size = new System.Drawing.Size(800, 284);
  this.licenseInfoBrowser.TabIndex = 4;
  this.pageRenewal.BackColor = System.Drawing.SystemColors.Control;
  this.pageRenewal.Controls.Add(this.separatorRenewal);
  this.pageRenewal.Controls.Add(this.linkReportRenewal);
  this.pageRenewal.Controls.Add(this.buttonNewCode);
  this.pageRenewal.Controls.Add(this.buttonRenewalCode);
  this.pageRenewal.DescriptionForeColor = System.Drawing.Color.Black;
  this.pageRenewal.Location = new System.Drawing.Point(0, 0);
  this.pageRenewal.Name = "pageRenewal";
  this.pageRenewal.RightToLeft = RightToLeft.Yes;
  this.pageRenewal.Size = new System.Drawing.Size(800, 373);
  this.pageRenewal.TabIndex = 16;
  this.pageRenewal.Title = "دریافت مشخصات کارکنان برای تولید کد فعالسازی ";
  this.pageRenewal.TitleForeColor = System.Drawing.Color.FromArgb(0, 50, 100);
  this.separatorRenewal.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
  this.separatorRenewal.Location = new System.Drawing.Point(-1, 325);
  this.separatorRenewal.Name = "separatorRenewal";
  this.separatorRenewal.Size = new System.Drawing.Size(802, 1);
  this.separatorRenewal.TabIndex = 12;
  this.linkReportRenewal.AutoSize = true;
  this.linkReportRenewal.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkReportRenewal.Location = new System.Drawing.Point(751, 341);
  this.linkReportRenewal.Name = "linkReportRenewal";
  this.linkReportRenewal.Size = new System.Drawing.Size(37, 14);
  this.linkReportRenewal.TabIndex = 8;
  this.linkReportRenewal.TabStop = true;
  this.linkReportRenewal.Text = "ثبت مشکل";
  this.linkReportRenewal.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkReportRenewal_LinkClicked);
  this.buttonNewCode.Cursor = Cursors.Hand;
  this.buttonNewCode.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonNewCode.Location = new System.Drawing.Point(50, 130);
  this.buttonNewCode.Name = "buttonNewCode";
  this.buttonNewCode.Size = new System.Drawing.Size(300, 150);
  this.buttonNewCode.TabIndex = 6;
  this.buttonNewCode.Text = "دارای کد فعالسازی جدید";
  this.buttonNewCode.UseVisualStyleBackColor = true;
  this.buttonNewCode.Click += new EventHandler(ButtonNewCode_Click);
  this.buttonRenewalCode.Cursor = Cursors.Hand;
  this.buttonRenewalCode.Font = new System.Drawing.Font("Tahoma", 20.25f);
  this.buttonRenewalCode.Location = new System.Drawing.Point(450, 130);
  this.buttonRenewalCode.Name = "buttonRenewalCode";
  this.buttonRenewalCode.Size = new System.Drawing.Size(300, 150);
  this.buttonRenewalCode.TabIndex = 4;
  this.buttonRenewalCode.Text = "دارای کد تمدید قرارداد";
  this.buttonRenewalCode.UseVisualStyleBackColor = true;
  this.buttonRenewalCode.Click += new EventHandler(ButtonRenewalCode_Click);
  this.labelVirtualSchool.AutoSize = true;
  this.labelVirtualSchool.Font = new System.Drawing.Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
  this.labelVirtualSchool.Location = new System.Drawing.Point(14, 388);
  this.labelVirtualSchool.Name = "labelVirtualSchool";
  this.labelVirtualSchool.Size = new System.Drawing.Size(101, 16);
  this.labelVirtualSchool.TabIndex = 6;
  this.labelVirtualSchool.Text = "آموزشگاه مجازی";
  this.labelVirtualSchool.TextAlign = ContentAlignment.MiddleLeft;
  this.linkOfficialSite.AutoSize = true;
  this.linkOfficialSite.Font = new System.Drawing.Font("Tahoma", 9.75f);
  this.linkOfficialSite.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkOfficialSite.Location = new System.Drawing.Point(121, 388);
  this.linkOfficialSite.Name = "linkOfficialSite";
  this.linkOfficialSite.Size = new System.Drawing.Size(57, 16);
  this.linkOfficialSite.TabIndex = 7;
  this.linkOfficialSite.TabStop = true;
  this.linkOfficialSite.Text = "سایت رسمی";
  this.linkOfficialSite.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkOfficialSite_LinkClicked);
  this.linkSupport.AutoSize = true;
  this.linkSupport.Font = new System.Drawing.Font("Tahoma", 9.75f);
  this.linkSupport.LinkBehavior = LinkBehavior.NeverUnderline;
  this.linkSupport.Location = new System.Drawing.Point(189, 388);
  this.linkSupport.Name = "linkSupport";
  this.linkSupport.Size = new System.Drawing.Size(51, 16);
  this.linkSupport.TabIndex = 8;
  this.linkSupport.TabStop = true;
  this.linkSupport.Text = "پشتیبانی";
  this.linkSupport.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkSupport_LinkClicked);
  base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
  base.AutoScaleMode = AutoScaleMode.Font;
  base.ClientSize = new System.Drawing.Size(800, 421);
  base.Controls.Add(this.academyPanel);
  base.Controls.Add(this.linkOfficialSite);
  base.Controls.Add(this.linkSupport);
  base.Controls.Add(this.labelVirtualSchool);
  base.Controls.Add(this.labelStep);
  base.Controls.Add(this.infoPanel);
  base.Controls.Add(this.wizard);
  base.FormBorderStyle = FormBorderStyle.FixedSingle;
  base.MaximizeBox = false;
  base.MinimizeBox = false;
  base.Name = "ActivationForm";
  base.ShowInTaskbar = true;
  this.Text = "Fm57ibdaaS";
  base.Load += new EventHandler(ActivationForm_Load);
  this.academyPanel.ResumeLayout(false);
  this.infoPanel.ResumeLayout(false);
  this.infoPanel.PerformLayout();
  this.wizard.ResumeLayout(false);
  this.pageContract.ResumeLayout(false);
  this.pageContract.PerformLayout();
  this.pageEnterCode.ResumeLayout(false);
  this.pageEnterCode.PerformLayout();
  this.pageAgentInfo.ResumeLayout(false);
  this.pageConnection.ResumeLayout(false);
  this.pageConnection.PerformLayout();
  this.pageRegister.ResumeLayout(false);
  this.pageRegister.PerformLayout();
  this.pageCategory.ResumeLayout(false);
  this.pageCategory.PerformLayout();
  this.pageLicenseInfo.ResumeLayout(false);
  this.pageRenewal.ResumeLayout(false);
  this.pageRenewal.PerformLayout();
  base.ResumeLayout(false);
  base.PerformLayout();
 }
 /// <summary>
 /// Registration worker started by ButtonRegister_Click. It tries server 1 and turns to server 2
 /// only when the first call throws. When both throw, the message depends on internet access and,
 /// if online, on whether the displayed hardware code is in IsKnownHardwareCode's list. The finally
 /// block re-enables the register button whatever the result.
 /// </summary>
 private void RegisterThread()
 {
  try
  {
   RegisterOnServer(1);
   return;
  }
  catch
  {
   try
   {
    RegisterOnServer(2);
   }
   catch
   {
    bool connected = ValdaLor.Code.Utils.IsConnectedtoInternet();
    MessageBoxFa.Show(connected ? (IsKnownHardwareCode(textHardwareCode.Text) ? "عدم موفقیت در برقراری ارتباط بارجوع به واحد پشتیبانی" : "نقص عملکرد تجهیزات و یا سخت افزار") : "عدم برقراری ارتباط با اینترنت", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
   }
   return;
  }
  finally
  {
   FormHelpers.ControlHelper.SetEnabled(buttonRegister, true);
  }
 }

 /// <summary>
 /// Delegate types used by ShowHelp and SwitchPages to call themselves again on the UI thread
 /// through Control.Invoke.
 /// </summary>
 private delegate void ShowHelpHandler(string html);
 private delegate void SwitchPagesHandler(ValdaLor.Controls.EasyWizard wizard, int page, bool raiseEvents);
 }
}
