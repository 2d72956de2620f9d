/*
 * Registers a person in a class, or edits an existing registration, and records the payment that
 * goes with it. The constructors pick a mode and caption, InitForm builds the controls, and the
 * Load handler fills the person, class, coach, bank and sport lists. Load also preselects the
 * class and person from the IDs passed in and, when editing, copies the stored detail into the
 * fields. Selection handlers keep the shared classInfo and personInfo fields current for the later
 * handlers, and the price, discount and tax boxes recompute one another through their TextChanged
 * handlers. OK validates, may save a private class, inserts a PersonClass record if none exists,
 * creates a Receive, inserts or updates the detail row, and manages end-of-class reminders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Branding;
using ZalteZo.Framework;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using FormHelpers;
using Formatting;
using Tools;

namespace ZalteZo.PersonManage
{
    /// <summary>
    /// کلاس فرم جزئیات کلاس هنرجو
    /// </summary>
    public class PersonClassDetailAddForm : LocalForm
    {
        #region Declare

        /// <summary>
        /// ID of the registration detail being edited. A nonzero value makes Load fill the fields
        /// from the stored row and makes OK call Update instead of Insert.
        /// </summary>
        private int pcdID;
        /// <summary>
        /// Stored detail, loaded only when editing and null otherwise. CreateReceive and OK read it
        /// to remove the previous receive and reminder before saving new ones.
        /// </summary>
        private PersonClassDetail personClassDetail;
        /// <summary>
        /// Currently selected person. The person combo handler replaces it, and validation, status
        /// text and saving all read it.
        /// </summary>
        private Person personInfo = new Person();
        /// <summary>
        /// Currently selected class. Class selection replaces it, and OK rebuilds it from the form
        /// fields when it saves a new private class.
        /// </summary>
        private Class classInfo = new Class();
        /// <summary>
        /// Net price that ComputePcdValue keeps up to date. CreateReceive records a payment only
        /// when this value is above zero.
        /// </summary>
        private double PcdPrice;
        /// <summary>
        /// Credit type of a private class, taken from the constructor argument or from a selected
        /// class of type 3. SetEnd_Date and PrivateClassInit compare it with the time-based value.
        /// </summary>
        private string privateCredit = "";
        /// <summary>
        /// Caption applied in Load. It defaults to the new-registration text, and each constructor
        /// may replace it.
        /// </summary>
        private string FormText = "ثبت هنرجو جدید در کلاس";
        /// <summary>
        /// Mode set by the constructors. It keeps the default Add value when neither pcID nor pcdID
        /// is positive.
        /// </summary>
        private AddMode frm;
        /// <summary>
        /// Class to preselect and lock. When editing, Load overwrites it with the stored class ID,
        /// and OK updates rather than inserts a private class whenever it is nonzero.
        /// </summary>
        private int classID;
        /// <summary>
        /// PersonClass ID. When it is positive, Load locks both the class and the person to that
        /// record's values.
        /// </summary>
        private int pcID;
        /// <summary>
        /// Each list stays aligned with its combo box, so a combo's SelectedIndex is used directly
        /// as an index into the matching list.
        /// </summary>
        private List<Person> personList;
        private List<Class> classList;
        /// <summary>
        /// Index 0 always holds a placeholder person with ID -1. Selecting it stores a null coach
        /// on save.
        /// </summary>
        private List<Person> coachList;
        private List<Bank> bankList;
        private List<Sport> sportList;
        /// <summary>
        /// True while a private class is being registered. It switches on class-name and sport
        /// validation and selects the class-saving path in OK.
        /// </summary>
        private bool isPrivateClass;
        /// <summary>
        /// Card-reader devices. The count decides which POS buttons stay visible, and the two
        /// buttons use entries 0 and 1.
        /// </summary>
        private List<Pos> posList;

        /// <summary>
        /// Only Add triggers the capacity warning in OK, and only New, together with
        /// isPrivateClass, makes OK create or update a class.
        /// </summary>
        private enum AddMode
        {
            Add = 0,
            Edit = 1,
            EditFromEmpClub = 2,
            New = 3
        }

        #endregion

        #region Constructor & InitForm

        /// <summary>
        /// pcID takes precedence over pcdID. For example, arguments (5, 3, 0) give EditFromEmpClub
        /// with the re-registration caption, and (5, 0, 0) give Edit.
        /// </summary>
        public PersonClassDetailAddForm(int pcdID, int pcID, int classID)
        {
            this.pcdID = pcdID;
            this.classID = classID;
            this.pcID = pcID;
            if (pcID > 0)
            {
                FormText = "ثبت دوباره شخص در کلاس";
                frm = AddMode.EditFromEmpClub;
            }
            else if (pcdID > 0)
            {
                FormText = "ویرایش کلاس شخص";
                frm = AddMode.Edit;
            }
            InitForm();
        }

        /// <summary>
        /// All three IDs are zero, so Load neither preselects nor loads a stored detail. The final
        /// caption and credit type are the ones assigned last.
        /// </summary>
        public PersonClassDetailAddForm(string privateCredit)
        {
            personInfo = new Person();
            classInfo = new Class();
            this.privateCredit = "";
            FormText = "ثبت کلاس خصوصی";
            pcdID = classID = pcID = 0;

            this.privateCredit = privateCredit;
            isPrivateClass = true;
            FormText = "ثبت مشتری جدید در کلاس خصوصی";
            frm = AddMode.New;

            InitForm();
            // Runs after InitForm because it changes controls that InitializeComponent creates.
            // classInfo is still the empty Class here, so its branch is taken.
            PrivateClassInit();
        }

        public void InitForm()
        {
            InitializeComponent();

            // Only the label text changes per software. The coach combo behaves the same either
            // way.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
                coachLabel.Text = "نام و نام خانوادگی مربی";

            //ClassType List
            classTypeComboBox.Items.AddRange(new object[] { "عمومی", "خصوصی", "پرسنل" });

            // With zero devices both POS buttons are hidden, and with one device only the second
            // is hidden, because the second button reads posList[1].
            posList = Pos.GetList(true, true);
            int count = posList.Count;
            switch (count)
            {
                case 0:
                    firstPosButton.Visible = secondPosButton.Visible = false;
                    break;
                case 1:
                    secondPosButton.Visible = false;
                    break;
                default: break;
            }
        }

        //Load
        private void PersonClassDetailAddForm_Load(object sender, EventArgs e)
        {
            // The caption is applied here rather than in the constructor, so the value left by the
            // constructor is the one shown.
            Text = FormText;

            // A setting of 1 turns off Persian formatting on both date pickers. Any other value
            // keeps the designer default.
            if (Utils.DisplayData.EnterDateLanguage == 1)
            {
                startDatePicker.UsePersianFormat = finishDatePicker.UsePersianFormat = false;
            }

            //Set Today StartDate
            startDatePicker.Value = DateTime.Today;

            //Fill Receipt
            receiptTypeComboBox.SelectedIndex = 0;

            //Fill Person
            personList = Person.GetList("");
            // With no persons the form closes before any other list is loaded, so later code can
            // assume personList has at least one entry.
            if (personList == null || personList.Count == 0)
            {
                MessageBoxFa.Show("هیچ عضوی جهت پرداخت کلاس وجود ندارد", "پیام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                Close();
                return;
            }
            else
                AppHelpers.FillPersonComboBox(ref personComboBox, personList);

            //Fill Class
            classList = Class.GetList();
            // A private class can be registered even when no classes exist, so the empty-list
            // check applies only to ordinary registrations.
            if (!isPrivateClass)
            {
                if (classList == null || classList.Count == 0)
                {
                    MessageBoxFa.Show("هیچ کلاسی تعریف نشده است", "پیام", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Close();
                    return;
                }
            }
            // The class combo is filled even when the list is empty, so that private-class mode
            // still has a valid list to index.
            AppHelpers.FillEntityCompletionComboBox(classList, ref classComboBox);

            //Coach Combobox
            coachList = new List<Person>();
            // The placeholder must stay at index 0, because OK and DisplayField treat index 0 as
            // "no coach".
            coachList.Add(new Person(-1, "مدیریت"));
            coachList.AddRange(Person.GetList("Coach"));
            AppHelpers.FillPersonComboBox(ref coachComboBox, coachList);
            coachComboBox.SelectedIndex = 0;

            //BankComb
            bankList = Bank.GetList();
            AppHelpers.FillEntityComboBox(bankList, ref bankComboBox);
            // Defaults to the first bank. CreateReceive reads bankList at this index, and it maps
            // index 0 to receive type 1.
            if ((bankComboBox.Items.Count > 0))
            {
                bankComboBox.SelectedIndex = 0;
            }

            //SportCombobox
            sportList = Sport.GetList();
            AppHelpers.FillEntityComboBox(sportList, ref sportComboBox);
            if (sportComboBox.Items.Count > 0)
                sportComboBox.SelectedIndex = 0;

            //Set SelectedClass
            if (classID > 0)
            {
                // IndexOfEntityId finds the combo position of the entity with this ID. Setting it
                // fires classComboBox_SelectedIndexChanged, which loads classInfo and the class
                // fields.
                classComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(classID, classList.ToArray());
                classComboBox.Enabled = false;
            }

            //Set SelectedPerson and SelectedClass
            if (pcID > 0)
            {
                // The person comes from an existing PersonClass, so adding a new person is not
                // offered.
                addPersonButton.Visible = false;

                // Only the class and person IDs of this record are used here, to select and lock
                // both combos.
                PersonClass pc = PersonClass.Get(pcID);

                classComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(pc.ClassInfo.ID, classList.ToArray());
                classComboBox.Enabled = false;

                personComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(pc.PersonInfo.ID, personList.ToArray());
                personComboBox.Enabled = false;
            }

            //Set ToEdit
            if (pcdID != 0)
            {
                // In edit mode the person and class are fixed. Only the price, dates, coach and
                // payment can change.
                addPersonButton.Visible = false;

                personComboBox.Enabled = classComboBox.Enabled = false;

                personClassDetail = PersonClassDetail.Get(pcdID);

                // classID is overwritten so that a later private-class save updates this class
                // instead of inserting a new one.
                classID = personClassDetail.ClassInfo.ID;
                // Setting these indices fires the selection handlers, and DisplayField then resets
                // price, sessions, dates and coach from the class. The stored values assigned
                // below must come afterwards to win.
                classComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(personClassDetail.ClassInfo.ID, classList.ToArray());
                personComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(personClassDetail.PersonInfo.ID, personList.ToArray());

                //Value
                mainPriceTextBox.Text = personClassDetail.MainPrice.ToString();
                // Each assignment fires that box's TextChanged handler, which reruns
                // ComputePcdValue, so the total follows the stored amounts.
                discountTextBox.Text = personClassDetail.DiscountPrice.ToString();
                taxTextBox.Text = personClassDetail.TaxPrice.ToString();
                sessionsTextBox.Text = personClassDetail.Sessions.ToString();

                //Date
                startDatePicker.Value = personClassDetail.StartDate;
                // Assigning the start date fires SetEnd_Date, so the stored finish date has to be
                // set after the start date.
                finishDatePicker.Value = personClassDetail.FinishDate;
                descTextBox.Text = personClassDetail.Desc;

                // With no stored coach, the coach that DisplayField chose from the class stays
                // selected.
                if (personClassDetail.CoachInfo != null)
                    coachComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(personClassDetail.CoachInfo.ID, coachList.ToArray());

                //Receive
                if (personClassDetail.ReceiveInfo.ID > 0)
                {
                    //Desc
                    receiveDescTextBox.Text = personClassDetail.ReceiveInfo.Desc;

                    //SetAccount or Pos
                    if (personClassDetail.ReceiveInfo.Type != 0)
                    {
                        // A nonzero receive type means a payment was recorded, so the form
                        // switches to the "with receipt" option, index 1.
                        receiptTypeComboBox.SelectedIndex = 1;

                        //Bank
                        if ((bankComboBox.Items.Count > 0) && personClassDetail.BankInfo.ID > 0)
                            bankComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(personClassDetail.BankInfo.ID, bankList.ToArray());
                    }
                }
            }

            // Final recompute so the total box matches whatever the steps above left in the price
            // fields, including when nothing was loaded.
            ComputePcdValue();
        }

        /// <summary>
        /// Acts only when classInfo is null or has an empty name, as with the blank Class the
        /// private constructor creates. It swaps the class combo for a free-text name box and
        /// unlocks the class fields.
        /// </summary>
        private void PrivateClassInit()
        {
            if (classInfo == null || string.IsNullOrEmpty(classInfo.Name))
            {
                // Both controls share one position, so only one of them is shown at a time.
                classNameTextBox.Visible = true;
                classComboBox.Visible = false;

                // Selects the third class-type entry, the index DisplayField uses for ClassType 3.
                classTypeComboBox.SelectedIndex = 2;
                creditTypeTextBox.Text = privateCredit;
                sexComboBox.Enabled = true;
                salonTextBox.ReadOnly = false;
                salonTextBox.BackColor = System.Drawing.SystemColors.Window;

                sportLabel.Visible = sportComboBox.Visible = true;
                // Time-based credit counts in hours and any other credit type counts in sessions.
                // OK later uses the same comparison.
                sessionsUnitLabel.Text = privateCredit == "زمانی" ? "ساعت" : "جلسه";
            }
        }

        //BackButton Click
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Same result as the designer's CancelButton setting, set explicitly before closing.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        //OK Button Click
        private void okButton_Click(object sender, EventArgs e)
        {
            // The validator raises ValidatePro for each required control, and any failure stops
            // the save before anything is written.
            if (!validator.Validate())
                return;

            // A new private class is built from the form fields and saved first, so the
            // registration below can reference its ID.
            if (isPrivateClass && frm == AddMode.New)
            {
                // A private class is stored as ClassType 3 with capacity 1 and FullTime set, and
                // takes its price and sessions from the form.
                classInfo = new Class(0, classNameTextBox.Text)
                   {
                       SportInfo = new Sport(sportList[sportComboBox.SelectedIndex].ID,
                                             sportList[sportComboBox.SelectedIndex].Name),
                       CoachInfo = coachComboBox.SelectedIndex == 0 ? null : coachList[coachComboBox.SelectedIndex],
                       ClassType = 3,
                       Salon = salonTextBox.Text,
                       Schedule = "",
                       FixedFee = mainPriceTextBox.GetValue(),
                       CreditType = privateCredit,
                       Sessions = sessionsTextBox.GetValue(),
                       MaxCapacity = 1,
                       Sex = sexComboBox.Text,
                       StartDate = startDatePicker.Value.Value,
                       FinishDate = finishDatePicker.Value,
                       Desc = descTextBox.Text,
                       FullTime = true
                   };

                // With no classID a new class is inserted and its ID is adopted. Otherwise the
                // existing class is updated under the same ID.
                if (classID == 0)
                {
                    classInfo.ID = Class.Insert(classInfo);
                }
                else
                {
                    classInfo.ID = classID;
                    Class.Update(classInfo);
                } 
            }

            // Warns only in Add mode when a limit is set and already reached. For example,
            // MaxCapacity 10 and MemberCount 10 asks for confirmation, while MaxCapacity 0 never
            // does.
            if (classInfo.MaxCapacity > 0 && classInfo.MaxCapacity <= classInfo.MemberCount && frm == AddMode.Add)
            {
                if (MessageBoxFa.Show("با ادامه ی فرایند تعداد ثبت نام های این کلاس از حد نصاب مجاز بیشتر خواهد شد!\nآیا مطمئنید؟", "سوال", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            }

            // Looks up the existing enrolment for this class and person. A null result means this
            // is the person's first registration in the class.
            PersonClass pc = PersonClass.Get(classInfo.ID, personInfo.ID);

            //Class Date Control
            if (classInfo.CreditType == "زمانی")
            {
                // A time-based type-1 class that has already ended asks for confirmation.
                // Declining aborts with nothing saved.
                if ((classInfo.ClassType == 1) && (classInfo.FinishDate < DateTime.Today))
                {
                    if (MessageBoxFa.Show("تاریخ پایان کلاس کمتر از امروز می باشد، آیا مطمئن هستید؟", "پیام", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
                }

                // For types 2 and 3, choosing a finish date earlier than the latest recorded
                // finish date asks for confirmation and shows that date.
                if ((classInfo.ClassType == 2 || classInfo.ClassType == 3) && pc != null)
                {
                    if ((finishDatePicker.Value < pc.LastFinishDate))
                    {
                        if (MessageBoxFa.Show("تاریخ پایان کلاس انتخابی کمتر از کلاس افزوده شده آخر است." + "\n" + "تاریخ پایان کلاس ثبت شده:" + PersianDateHelper.FormatPersianDateNumeric(pc.LastFinishDate.Value) + "\n" + "آیا مطمئن هستید؟", "پیام", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
                    } 
                }
            }
            else if ((classInfo.ClassType == 1) && (classInfo.CreditType == "جلسات") && (pc != null))
            {
                // A sessions-based type-1 enrolment with no remaining sessions asks before adding
                // more.
                if (pc.SumRemainSessions == 0)
                {
                    if (MessageBoxFa.Show("جلسات کلاس انتخاب شده تماما استفاده شده است، آیا مطمئن هستید؟", "پیام", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
                }
            }

            // Created before the enrolment and detail rows because CreateReceive may delete the
            // old receive and insert a new one, and its result is stored on the detail.
            Receive receive = CreateReceive();
            // An existing enrolment is reused unchanged. Only a new one takes its dates, sessions
            // and price totals from the form.
            PersonClass personClass = pc ?? new PersonClass
                                              {
                                                  ClassInfo = classInfo,
                                                  PersonInfo = personInfo,
                                                  ValidateType = PersonClass.GetValidateType(classInfo),
                                                  FirstStartDate = startDatePicker.Value.Value,
                                                  LastStartDate = startDatePicker.Value.Value,
                                                  LastFinishDate = finishDatePicker.Value,
                                                  SumSessions = sessionsTextBox.GetValue(),
                                                  SumUsedSessions = 0,
                                                  SumRemainSessions = sessionsTextBox.GetValue(),
                                                  SumMainPrice = mainPriceTextBox.GetValue(),
                                                  SumDiscountPrice = discountTextBox.GetValue(),
                                                  SumTaxPrice = taxTextBox.GetValue(),
                                                  SumPrice = totalPriceTextBox.GetValue()
                                              };
            // Only a new enrolment is inserted, and its ID is then used as the detail's
            // PersonClassID.
            if(pc == null)
                personClass.ID = PersonClass.Insert(personClass);

            //PCD Info
            PersonClassDetail pcd = new PersonClassDetail(0, "")
                                        {
                                            PersonClassID = personClass.ID,
                                            PersonInfo = personInfo,
                                            ClassInfo = classInfo,
                                            CoachInfo = coachComboBox.SelectedIndex == 0 ? null : coachList[coachComboBox.SelectedIndex],
                                            ReceiveInfo = receive,
                                            BankInfo = receive.BankInfo,
                                            StartDate = startDatePicker.Value.Value,
                                            FinishDate = finishDatePicker.Value,
                                            Sessions = sessionsTextBox.GetValue(),
                                            Price = totalPriceTextBox.GetValue(),
                                            TaxPrice = taxTextBox.GetValue(),
                                            DiscountPrice = discountTextBox.GetValue(),
                                            MainPrice = mainPriceTextBox.GetValue(),
                                            Desc = descTextBox.Text
                                        };

            // A new detail is inserted and an SMS is sent for its new ID. An edited detail keeps
            // pcdID and is updated without an SMS.
            if (pcdID == 0)
            {
                int p = PersonClassDetail.Insert(pcd);
                
                //Send SMS
                PersonClassDetail.SendSMS(p, true);
            }
            else
            {
                pcd.ID = pcdID;
                PersonClassDetail.Update(pcd);
            }

            //Delete OldReminder
            if (personClassDetail != null && (personClassDetail.ClassInfo.CreditType == "زمانی"))
            {
                // When editing a time-based type-2 or type-3 registration, the reminder keyed by
                // the old finish date, the person and the reminder type is removed, so changing
                // dates does not leave a stale one.
                if (personClassDetail.ClassInfo.ClassType == 2 || personClassDetail.ClassInfo.ClassType == 3)
                    Reminder.Delete(personClassDetail.FinishDate, personInfo.ID, "پایان کلاس");
            }

            //Reminder
            if (reminderCheckBox.Checked && creditTypeTextBox.Text == "زمانی" && (classTypeComboBox.SelectedIndex == 1 || classTypeComboBox.SelectedIndex == 2))
            {
                // Uses what the form shows: a time-based credit type and class-type index 1 or 2,
                // which DisplayField maps from ClassType 2 or 3. The reminder date is the chosen
                // finish date.
                Reminder remin = new Reminder(0, "پایان کلاس خصوصی " + classInfo.Name + " برای: " + personInfo.Name)
                                     {
                                         Date = finishDatePicker.Value.Value,
                                         Number = 3,
                                         PersonInfo = new Person(personInfo.ID, personInfo.Name),
                                         Type = "پایان کلاس"
                                     };
                Reminder.Insert(remin);
            }

            // Reached only when every confirmation above was accepted and all saves ran.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds the payment for this registration. It returns either a newly inserted Receive or
        /// a placeholder with ID -1 when nothing is recorded.
        /// </summary>
        private Receive CreateReceive()
        {
            // The bank is read from the current selection and then cleared to -1 and an empty name
            // when no receipt is chosen.
            int BankID = bankList[bankComboBox.SelectedIndex].ID;
            string BankName = bankList[bankComboBox.SelectedIndex].Name;

            //Pay Type
            int RecType = 0;
            if (receiptTypeComboBox.SelectedIndex == 1)
            {
                // The first bank entry gives type 1 and any other entry gives type 2. For example,
                // bank index 3 gives 2, and "no receipt" leaves type 0.
                RecType = bankComboBox.SelectedIndex == 0 ? 1 : 2;
            }
            else
            {
                BankID = -1;
                BankName = "";
            }

            // Default result with ID -1, returned whenever no new receive is inserted.
            Receive receive = new Receive(-1, "") { BankInfo = new Bank(BankID, BankName) };

            // For Edit -> Most Delete Exist Receive											
            if (personClassDetail != null)
            {
                // When editing, a previously recorded receive of type 1 or 2 is deleted first, so
                // saving replaces the payment instead of adding a second one.
                if (personClassDetail.ReceiveInfo.Type == 1 ||
                    personClassDetail.ReceiveInfo.Type == 2)
                {
                    Receive.Delete(personClassDetail.ReceiveInfo.ID, false);
                }
            }

            //Compute PcdPrice
            if (PcdPrice > 0)
            {
                // A receive is stored only for a positive price together with a receipt type. A
                // price of 0 or the "no receipt" option returns the placeholder.
                if (RecType == 1 || RecType == 2)
                {
                    receive = new Receive(0, "")
                                {
                                    Date = startDatePicker.Value.Value,
                                    PersonInfo = personList[personComboBox.SelectedIndex],
                                    Price = PcdPrice,
                                    Desc = receiveDescTextBox.Text,
                                    Type = RecType,
                                    BankInfo = new Bank(BankID, BankName)
                                };
                    // The inserted ID is kept so the detail row can reference this receive.
                    receive.ID = Receive.Insert(receive);
                }
            }
            return receive;
        }

        /// <summary>
        /// Updates classInfo, the status text and the class fields whenever the chosen class
        /// changes.
        /// </summary>
        private void classComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text that matches no list entry leaves the index at -1, and the previous classInfo
            // stays in place.
            if (classComboBox.SelectedIndex < 0)
                return;

            classInfo = classList[classComboBox.SelectedIndex];
            // The status combines the class with whatever person is currently selected, which may
            // still be the empty Person.
            statusTextBox.Text = PersonClass.GetStatus(classInfo, personInfo);
            // A class of type 3 switches to private mode, takes over its credit type and name, and
            // fixes its sport.
            if (classInfo.ClassType == 3)
            {
                isPrivateClass = true;
                sportComboBox.Enabled = false;
                privateCredit = classInfo.CreditType;
                classNameTextBox.Text = classInfo.Name;
                PrivateClassInit();
            }
            else
                isPrivateClass = false;
            // Runs in both branches and overwrites price, sessions, dates and coach with the
            // class's values.
            DisplayField();
        }

        //SelectedIndex Changed
        private void personComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no valid selection the default picture is shown and personInfo is left
            // unchanged.
            if (personComboBox.SelectedIndex < 0)
            {
                personPictureBox.Image = Properties.Resources.Emp;
                return;
            }

            personInfo = personList[personComboBox.SelectedIndex];
            statusTextBox.Text = PersonClass.GetStatus(classInfo, personInfo);
            // Pictures live at executable directory, then LinkText, then the person ID with .jpg,
            // so ID 42 resolves to "<dir>\<LinkText>\42.jpg".
            string PicPath = string.Format("{0}\\{1}\\{2}.jpg", LauncherSettings.ExecutableDirectory, LauncherSettings.LinkText, personList[personComboBox.SelectedIndex].ID);
            if (File.Exists(PicPath))
                personPictureBox.ImageLocation = PicPath;
            else
                personPictureBox.Image = Properties.Resources.Emp;
        }

        /// <summary>
        /// Copies the selected class's settings into the form and decides which fields stay
        /// editable for that class type.
        /// </summary>
        private void DisplayField()
        {
            if (classInfo == null)
                return;

            #region Display

            // Resets the reminder and locks the start date and sessions. Types 2 and 3 unlock them
            // below.
            reminderCheckBox.Visible = false;
            reminderCheckBox.Checked = false;
            startDatePicker.Enabled = false;
            sessionsTextBox.Enabled = false;

            //Display Class Info
            mainPriceTextBox.Text = classInfo.FixedFee.ToString();
            sexComboBox.Text = classInfo.Sex;
            salonTextBox.Text = classInfo.Salon;
            // ClassType 1 to 3 maps to list indices 0 to 2. Any other value would fall outside the
            // three items.
            classTypeComboBox.SelectedIndex = classInfo.ClassType - 1;
            creditTypeTextBox.Text = classInfo.CreditType;
            sessionsTextBox.Text = classInfo.Sessions.ToString();
            sessionsUnitLabel.Text = classInfo.CreditType == "زمانی" ? "ساعت" : "جلسه";
            // Selects the class's coach, or the placeholder at index 0 when the class has none.
            coachComboBox.SelectedIndex = classInfo.CoachInfo != null ? AppHelpers.IndexOfEntityId(classInfo.CoachInfo.ID, coachList.ToArray()) : 0;

            // Type 1 uses the class's own dates. The finish date is kept only for time-based
            // credit and is cleared otherwise.
            if (classInfo.ClassType == 1)
            {
                startDatePicker.Value = classInfo.StartDate;
                finishDatePicker.Value = classInfo.CreditType == "زمانی" ? classInfo.FinishDate : null;
                return;
            }
            else if (classInfo.ClassType == 2 || classInfo.ClassType == 3)
            {
                startDatePicker.Enabled = true;
                sessionsTextBox.Enabled = true;

                // Types 2 and 3 start today. Time-based credit ends that many days later, so 30
                // sessions give a finish date 30 days from today.
                startDatePicker.Value = DateTime.Today;
                finishDatePicker.Value = classInfo.CreditType == "زمانی" ? (DateTime?)DateTime.Today.AddDays(sessionsTextBox.GetValue()) : null;

                // The reminder box is shown only for time-based credit but is checked in every
                // case. OK still checks the credit type before it adds a reminder.
                reminderCheckBox.Visible = classInfo.CreditType == "زمانی";
                reminderCheckBox.Checked = true;
            }
            else return;

            #endregion
        }

        //ReceiptType Selecteditem Changed
        private void receiptTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Deposit
            if (receiptTypeComboBox.SelectedIndex == 0)
                bankComboBox.Enabled = receiveDescTextBox.Enabled = false;
            else
                bankComboBox.Enabled = receiveDescTextBox.Enabled = true;
        }

        //Compute Pcd Value
        private void ComputePcdValue()
        {
            // Net price is main minus discount plus tax. For example, 1,000,000 - 100,000 + 81,000
            // = 981,000.
            PcdPrice = mainPriceTextBox.GetValue() - discountTextBox.GetValue() + taxTextBox.GetValue();
            totalPriceTextBox.Text = Utils.ToNumberString(PcdPrice, true);
        }

        //DiscountPercent Text Change
        private void discountPercentTextBox_TextChanged(object sender, EventArgs e)
        {
            // Discount is the main price times the percent over 100, so 1,000,000 at 10 gives
            // 100,000. Setting the text fires discountTextBox_TextChanged, which updates the
            // total.
            discountTextBox.Text = (mainPriceTextBox.GetValue() * discountPercentTextBox.GetValue() / 100).ToString();
            // Tax is computed on the discounted amount, so a discount change has to refresh the
            // tax as well.
            if (taxPercentTextBox.GetValue() != 0)
                taxPercentTextBox_TextChanged(sender, e);
        }

        //Discount Text Change
        private void discountTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ComputePcdValue();
        }

        //TaxPercent Text Change
        private void taxPercentTextBox_TextChanged(object sender, EventArgs e)
        {
            // Tax applies after the discount: (1,000,000 - 100,000) × 9 / 100 = 81,000. The new
            // text fires taxTextBox_TextChanged.
            taxTextBox.Text = ((mainPriceTextBox.GetValue() - discountTextBox.GetValue()) * taxPercentTextBox.GetValue() / 100).ToString();
        }

        //Tax Text Change
        private void taxTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ComputePcdValue();
        }

        //Price Text Change
        private void mainPriceTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // When a discount percent is set, its handler refreshes the tax too. Otherwise only
            // the tax is refreshed from its percent.
            if (discountPercentTextBox.GetValue() != 0)
                discountPercentTextBox_TextChanged(sender, e);
            else if (taxPercentTextBox.GetValue() != 0)
                taxPercentTextBox_TextChanged(sender, e);
            // Also covers the case with no percentages, where only the main price changed.
            ComputePcdValue();
        }

        //Session Text Change
        private void sessionsTextBox_TextChanged(object sender, EventArgs e)
        {
            // The finish date depends on the session count for time-based classes.
            SetEnd_Date();
        }

        //Start Date Text Change
        private void startDatePicker_ValueChanged(object sender, System.EventArgs e)
        {
            // The finish date moves with the start date.
            SetEnd_Date();
        }

        /// <summary>
        /// For time-based credit the finish date is the start date plus the session count in days.
        /// Other credit types keep their finish date.
        /// </summary>
        private void SetEnd_Date()
        {
            // Nothing is computed while the start date is empty.
            if (!startDatePicker.Value.HasValue)
                return;

            // Applies to time-based type-2 classes, or to private registrations with time-based
            // credit. For example, a start date of the 1st with 10 sessions gives a finish date of
            // the 11th.
            if ((classInfo.CreditType == "زمانی" && classInfo.ClassType == 2) || (isPrivateClass && privateCredit == "زمانی"))
            {
                finishDatePicker.Value = startDatePicker.Value.Value.AddDays(sessionsTextBox.GetValue());
            }
        }

        //Add New Person
        private void addPersonButton_Click(object sender, EventArgs e)
        {
            // In the Club software the new-person form receives a person-type string, and in other
            // software an empty one.
            string personType = LauncherSettings.SelectedSoftware == Constants.Softwares.Club ? "احراز هویت حساب باشگاهی" : "";
            PersonAddForm f = new PersonAddForm(0, personType);
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list is reloaded and the last entry is selected. That selection fires
                // personComboBox_SelectedIndexChanged, which sets personInfo.
                personList = Person.GetList("");
                AppHelpers.FillPersonComboBox(ref personComboBox, personList);
                personComboBox.SelectedIndex = personComboBox.Items.Count - 1;
            }
        }

        //Add New Coach
        private void addCoachButton_Click(object sender, EventArgs e)
        {
            string personType = LauncherSettings.SelectedSoftware == Constants.Softwares.Club ? "احراز هویت حساب" : "";
            PersonAddForm pa = new PersonAddForm(0, personType);
            if (pa.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The placeholder is reinserted at index 0 so that coach indices still line up
                // with coachList.
                coachList = Person.GetList("Coach");
                coachList.Insert(0, new Person(-1, "مدیریت"));
                AppHelpers.FillPersonComboBox(ref coachComboBox, coachList);
                coachComboBox.SelectedIndex = coachComboBox.Items.Count - 1;
            }
        }

        //First Pos
        private void firstPosButton_Click(object sender, EventArgs e)
        {
            // Shows the tooltip centred on the button for five seconds.
            Point p = new Point(firstPosButton.Width / 2, firstPosButton.Height / 2);
            posToolTip.Show("پرداخت با دستگاه سوپا", firstPosButton, p, 5000);
            // The button stays disabled until the result handler runs, which prevents a second
            // request while one is pending.
            firstPosButton.Enabled = false;

            // Works on a copy of the first device, subscribes to its result event, and sends the
            // current total price.
            Pos pos = Pos.CreateCopy(posList[0]);
            pos.ResultReceived += GetPosResult;
            pos.PosSend(totalPriceTextBox.GetValue());
        }

        /// <summary>
        /// Shows the device result and re-enables the first POS button.
        /// </summary>
        private void GetPosResult(string Result)
        {
            ControlHelper.ApplyPosResult(this, posToolTip, Result, firstPosButton);
            ControlHelper.SetButtonsEnable(firstPosButton, true);
        }

        //Other Pos
        private void secondPosButton_Click(object sender, EventArgs e)
        {
            Point p = new Point(secondPosButton.Width / 2, secondPosButton.Height / 2);
            posToolTip.Show("پرداخت با دستگاه پاسارگاد", secondPosButton, p, 5000);
            secondPosButton.Enabled = false;

            // Same flow as the first button, using the second device and its own result handler.
            Pos pos = Pos.CreateCopy(posList[1]);
            pos.ResultReceived += GetBmiPosResult;
            pos.PosSend(totalPriceTextBox.GetValue());
        }

        /// <summary>
        /// Shows the second device's result and re-enables only the second POS button.
        /// </summary>
        private void GetBmiPosResult(string Result)
        {
            ControlHelper.ApplyPosResult(this, posToolTip, Result, secondPosButton);
            ControlHelper.SetButtonsEnable(secondPosButton, true);
        }

        /// <summary>
        /// Called by the validator for each required control and dispatched by control name.
        /// Setting PerformDefault to false replaces the validator's own check with the rules below.
        /// </summary>
        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            string nameOfControl = e.Control.Name;
            switch (nameOfControl)
            {
                case "personComboBox":
                    e.PerformDefault = false;
                    // An empty text is reported before the selection check, so each failure gets
                    // its own message.
                    if (personComboBox.Text == "")
                    {
                        e.ErrorString = "فیلد نام شخص نباید خالی باشد";
                        e.ValidateOK = false;
                        break;
                    }

                    // A SelectedIndex of -1 means the typed text matches no listed person.
                    if (personComboBox.SelectedIndex == -1)
                    {
                        e.ErrorString = "شخص انتخاب شده جزو اشخاص تعریف شده نیست";
                        e.ValidateOK = false;
                        break;
                    }

                    // A person can join a type-1 class only once. For other class types
                    // re-registration is allowed.
                    if (classInfo != null && classInfo.ClassType == 1)
                    {
                        if (personInfo != null)
                        {
                            if (PersonClass.GetPersonClassID(classInfo.ID, personInfo.ID) > 0)
                            {
                                e.ErrorString = "شخص انتخاب شده قبلا به این کلاس اضافه شده است";
                                e.ValidateOK = false;
                            }
                        }
                    }
                    break;

                case "classComboBox":
                    {
                        e.PerformDefault = false;
                        // In private mode the class is named in classNameTextBox, so the combo is
                        // not checked.
                        if (!isPrivateClass)
                        {
                            if (classComboBox.Text == "")
                            {
                                e.ErrorString = "فیلد کلاس نمی تواند خالی باشد";
                                e.ValidateOK = false;
                            }
                            else if (classComboBox.SelectedIndex == -1)
                            {
                                e.ErrorString = "کلاس انتخاب شده جزو کلاس های ثبت شده نیست";
                                e.ValidateOK = false;
                            }
                        }
                        break;
                    }

                case "totalPriceTextBox":
                    {
                        e.PerformDefault = false;
                        // The total box is read-only and accepts negatives, so it is checked here
                        // for a negative total.
                        if (totalPriceTextBox.Text == "")
                        {
                            e.ErrorString = "مبلغ پرداختی نباید خالی باشد";
                            e.ValidateOK = false;
                        }
                        else if (totalPriceTextBox.GetValue() < 0)
                        {
                            e.ErrorString = "مبلغ پرداختی نباید منفی باشد";
                            e.ValidateOK = false;
                        }
                        break;
                    }

                case "mainPriceTextBox":
                    {
                        e.PerformDefault = false;
                        // Both the empty and the negative case report the same message.
                        if (mainPriceTextBox.Text == "")
                        {
                            e.ErrorString = "مبلغ هزینه هنرجو استفاده کننده از کلاس";
                            e.ValidateOK = false;
                        }
                        else if (mainPriceTextBox.GetValue() < 0)
                        {
                            e.ErrorString = "مبلغ هزینه هنرجو استفاده کننده از کلاس";
                            e.ValidateOK = false;
                        }
                        break;
                    }

                case "sessionsTextBox":
                    {
                        e.PerformDefault = false;
                        // The session count must be positive because end dates and session totals
                        // are derived from it.
                        if (sessionsTextBox.Text == "")
                        {
                            e.ErrorString = "تعداد جلسات نباید خالی باشد";
                            e.ValidateOK = false;
                        }
                        else if (sessionsTextBox.GetValue() <= 0)
                        {
                            e.ErrorString = "تعداد جلسات نباید صفر یا منفی باشد";
                            e.ValidateOK = false;
                        }
                        break;
                    }

                case "coachComboBox":
                    {
                        e.PerformDefault = false;
                        if (coachComboBox.Text == "")
                        {
                            e.ErrorString = "فیلد مربی نمی تواند خالی باشد";
                            e.ValidateOK = false;
                        }
                        else if (coachComboBox.SelectedIndex == -1)
                        {
                            e.ErrorString = "مربی انتخاب شده جزء مربیان ثبت شده نیست";
                            e.ValidateOK = false;
                        }
                        break;
                    }

                case "startDatePicker":
                    e.PerformDefault = false;
                    // A chosen date returns straight away without setting an error.
                    if (startDatePicker.Value.HasValue)
                        return;
                    else
                    {
                        e.ErrorString = "تاریخ شروع نمی تواند خالی باشد";
                        e.ValidateOK = false;
                    }
                    break;

                case "classNameTextBox":
                    {
                        e.PerformDefault = false;
                        // Checked only in private mode, where the name box is visible.
                        if (isPrivateClass)
                        {
                            if (classNameTextBox.Text == "")
                            {
                                e.ErrorString = "فیلد نام کلاس نباید خالی باشد";
                                e.ValidateOK = false;
                            }
                            else if (Class.CheckDuplicate((classInfo == null ? classID : classInfo.ID), classNameTextBox.Text))
                            {
                                e.ErrorString = "کلاسی با این نام قبلا ثبت شده است";
                                e.ValidateOK = false;
                            }
                        }
                        break;
                    }

                case "sexComboBox":
                    {
                        e.PerformDefault = false;
                        if (sexComboBox.Text == "")
                        {
                            e.ErrorString = "فیلد جنسیت کلاس نباید خالی باشد";
                            e.ValidateOK = false;
                        }
                        else if (sexComboBox.SelectedIndex == -1)
                        {
                            e.ErrorString = "جنسیت کلاس انتخاب شده جزو جنسیت های ثبت شده نیست";
                            e.ValidateOK = false;
                        }
                        break;
                    }

                case "sportComboBox":
                    e.PerformDefault = false;
                    // The sport is required only for private classes, where it becomes part of the
                    // new class.
                    if (isPrivateClass)
                    {
                        if (sportComboBox.Text == "")
                        {
                            e.ErrorString = "فیلد ورزش نباید خالی باشد";
                            e.ValidateOK = false;
                        }
                        else if (sportComboBox.SelectedIndex == -1)
                        {
                            e.ErrorString = "ورزش انتخاب شده جزو ورزش های ثبت شده نمی باشد";
                            e.ValidateOK = false;
                        }
                    }
                    break;

                default: break;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Holds components such as the validator, and Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox mainGroupBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label priceLabel;
        private ValdaLor.Controls.ValidatorExtender validator;
        private System.Windows.Forms.TextBox descTextBox;
        private System.Windows.Forms.Label descLabel;
        private ValdaLor.Controls.NumericTextBox mainPriceTextBox;
        private System.Windows.Forms.Label personLabel;
        private ValdaLor.Controls.EasyCompletionComboBox classComboBox;
        private System.Windows.Forms.Label classLabel;
        private System.Windows.Forms.GroupBox classGroupBox;
        private System.Windows.Forms.Label sessionsLabel;
        private System.Windows.Forms.Label creditTypeLabel;
        private System.Windows.Forms.TextBox salonTextBox;
        private System.Windows.Forms.Label salonLabel;
        private System.Windows.Forms.TextBox creditTypeTextBox;
        private System.Windows.Forms.Label sexLabel;
        private System.Windows.Forms.Label startDateLabel;
        private ValdaLor.Controls.CurrencyLabel mainPriceCurrencyLabel;
        private System.Windows.Forms.Label coachLabel;
        private System.Windows.Forms.Label finishDateLabel;
        private System.Windows.Forms.TextBox receiveDescTextBox;
        private System.Windows.Forms.Label receiveDescLabel;
        private System.Windows.Forms.ComboBox receiptTypeComboBox;
        private System.Windows.Forms.Label receiptTypeLabel;
        private System.Windows.Forms.ComboBox bankComboBox;
        private System.Windows.Forms.Label bankLabel;
        private System.Windows.Forms.GroupBox paymentGroupBox;
        private ValdaLor.Controls.CurrencyLabel discountCurrencyLabel;
        private ValdaLor.Controls.NumericTextBox discountTextBox;
        private ValdaLor.Controls.NumericTextBox discountPercentTextBox;
        private System.Windows.Forms.Label discountPercentLabel;
        private System.Windows.Forms.Label discountLabel;
        private ValdaLor.Controls.CurrencyLabel taxCurrencyLabel;
        private ValdaLor.Controls.NumericTextBox taxTextBox;
        private ValdaLor.Controls.NumericTextBox taxPercentTextBox;
        private System.Windows.Forms.Label taxPercentLabel;
        private System.Windows.Forms.Label taxLabel;
        private System.Windows.Forms.Label totalPriceLabel;
        private ValdaLor.Controls.CurrencyLabel totalPriceCurrencyLabel;
        private ValdaLor.Controls.NumericTextBox totalPriceTextBox;
        private ValdaLor.EasyDateTime startDatePicker;
        private ValdaLor.EasyDateTime finishDatePicker;
        private ValdaLor.Controls.NumericTextBox sessionsTextBox;
        private System.Windows.Forms.Label sessionsUnitLabel;
        private System.Windows.Forms.Label classTypeLabel;
        private System.Windows.Forms.TextBox statusTextBox;
        private System.Windows.Forms.ComboBox classTypeComboBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.CheckBox reminderCheckBox;
        private System.Windows.Forms.PictureBox personPictureBox;
        private System.Windows.Forms.Button addPersonButton;
        private System.Windows.Forms.Button firstPosButton;
        private ValdaLor.Controls.EasyToolTip posToolTip;
        private System.Windows.Forms.TextBox classNameTextBox;
        private System.Windows.Forms.ComboBox sexComboBox;
        private System.Windows.Forms.ComboBox sportComboBox;
        private System.Windows.Forms.Label sportLabel;
        private System.Windows.Forms.Button addCoachButton;
        private ValdaLor.Controls.EasyMultiColumnComboBox personComboBox;
        private ValdaLor.Controls.EasyMultiColumnComboBox coachComboBox;
        private System.Windows.Forms.Button secondPosButton;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its own resources.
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
        /// Creates and lays out every control, wires the event handlers, and marks the controls the
        /// validator treats as required. The total price box is read-only and accepts negative
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassDetailAddForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.personComboBox = new ValdaLor.Controls.EasyMultiColumnComboBox();
            this.sportComboBox = new System.Windows.Forms.ComboBox();
            this.sportLabel = new System.Windows.Forms.Label();
            this.addPersonButton = new System.Windows.Forms.Button();
            this.personPictureBox = new System.Windows.Forms.PictureBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.paymentGroupBox = new System.Windows.Forms.GroupBox();
            this.totalPriceTextBox = new ValdaLor.Controls.NumericTextBox();
            this.totalPriceLabel = new System.Windows.Forms.Label();
            this.totalPriceCurrencyLabel = new ValdaLor.Controls.CurrencyLabel();
            this.taxCurrencyLabel = new ValdaLor.Controls.CurrencyLabel();
            this.taxTextBox = new ValdaLor.Controls.NumericTextBox();
            this.taxPercentTextBox = new ValdaLor.Controls.NumericTextBox();
            this.taxPercentLabel = new System.Windows.Forms.Label();
            this.taxLabel = new System.Windows.Forms.Label();
            this.discountCurrencyLabel = new ValdaLor.Controls.CurrencyLabel();
            this.discountTextBox = new ValdaLor.Controls.NumericTextBox();
            this.discountPercentTextBox = new ValdaLor.Controls.NumericTextBox();
            this.discountPercentLabel = new System.Windows.Forms.Label();
            this.discountLabel = new System.Windows.Forms.Label();
            this.receiptTypeComboBox = new System.Windows.Forms.ComboBox();
            this.receiveDescTextBox = new System.Windows.Forms.TextBox();
            this.bankLabel = new System.Windows.Forms.Label();
            this.receiveDescLabel = new System.Windows.Forms.Label();
            this.bankComboBox = new System.Windows.Forms.ComboBox();
            this.receiptTypeLabel = new System.Windows.Forms.Label();
            this.classGroupBox = new System.Windows.Forms.GroupBox();
            this.coachComboBox = new ValdaLor.Controls.EasyMultiColumnComboBox();
            this.addCoachButton = new System.Windows.Forms.Button();
            this.sexComboBox = new System.Windows.Forms.ComboBox();
            this.classNameTextBox = new System.Windows.Forms.TextBox();
            this.reminderCheckBox = new System.Windows.Forms.CheckBox();
            this.classTypeComboBox = new System.Windows.Forms.ComboBox();
            this.finishDatePicker = new ValdaLor.EasyDateTime();
            this.sessionsUnitLabel = new System.Windows.Forms.Label();
            this.startDatePicker = new ValdaLor.EasyDateTime();
            this.finishDateLabel = new System.Windows.Forms.Label();
            this.classTypeLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.sessionsTextBox = new ValdaLor.Controls.NumericTextBox();
            this.mainPriceCurrencyLabel = new ValdaLor.Controls.CurrencyLabel();
            this.creditTypeTextBox = new System.Windows.Forms.TextBox();
            this.coachLabel = new System.Windows.Forms.Label();
            this.sessionsLabel = new System.Windows.Forms.Label();
            this.creditTypeLabel = new System.Windows.Forms.Label();
            this.sexLabel = new System.Windows.Forms.Label();
            this.salonTextBox = new System.Windows.Forms.TextBox();
            this.salonLabel = new System.Windows.Forms.Label();
            this.classLabel = new System.Windows.Forms.Label();
            this.classComboBox = new ValdaLor.Controls.EasyCompletionComboBox();
            this.priceLabel = new System.Windows.Forms.Label();
            this.mainPriceTextBox = new ValdaLor.Controls.NumericTextBox();
            this.personLabel = new System.Windows.Forms.Label();
            this.descTextBox = new System.Windows.Forms.TextBox();
            this.descLabel = new System.Windows.Forms.Label();
            this.validator = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.firstPosButton = new System.Windows.Forms.Button();
            this.posToolTip = new ValdaLor.Controls.EasyToolTip();
            this.secondPosButton = new System.Windows.Forms.Button();
            this.mainGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personPictureBox)).BeginInit();
            this.paymentGroupBox.SuspendLayout();
            this.classGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(501, 506);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "تایید";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(582, 506);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "انصراف";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainGroupBox.Controls.Add(this.personComboBox);
            this.mainGroupBox.Controls.Add(this.sportComboBox);
            this.mainGroupBox.Controls.Add(this.sportLabel);
            this.mainGroupBox.Controls.Add(this.addPersonButton);
            this.mainGroupBox.Controls.Add(this.personPictureBox);
            this.mainGroupBox.Controls.Add(this.statusLabel);
            this.mainGroupBox.Controls.Add(this.statusTextBox);
            this.mainGroupBox.Controls.Add(this.paymentGroupBox);
            this.mainGroupBox.Controls.Add(this.classGroupBox);
            this.mainGroupBox.Controls.Add(this.personLabel);
            this.mainGroupBox.Controls.Add(this.descTextBox);
            this.mainGroupBox.Controls.Add(this.descLabel);
            this.mainGroupBox.Location = new System.Drawing.Point(12, 12);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Size = new System.Drawing.Size(645, 488);
            this.mainGroupBox.TabIndex = 0;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "مشخصات ثبت نام";
            // 
            // personComboBox
            // 
            this.personComboBox.ColumnWidth = null;
            this.personComboBox.DataSource = null;
            this.personComboBox.DisplayColumnNo = 1;
            this.personComboBox.Font = new System.Drawing.Font("", 9F);
            this.personComboBox.FormattingEnabled = true;
            this.personComboBox.GridLine = ValdaLor.Controls.GridLines.Both;
            this.personComboBox.HighlightMatches = false;
            this.personComboBox.Location = new System.Drawing.Point(383, 27);
            this.personComboBox.MaxDropDownHeight = 200;
            this.personComboBox.Name = "personComboBox";
            this.validator.SetRequired(this.personComboBox, true);
            this.personComboBox.SelectedItem = null;
            this.personComboBox.ShowHeader = true;
            this.personComboBox.Size = new System.Drawing.Size(150, 22);
            this.personComboBox.SourceDataHeader = null;
            this.personComboBox.SourceDataString = null;
            this.personComboBox.TabIndex = 0;
            this.personComboBox.ValueColumnNo = 0;
            this.personComboBox.SelectedIndexChanged += new System.EventHandler(this.personComboBox_SelectedIndexChanged);
            // 
            // sportComboBox
            // 
            this.sportComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sportComboBox.FormattingEnabled = true;
            this.sportComboBox.Location = new System.Drawing.Point(81, 29);
            this.sportComboBox.Name = "sportComboBox";
            this.validator.SetRequired(this.sportComboBox, true);
            this.sportComboBox.Size = new System.Drawing.Size(150, 21);
            this.sportComboBox.TabIndex = 96;
            this.sportComboBox.Visible = false;
            // 
            // sportLabel
            // 
            this.sportLabel.AutoSize = true;
            this.sportLabel.Location = new System.Drawing.Point(237, 32);
            this.sportLabel.Name = "sportLabel";
            this.sportLabel.Size = new System.Drawing.Size(74, 13);
            this.sportLabel.TabIndex = 95;
            this.sportLabel.Text = "رشته ورزشی:";
            this.sportLabel.Visible = false;
            // 
            // addPersonButton
            // 
            this.addPersonButton.Image = Properties.Resources.Add_13;
            this.addPersonButton.Location = new System.Drawing.Point(356, 28);
            this.addPersonButton.Name = "addPersonButton";
            this.addPersonButton.Size = new System.Drawing.Size(21, 21);
            this.addPersonButton.TabIndex = 1;
            this.addPersonButton.UseVisualStyleBackColor = true;
            this.addPersonButton.Click += new System.EventHandler(this.addPersonButton_Click);
            // 
            // personPictureBox
            // 
            this.personPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.personPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.personPictureBox.Image = Properties.Resources.Emp;
            this.personPictureBox.Location = new System.Drawing.Point(14, 20);
            this.personPictureBox.Name = "personPictureBox";
            this.personPictureBox.Size = new System.Drawing.Size(61, 61);
            this.personPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.personPictureBox.TabIndex = 94;
            this.personPictureBox.TabStop = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(539, 63);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(78, 13);
            this.statusLabel.TabIndex = 55;
            this.statusLabel.Text = "وضعیت عضو:";
            // 
            // statusTextBox
            // 
            this.statusTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.statusTextBox.Location = new System.Drawing.Point(81, 60);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(452, 21);
            this.statusTextBox.TabIndex = 2;
            this.statusTextBox.TabStop = false;
            // 
            // paymentGroupBox
            // 
            this.paymentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentGroupBox.Controls.Add(this.totalPriceTextBox);
            this.paymentGroupBox.Controls.Add(this.totalPriceLabel);
            this.paymentGroupBox.Controls.Add(this.totalPriceCurrencyLabel);
            this.paymentGroupBox.Controls.Add(this.taxCurrencyLabel);
            this.paymentGroupBox.Controls.Add(this.taxTextBox);
            this.paymentGroupBox.Controls.Add(this.taxPercentTextBox);
            this.paymentGroupBox.Controls.Add(this.taxPercentLabel);
            this.paymentGroupBox.Controls.Add(this.taxLabel);
            this.paymentGroupBox.Controls.Add(this.discountCurrencyLabel);
            this.paymentGroupBox.Controls.Add(this.discountTextBox);
            this.paymentGroupBox.Controls.Add(this.discountPercentTextBox);
            this.paymentGroupBox.Controls.Add(this.discountPercentLabel);
            this.paymentGroupBox.Controls.Add(this.discountLabel);
            this.paymentGroupBox.Controls.Add(this.receiptTypeComboBox);
            this.paymentGroupBox.Controls.Add(this.receiveDescTextBox);
            this.paymentGroupBox.Controls.Add(this.bankLabel);
            this.paymentGroupBox.Controls.Add(this.receiveDescLabel);
            this.paymentGroupBox.Controls.Add(this.bankComboBox);
            this.paymentGroupBox.Controls.Add(this.receiptTypeLabel);
            this.paymentGroupBox.Location = new System.Drawing.Point(14, 324);
            this.paymentGroupBox.Name = "paymentGroupBox";
            this.paymentGroupBox.Size = new System.Drawing.Size(619, 152);
            this.paymentGroupBox.TabIndex = 5;
            this.paymentGroupBox.TabStop = false;
            this.paymentGroupBox.Text = "پرداخت";
            // 
            // totalPriceTextBox
            // 
            this.totalPriceTextBox.AcceptNegative = true;
            this.totalPriceTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.totalPriceTextBox.Format = "";
            this.totalPriceTextBox.HasDecimal = false;
            this.totalPriceTextBox.Location = new System.Drawing.Point(369, 60);
            this.totalPriceTextBox.MaxLength = 17;
            this.totalPriceTextBox.Name = "totalPriceTextBox";
            this.totalPriceTextBox.ReadOnly = true;
            this.validator.SetRequired(this.totalPriceTextBox, true);
            this.totalPriceTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.totalPriceTextBox.Size = new System.Drawing.Size(150, 21);
            this.totalPriceTextBox.TabIndex = 4;
            // 
            // totalPriceLabel
            // 
            this.totalPriceLabel.AutoSize = true;
            this.totalPriceLabel.Location = new System.Drawing.Point(525, 63);
            this.totalPriceLabel.Name = "totalPriceLabel";
            this.totalPriceLabel.Size = new System.Drawing.Size(54, 13);
            this.totalPriceLabel.TabIndex = 102;
            this.totalPriceLabel.Text = "مبلغ کل:";
            // 
            // totalPriceCurrencyLabel
            // 
            this.totalPriceCurrencyLabel.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalPriceCurrencyLabel.Location = new System.Drawing.Point(308, 63);
            this.totalPriceCurrencyLabel.Name = "totalPriceCurrencyLabel";
            this.totalPriceCurrencyLabel.Size = new System.Drawing.Size(55, 13);
            this.totalPriceCurrencyLabel.TabIndex = 101;
            this.totalPriceCurrencyLabel.Text = "";
            // 
            // taxCurrencyLabel
            // 
            this.taxCurrencyLabel.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.taxCurrencyLabel.Location = new System.Drawing.Point(21, 36);
            this.taxCurrencyLabel.Name = "taxCurrencyLabel";
            this.taxCurrencyLabel.Size = new System.Drawing.Size(55, 13);
            this.taxCurrencyLabel.TabIndex = 99;
            this.taxCurrencyLabel.Text = "";
            // 
            // taxTextBox
            // 
            this.taxTextBox.AcceptNegative = false;
            this.taxTextBox.Format = "";
            this.taxTextBox.HasDecimal = false;
            this.taxTextBox.Location = new System.Drawing.Point(82, 33);
            this.taxTextBox.MaxLength = 17;
            this.taxTextBox.Name = "taxTextBox";
            this.taxTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.taxTextBox.Size = new System.Drawing.Size(95, 21);
            this.taxTextBox.TabIndex = 3;
            this.taxTextBox.Text = "";
            this.taxTextBox.TextChanged += new System.EventHandler(this.taxTextBox_TextChanged);
            // 
            // taxPercentTextBox
            // 
            this.taxPercentTextBox.AcceptNegative = false;
            this.taxPercentTextBox.Format = "";
            this.taxPercentTextBox.HasDecimal = false;
            this.taxPercentTextBox.Location = new System.Drawing.Point(207, 33);
            this.taxPercentTextBox.MaxLength = 17;
            this.taxPercentTextBox.Name = "taxPercentTextBox";
            this.taxPercentTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.taxPercentTextBox.Size = new System.Drawing.Size(25, 21);
            this.taxPercentTextBox.TabIndex = 2;
            this.taxPercentTextBox.Text = "";
            this.taxPercentTextBox.TextChanged += new System.EventHandler(this.taxPercentTextBox_TextChanged);
            // 
            // taxPercentLabel
            // 
            this.taxPercentLabel.AutoSize = true;
            this.taxPercentLabel.Location = new System.Drawing.Point(183, 36);
            this.taxPercentLabel.Name = "taxPercentLabel";
            this.taxPercentLabel.Size = new System.Drawing.Size(18, 13);
            this.taxPercentLabel.TabIndex = 96;
            this.taxPercentLabel.Text = "%";
            // 
            // taxLabel
            // 
            this.taxLabel.AutoSize = true;
            this.taxLabel.Location = new System.Drawing.Point(238, 36);
            this.taxLabel.Name = "taxLabel";
            this.taxLabel.Size = new System.Drawing.Size(39, 13);
            this.taxLabel.TabIndex = 95;
            this.taxLabel.Text = "مالیات:";
            // 
            // discountCurrencyLabel
            // 
            this.discountCurrencyLabel.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.discountCurrencyLabel.Location = new System.Drawing.Point(308, 36);
            this.discountCurrencyLabel.Name = "discountCurrencyLabel";
            this.discountCurrencyLabel.Size = new System.Drawing.Size(55, 13);
            this.discountCurrencyLabel.TabIndex = 94;
            this.discountCurrencyLabel.Text = "";
            // 
            // discountTextBox
            // 
            this.discountTextBox.AcceptNegative = false;
            this.discountTextBox.Format = "";
            this.discountTextBox.HasDecimal = false;
            this.discountTextBox.Location = new System.Drawing.Point(369, 33);
            this.discountTextBox.MaxLength = 17;
            this.discountTextBox.Name = "discountTextBox";
            this.discountTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.discountTextBox.Size = new System.Drawing.Size(95, 21);
            this.discountTextBox.TabIndex = 1;
            this.discountTextBox.Text = "";
            this.discountTextBox.TextChanged += new System.EventHandler(this.discountTextBox_TextChanged);
            // 
            // discountPercentTextBox
            // 
            this.discountPercentTextBox.AcceptNegative = false;
            this.discountPercentTextBox.Format = "";
            this.discountPercentTextBox.HasDecimal = false;
            this.discountPercentTextBox.Location = new System.Drawing.Point(494, 33);
            this.discountPercentTextBox.MaxLength = 17;
            this.discountPercentTextBox.Name = "discountPercentTextBox";
            this.discountPercentTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.discountPercentTextBox.Size = new System.Drawing.Size(25, 21);
            this.discountPercentTextBox.TabIndex = 0;
            this.discountPercentTextBox.Text = "";
            this.discountPercentTextBox.TextChanged += new System.EventHandler(this.discountPercentTextBox_TextChanged);
            // 
            // discountPercentLabel
            // 
            this.discountPercentLabel.AutoSize = true;
            this.discountPercentLabel.Location = new System.Drawing.Point(470, 36);
            this.discountPercentLabel.Name = "discountPercentLabel";
            this.discountPercentLabel.Size = new System.Drawing.Size(18, 13);
            this.discountPercentLabel.TabIndex = 91;
            this.discountPercentLabel.Text = "%";
            // 
            // discountLabel
            // 
            this.discountLabel.AutoSize = true;
            this.discountLabel.Location = new System.Drawing.Point(525, 36);
            this.discountLabel.Name = "discountLabel";
            this.discountLabel.Size = new System.Drawing.Size(41, 13);
            this.discountLabel.TabIndex = 90;
            this.discountLabel.Text = "تخفیف:";
            // 
            // receiptTypeComboBox
            // 
            this.receiptTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.receiptTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receiptTypeComboBox.FormattingEnabled = true;
            this.receiptTypeComboBox.Items.AddRange(new object[] {
            "ثبت بدون دریافت",
            "ثبت دریافت"});
            this.receiptTypeComboBox.Location = new System.Drawing.Point(369, 92);
            this.receiptTypeComboBox.Name = "receiptTypeComboBox";
            this.receiptTypeComboBox.Size = new System.Drawing.Size(150, 21);
            this.receiptTypeComboBox.TabIndex = 5;
            this.receiptTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.receiptTypeComboBox_SelectedIndexChanged);
            // 
            // receiveDescTextBox
            // 
            this.receiveDescTextBox.Location = new System.Drawing.Point(82, 119);
            this.receiveDescTextBox.Name = "receiveDescTextBox";
            this.receiveDescTextBox.Size = new System.Drawing.Size(437, 21);
            this.receiveDescTextBox.TabIndex = 7;
            // 
            // bankLabel
            // 
            this.bankLabel.AutoSize = true;
            this.bankLabel.Location = new System.Drawing.Point(238, 95);
            this.bankLabel.Name = "bankLabel";
            this.bankLabel.Size = new System.Drawing.Size(58, 13);
            this.bankLabel.TabIndex = 84;
            this.bankLabel.Text = "صندوق/بانک:";
            // 
            // receiveDescLabel
            // 
            this.receiveDescLabel.AutoSize = true;
            this.receiveDescLabel.Location = new System.Drawing.Point(525, 122);
            this.receiveDescLabel.Name = "receiveDescLabel";
            this.receiveDescLabel.Size = new System.Drawing.Size(84, 13);
            this.receiveDescLabel.TabIndex = 89;
            this.receiveDescLabel.Text = "شرح دریافت:";
            // 
            // bankComboBox
            // 
            this.bankComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.bankComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bankComboBox.FormattingEnabled = true;
            this.bankComboBox.Location = new System.Drawing.Point(82, 92);
            this.bankComboBox.Name = "bankComboBox";
            this.validator.SetRequired(this.bankComboBox, true);
            this.bankComboBox.Size = new System.Drawing.Size(150, 21);
            this.bankComboBox.TabIndex = 6;
            // 
            // receiptTypeLabel
            // 
            this.receiptTypeLabel.AutoSize = true;
            this.receiptTypeLabel.Location = new System.Drawing.Point(525, 95);
            this.receiptTypeLabel.Name = "receiptTypeLabel";
            this.receiptTypeLabel.Size = new System.Drawing.Size(64, 13);
            this.receiptTypeLabel.TabIndex = 88;
            this.receiptTypeLabel.Text = "نوع دریافت:";
            // 
            // classGroupBox
            // 
            this.classGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classGroupBox.Controls.Add(this.coachComboBox);
            this.classGroupBox.Controls.Add(this.addCoachButton);
            this.classGroupBox.Controls.Add(this.sexComboBox);
            this.classGroupBox.Controls.Add(this.classNameTextBox);
            this.classGroupBox.Controls.Add(this.reminderCheckBox);
            this.classGroupBox.Controls.Add(this.classTypeComboBox);
            this.classGroupBox.Controls.Add(this.finishDatePicker);
            this.classGroupBox.Controls.Add(this.sessionsUnitLabel);
            this.classGroupBox.Controls.Add(this.startDatePicker);
            this.classGroupBox.Controls.Add(this.finishDateLabel);
            this.classGroupBox.Controls.Add(this.classTypeLabel);
            this.classGroupBox.Controls.Add(this.startDateLabel);
            this.classGroupBox.Controls.Add(this.sessionsTextBox);
            this.classGroupBox.Controls.Add(this.mainPriceCurrencyLabel);
            this.classGroupBox.Controls.Add(this.creditTypeTextBox);
            this.classGroupBox.Controls.Add(this.coachLabel);
            this.classGroupBox.Controls.Add(this.sessionsLabel);
            this.classGroupBox.Controls.Add(this.creditTypeLabel);
            this.classGroupBox.Controls.Add(this.sexLabel);
            this.classGroupBox.Controls.Add(this.salonTextBox);
            this.classGroupBox.Controls.Add(this.salonLabel);
            this.classGroupBox.Controls.Add(this.classLabel);
            this.classGroupBox.Controls.Add(this.classComboBox);
            this.classGroupBox.Controls.Add(this.priceLabel);
            this.classGroupBox.Controls.Add(this.mainPriceTextBox);
            this.classGroupBox.Location = new System.Drawing.Point(14, 87);
            this.classGroupBox.Name = "classGroupBox";
            this.classGroupBox.Size = new System.Drawing.Size(619, 173);
            this.classGroupBox.TabIndex = 3;
            this.classGroupBox.TabStop = false;
            this.classGroupBox.Text = "مشخصات کلاس";
            // 
            // coachComboBox
            // 
            this.coachComboBox.ColumnWidth = null;
            this.coachComboBox.DataSource = null;
            this.coachComboBox.DisplayColumnNo = 1;
            this.coachComboBox.Font = new System.Drawing.Font("", 9F);
            this.coachComboBox.FormattingEnabled = true;
            this.coachComboBox.GridLine = ValdaLor.Controls.GridLines.Both;
            this.coachComboBox.HighlightMatches = false;
            this.coachComboBox.Location = new System.Drawing.Point(82, 107);
            this.coachComboBox.MaxDropDownHeight = 200;
            this.coachComboBox.Name = "coachComboBox";
            this.validator.SetRequired(this.coachComboBox, true);
            this.coachComboBox.SelectedItem = null;
            this.coachComboBox.ShowHeader = true;
            this.coachComboBox.Size = new System.Drawing.Size(150, 22);
            this.coachComboBox.SourceDataHeader = null;
            this.coachComboBox.SourceDataString = null;
            this.coachComboBox.TabIndex = 17;
            this.coachComboBox.ValueColumnNo = 0;
            // 
            // addCoachButton
            // 
            this.addCoachButton.Image = Properties.Resources.Add_13;
            this.addCoachButton.Location = new System.Drawing.Point(52, 107);
            this.addCoachButton.Name = "addCoachButton";
            this.addCoachButton.Size = new System.Drawing.Size(21, 21);
            this.addCoachButton.TabIndex = 18;
            this.addCoachButton.UseVisualStyleBackColor = true;
            this.addCoachButton.Click += new System.EventHandler(this.addCoachButton_Click);
            // 
            // sexComboBox
            // 
            this.sexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sexComboBox.Enabled = false;
            this.sexComboBox.FormattingEnabled = true;
            this.sexComboBox.Items.AddRange(new object[] {
            "مختلط",
            "آقایان",
            "بانوان"});
            this.sexComboBox.Location = new System.Drawing.Point(369, 81);
            this.sexComboBox.Name = "sexComboBox";
            this.validator.SetRequired(this.sexComboBox, true);
            this.sexComboBox.Size = new System.Drawing.Size(150, 21);
            this.sexComboBox.TabIndex = 10;
            // 
            // classNameTextBox
            // 
            this.classNameTextBox.Location = new System.Drawing.Point(369, 27);
            this.classNameTextBox.MaxLength = 255;
            this.classNameTextBox.Name = "classNameTextBox";
            this.validator.SetRequired(this.classNameTextBox, true);
            this.classNameTextBox.Size = new System.Drawing.Size(150, 21);
            this.classNameTextBox.TabIndex = 1;
            this.classNameTextBox.Visible = false;
            // 
            // reminderCheckBox
            // 
            this.reminderCheckBox.AutoSize = true;
            this.reminderCheckBox.Location = new System.Drawing.Point(14, 138);
            this.reminderCheckBox.Name = "reminderCheckBox";
            this.reminderCheckBox.Size = new System.Drawing.Size(59, 17);
            this.reminderCheckBox.TabIndex = 23;
            this.reminderCheckBox.Text = "یادآوری پایان کلاس";
            this.reminderCheckBox.UseVisualStyleBackColor = true;
            this.reminderCheckBox.Visible = false;
            // 
            // classTypeComboBox
            // 
            this.classTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classTypeComboBox.Enabled = false;
            this.classTypeComboBox.FormattingEnabled = true;
            this.classTypeComboBox.Location = new System.Drawing.Point(369, 54);
            this.classTypeComboBox.Name = "classTypeComboBox";
            this.classTypeComboBox.Size = new System.Drawing.Size(150, 21);
            this.classTypeComboBox.TabIndex = 6;
            // 
            // finishDatePicker
            // 
            this.finishDatePicker.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.finishDatePicker.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.finishDatePicker.Enabled = false;
            this.finishDatePicker.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finishDatePicker.Location = new System.Drawing.Point(82, 135);
            this.finishDatePicker.Name = "finishDatePicker";
            this.finishDatePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.finishDatePicker.Size = new System.Drawing.Size(150, 22);
            this.finishDatePicker.TabIndex = 22;
            this.finishDatePicker.UsePersianFormat = true;
            // 
            // sessionsUnitLabel
            // 
            this.sessionsUnitLabel.AutoSize = true;
            this.sessionsUnitLabel.Location = new System.Drawing.Point(327, 111);
            this.sessionsUnitLabel.Name = "sessionsUnitLabel";
            this.sessionsUnitLabel.Size = new System.Drawing.Size(20, 13);
            this.sessionsUnitLabel.TabIndex = 15;
            this.sessionsUnitLabel.Text = "جلسه";
            // 
            // startDatePicker
            // 
            this.startDatePicker.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.startDatePicker.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.startDatePicker.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startDatePicker.Location = new System.Drawing.Point(369, 135);
            this.startDatePicker.Name = "startDatePicker";
            this.validator.SetRequired(this.startDatePicker, true);
            this.startDatePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.startDatePicker.Size = new System.Drawing.Size(150, 22);
            this.startDatePicker.TabIndex = 20;
            this.startDatePicker.UsePersianFormat = true;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.startDatePicker_ValueChanged);
            // 
            // finishDateLabel
            // 
            this.finishDateLabel.AutoSize = true;
            this.finishDateLabel.Enabled = false;
            this.finishDateLabel.Location = new System.Drawing.Point(238, 138);
            this.finishDateLabel.Name = "finishDateLabel";
            this.finishDateLabel.Size = new System.Drawing.Size(86, 13);
            this.finishDateLabel.TabIndex = 21;
            this.finishDateLabel.Text = "تاریخ پایان:";
            // 
            // classTypeLabel
            // 
            this.classTypeLabel.AutoSize = true;
            this.classTypeLabel.Location = new System.Drawing.Point(525, 57);
            this.classTypeLabel.Name = "classTypeLabel";
            this.classTypeLabel.Size = new System.Drawing.Size(55, 13);
            this.classTypeLabel.TabIndex = 5;
            this.classTypeLabel.Text = "نوع کلاس:";
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.Location = new System.Drawing.Point(525, 138);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(63, 13);
            this.startDateLabel.TabIndex = 19;
            this.startDateLabel.Text = "تاریخ شروع:";
            // 
            // sessionsTextBox
            // 
            this.sessionsTextBox.AcceptNegative = false;
            this.sessionsTextBox.Format = "";
            this.sessionsTextBox.HasDecimal = false;
            this.sessionsTextBox.Location = new System.Drawing.Point(369, 108);
            this.sessionsTextBox.MaxLength = 17;
            this.sessionsTextBox.Name = "sessionsTextBox";
            this.validator.SetRequired(this.sessionsTextBox, true);
            this.sessionsTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sessionsTextBox.Size = new System.Drawing.Size(150, 21);
            this.sessionsTextBox.TabIndex = 14;
            this.sessionsTextBox.Text = "";
            this.sessionsTextBox.TextChanged += new System.EventHandler(this.sessionsTextBox_TextChanged);
            // 
            // mainPriceCurrencyLabel
            // 
            this.mainPriceCurrencyLabel.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainPriceCurrencyLabel.Location = new System.Drawing.Point(21, 30);
            this.mainPriceCurrencyLabel.Name = "mainPriceCurrencyLabel";
            this.mainPriceCurrencyLabel.Size = new System.Drawing.Size(55, 13);
            this.mainPriceCurrencyLabel.TabIndex = 4;
            this.mainPriceCurrencyLabel.Text = "";
            // 
            // creditTypeTextBox
            // 
            this.creditTypeTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.creditTypeTextBox.Location = new System.Drawing.Point(82, 54);
            this.creditTypeTextBox.Name = "creditTypeTextBox";
            this.creditTypeTextBox.ReadOnly = true;
            this.creditTypeTextBox.Size = new System.Drawing.Size(150, 21);
            this.creditTypeTextBox.TabIndex = 8;
            this.creditTypeTextBox.TabStop = false;
            // 
            // coachLabel
            // 
            this.coachLabel.AutoSize = true;
            this.coachLabel.Location = new System.Drawing.Point(238, 111);
            this.coachLabel.Name = "coachLabel";
            this.coachLabel.Size = new System.Drawing.Size(52, 13);
            this.coachLabel.TabIndex = 16;
            this.coachLabel.Text = "مربی:";
            // 
            // sessionsLabel
            // 
            this.sessionsLabel.AutoSize = true;
            this.sessionsLabel.Location = new System.Drawing.Point(525, 111);
            this.sessionsLabel.Name = "sessionsLabel";
            this.sessionsLabel.Size = new System.Drawing.Size(60, 13);
            this.sessionsLabel.TabIndex = 13;
            this.sessionsLabel.Text = "تعداد جلسات:";
            // 
            // creditTypeLabel
            // 
            this.creditTypeLabel.AutoSize = true;
            this.creditTypeLabel.Location = new System.Drawing.Point(238, 57);
            this.creditTypeLabel.Name = "creditTypeLabel";
            this.creditTypeLabel.Size = new System.Drawing.Size(54, 13);
            this.creditTypeLabel.TabIndex = 7;
            this.creditTypeLabel.Text = "نوع اعتبار:";
            // 
            // sexLabel
            // 
            this.sexLabel.AutoSize = true;
            this.sexLabel.Location = new System.Drawing.Point(525, 84);
            this.sexLabel.Name = "sexLabel";
            this.sexLabel.Size = new System.Drawing.Size(48, 13);
            this.sexLabel.TabIndex = 9;
            this.sexLabel.Text = "جنسیت:";
            // 
            // salonTextBox
            // 
            this.salonTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.salonTextBox.Location = new System.Drawing.Point(82, 81);
            this.salonTextBox.MaxLength = 255;
            this.salonTextBox.Name = "salonTextBox";
            this.salonTextBox.ReadOnly = true;
            this.salonTextBox.Size = new System.Drawing.Size(150, 21);
            this.salonTextBox.TabIndex = 12;
            this.salonTextBox.TabStop = false;
            // 
            // salonLabel
            // 
            this.salonLabel.AutoSize = true;
            this.salonLabel.Location = new System.Drawing.Point(238, 84);
            this.salonLabel.Name = "salonLabel";
            this.salonLabel.Size = new System.Drawing.Size(70, 13);
            this.salonLabel.TabIndex = 11;
            this.salonLabel.Text = "سالن:";
            // 
            // classLabel
            // 
            this.classLabel.AutoSize = true;
            this.classLabel.Location = new System.Drawing.Point(525, 30);
            this.classLabel.Name = "classLabel";
            this.classLabel.Size = new System.Drawing.Size(53, 13);
            this.classLabel.TabIndex = 0;
            this.classLabel.Text = "کلاس:";
            // 
            // classComboBox
            // 
            this.classComboBox.HighlightMatches = false;
            this.classComboBox.Location = new System.Drawing.Point(369, 27);
            this.classComboBox.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.classComboBox.Name = "classComboBox";
            this.validator.SetRequired(this.classComboBox, true);
            this.classComboBox.Size = new System.Drawing.Size(150, 21);
            this.classComboBox.TabIndex = 0;
            this.classComboBox.SelectedIndexChanged += new System.EventHandler(this.classComboBox_SelectedIndexChanged);
            // 
            // priceLabel
            // 
            this.priceLabel.AutoSize = true;
            this.priceLabel.Location = new System.Drawing.Point(238, 30);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new System.Drawing.Size(37, 13);
            this.priceLabel.TabIndex = 2;
            this.priceLabel.Text = "شهریه:";
            // 
            // mainPriceTextBox
            // 
            this.mainPriceTextBox.AcceptNegative = false;
            this.mainPriceTextBox.Format = "";
            this.mainPriceTextBox.HasDecimal = false;
            this.mainPriceTextBox.Location = new System.Drawing.Point(82, 27);
            this.mainPriceTextBox.MaxLength = 17;
            this.mainPriceTextBox.Name = "mainPriceTextBox";
            this.validator.SetRequired(this.mainPriceTextBox, true);
            this.mainPriceTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mainPriceTextBox.Size = new System.Drawing.Size(150, 21);
            this.mainPriceTextBox.TabIndex = 3;
            this.mainPriceTextBox.TextChanged += new System.EventHandler(this.mainPriceTextBox_TextChanged);
            // 
            // personLabel
            // 
            this.personLabel.AutoSize = true;
            this.personLabel.Location = new System.Drawing.Point(539, 31);
            this.personLabel.Name = "personLabel";
            this.personLabel.Size = new System.Drawing.Size(48, 13);
            this.personLabel.TabIndex = 31;
            this.personLabel.Text = "نام عضو:";
            // 
            // descTextBox
            // 
            this.descTextBox.AcceptsReturn = true;
            this.descTextBox.Location = new System.Drawing.Point(96, 266);
            this.descTextBox.Multiline = true;
            this.descTextBox.Name = "descTextBox";
            this.descTextBox.Size = new System.Drawing.Size(437, 52);
            this.descTextBox.TabIndex = 4;
            // 
            // descLabel
            // 
            this.descLabel.AutoSize = true;
            this.descLabel.Location = new System.Drawing.Point(539, 269);
            this.descLabel.Name = "descLabel";
            this.descLabel.Size = new System.Drawing.Size(51, 13);
            this.descLabel.TabIndex = 17;
            this.descLabel.Text = "توضیحات:";
            // 
            // validator
            // 
            this.validator.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.validator_ValidatePro);
            // 
            // firstPosButton
            // 
            this.firstPosButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.firstPosButton.Location = new System.Drawing.Point(355, 506);
            this.firstPosButton.Name = "firstPosButton";
            this.firstPosButton.Size = new System.Drawing.Size(140, 23);
            this.firstPosButton.TabIndex = 1;
            this.firstPosButton.Text = "کارتخوان سوپا";
            this.firstPosButton.UseVisualStyleBackColor = true;
            this.firstPosButton.Click += new System.EventHandler(this.firstPosButton_Click);
            // 
            // posToolTip
            // 
            this.posToolTip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.posToolTip.Font = new System.Drawing.Font("", 9F);
            this.posToolTip.OwnerDraw = true;
            // 
            // secondPosButton
            // 
            this.secondPosButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.secondPosButton.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondPosButton.Location = new System.Drawing.Point(209, 506);
            this.secondPosButton.Name = "secondPosButton";
            this.secondPosButton.Size = new System.Drawing.Size(140, 23);
            this.secondPosButton.TabIndex = 4;
            this.secondPosButton.Text = "کارتخوان پاسارگاد";
            this.secondPosButton.UseVisualStyleBackColor = true;
            this.secondPosButton.Click += new System.EventHandler(this.secondPosButton_Click);
            // 
            // PersonClassDetailAddForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(669, 541);
            this.Controls.Add(this.secondPosButton);
            this.Controls.Add(this.firstPosButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.mainGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(670, 550);
            this.Name = "PersonClassDetailAddForm";
            this.Text = "";
            this.Load += new System.EventHandler(this.PersonClassDetailAddForm_Load);
            this.mainGroupBox.ResumeLayout(false);
            this.mainGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personPictureBox)).EndInit();
            this.paymentGroupBox.ResumeLayout(false);
            this.paymentGroupBox.PerformLayout();
            this.classGroupBox.ResumeLayout(false);
            this.classGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
