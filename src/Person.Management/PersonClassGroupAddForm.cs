/*
 * Enrols several checked students into one class in a single step. For each person it records a
 * class record when none exists, a class detail row, an optional payment receipt, an SMS message
 * and an optional reminder. Loading fills the class, coach, bank and person-group lists. Picking a
 * class copies its fee, type, credit type, sessions and dates into the form through SetClassInfo,
 * and the discount and tax boxes feed CalSumPrice, which keeps PriceDifference and the read-only
 * total in step. On OK, btn_Ok_Click validates the inputs, builds one receipt template with
 * GetReceive, reads starting IDs once with GetMaxIDs and hands them out by incrementing counters
 * while looping over the checked people inside one open connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalteZo.Classes;
using ZalteZo.Classes.Constants;

namespace ZalteZo.PersonManage
{
    public class PersonClassGroupAddForm : ValdaLor.Forms.LocalForm
    {
        private int classID;
        /// <summary>
        /// Total payable, fee minus discount plus tax, written only by CalSumPrice; GetReceive
        /// builds a real receipt only when this is above zero.
        /// </summary>
        private double PriceDifference = 0;

        /// <summary>
        /// Candidates shown in lst_Persons. btn_Ok_Click reads checked indices as positions in this
        /// list, so each SetData call passes this list in the same order.
        /// </summary>
        private List<Person> Personlist = new List<Person>();
        private List<ZalteZo.Class> ClassList = new List<ZalteZo.Class>();
        /// <summary>
        /// Index 0 is a placeholder with ID -1 added in Load, so coach combo index 0 means no coach
        /// and detail rows then get a null coach.
        /// </summary>
        private List<Person> Coachlist = new List<Person>();

        private List<Bank> Banklist = new List<Bank>();

        /// <summary>
        /// Index 0 is an all-persons entry with ID 0 added in Load; the remaining entries line up
        /// with cbo_PersonGroup items by index.
        /// </summary>
        private List<PersonGroup> PGroup = new List<PersonGroup>();
        /// <summary>
        /// Default object until a class is picked, so handlers that read ClassType before any
        /// selection see its default values.
        /// </summary>
        private Class ClassInfo = new Class();

        /// <summary>
        /// Next IDs to use, seeded by GetMaxIDs and incremented after each insert of their kind
        /// during one OK click.
        /// </summary>
        private int PersonClassDetailID;
        private int PersonClassID;
        private int ReceiveID;
        private int ReminderID;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ValdaLor.Controls.ValidatorExtender validatorExtender1;
        private System.Windows.Forms.Label lbl_StartDate;
        private System.Windows.Forms.Label lbl_CoachID;
        private ValdaLor.Controls.EasyCompletionComboBox cbo_Classes;
        private System.Windows.Forms.CheckBox chk_SendReminder;
        private System.Windows.Forms.Label lbl_EndDate;
        private System.Windows.Forms.TextBox txt_Desc;
        private System.Windows.Forms.Label lbl_Desc;
        private System.Windows.Forms.GroupBox grp_ClassInfo;
        private System.Windows.Forms.GroupBox grp_Persons;
        private ValdaLor.EasyDateTime txt_EndDate;
        private ValdaLor.EasyDateTime txt_StartDate;
        private ValdaLor.Controls.EasyListCheckedBox lst_Persons;
        private System.Windows.Forms.Label lbl_CreditType;
        private System.Windows.Forms.TextBox txt_CreditType;
        private System.Windows.Forms.Label lbl_Type;
        private System.Windows.Forms.Label lbl_Class;
        private System.Windows.Forms.Label lbl_Gender;
        private System.Windows.Forms.TextBox txt_Gender;
        private System.Windows.Forms.Label lbl_Sessions;
        private ValdaLor.Controls.NumericTextBox txt_Sessions;
        private System.Windows.Forms.Label lbl_SessionsTitle;
        private System.Windows.Forms.GroupBox grp_Payment;
        private ValdaLor.Controls.NumericTextBox txt_Price;
        private ValdaLor.Controls.NumericTextBox txt_Discount;
        private ValdaLor.Controls.CurrencyLabel lbl_DiscountCurrency;
        private System.Windows.Forms.Label lbl_Price;
        private System.Windows.Forms.Label lbl_DiscountPercent;
        private System.Windows.Forms.Label lbl_Discount;
        private ValdaLor.Controls.CurrencyLabel lbl_MainPriceCurrency;
        private System.Windows.Forms.Label lbl_Tax;
        private ValdaLor.Controls.CurrencyLabel lbl_PriceCurrency;
        private ValdaLor.Controls.NumericTextBox txt_DiscountPrice;
        private System.Windows.Forms.Label lbl_TaxPercent;
        private ValdaLor.Controls.NumericTextBox txt_Tax;
        private ValdaLor.Controls.NumericTextBox txt_TaxPrice;
        private System.Windows.Forms.Label lbl_MainPrice;
        private ValdaLor.Controls.CurrencyLabel lbl_TaxCurrency;
        private System.Windows.Forms.ComboBox cbo_Status;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.TextBox txt_Remark;
        private System.Windows.Forms.Label lbl_Remark;
        private System.Windows.Forms.ComboBox cbo_Bank;
        private System.Windows.Forms.Label lbl_Bank;
        private System.Windows.Forms.ComboBox cbo_Type;
        private ValdaLor.Controls.NumericTextBox txt_MainPrice;
        private ValdaLor.Controls.EasyMultiColumnComboBox cbo_Coaches;
        private System.Windows.Forms.ComboBox cbo_PersonGroup;
        private System.Windows.Forms.Label lbl_PersonGroup;

        /// <summary>
        /// A cid above zero preselects and locks that class in Load. The three type items are
        /// ordered so that index ClassType - 1 in SetClassInfo picks the item for class types 1 to
        /// 3.
        /// </summary>
        public PersonClassGroupAddForm(int cid)
        {
            InitializeComponent();
            if (Branding.LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Academy)
            {
                this.lbl_CoachID.Text = ZalteZo.Classes.Constants.ClassGroups.Default.LName_ForMode1 + ":";
            }
            cbo_Type.Items.AddRange(new object[] { "عمومی", "خصوصی", "پرسنل" });
            classID = cid;
        }
        /// <summary>
        /// Can close the form early: with no students, no classes, or, for a ClassType 1 class, no
        /// students outside it, a message is shown and the form closes before the final SetData
        /// call.
        /// </summary>
        private void frmPersonAdd_Load(object sender, EventArgs e)
        {
            if (ValdaLor.Code.Utils.DisplayData.EnterDateLanguage == 1)
            {
                txt_StartDate.UsePersianFormat = txt_EndDate.UsePersianFormat = false;
            }

            txt_StartDate.Value = System.DateTime.Today;
            // Setting index 0 fires cbo_ReceiveType_SelectedIndexChanged, which disables the bank
            // and remark boxes for the no-receipt choice.
            cbo_Status.SelectedIndex = 0;

            PGroup.Add(new PersonGroup( 0, ValdaLor.Classes.Constants.AcademyTitles.Default.DefaultTitle_All));
            PGroup.AddRange(PersonGroup.GetList());
            foreach (PersonGroup item in PGroup)
            {
                cbo_PersonGroup.Items.Add(item.Name);
            }
            // This fires cbo_PersonGroup_SelectedIndexChanged, which already loads and shows all
            // students; the lines below reload that list and check it.
            cbo_PersonGroup.SelectedIndex = 0;

            Personlist = Person.GetList(ZalteZo.Classes.Constants.Archives.Default.PersonKindCode_Student);
            if (Personlist == null || Personlist.Count == 0)
            {
                ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_1, CommonTitles.Default.DefaultTitle_Information, ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                this.Close();
                return;
            }

            ClassList = ZalteZo.Class.GetList();
            if (ClassList == null || ClassList.Count == 0)
            {
                ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_2, CommonTitles.Default.DefaultTitle_Error, ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                this.Close();
                return;
            }

            global::Tools.AppHelpers.FillEntityCompletionComboBox(ClassList, ref cbo_Classes);

            // The placeholder goes first so that combo index 0 lines up with it.
            Coachlist = new List<Person>() { new Person(-1, CommonTitles.Default.DefaultTitle_NoCoach) };
            Coachlist.AddRange(ZalteZo.Person.GetList(ZalteZo.Classes.Constants.Archives.Default.PersonKindCode_Coach));
            global::Tools.AppHelpers.FillPersonComboBox(ref cbo_Coaches, Coachlist);
            cbo_Coaches.SelectedIndex = 0;

            Banklist = ZalteZo.Bank.GetList();
            global::Tools.AppHelpers.FillEntityComboBox(Banklist, ref cbo_Bank);
            // GetReceive indexes Banklist by this selection, so a bank has to be selected before
            // OK.
            if (cbo_Bank.Items.Count > 0)
            {
                cbo_Bank.SelectedIndex = 0;
            }

            if (classID > 0)
            {
                // Selecting fires cbo_Classes_SelectedIndexChanged, so ClassInfo and the class
                // fields are filled before the ClassType test below. With cid zero or less,
                // ClassInfo is still the default object here.
                cbo_Classes.SelectedIndex = global::Tools.AppHelpers.IndexOfEntityId(classID, ClassList.ToArray());
                cbo_Classes.Enabled = false;
            }

            if (ClassInfo.ClassType == 1)
            {
                // For ClassType 1, only students the query returns as outside classID are offered.
                Personlist = ZalteZo.Person.GetListExcludeClass(classID, ZalteZo.Classes.Constants.Archives.Default.PersonKindCode_Student);
                if (Personlist == null || Personlist.Count == 0)
                {
                    ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_3, ValdaLor.Code.Utils.DisplayData.DecodeWord("تذکر", "Information"), ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                    this.Close();
                    return;
                }
            }

            lst_Persons.SetData(Personlist.ToArray());
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Runs its checks in order: validators, at least one checked person, capacity, then an
        /// expired class. Each check may return without writing anything. After that it writes the
        /// records for each checked person.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // The search text is emptied before CheckedIndices is read; those indices are used
            // below as positions in Personlist.
            lst_Persons.TxtSearch.Text = "";
            if (!validatorExtender1.Validate())
            {
                return;
            }

            if (lst_Persons.CheckedList.CheckedIndices.Count == 0)
            {
                ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_4, CommonTitles.Default.DefaultTitle_Error, ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Error);
                return;
            }

            // A MaxCapacity of zero or less means no limit. Example: MaxCapacity 20, MemberCount
            // 18 and 3 checked gives 21 > 20, so the user must answer Yes to go on.
            if (ClassInfo.MaxCapacity > 0 && ClassInfo.MaxCapacity < (ClassInfo.MemberCount + lst_Persons.CheckedList.CheckedIndices.Count))
            {
                if (ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_5, CommonTitles.Default.DefaultTitle_Question, ValdaLor.Controls.MessageBoxFaButtons.YesNo, ValdaLor.Controls.MessageBoxFaIcon.Question) != ValdaLor.Controls.MBFDialogResult.Yes)
                {
                    return;
                }
            }

            // For ClassType 1 with the credit type compared here, a FinishDate before today asks
            // for confirmation.
            if (ClassInfo.CreditType == "زمانی" && ClassInfo.ClassType == 1 && ClassInfo.FinishDate<System.DateTime.Today)
            {
                if (ValdaLor.Controls.MessageBoxFa.Show(ClassGroups.Default.Title_PersonClassGroup_AddForm_6, CommonTitles.Default.DefaultTitle_Question, ValdaLor.Controls.MessageBoxFaButtons.YesNo, ValdaLor.Controls.MessageBoxFaIcon.Question) != ValdaLor.Controls.MBFDialogResult.Yes)
                {
                    return;
                }
            }

            // The backup path is built before any record is written.
            AccountingData.DataAccess.BuildBackupPath(AccountingData.DataAccess.BackupKind.PersonClassGroup);

            List<ValdaLor.Code.SMSMessage> SmslList = new List<ValdaLor.Code.SMSMessage>();
            // The class-registration SMS template is found by its section ID. Keywords shared by
            // all people are replaced once here, and per-person keywords inside the loop.
            ValdaLor.Code.SMSSection PersonAddSection = Array.Find(
                Branding.LauncherSettings.SmsSections,
                delegate (ValdaLor.Code.SMSSection s)
                {
                    return (s.ID == (int)ValdaLor.Code.SMS.SMSSections.ClassReg);
                }
            );
            string SmsText = PersonAddSection.Text;
            SmsText = SmsText.Replace(SMSSections.Default.SMSKeyWord_ClassTitle, this.ClassInfo.Name);
            SmsText = SmsText.Replace(SMSSections.Default.SMSKeyWord_OperatorName, Coachlist[cbo_Coaches.SelectedIndex].Name);
            SmsText = SmsText.Replace(SMSSections.Default.SMSKeyWord_Price, ValdaLor.Code.Utils.ToNumberString(txt_Price.GetValue(), true));
            SmsText = SmsText.Replace(SMSSections.Default.SMSKeyWord_StartDate, Formatting.PersianDateHelper.FormatPersianDateNumeric(txt_StartDate.Value.Value));

            // One receipt object serves every person; an ID of -1 means no receipt is written.
            Receive Receive = GetReceive();

            // Built once and reused: its ID and PersonInfo are overwritten for each person who has
            // no record for this class yet. Remaining sessions start equal to the total because
            // none are used.
            PersonClass PersonClass = new PersonClass {
                ClassInfo = this.ClassInfo,
                ValidateType = ZalteZo.PersonClass.GetValidateType(this.ClassInfo),
                FirstStartDate = txt_StartDate.Value.Value,
                LastStartDate = txt_StartDate.Value.Value,
                LastFinishDate = txt_EndDate.Value,
                SumSessions = txt_Sessions.GetValue(),
                SumUsedSessions = 0,
                SumRemainSessions = txt_Sessions.GetValue(),
                SumMainPrice = txt_MainPrice.GetValue(),
                SumDiscountPrice = txt_DiscountPrice.GetValue(),
                SumTaxPrice = txt_TaxPrice.GetValue(),
                SumPrice = txt_Price.GetValue()
            };
            // The connection stays open across GetMaxIDs and all inserts and is closed after the
            // loop.
            ValdaLor.Code.Utils.OpenConnection();
            GetMaxIDs();
            foreach (int index in lst_Persons.CheckedList.CheckedIndices)
            {
                Person person = Personlist[index];

                // An existing record for this class and person is reused, so enrolling a person
                // again adds only a detail row.
                PersonClass PersonClass_Old = ZalteZo.PersonClass.Get(this.ClassInfo.ID, person.ID);
                PersonClass CurrentPersonClass;

                // The ID is -1 only when GetReceive made no receipt. After the first insert it
                // holds a real ID, so every person gets a receipt with a fresh ID.
                if (Receive.ID > -1)
                {
                    Receive.ID = ReceiveID;
                    Receive.PersonInfo = person;
                    ZalteZo.Receive.InsertPartial(Receive);
                    ReceiveID++;
                }

                if (PersonClass_Old == null)
                {
                    PersonClass.ID = PersonClassID;
                    PersonClass.PersonInfo = person;
                    ZalteZo.PersonClass.InsertPartial(PersonClass);
                    PersonClassID++;
                    CurrentPersonClass = PersonClass;
                }
                else
                {
                    CurrentPersonClass = PersonClass_Old;
                }

                // The detail takes the current counter value, which is then incremented. Its
                // PersonClassID links it to the new or existing record chosen above.
                PersonClassDetail PersonClassDetail = new PersonClassDetail (PersonClassDetailID, "")
                {
                    PersonClassID = CurrentPersonClass.ID,
                    PersonInfo = person,
                    ClassInfo = this.ClassInfo,
                    CoachInfo = (cbo_Coaches.SelectedIndex == 0) ? null : Coachlist[cbo_Coaches.SelectedIndex],
                    ReceiveInfo = Receive,
                    BankInfo = Receive.BankInfo,
                    StartDate = txt_StartDate.Value.Value,
                    FinishDate = txt_EndDate.Value,
                    Sessions = txt_Sessions.GetValue(),
                    Price = txt_Price.GetValue(),
                    TaxPrice = txt_TaxPrice.GetValue(),
                    DiscountPrice = txt_DiscountPrice.GetValue(),
                    MainPrice = txt_MainPrice.GetValue(),
                    Desc = txt_Desc.Text
                };
                PersonClassDetailID++;
                ZalteZo.PersonClassDetail.InsertPartial(PersonClassDetail);

                // Per-person keywords are replaced on a copy, which leaves SmsText intact for the
                // next person.
                string message = SmsText.Replace(SMSSections.Default.SMSKeyWord_SexTitle, Person.GetSexTitle(person.Sex));
                message = message.Replace(SMSSections.Default.SMSKeyWord_Name, person.FirstName);
                message = message.Replace(SMSSections.Default.SMSKeyWord_Family, person.LastName);
                SmslList.Add(new ValdaLor.Code.SMSMessage(person.Name, person.Mobile, message));

                // A reminder dated at the end date is added only when the box is checked, the
                // credit type matches and the type combo is at index 1, which SetClassInfo sets
                // for ClassType 2. txt_EndDate must hold a value here.
                if (chk_SendReminder.Checked && txt_CreditType.Text == "زمانی" && cbo_Type.SelectedIndex == 1)
                {
                    Reminder Reminder = new Reminder(ReminderID, CommonTitles.Default.DefaultTitle_Reminder + "رسید کلاس" + ClassInfo.Name + "دریافت گردیده" + person.Name)
                    {
                        Date = txt_EndDate.Value.Value,
                        Number = 3,
                        PersonInfo = new Person(person.ID, person.Name),
                        Type = CommonTitles.Default.Reminder_Type_System
                    };
                    ZalteZo.Reminder.InsertPartial(Reminder);
                    ReminderID++;
                }                
            }
            AccountingData.DataAccess.MainConnection.Close();
            // Messages are collected for every person, but the sending dialog opens only when the
            // section has AutoSend set.
            if (PersonAddSection.AutoSend)
            {
                ZalteZo.Tools.SMSSendingForm Sms = new ZalteZo.Tools.SMSSendingForm(SmslList);
                Sms.ShowDialog();
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Each counter starts at 1 and becomes MAX(ID) + 1 of its table; for example, a largest
        /// Receive ID of 41 gives 42. An exception from the query or from the cast to int, such as
        /// a null or non-int scalar, is swallowed and leaves that counter at 1. btn_Ok_Click calls
        /// this after opening the connection, and each insert then bumps its counter.
        /// </summary>
        private void GetMaxIDs()
        {
            PersonClassDetailID = 1;
            try
            {
                PersonClassDetailID = (int)AccountingData.DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM PersonClassDetail") + 1;
            }
            catch
            { }
            PersonClassID = 1;
            try
            {
                PersonClassID = (int)AccountingData.DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM PersonClass") + 1;
            }
            catch
            { }
            ReceiveID = 1;
            try
            {
                ReceiveID = (int)AccountingData.DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM Receive") + 1;
            }
            catch
            { }
            ReminderID = 1;
            try
            {
                ReminderID = (int)AccountingData.DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM Reminders") + 1;
            }
            catch
            { }
        }
        /// <summary>
        /// Status index 1 records a payment: bank index 0 gives type 1 and any other bank gives
        /// type 2. Index 0 clears the bank to ID -1 and an empty name. A receipt with ID 0 and
        /// amount PriceDifference is built only when PriceDifference is above zero and the type is
        /// 1 or 2. Otherwise the result keeps ID -1, which btn_Ok_Click reads as no receipt.
        /// Example: status 1, bank index 2 and a total of 981,000 give a type-2 receipt for
        /// 981,000.
        /// </summary>
        private Receive GetReceive()
        {
            // Banklist is indexed by the selection for either status, so a bank must be selected.
            int BankID_MakeTemp = Banklist[cbo_Bank.SelectedIndex].ID;
            string BankName_MakeTemp = Banklist[cbo_Bank.SelectedIndex].Name;
            int ReceiveType_MakeTemp = 0;

            if (cbo_Status.SelectedIndex == 1)//ثبت دریافت
            {
                if (cbo_Bank.SelectedIndex == 0)//صندوق
                {
                    ReceiveType_MakeTemp = 1;
                }
                else //دستگاه کارت خوان
                {
                    ReceiveType_MakeTemp = 2;
                }
            }
            else //ثبت بدون دریافت
            {
                BankID_MakeTemp = -1;
                BankName_MakeTemp = "";
            }
            Receive Receive = new Receive(-1, "")
                {
                    BankInfo = new Bank(BankID_MakeTemp, BankName_MakeTemp)
                };
            if (PriceDifference > 0)
            {
                if (ReceiveType_MakeTemp == 1 || ReceiveType_MakeTemp == 2)
                {
                    Receive = new Receive(0, "")
                    {
                        Date = txt_StartDate.Value.Value,
                        Price = PriceDifference,
                        Desc = txt_Remark.Text,
                        Type = ReceiveType_MakeTemp,
                        BankInfo = new Bank(BankID_MakeTemp, BankName_MakeTemp)
                    };
                }
            }
            return Receive;
        }
        /// <summary>
        /// A negative index leaves ClassInfo and the class fields unchanged.
        /// </summary>
        private void cbo_Classes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo_Classes.SelectedIndex < 0)
            {
                return;
            }
            ClassInfo = ClassList[cbo_Classes.SelectedIndex];
            SetClassInfo();
        }
        /// <summary>
        /// Index 0 (the all entry) or no selection lists every student; any other index uses the
        /// group ID from PGroup at the same position. For a ClassType 1 class the list is narrowed
        /// to students the exclude query returns for classID. If that query returns null, nobody is
        /// kept.
        /// </summary>
        private void cbo_PersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo_PersonGroup.SelectedIndex <= 0)
            {
                Personlist = Person.GetList(Archives.Default.PersonKindCode_Student);
            }
            else
            {
                Personlist = Person.GetList(PGroup[cbo_PersonGroup.SelectedIndex].ID, Archives.Default.PersonKindCode_Student, null);
            }
            if (ClassInfo != null && ClassInfo.ClassType == 1 && Personlist != null)
            {
                List<Person> notEnrolled = ZalteZo.Person.GetListExcludeClass(classID, ZalteZo.Classes.Constants.Archives.Default.PersonKindCode_Student);
                Personlist = Personlist.FindAll(p => notEnrolled != null && notEnrolled.Exists(x => x.ID == p.ID));
            }
            lst_Persons.SetData(Personlist.ToArray());
        }
        /// <summary>
        /// Hides and unchecks the reminder box and disables start date and sessions, then enables
        /// them again for ClassType 2. Setting txt_MainPrice.Text fires the price chain, and
        /// setting txt_Sessions.Text fires RefreshDateControls.
        /// </summary>
        private void SetClassInfo()
        {
            if (ClassInfo == null)
            {
                return;
            }

            chk_SendReminder.Visible = false;
            chk_SendReminder.Checked = false;
            txt_StartDate.Enabled = txt_Sessions.Enabled = false;
            txt_MainPrice.Text = ClassInfo.FixedFee.ToString();
            txt_Gender.Text = ClassInfo.Sex;
            // Class types 1 to 3 map to combo indexes 0 to 2.
            cbo_Type.SelectedIndex = ClassInfo.ClassType - 1;
            txt_CreditType.Text = ClassInfo.CreditType;
            txt_Sessions.Text = ClassInfo.Sessions.ToString();
            // The sessions label follows the credit type; the value itself stays in txt_Sessions
            // either way.
            lbl_Sessions.Text = (ClassInfo.CreditType == "جلسات") ? "تعداد جلسه:" : "مدت کلاس(ماه):";
            cbo_Coaches.SelectedIndex = (ClassInfo.CoachInfo != null) ? global::Tools.AppHelpers.IndexOfEntityId(ClassInfo.CoachInfo.ID, Coachlist.ToArray()) : 0;
            // ClassType 1 uses the class's own dates. The end date is filled only for the credit
            // type compared here and is left empty otherwise.
            if (ClassInfo.ClassType == 1)
            {
                txt_StartDate.Value = ClassInfo.StartDate;
                txt_EndDate.Value = (ClassInfo.CreditType == "زمانی") ? ClassInfo.FinishDate : null;
            }
            else if (ClassInfo.ClassType == 2)
            {
                txt_StartDate.Enabled = txt_Sessions.Enabled = true;
                txt_StartDate.Value = System.DateTime.Today;
                // Sessions was filled above, so the end date is today plus that many days; for
                // example, 30 gives today plus 30 days.
                txt_EndDate.Value = (ClassInfo.CreditType == "زمانی") ? (DateTime?)System.DateTime.Today.AddDays(txt_Sessions.GetValue()) : null;
                chk_SendReminder.Visible = (ClassInfo.CreditType == "زمانی");
                chk_SendReminder.Checked = true;
            }
        }
        /// <summary>
        /// Example: fee 1,000,000, discount 100,000 and tax 81,000 give 981,000, which is stored in
        /// PriceDifference and shown in the read-only total.
        /// </summary>
        private void CalSumPrice()
        {
            PriceDifference = txt_MainPrice.GetValue() - txt_DiscountPrice.GetValue() + txt_TaxPrice.GetValue();
            txt_Price.Text = PriceDifference.ToString();
        }
        private void txt_Discount_TextChanged(object sender, EventArgs e)
        {
            // The discount amount is the percentage of the fee. Tax is recomputed afterwards
            // because it is charged on the discounted fee. Writing txt_DiscountPrice fires
            // CalSumPrice.
            txt_DiscountPrice.Text = (txt_MainPrice.GetValue() * txt_Discount.GetValue() / 100).ToString();
            if (txt_Tax.GetValue() != 0)
            {
                txt_Tax_TextChanged(sender, e);
            }
        }
        private void txt_Tax_TextChanged(object sender, EventArgs e)
        {
            // Example: fee 1,000,000, discount 100,000 and tax 9 give 900,000 × 9 / 100 = 81,000.
            // Writing txt_TaxPrice fires CalSumPrice.
            txt_TaxPrice.Text = ((txt_MainPrice.GetValue() - txt_DiscountPrice.GetValue()) * txt_Tax.GetValue() / 100).ToString();
        }
        private void txt_DiscountPrice_TextChanged(object sender, EventArgs e)
        {
            CalSumPrice();
        }
        private void txt_TaxPrice_TextChanged(object sender, EventArgs e)
        {
            CalSumPrice();
        }
        private void txt_MainPrice_TextChanged(object sender, EventArgs e)
        {
            // With a non-zero discount, tax is refreshed through txt_Discount_TextChanged; only
            // when the discount is zero is tax refreshed directly. CalSumPrice then runs once more
            // with the final values.
            if (txt_Discount.GetValue() != 0)
            {
                txt_Discount_TextChanged(sender, e);
            }
            else if (txt_Tax.GetValue() != 0)
            {
                txt_Tax_TextChanged(sender, e);
            }
            CalSumPrice();
        }
        private void txt_Sessions_TextChanged(object sender, EventArgs e)
        {
            RefreshDateControls();
        }
        private void txt_StartDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshDateControls();
        }
        /// <summary>
        /// Only ClassType 2 with the credit type compared here derives the end date; for ClassType
        /// 1 the end date stays as copied from the class.
        /// </summary>
        private void RefreshDateControls()
        {
            if (txt_StartDate.Value.HasValue && ClassInfo.ClassType == 2 && ClassInfo.CreditType == "زمانی")
            {
                txt_EndDate.Value = txt_StartDate.Value.Value.AddDays(txt_Sessions.GetValue());
            }
        }
        private void cbo_ReceiveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the no-receipt choice, for which GetReceive clears the bank and makes no
            // receipt that would carry the remark.
            if (cbo_Status.SelectedIndex == 0)
            {
                this.cbo_Bank.Enabled = this.txt_Remark.Enabled = false;
            }
            else
            {
                this.cbo_Bank.Enabled = this.txt_Remark.Enabled = true;
            }
        }
        /// <summary>
        /// Custom checks for six controls. Each sets PerformDefault to false and returns at the
        /// first failure, while other controls keep the extender's default checks. Price and fee
        /// may be zero but not negative, and sessions must be above zero.
        /// </summary>
        private void validatorExtender1_ValidatePro(object sender, ValdaLor.Controls.ValidateProEventArgs e)
        {
            string controlName = e.Control.Name;
            if (controlName == "cbo_Classes")
            {
                e.PerformDefault = false;
                if (cbo_Classes.Text == "")
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_inputClass;
                    e.ValidateOK = false;
                    return;
                }
                if (cbo_Classes.SelectedIndex == -1)
                {
                    e.ErrorString = CommonTitles.Default.Error_NotSelect_inputClass;
                    e.ValidateOK = false;
                    return;
                }
            }

            if (controlName == "txt_Price")
            {
                e.PerformDefault = false;
                if (txt_Price.Text == "")
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_inputPrice;
                    e.ValidateOK = false;
                    return;
                }
                if (txt_Price.GetValue() < 0)
                {
                    e.ErrorString = CommonTitles.Default.Error_ValueError_inputPrice;
                    e.ValidateOK = false;
                    return;
                }
            }

            if (controlName == "txt_MainPrice")
            {
                e.PerformDefault = false;
                if (txt_MainPrice.Text == "")
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_inputFixedPrice;
                    e.ValidateOK = false;
                    return;
                }
                if (txt_MainPrice.GetValue() < 0)
                {
                    e.ErrorString = CommonTitles.Default.Error_ValueError_inputFixedPrice;
                    e.ValidateOK = false;
                    return;
                }
            }

            if (controlName == "txt_Sessions")
            {
                e.PerformDefault = false;
                if (txt_Sessions.Text == "")
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_inputClassSessions;
                    e.ValidateOK = false;
                    return;
                }
                if (txt_Sessions.GetValue() <= 0)
                {
                    e.ErrorString = CommonTitles.Default.Error_ValueError_inputClassSessions;
                    e.ValidateOK = false;
                    return;
                }
            }

            if (controlName == "cbo_Coaches")
            {
                e.PerformDefault = false;
                if (cbo_Coaches.Text == "")
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_selectedCoach;
                    e.ValidateOK = false;
                    return;
                }
                if (cbo_Coaches.SelectedIndex == -1)
                {
                    e.ErrorString = CommonTitles.Default.Error_NotSelect_selectedCoach;
                    e.ValidateOK = false;
                    return;
                }
            }

            if (controlName == "txt_StartDate")
            {
                e.PerformDefault = false;
                if (!txt_StartDate.Value.HasValue)
                {
                    e.ErrorString = CommonTitles.Default.Error_EmptyData_inputClassStartDate;
                    e.ValidateOK = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Releases the designer container, which is passed to validatorExtender1 when it is
        /// created.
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
        /// Designer layout. It wires the handlers this form relies on: OK and Cancel clicks, Load,
        /// ValidatePro, the class, group and status selection changes, the start date change, and
        /// text changes of the sessions, fee, discount, tax and amount boxes. txt_Price is
        /// read-only so only CalSumPrice sets it, txt_EndDate starts disabled, cbo_Status lists the
        /// no-receipt choice at index 0, and the discount and tax boxes start at 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassGroupAddForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.validatorExtender1 = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.cbo_Classes = new ValdaLor.Controls.EasyCompletionComboBox();
            this.txt_StartDate = new ValdaLor.EasyDateTime();
            this.txt_EndDate = new ValdaLor.EasyDateTime();
            this.txt_Sessions = new ValdaLor.Controls.NumericTextBox();
            this.cbo_Bank = new System.Windows.Forms.ComboBox();
            this.txt_MainPrice = new ValdaLor.Controls.NumericTextBox();
            this.txt_Price = new ValdaLor.Controls.NumericTextBox();
            this.cbo_Coaches = new ValdaLor.Controls.EasyMultiColumnComboBox();
            this.lbl_StartDate = new System.Windows.Forms.Label();
            this.lbl_CoachID = new System.Windows.Forms.Label();
            this.chk_SendReminder = new System.Windows.Forms.CheckBox();
            this.lbl_EndDate = new System.Windows.Forms.Label();
            this.txt_Desc = new System.Windows.Forms.TextBox();
            this.lbl_Desc = new System.Windows.Forms.Label();
            this.grp_ClassInfo = new System.Windows.Forms.GroupBox();
            this.cbo_Type = new System.Windows.Forms.ComboBox();
            this.lbl_Gender = new System.Windows.Forms.Label();
            this.txt_Gender = new System.Windows.Forms.TextBox();
            this.lbl_Sessions = new System.Windows.Forms.Label();
            this.lbl_SessionsTitle = new System.Windows.Forms.Label();
            this.lbl_CreditType = new System.Windows.Forms.Label();
            this.txt_CreditType = new System.Windows.Forms.TextBox();
            this.lbl_Type = new System.Windows.Forms.Label();
            this.lbl_Class = new System.Windows.Forms.Label();
            this.grp_Persons = new System.Windows.Forms.GroupBox();
            this.cbo_PersonGroup = new System.Windows.Forms.ComboBox();
            this.lbl_PersonGroup = new System.Windows.Forms.Label();
            this.lst_Persons = new ValdaLor.Controls.EasyListCheckedBox();
            this.grp_Payment = new System.Windows.Forms.GroupBox();
            this.txt_Remark = new System.Windows.Forms.TextBox();
            this.lbl_Remark = new System.Windows.Forms.Label();
            this.lbl_Bank = new System.Windows.Forms.Label();
            this.cbo_Status = new System.Windows.Forms.ComboBox();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.txt_Discount = new ValdaLor.Controls.NumericTextBox();
            this.lbl_DiscountCurrency = new ValdaLor.Controls.CurrencyLabel();
            this.lbl_Price = new System.Windows.Forms.Label();
            this.lbl_DiscountPercent = new System.Windows.Forms.Label();
            this.lbl_Discount = new System.Windows.Forms.Label();
            this.lbl_MainPriceCurrency = new ValdaLor.Controls.CurrencyLabel();
            this.lbl_Tax = new System.Windows.Forms.Label();
            this.lbl_PriceCurrency = new ValdaLor.Controls.CurrencyLabel();
            this.txt_DiscountPrice = new ValdaLor.Controls.NumericTextBox();
            this.lbl_TaxPercent = new System.Windows.Forms.Label();
            this.txt_Tax = new ValdaLor.Controls.NumericTextBox();
            this.txt_TaxPrice = new ValdaLor.Controls.NumericTextBox();
            this.lbl_MainPrice = new System.Windows.Forms.Label();
            this.lbl_TaxCurrency = new ValdaLor.Controls.CurrencyLabel();
            this.grp_ClassInfo.SuspendLayout();
            this.grp_Persons.SuspendLayout();
            this.grp_Payment.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Ok.Location = new System.Drawing.Point(550, 490);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 3;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(631, 490);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // validatorExtender1
            // 
            this.validatorExtender1.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.validatorExtender1_ValidatePro);
            // 
            // cbo_Classes
            // 
            this.cbo_Classes.HighlightMatches = false;
            this.cbo_Classes.Location = new System.Drawing.Point(71, 26);
            this.cbo_Classes.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cbo_Classes.Name = "cbo_Classes";
            this.validatorExtender1.SetRequired(this.cbo_Classes, true);
            this.cbo_Classes.Size = new System.Drawing.Size(172, 21);
            this.cbo_Classes.TabIndex = 1;
            this.cbo_Classes.SelectedIndexChanged += new System.EventHandler(this.cbo_Classes_SelectedIndexChanged);
            // 
            // txt_StartDate
            // 
            this.txt_StartDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_StartDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txt_StartDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_StartDate.Location = new System.Drawing.Point(71, 161);
            this.txt_StartDate.Name = "txt_StartDate";
            this.validatorExtender1.SetRequired(this.txt_StartDate, true);
            this.txt_StartDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_StartDate.Size = new System.Drawing.Size(172, 22);
            this.txt_StartDate.TabIndex = 8;
            this.txt_StartDate.UsePersianFormat = true;
            this.txt_StartDate.ValueChanged += new System.EventHandler(this.txt_StartDate_ValueChanged);
            // 
            // txt_EndDate
            // 
            this.txt_EndDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_EndDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txt_EndDate.Enabled = false;
            this.txt_EndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_EndDate.Location = new System.Drawing.Point(71, 189);
            this.txt_EndDate.Name = "txt_EndDate";
            this.validatorExtender1.SetRequired(this.txt_EndDate, true);
            this.txt_EndDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_EndDate.Size = new System.Drawing.Size(172, 22);
            this.txt_EndDate.TabIndex = 9;
            this.txt_EndDate.UsePersianFormat = true;
            // 
            // txt_Sessions
            // 
            this.txt_Sessions.AcceptNegative = false;
            this.txt_Sessions.Format = "#,##0";
            this.txt_Sessions.HasDecimal = false;
            this.txt_Sessions.Location = new System.Drawing.Point(71, 134);
            this.txt_Sessions.MaxLength = 17;
            this.txt_Sessions.Name = "txt_Sessions";
            this.validatorExtender1.SetRequired(this.txt_Sessions, true);
            this.txt_Sessions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Sessions.Size = new System.Drawing.Size(172, 21);
            this.txt_Sessions.TabIndex = 7;
            this.txt_Sessions.TextChanged += new System.EventHandler(this.txt_Sessions_TextChanged);
            // 
            // cbo_Bank
            // 
            this.cbo_Bank.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbo_Bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Bank.FormattingEnabled = true;
            this.cbo_Bank.Location = new System.Drawing.Point(71, 55);
            this.cbo_Bank.Name = "cbo_Bank";
            this.validatorExtender1.SetRequired(this.cbo_Bank, true);
            this.cbo_Bank.Size = new System.Drawing.Size(172, 21);
            this.cbo_Bank.TabIndex = 9;
            // 
            // txt_MainPrice
            // 
            this.txt_MainPrice.AcceptNegative = false;
            this.txt_MainPrice.Format = "#,##0";
            this.txt_MainPrice.HasDecimal = false;
            this.txt_MainPrice.Location = new System.Drawing.Point(422, 28);
            this.txt_MainPrice.MaxLength = 17;
            this.txt_MainPrice.Name = "txt_MainPrice";
            this.validatorExtender1.SetRequired(this.txt_MainPrice, true);
            this.txt_MainPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_MainPrice.Size = new System.Drawing.Size(172, 21);
            this.txt_MainPrice.TabIndex = 1;
            this.txt_MainPrice.TextChanged += new System.EventHandler(this.txt_MainPrice_TextChanged);
            // 
            // txt_Price
            // 
            this.txt_Price.AcceptNegative = true;
            this.txt_Price.BackColor = System.Drawing.SystemColors.Info;
            this.txt_Price.Format = "#,##0";
            this.txt_Price.HasDecimal = false;
            this.txt_Price.Location = new System.Drawing.Point(422, 109);
            this.txt_Price.MaxLength = 17;
            this.txt_Price.Name = "txt_Price";
            this.txt_Price.ReadOnly = true;
            this.validatorExtender1.SetRequired(this.txt_Price, true);
            this.txt_Price.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Price.Size = new System.Drawing.Size(172, 21);
            this.txt_Price.TabIndex = 6;
            // 
            // cbo_Coaches
            // 
            this.cbo_Coaches.ColumnWidth = null;
            this.cbo_Coaches.DataSource = null;
            this.cbo_Coaches.DisplayColumnNo = 1;
            this.cbo_Coaches.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cbo_Coaches.FormattingEnabled = true;
            this.cbo_Coaches.GridLine = ValdaLor.Controls.GridLines.Both;
            this.cbo_Coaches.HighlightMatches = false;
            this.cbo_Coaches.Location = new System.Drawing.Point(71, 217);
            this.cbo_Coaches.MaxDropDownHeight = 200;
            this.cbo_Coaches.Name = "cbo_Coaches";
            this.validatorExtender1.SetRequired(this.cbo_Coaches, true);
            this.cbo_Coaches.SelectedItem = null;
            this.cbo_Coaches.ShowHeader = true;
            this.cbo_Coaches.Size = new System.Drawing.Size(172, 22);
            this.cbo_Coaches.SourceDataHeader = null;
            this.cbo_Coaches.SourceDataString = null;
            this.cbo_Coaches.TabIndex = 13;
            this.cbo_Coaches.ValueColumnNo = 0;
            // 
            // lbl_StartDate
            // 
            this.lbl_StartDate.AutoSize = true;
            this.lbl_StartDate.Location = new System.Drawing.Point(249, 165);
            this.lbl_StartDate.Name = "lbl_StartDate";
            this.lbl_StartDate.Size = new System.Drawing.Size(63, 13);
            this.lbl_StartDate.TabIndex = 46;
            this.lbl_StartDate.Text = "Start date:";
            // 
            // lbl_CoachID
            // 
            this.lbl_CoachID.AutoSize = true;
            this.lbl_CoachID.Location = new System.Drawing.Point(249, 220);
            this.lbl_CoachID.Name = "lbl_CoachID";
            this.lbl_CoachID.Size = new System.Drawing.Size(52, 13);
            this.lbl_CoachID.TabIndex = 48;
            this.lbl_CoachID.Text = "Coach:";
            // 
            // chk_SendReminder
            // 
            this.chk_SendReminder.AutoSize = true;
            this.chk_SendReminder.Location = new System.Drawing.Point(6, 191);
            this.chk_SendReminder.Name = "chk_SendReminder";
            this.chk_SendReminder.Size = new System.Drawing.Size(59, 17);
            this.chk_SendReminder.TabIndex = 11;
            this.chk_SendReminder.Text = "Remind";
            this.chk_SendReminder.UseVisualStyleBackColor = true;
            this.chk_SendReminder.Visible = false;
            // 
            // lbl_EndDate
            // 
            this.lbl_EndDate.AutoSize = true;
            this.lbl_EndDate.Enabled = false;
            this.lbl_EndDate.Location = new System.Drawing.Point(249, 192);
            this.lbl_EndDate.Name = "lbl_EndDate";
            this.lbl_EndDate.Size = new System.Drawing.Size(86, 13);
            this.lbl_EndDate.TabIndex = 54;
            this.lbl_EndDate.Text = "End date:";
            // 
            // txt_Desc
            // 
            this.txt_Desc.AcceptsReturn = true;
            this.txt_Desc.Location = new System.Drawing.Point(6, 244);
            this.txt_Desc.Multiline = true;
            this.txt_Desc.Name = "txt_Desc";
            this.txt_Desc.Size = new System.Drawing.Size(237, 66);
            this.txt_Desc.TabIndex = 14;
            // 
            // lbl_Desc
            // 
            this.lbl_Desc.AutoSize = true;
            this.lbl_Desc.Location = new System.Drawing.Point(249, 244);
            this.lbl_Desc.Name = "lbl_Desc";
            this.lbl_Desc.Size = new System.Drawing.Size(51, 13);
            this.lbl_Desc.TabIndex = 17;
            this.lbl_Desc.Text = "Description:";
            // 
            // grp_ClassInfo
            // 
            this.grp_ClassInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.grp_ClassInfo.Controls.Add(this.cbo_Coaches);
            this.grp_ClassInfo.Controls.Add(this.cbo_Type);
            this.grp_ClassInfo.Controls.Add(this.lbl_Gender);
            this.grp_ClassInfo.Controls.Add(this.txt_Gender);
            this.grp_ClassInfo.Controls.Add(this.lbl_Sessions);
            this.grp_ClassInfo.Controls.Add(this.txt_Sessions);
            this.grp_ClassInfo.Controls.Add(this.lbl_SessionsTitle);
            this.grp_ClassInfo.Controls.Add(this.lbl_CreditType);
            this.grp_ClassInfo.Controls.Add(this.txt_CreditType);
            this.grp_ClassInfo.Controls.Add(this.lbl_Type);
            this.grp_ClassInfo.Controls.Add(this.txt_EndDate);
            this.grp_ClassInfo.Controls.Add(this.txt_StartDate);
            this.grp_ClassInfo.Controls.Add(this.lbl_Desc);
            this.grp_ClassInfo.Controls.Add(this.txt_Desc);
            this.grp_ClassInfo.Controls.Add(this.lbl_EndDate);
            this.grp_ClassInfo.Controls.Add(this.chk_SendReminder);
            this.grp_ClassInfo.Controls.Add(this.lbl_Class);
            this.grp_ClassInfo.Controls.Add(this.cbo_Classes);
            this.grp_ClassInfo.Controls.Add(this.lbl_CoachID);
            this.grp_ClassInfo.Controls.Add(this.lbl_StartDate);
            this.grp_ClassInfo.Location = new System.Drawing.Point(361, 12);
            this.grp_ClassInfo.Name = "grp_ClassInfo";
            this.grp_ClassInfo.Size = new System.Drawing.Size(345, 320);
            this.grp_ClassInfo.TabIndex = 2;
            this.grp_ClassInfo.TabStop = false;
            this.grp_ClassInfo.Text = "Class";
            // 
            // cbo_Type
            // 
            this.cbo_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Type.Enabled = false;
            this.cbo_Type.FormattingEnabled = true;
            this.cbo_Type.Location = new System.Drawing.Point(71, 53);
            this.cbo_Type.Name = "cbo_Type";
            this.cbo_Type.Size = new System.Drawing.Size(172, 21);
            this.cbo_Type.TabIndex = 2;
            // 
            // lbl_Gender
            // 
            this.lbl_Gender.AutoSize = true;
            this.lbl_Gender.Location = new System.Drawing.Point(249, 110);
            this.lbl_Gender.Name = "lbl_Gender";
            this.lbl_Gender.Size = new System.Drawing.Size(48, 13);
            this.lbl_Gender.TabIndex = 111;
            this.lbl_Gender.Text = "Gender:";
            // 
            // txt_Gender
            // 
            this.txt_Gender.BackColor = System.Drawing.SystemColors.Info;
            this.txt_Gender.Location = new System.Drawing.Point(71, 107);
            this.txt_Gender.Name = "txt_Gender";
            this.txt_Gender.ReadOnly = true;
            this.txt_Gender.Size = new System.Drawing.Size(172, 21);
            this.txt_Gender.TabIndex = 4;
            // 
            // lbl_Sessions
            // 
            this.lbl_Sessions.AutoSize = true;
            this.lbl_Sessions.Location = new System.Drawing.Point(29, 137);
            this.lbl_Sessions.Name = "lbl_Sessions";
            this.lbl_Sessions.Size = new System.Drawing.Size(36, 13);
            this.lbl_Sessions.TabIndex = 109;
            this.lbl_Sessions.Text = "Sessions";
            // 
            // lbl_SessionsTitle
            // 
            this.lbl_SessionsTitle.AutoSize = true;
            this.lbl_SessionsTitle.Location = new System.Drawing.Point(249, 137);
            this.lbl_SessionsTitle.Name = "lbl_SessionsTitle";
            this.lbl_SessionsTitle.Size = new System.Drawing.Size(60, 13);
            this.lbl_SessionsTitle.TabIndex = 107;
            this.lbl_SessionsTitle.Text = "Sessions:";
            // 
            // lbl_CreditType
            // 
            this.lbl_CreditType.AutoSize = true;
            this.lbl_CreditType.Location = new System.Drawing.Point(249, 83);
            this.lbl_CreditType.Name = "lbl_CreditType";
            this.lbl_CreditType.Size = new System.Drawing.Size(54, 13);
            this.lbl_CreditType.TabIndex = 106;
            this.lbl_CreditType.Text = "Credit type:";
            // 
            // txt_CreditType
            // 
            this.txt_CreditType.BackColor = System.Drawing.SystemColors.Info;
            this.txt_CreditType.Location = new System.Drawing.Point(71, 80);
            this.txt_CreditType.Name = "txt_CreditType";
            this.txt_CreditType.ReadOnly = true;
            this.txt_CreditType.Size = new System.Drawing.Size(172, 21);
            this.txt_CreditType.TabIndex = 3;
            // 
            // lbl_Type
            // 
            this.lbl_Type.AutoSize = true;
            this.lbl_Type.Location = new System.Drawing.Point(249, 56);
            this.lbl_Type.Name = "lbl_Type";
            this.lbl_Type.Size = new System.Drawing.Size(55, 13);
            this.lbl_Type.TabIndex = 104;
            this.lbl_Type.Text = "Class type:";
            // 
            // lbl_Class
            // 
            this.lbl_Class.AutoSize = true;
            this.lbl_Class.Location = new System.Drawing.Point(249, 29);
            this.lbl_Class.Name = "lbl_Class";
            this.lbl_Class.Size = new System.Drawing.Size(53, 13);
            this.lbl_Class.TabIndex = 34;
            this.lbl_Class.Text = "Class:";
            // 
            // grp_Persons
            // 
            this.grp_Persons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.grp_Persons.Controls.Add(this.cbo_PersonGroup);
            this.grp_Persons.Controls.Add(this.lbl_PersonGroup);
            this.grp_Persons.Controls.Add(this.lst_Persons);
            this.grp_Persons.Location = new System.Drawing.Point(10, 12);
            this.grp_Persons.Name = "grp_Persons";
            this.grp_Persons.Size = new System.Drawing.Size(345, 320);
            this.grp_Persons.TabIndex = 1;
            this.grp_Persons.TabStop = false;
            this.grp_Persons.Text = "Persons";
            // 
            // cbo_PersonGroup
            // 
            this.cbo_PersonGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_PersonGroup.FormattingEnabled = true;
            this.cbo_PersonGroup.Location = new System.Drawing.Point(10, 26);
            this.cbo_PersonGroup.Name = "cbo_PersonGroup";
            this.cbo_PersonGroup.Size = new System.Drawing.Size(233, 21);
            this.cbo_PersonGroup.TabIndex = 1;
            this.cbo_PersonGroup.SelectedIndexChanged += new System.EventHandler(this.cbo_PersonGroup_SelectedIndexChanged);
            // 
            // lbl_PersonGroup
            // 
            this.lbl_PersonGroup.AutoSize = true;
            this.lbl_PersonGroup.Location = new System.Drawing.Point(249, 29);
            this.lbl_PersonGroup.Name = "lbl_PersonGroup";
            this.lbl_PersonGroup.Size = new System.Drawing.Size(65, 13);
            this.lbl_PersonGroup.TabIndex = 0;
            this.lbl_PersonGroup.Text = "Person group:";
            // 
            // lst_Persons
            // 
            this.lst_Persons.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Persons.Location = new System.Drawing.Point(6, 56);
            this.lst_Persons.Name = "lst_Persons";
            this.lst_Persons.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lst_Persons.Size = new System.Drawing.Size(333, 260);
            this.lst_Persons.TabIndex = 2;
            // 
            // grp_Payment
            // 
            this.grp_Payment.Controls.Add(this.txt_MainPrice);
            this.grp_Payment.Controls.Add(this.txt_Remark);
            this.grp_Payment.Controls.Add(this.lbl_Remark);
            this.grp_Payment.Controls.Add(this.cbo_Bank);
            this.grp_Payment.Controls.Add(this.lbl_Bank);
            this.grp_Payment.Controls.Add(this.cbo_Status);
            this.grp_Payment.Controls.Add(this.lbl_Status);
            this.grp_Payment.Controls.Add(this.txt_Price);
            this.grp_Payment.Controls.Add(this.txt_Discount);
            this.grp_Payment.Controls.Add(this.lbl_DiscountCurrency);
            this.grp_Payment.Controls.Add(this.lbl_Price);
            this.grp_Payment.Controls.Add(this.lbl_DiscountPercent);
            this.grp_Payment.Controls.Add(this.lbl_Discount);
            this.grp_Payment.Controls.Add(this.lbl_MainPriceCurrency);
            this.grp_Payment.Controls.Add(this.lbl_Tax);
            this.grp_Payment.Controls.Add(this.lbl_PriceCurrency);
            this.grp_Payment.Controls.Add(this.txt_DiscountPrice);
            this.grp_Payment.Controls.Add(this.lbl_TaxPercent);
            this.grp_Payment.Controls.Add(this.txt_Tax);
            this.grp_Payment.Controls.Add(this.txt_TaxPrice);
            this.grp_Payment.Controls.Add(this.lbl_MainPrice);
            this.grp_Payment.Controls.Add(this.lbl_TaxCurrency);
            this.grp_Payment.Location = new System.Drawing.Point(10, 338);
            this.grp_Payment.Name = "grp_Payment";
            this.grp_Payment.Size = new System.Drawing.Size(696, 143);
            this.grp_Payment.TabIndex = 3;
            this.grp_Payment.TabStop = false;
            this.grp_Payment.Text = "Payment";
            // 
            // txt_Remark
            // 
            this.txt_Remark.Location = new System.Drawing.Point(10, 82);
            this.txt_Remark.Multiline = true;
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(233, 48);
            this.txt_Remark.TabIndex = 10;
            // 
            // lbl_Remark
            // 
            this.lbl_Remark.AutoSize = true;
            this.lbl_Remark.Location = new System.Drawing.Point(249, 85);
            this.lbl_Remark.Name = "lbl_Remark";
            this.lbl_Remark.Size = new System.Drawing.Size(84, 13);
            this.lbl_Remark.TabIndex = 134;
            this.lbl_Remark.Text = "Remark:";
            // 
            // lbl_Bank
            // 
            this.lbl_Bank.AutoSize = true;
            this.lbl_Bank.Location = new System.Drawing.Point(249, 58);
            this.lbl_Bank.Name = "lbl_Bank";
            this.lbl_Bank.Size = new System.Drawing.Size(58, 13);
            this.lbl_Bank.TabIndex = 133;
            this.lbl_Bank.Text = "Bank:";
            // 
            // cbo_Status
            // 
            this.cbo_Status.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbo_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Status.FormattingEnabled = true;
            this.cbo_Status.Items.AddRange(new object[] {
            "Without receive",
            "With receive"});
            this.cbo_Status.Location = new System.Drawing.Point(71, 28);
            this.cbo_Status.Name = "cbo_Status";
            this.cbo_Status.Size = new System.Drawing.Size(172, 21);
            this.cbo_Status.TabIndex = 8;
            this.cbo_Status.SelectedIndexChanged += new System.EventHandler(this.cbo_ReceiveType_SelectedIndexChanged);
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Location = new System.Drawing.Point(249, 31);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(64, 13);
            this.lbl_Status.TabIndex = 129;
            this.lbl_Status.Text = "Receive status:";
            // 
            // txt_Discount
            // 
            this.txt_Discount.AcceptNegative = false;
            this.txt_Discount.Format = "#,##0";
            this.txt_Discount.HasDecimal = false;
            this.txt_Discount.Location = new System.Drawing.Point(569, 55);
            this.txt_Discount.MaxLength = 17;
            this.txt_Discount.Name = "txt_Discount";
            this.txt_Discount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Discount.Size = new System.Drawing.Size(25, 21);
            this.txt_Discount.TabIndex = 2;
            this.txt_Discount.Text = "0";
            this.txt_Discount.TextChanged += new System.EventHandler(this.txt_Discount_TextChanged);
            // 
            // lbl_DiscountCurrency
            // 
            this.lbl_DiscountCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DiscountCurrency.Location = new System.Drawing.Point(361, 58);
            this.lbl_DiscountCurrency.Name = "lbl_DiscountCurrency";
            this.lbl_DiscountCurrency.Size = new System.Drawing.Size(55, 13);
            this.lbl_DiscountCurrency.TabIndex = 113;
            this.lbl_DiscountCurrency.Text = "Rial";
            // 
            // lbl_Price
            // 
            this.lbl_Price.AutoSize = true;
            this.lbl_Price.Location = new System.Drawing.Point(600, 112);
            this.lbl_Price.Name = "lbl_Price";
            this.lbl_Price.Size = new System.Drawing.Size(54, 13);
            this.lbl_Price.TabIndex = 118;
            this.lbl_Price.Text = "Price:";
            // 
            // lbl_DiscountPercent
            // 
            this.lbl_DiscountPercent.AutoSize = true;
            this.lbl_DiscountPercent.Location = new System.Drawing.Point(545, 58);
            this.lbl_DiscountPercent.Name = "lbl_DiscountPercent";
            this.lbl_DiscountPercent.Size = new System.Drawing.Size(18, 13);
            this.lbl_DiscountPercent.TabIndex = 112;
            this.lbl_DiscountPercent.Text = "%";
            // 
            // lbl_Discount
            // 
            this.lbl_Discount.AutoSize = true;
            this.lbl_Discount.Location = new System.Drawing.Point(600, 58);
            this.lbl_Discount.Name = "lbl_Discount";
            this.lbl_Discount.Size = new System.Drawing.Size(41, 13);
            this.lbl_Discount.TabIndex = 111;
            this.lbl_Discount.Text = "Discount:";
            // 
            // lbl_MainPriceCurrency
            // 
            this.lbl_MainPriceCurrency.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_MainPriceCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MainPriceCurrency.Location = new System.Drawing.Point(361, 31);
            this.lbl_MainPriceCurrency.Name = "lbl_MainPriceCurrency";
            this.lbl_MainPriceCurrency.Size = new System.Drawing.Size(55, 13);
            this.lbl_MainPriceCurrency.TabIndex = 110;
            this.lbl_MainPriceCurrency.Text = "Rial";
            // 
            // lbl_Tax
            // 
            this.lbl_Tax.AutoSize = true;
            this.lbl_Tax.Location = new System.Drawing.Point(600, 85);
            this.lbl_Tax.Name = "lbl_Tax";
            this.lbl_Tax.Size = new System.Drawing.Size(39, 13);
            this.lbl_Tax.TabIndex = 114;
            this.lbl_Tax.Text = "Tax:";
            // 
            // lbl_PriceCurrency
            // 
            this.lbl_PriceCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PriceCurrency.Location = new System.Drawing.Point(361, 112);
            this.lbl_PriceCurrency.Name = "lbl_PriceCurrency";
            this.lbl_PriceCurrency.Size = new System.Drawing.Size(55, 13);
            this.lbl_PriceCurrency.TabIndex = 117;
            this.lbl_PriceCurrency.Text = "Rial";
            // 
            // txt_DiscountPrice
            // 
            this.txt_DiscountPrice.AcceptNegative = false;
            this.txt_DiscountPrice.Format = "#,##0";
            this.txt_DiscountPrice.HasDecimal = false;
            this.txt_DiscountPrice.Location = new System.Drawing.Point(422, 55);
            this.txt_DiscountPrice.MaxLength = 17;
            this.txt_DiscountPrice.Name = "txt_DiscountPrice";
            this.txt_DiscountPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_DiscountPrice.Size = new System.Drawing.Size(117, 21);
            this.txt_DiscountPrice.TabIndex = 3;
            this.txt_DiscountPrice.Text = "0";
            this.txt_DiscountPrice.TextChanged += new System.EventHandler(this.txt_DiscountPrice_TextChanged);
            // 
            // lbl_TaxPercent
            // 
            this.lbl_TaxPercent.AutoSize = true;
            this.lbl_TaxPercent.Location = new System.Drawing.Point(545, 85);
            this.lbl_TaxPercent.Name = "lbl_TaxPercent";
            this.lbl_TaxPercent.Size = new System.Drawing.Size(18, 13);
            this.lbl_TaxPercent.TabIndex = 115;
            this.lbl_TaxPercent.Text = "%";
            // 
            // txt_Tax
            // 
            this.txt_Tax.AcceptNegative = false;
            this.txt_Tax.Format = "#,##0";
            this.txt_Tax.HasDecimal = false;
            this.txt_Tax.Location = new System.Drawing.Point(569, 82);
            this.txt_Tax.MaxLength = 17;
            this.txt_Tax.Name = "txt_Tax";
            this.txt_Tax.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Tax.Size = new System.Drawing.Size(25, 21);
            this.txt_Tax.TabIndex = 4;
            this.txt_Tax.Text = "0";
            this.txt_Tax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_TaxPrice
            // 
            this.txt_TaxPrice.AcceptNegative = false;
            this.txt_TaxPrice.Format = "#,##0";
            this.txt_TaxPrice.HasDecimal = false;
            this.txt_TaxPrice.Location = new System.Drawing.Point(422, 82);
            this.txt_TaxPrice.MaxLength = 17;
            this.txt_TaxPrice.Name = "txt_TaxPrice";
            this.txt_TaxPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_TaxPrice.Size = new System.Drawing.Size(117, 21);
            this.txt_TaxPrice.TabIndex = 5;
            this.txt_TaxPrice.Text = "0";
            this.txt_TaxPrice.TextChanged += new System.EventHandler(this.txt_TaxPrice_TextChanged);
            // 
            // lbl_MainPrice
            // 
            this.lbl_MainPrice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_MainPrice.AutoSize = true;
            this.lbl_MainPrice.Location = new System.Drawing.Point(600, 31);
            this.lbl_MainPrice.Name = "lbl_MainPrice";
            this.lbl_MainPrice.Size = new System.Drawing.Size(37, 13);
            this.lbl_MainPrice.TabIndex = 103;
            this.lbl_MainPrice.Text = "Fee:";
            // 
            // lbl_TaxCurrency
            // 
            this.lbl_TaxCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TaxCurrency.Location = new System.Drawing.Point(361, 85);
            this.lbl_TaxCurrency.Name = "lbl_TaxCurrency";
            this.lbl_TaxCurrency.Size = new System.Drawing.Size(55, 13);
            this.lbl_TaxCurrency.TabIndex = 116;
            this.lbl_TaxCurrency.Text = "Rial";
            // 
            // PersonClassGroupAddForm
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(718, 525);
            this.Controls.Add(this.grp_Payment);
            this.Controls.Add(this.grp_Persons);
            this.Controls.Add(this.grp_ClassInfo);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(734, 564);
            this.Name = "PersonClassGroupAddForm";
            this.Text = "Add persons to class";
            this.Load += new System.EventHandler(this.frmPersonAdd_Load);
            this.grp_ClassInfo.ResumeLayout(false);
            this.grp_ClassInfo.PerformLayout();
            this.grp_Persons.ResumeLayout(false);
            this.grp_Persons.PerformLayout();
            this.grp_Payment.ResumeLayout(false);
            this.grp_Payment.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
