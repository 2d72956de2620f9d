/*
 * Dialog for creating or editing a sold service for a person, with an optional receipt record and
 * an optional reminder. The constructor loads the person, bank, service-type and POS lists into
 * combo boxes and controls. It then fills the fields from a passed Service, or, when the form
 * loads, from the record with the given id. On save it first inserts, updates or deletes the
 * Receive row so its ID can go into the Service. It then writes the Service and finally inserts,
 * updates or deletes the matching Reminder. The card-reader buttons send the price to a copy of a
 * POS entry and show its reply in a tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using static ValdaLor.Code.Utils;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Framework;
using Tools;
using Branding;

namespace ZalteZo.Financial
{
    public class ServiceAddForm : LocalForm
    {
        private int _id;
        /// <summary>
        /// Type -1 marks "no existing receipt". btnSave_Click only updates or deletes when Type is
        /// 1 or 2, so any other value leads to an insert.
        /// </summary>
        private Receive _receive = new Receive(0, "") { Type = -1 };
        /// <summary>
        /// Existing reminder found for the loaded service, or null. btnSave_Click uses it to choose
        /// between update/delete and insert.
        /// </summary>
        private Reminder _reminder;
        /// <summary>
        /// Set when no persons exist. A form cannot close itself from its constructor, so Form_Load
        /// reads this flag and closes.
        /// </summary>
        private bool _closeOnLoad;
        /// <summary>
        /// These lists are read by the combo boxes' SelectedIndex in save and event code, so their
        /// order must match the order of the combo items they were loaded into.
        /// </summary>
        private List<ServiceType> _serviceTypeList;
        private List<Person> _personList;
        private List<Bank> _bankList;
        private List<ValdaLor.Classes.Pos> _posList;

        #region Constractor
        /// <summary>
        /// Only records the id here; the stored service is read and shown later, in Form_Load,
        /// after the controls are built.
        /// </summary>
        public ServiceAddForm(int id)
        {
            InitializeComponent();
            _id = id;

            _Load();
        }
        /// <summary>
        /// Fills the form from an already-built Service while keeping _id at 0, so saving inserts a
        /// new service (and sends its SMS) instead of updating one.
        /// </summary>
        public ServiceAddForm(Service info)
        {
            InitializeComponent();
            _id = 0;
            _Load();
            if (!_closeOnLoad) _FillControl(info);
        }
        #endregion

        #region Method
        /// <summary>
        /// داده ها را نمایش می دهد
        /// </summary>
        private void _Load()
        {
            // When the date-entry setting is 1, both date pickers switch off the Persian format.
            if (DisplayData.EnterDateLanguage == 1)
            {
                edtDate.UsePersianFormat = false;
                edtValidate.UsePersianFormat = false;
            }
            // Selecting "no receipt" first makes cmbReceiveType_SelectedIndexChanged disable the
            // bank controls.
            cmbReceiveType.SelectedIndex = 0;
            _personList = Person.GetList();
            // With no persons the form cannot save, because saving indexes _personList. It reports
            // this, flags the form to close, and skips loading the other lists.
            if (_personList == null || _personList.Count == 0)
            {
                MessageBoxFa.Show(Localization.Get(Loc.GetMessageLocalKey, Localization.GetLanguageName(CompanySetting.Instance.Language)), Localization.Get(Loc.ErrorLocalKey, DisplayData.DisplayLanguageName), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                _closeOnLoad = true;
                return;
            }
            AppHelpers.FillEntityCompletionComboBox<Person>(_personList, ref cmbPerson);

            _bankList = Bank.GetList();
            AppHelpers.FillEntityComboBox<Bank>(_bankList, ref cmbBank);
            // Preselects the first bank. Receive type 1 in save means "first bank chosen".
            if (cmbBank.Items.Count > 0) cmbBank.SelectedIndex = 0;

            _serviceTypeList = ServiceType.GetList();
            AppHelpers.FillEntityComboBox<ServiceType>(_serviceTypeList, ref cmbServiceType);

            _posList = ValdaLor.Classes.Pos.GetList(true, true);
            // With 0 POS entries both card-reader buttons are hidden, and with 1 only the second
            // is. So btnPosBankTajarat_Click, which reads _posList[1], is only reachable when at
            // least two entries exist.
            switch (_posList.Count)
            {
                case 0:
                    btnPos.Visible = btnPosBankTajarat.Visible = false;
                    break;
                case 1:
                    btnPosBankTajarat.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// اطلاعات یک خدمت را در فرم پر می کند
        /// </summary>
        /// <param name="info">اطلاعات خدمت</param>
        private void _FillControl(Service info)
        {
            // Selecting the service type raises cmbServiceType_SelectedIndexChanged, which writes
            // that type's default price. The txtPrice assignments below must come after it, or the
            // stored price would be replaced.
            cmbServiceType.SelectedIndex = AppHelpers.IndexOfEntityId(info.ServiceTypeInfo.ID, _serviceTypeList.ToArray());
            cmbPerson.SelectedIndex = AppHelpers.IndexOfEntityId(info.PersonInfo.ID, _personList.ToArray());
            txtPrice.Text = info.Price.ToString();
            edtDate.Value = info.Date;
            txtPrice.Text = info.Price.ToString();
            txtDetail.Text = info.Detail;
            if (info.Validate.HasValue)
            {
                edtValidate.Value = info.Validate;
                // Checking chkNoFace enables edtValidate and chkCallTell through
                // chkNoFace_CheckedChanged.
                chkNoFace.Checked = true;
                string type = "";

                // Builds the same type text btnSave_Click gives a reminder: ID 1 and ID 2 each get
                // their own key, and everything else gets the experience key. The two mappings
                // must stay identical, or the existing reminder is not found by date, person and
                // type.
                switch (info.ServiceTypeInfo.ID)
                {
                    case 1:
                        type = Localization.Get(Loc.RegularMessageLocalKey, DisplayData.DisplayLanguageName);
                        break;
                    case 2:
                        type = Localization.Get(Loc.ClubMessageLocalKey, DisplayData.DisplayLanguageName);
                        break;
                    default:
                        type = Localization.Get(Loc.ExperienceMessageLocalKey, DisplayData.DisplayLanguageName);
                        break;
                }

                _reminder = Reminder.Get(info.Validate.Value, info.PersonInfo.ID, type);
                if (_reminder != null)
                {
                    chkCallTell.Checked = true;
                }
            }
            txtReceiveDetail.Text = info.Desc;
            // A stored receive type of 1 or 2 means a receipt was taken. The receipt choice is set
            // to index 1, and the bank combo is set to the stored bank.
            if (info.ReceiveType != 0)
            {
                cmbReceiveType.SelectedIndex =  1 ;
                cmbBank.SelectedIndex = AppHelpers.IndexOfEntityId(info.BankInfo.ID, _bankList.ToArray());
            }

            // Keeps the linked receipt so saving can update or delete it. A missing one is
            // replaced by the Type -1 placeholder so save inserts a new receipt when needed.
            _receive = Receive.Get(info.ReceiveID);
            if (_receive == null)
            {
                _receive = new Receive(0, "") { Type = -1 };
            }
            txtBankDetail.Text = _receive.Desc;
        }
        #endregion

        #region Control Events
        private void Form_Load(object sender, EventArgs e)
        {
            // _Load ran inside the constructor. When it found no persons, the form closes here
            // before anything is shown.
            if (_closeOnLoad)
            {
                Close();
                return;
            }
            // Only the id constructor leaves _id non-zero, so a form built from a Service object
            // is not filled a second time.
            if (_id != 0)
            {
                Service info = Service.Get(_id);
                _FillControl(info);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Stops if any control fails valSave, whose per-control rules are in
            // valSave_ValidatePro. Every list index read below depends on these checks having
            // passed.
            if (!valSave.Validate()) return;
            int bankID = -1;
            string bankName = "";
            int receiveType = 0;
            // Receive type is 0 with no receipt. With a receipt it is 1 if the first bank is
            // chosen and 2 for any other bank. Example: receipt chosen with bank index 3 gives
            // type 2 and _bankList[3]'s ID and name. With no receipt, bankID stays -1 and the name
            // stays empty.
            if (cmbReceiveType.SelectedIndex == 1)
            {
                receiveType = cmbBank.SelectedIndex == 0 ? 1 : 2;
                bankID = _bankList[cmbBank.SelectedIndex].ID;
                bankName = _bankList[cmbBank.SelectedIndex].Name;
            }

            Receive info = new Receive(0, "")
            {
                Date = edtDate.Value.Value,
                PersonInfo = new Person(_personList[cmbPerson.SelectedIndex].ID
                    , _personList[cmbPerson.SelectedIndex].Name),
                Price = txtPrice.GetValue(),
                Desc = txtBankDetail.Text,
                Type = receiveType,
                BankInfo = new Bank(bankID, bankName)
            };
            // The receipt is written before the service because the service stores its ID. If an
            // existing receipt is kept, it is updated under the old ID. If the user now chose no
            // receipt, it is deleted and info.ID stays 0. If none existed and one is wanted, it is
            // inserted and the new ID is kept.
            if (_receive.Type == 1 || _receive.Type == 2)
            {
                if (receiveType == 1 || receiveType == 2)
                {
                    info.ID = _receive.ID;
                    Receive.Update(info);
                }
                else
                {
                    Receive.Delete(_receive.ID, false);
                }
            }
            else
            {
                if (receiveType == 1 || receiveType == 2)
                {
                    info.ID = Receive.Insert(info);
                }
            }


            // ReceiveID is info.ID, which is 0 whenever no receipt is stored after the step above.
            // Validate is saved only while chkNoFace is checked.
            Service info2 = new Service(_id, "")
            {
                ServiceTypeInfo = new ServiceType(_serviceTypeList[cmbServiceType.SelectedIndex].ID
                    , _serviceTypeList[cmbServiceType.SelectedIndex].Name),
                PersonInfo = new Person(_personList[cmbPerson.SelectedIndex].ID
                    , _personList[cmbPerson.SelectedIndex].Name),
                Date = edtDate.Value.Value,
                Price = txtPrice.GetValue(),
                Detail = txtDetail.Text,
                Validate = chkNoFace.Checked ? edtValidate.Value : null,
                Desc = txtReceiveDetail.Text,
                ReceiveType = receiveType,
                BankInfo = new Bank(bankID, bankName),
                ReceiveID = info.ID
            };

            // Only a newly inserted service triggers Service.SendSMS, with the ID returned by the
            // insert. Edits update the stored row without sending.
            if (_id == 0)
            {
                int id = Service.Insert(info2);

                Service.SendSMS(id, true);
            }
            else
            {
                info2.ID = _id;
                Service.Update(info2);
            }

            // Chooses the reminder's type text and title from the service type ID: 1 and 2 have
            // their own texts, and all others use the experience key plus the type name. The type
            // text must match the mapping in _FillControl.
            string type = Localization.Get(Loc.ExperienceMessageLocalKey, DisplayData.DisplayLanguageName);
            string name = Localization.Get(Loc.ServiceLocalKey, DisplayData.DisplayLanguageName) + " " + _serviceTypeList[cmbServiceType.SelectedIndex].Name + " " + Localization.Get(Loc.AddLocalKey, DisplayData.DisplayLanguageName);
            if (_serviceTypeList[cmbServiceType.SelectedIndex].ID == 1)
            {
                type = Localization.Get(Loc.RegularMessageLocalKey, DisplayData.DisplayLanguageName);
                name = Localization.Get(Loc.RegularServiceMessage, DisplayData.DisplayLanguageName);
            }
            else if (_serviceTypeList[cmbServiceType.SelectedIndex].ID == 2)
            {
                type = Localization.Get(Loc.ClubMessageLocalKey, DisplayData.DisplayLanguageName);
                name = Localization.Get(Loc.ClubServiceMessage, DisplayData.DisplayLanguageName);
            }

            // Without a validity date the reminder falls back to today. That case is only saved if
            // chkCallTell is checked, which chkNoFace_CheckedChanged prevents while chkNoFace is
            // off.
            Reminder info1 = new Reminder()
            {
                ID = 0,
                Date = edtValidate.Value ?? DateTime.Today,
                Name = name + " " + _personList[cmbPerson.SelectedIndex].Name,
                Number = 3,
                PersonInfo = new Person(_personList[cmbPerson.SelectedIndex].ID, _personList[cmbPerson.SelectedIndex].Name),
                Type = type
            };
            // An existing reminder is updated under its ID when the reminder box stays checked.
            // Otherwise it is deleted by its original date, person and type rather than by ID. A
            // reminder is inserted only when none existed and the box is checked.
            if (_reminder != null)
            {
                if (chkCallTell.Checked)
                {
                    info1.ID = _reminder.ID;
                    Reminder.Update(info1);
                }
                else
                {
                    Reminder.Delete(_reminder.Date, _reminder.PersonInfo.ID, _reminder.Type);
                }
            }
            else
            {
                if (chkCallTell.Checked)
                {
                    info1.ID = Reminder.Insert(info1);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Each control case sets PerformDefault to false, so the validator's default check is
        /// replaced by these rules. Each rule sets an error text and marks the control invalid.
        /// </summary>
        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            switch (e.Control.Name)
            {
                case "cmbServiceType":
                    e.PerformDefault = false;
                    if (cmbServiceType.SelectedIndex == -1)
                    {
                        e.ErrorString = Localization.Get(Loc.ChooseLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    break;
                case "cmbPerson":
                    e.PerformDefault = false;
                    // Empty text asks the user to enter a person. Text that matches no list item
                    // (index -1) asks the user to choose one, so typed names that are not in the
                    // list are rejected.
                    if (cmbPerson.Text == "")
                    {
                        e.ErrorString = Localization.Get(Loc.EnterLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    else if (cmbPerson.SelectedIndex == -1)
                    {
                        e.ErrorString = Localization.Get(Loc.ChooseLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    break;
                case "txtPrice":
                    e.PerformDefault = false;
                    if (txtPrice.Text == "")
                    {
                        e.ErrorString =
                            Localization.Get(Loc.EnterLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    else if (txtPrice.GetValue() < 0)
                    {
                        e.ErrorString = Localization.Get(Loc.NegativeLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    break;
                case "cmbBank":
                    e.PerformDefault = false;
                    if (cmbBank.SelectedIndex == -1)
                    {
                        e.ErrorString = Localization.Get(Loc.ChooseLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    break;
                case "edtDate":
                    e.PerformDefault = false;
                    if (!edtDate.Value.HasValue)
                    {
                        e.ErrorString = Localization.Get(Loc.EnterLocalKey, DisplayData.DisplayLanguageName);
                        e.ValidateOK = false;
                    }
                    break;
                case "edtValidate":
                    e.PerformDefault = false;
                    // The validity date is only required while chkNoFace is checked. With it
                    // unchecked, an empty date passes.
                    if (chkNoFace.Checked)
                    {
                        if (!edtValidate.Value.HasValue)
                        {
                            e.ErrorString =
                                Localization.Get(Loc.EnterLocalKey, DisplayData.DisplayLanguageName);
                            e.ValidateOK = false;
                        }
                    }
                    break;
            }
        }
        private void chkNoFace_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNoFace.Checked)
            {
                edtValidate.Enabled = chkCallTell.Enabled = true;
            }
            else
            {
                // Turning validity off also unchecks the reminder, so save deletes or skips the
                // reminder.
                edtValidate.Enabled = chkCallTell.Enabled = chkCallTell.Checked = false;
            }
        }
        private void cmbReceiveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbReceiveType.SelectedIndex == 0)
            {
                // Index 0 is the "no receipt" item. Bank and receipt description are editable only
                // when a receipt is chosen.
                cmbBank.Enabled = txtBankDetail.Enabled = false;
            }
            else
            {
                cmbBank.Enabled = txtBankDetail.Enabled = true;
            }
        }
        private void cmbServiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the price with the chosen service type's stored price every time the type
            // changes, including programmatic changes from _FillControl.
            txtPrice.Text = _serviceTypeList[cmbServiceType.SelectedIndex].Price.ToString();
        }
        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            // In the Club software group, the new person form gets a localized type text. In any
            // other group it gets an empty string.
            string type = ValdaLor.Classes.Constants.SoftwareGroups.Club == LauncherSettings.SelectedGroup ? Localization.Get(ValdaLor.Classes.Loc.SellerLocalKey, Localization.GetLanguageName(CompanySetting.Instance.Language)) : "";
            PersonAddForm frm = new PersonAddForm(0, type);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _personList = Person.GetList();
                AppHelpers.FillEntityCompletionComboBox<Person>(_personList, ref cmbPerson);
                // After a person is added, the list is reloaded and the last combo item is
                // selected.
                cmbPerson.SelectedIndex = cmbPerson.Items.Count - 1;
            }
        }
        private void btnAddServiceType_Click(object sender, EventArgs e)
        {
            ServiceTypeAddForm frm = new ServiceTypeAddForm(0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _serviceTypeList = ServiceType.GetList();
                AppHelpers.FillEntityComboBox<ServiceType>(_serviceTypeList, ref cmbServiceType);
                // After a type is added, the list is reloaded and the type with the largest ID is
                // selected. That selection also resets the price through
                // cmbServiceType_SelectedIndexChanged.
                cmbServiceType.SelectedIndex = AppHelpers.IndexOfEntityId(System.Linq.Enumerable.Max(_serviceTypeList, x => x.ID), _serviceTypeList.ToArray());
            }
        }
        /// <summary>
        /// Shows a 5-second hint at the button's centre and disables the button until a reply
        /// arrives. It then sends the current price through a copy of the first POS entry, so the
        /// stored list entry is not the object that raises the event.
        /// </summary>
        private void btnPos_Click(object sender, EventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(btnPos.Width / 2, btnPos.Height / 2);
            toolTip.Show(Localization.Get("Please enter your Credit Card in POS.", DisplayData.DisplayLanguageName), btnPos, p, 5000);
            btnPos.Enabled = false;
            var pos = ValdaLor.Classes.Pos.CreateCopy(_posList[0]);
            pos.ResultReceived += Pos_ResultReceived;
            pos.PosSend(txtPrice.GetValue());
        }
        /// <summary>
        /// Shows the POS reply and re-enables the first card-reader button.
        /// Pos_ResultReceivedBankTajarat does the same for the second button.
        /// </summary>
        private void Pos_ResultReceived(string msg)
        {
            FormHelpers.ControlHelper.ShowResultsInToolTip(this, toolTip, msg, btnPos);
            FormHelpers.ControlHelper.EnabledButtonAndObserveToolTip(btnPos, true);
        }
        /// <summary>
        /// Same flow as btnPos_Click, but it uses the second POS entry, _posList[1], and its own
        /// result handler.
        /// </summary>
        private void btnPosBankTajarat_Click(object sender, EventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(btnPosBankTajarat.Width / 2, btnPosBankTajarat.Height / 2);
            toolTip.Show(Localization.Get("Please enter your Credit Card in POS.", DisplayData.DisplayLanguageName), btnPosBankTajarat, p, 5000);
            btnPosBankTajarat.Enabled = false;
            var pos = ValdaLor.Classes.Pos.CreateCopy(_posList[1]);
            pos.ResultReceived += Pos_ResultReceivedBankTajarat;
            pos.PosSend(txtPrice.GetValue());
        }
        private void Pos_ResultReceivedBankTajarat(string msg)
        {
            FormHelpers.ControlHelper.ShowResultsInToolTip(this, toolTip, msg, btnPosBankTajarat);
            FormHelpers.ControlHelper.EnabledButtonAndObserveToolTip(btnPosBankTajarat, true);
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpService;
        private ValidatorExtender valSave;
        private Button btnSave;
        private Button btnCancel;
        private Label lblPrice;
        private Label lblDate;
        private ComboBox cmbBank;
        private Label lblBank;
        private TextBox txtReceiveDetail;
        private Label lblReceiveDetail;
        private NumericTextBox txtPrice;
        private EasyCompletionComboBox cmbPerson;
        private Label lblPerson;
        private CurrencyLabel lblCurrency;
        private ComboBox cmbReceiveType;
        private Label lblReceiveType;
        private TextBox txtBankDetail;
        private Label lblBankDetail;
        private ComboBox cmbServiceType;
        private Label lblServiceType;
        private CheckBox chkCallTell;
        private TextBox txtDetail;
        private Label lblDetail;
        private CheckBox chkNoFace;
        private EasyDateTime edtValidate;
        private EasyDateTime edtDate;
        private Button btnAddPerson;
        private Button btnAddServiceType;
        private Button btnPos;
        private EasyToolTip toolTip;
        private Label lblLine;
        private Button btnPosBankTajarat;

        /// <summary>
        /// Disposes the designer's component container, which holds valSave, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. SetRequired marks the service
        /// type, person, price, bank and both date controls for valSave. edtValidate and
        /// chkCallTell start disabled until chkNoFace is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceAddForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpService = new System.Windows.Forms.GroupBox();
            this.btnAddServiceType = new System.Windows.Forms.Button();
            this.btnAddPerson = new System.Windows.Forms.Button();
            this.edtDate = new ValdaLor.EasyDateTime();
            this.edtValidate = new ValdaLor.EasyDateTime();
            this.chkNoFace = new System.Windows.Forms.CheckBox();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.lblDetail = new System.Windows.Forms.Label();
            this.chkCallTell = new System.Windows.Forms.CheckBox();
            this.cmbServiceType = new System.Windows.Forms.ComboBox();
            this.lblServiceType = new System.Windows.Forms.Label();
            this.txtBankDetail = new System.Windows.Forms.TextBox();
            this.lblBankDetail = new System.Windows.Forms.Label();
            this.cmbReceiveType = new System.Windows.Forms.ComboBox();
            this.lblReceiveType = new System.Windows.Forms.Label();
            this.lblCurrency = new ValdaLor.Controls.CurrencyLabel();
            this.txtPrice = new ValdaLor.Controls.NumericTextBox();
            this.cmbPerson = new ValdaLor.Controls.EasyCompletionComboBox();
            this.lblPerson = new System.Windows.Forms.Label();
            this.txtReceiveDetail = new System.Windows.Forms.TextBox();
            this.lblReceiveDetail = new System.Windows.Forms.Label();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblBank = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.valSave = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.btnPos = new System.Windows.Forms.Button();
            this.toolTip = new ValdaLor.Controls.EasyToolTip();
            this.lblLine = new System.Windows.Forms.Label();
            this.btnPosBankTajarat = new System.Windows.Forms.Button();
            this.grpService.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(516, 234);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "ثبت";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(597, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpService
            // 
            this.grpService.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpService.Controls.Add(this.btnAddServiceType);
            this.grpService.Controls.Add(this.btnAddPerson);
            this.grpService.Controls.Add(this.edtDate);
            this.grpService.Controls.Add(this.edtValidate);
            this.grpService.Controls.Add(this.chkNoFace);
            this.grpService.Controls.Add(this.txtDetail);
            this.grpService.Controls.Add(this.lblDetail);
            this.grpService.Controls.Add(this.chkCallTell);
            this.grpService.Controls.Add(this.cmbServiceType);
            this.grpService.Controls.Add(this.lblServiceType);
            this.grpService.Controls.Add(this.txtBankDetail);
            this.grpService.Controls.Add(this.lblBankDetail);
            this.grpService.Controls.Add(this.cmbReceiveType);
            this.grpService.Controls.Add(this.lblReceiveType);
            this.grpService.Controls.Add(this.lblCurrency);
            this.grpService.Controls.Add(this.txtPrice);
            this.grpService.Controls.Add(this.cmbPerson);
            this.grpService.Controls.Add(this.lblPerson);
            this.grpService.Controls.Add(this.txtReceiveDetail);
            this.grpService.Controls.Add(this.lblReceiveDetail);
            this.grpService.Controls.Add(this.cmbBank);
            this.grpService.Controls.Add(this.lblDate);
            this.grpService.Controls.Add(this.lblBank);
            this.grpService.Controls.Add(this.lblPrice);
            this.grpService.Location = new System.Drawing.Point(12, 12);
            this.grpService.Name = "grpService";
            this.grpService.Size = new System.Drawing.Size(660, 213);
            this.grpService.TabIndex = 0;
            this.grpService.TabStop = false;
            this.grpService.Text = "مشخصات خدمت";
            // 
            // btnAddServiceType
            // 
            this.btnAddServiceType.Image = global::ZalteZo.Properties.Resources.Add_13;
            this.btnAddServiceType.Location = new System.Drawing.Point(352, 30);
            this.btnAddServiceType.Name = "btnAddServiceType";
            this.btnAddServiceType.Size = new System.Drawing.Size(21, 21);
            this.btnAddServiceType.TabIndex = 2;
            this.btnAddServiceType.UseVisualStyleBackColor = true;
            this.btnAddServiceType.Click += new System.EventHandler(this.btnAddServiceType_Click);
            // 
            // btnAddPerson
            // 
            this.btnAddPerson.Image = global::ZalteZo.Properties.Resources.Add_13;
            this.btnAddPerson.Location = new System.Drawing.Point(57, 29);
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.Size = new System.Drawing.Size(21, 21);
            this.btnAddPerson.TabIndex = 5;
            this.btnAddPerson.UseVisualStyleBackColor = true;
            this.btnAddPerson.Click += new System.EventHandler(this.btnAddPerson_Click);
            // 
            // edtDate
            // 
            this.edtDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.edtDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.edtDate.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtDate.Location = new System.Drawing.Point(379, 57);
            this.edtDate.Name = "edtDate";
            this.valSave.SetRequired(this.edtDate, true);
            this.edtDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.edtDate.Size = new System.Drawing.Size(175, 22);
            this.edtDate.TabIndex = 7;
            this.edtDate.UsePersianFormat = true;
            // 
            // edtValidate
            // 
            this.edtValidate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.edtValidate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.edtValidate.Enabled = false;
            this.edtValidate.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtValidate.Location = new System.Drawing.Point(84, 83);
            this.edtValidate.Name = "edtValidate";
            this.valSave.SetRequired(this.edtValidate, true);
            this.edtValidate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.edtValidate.Size = new System.Drawing.Size(175, 22);
            this.edtValidate.TabIndex = 14;
            this.edtValidate.UsePersianFormat = true;
            // 
            // chkNoFace
            // 
            this.chkNoFace.AutoSize = true;
            this.chkNoFace.Location = new System.Drawing.Point(265, 86);
            this.chkNoFace.Name = "chkNoFace";
            this.chkNoFace.Size = new System.Drawing.Size(79, 17);
            this.chkNoFace.TabIndex = 13;
            this.chkNoFace.Text = "اعتبار تا";
            this.chkNoFace.UseVisualStyleBackColor = true;
            this.chkNoFace.CheckedChanged += new System.EventHandler(this.chkNoFace_CheckedChanged);
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(379, 84);
            this.txtDetail.MaxLength = 255;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(175, 21);
            this.txtDetail.TabIndex = 12;
            // 
            // lblDetail
            // 
            this.lblDetail.AutoSize = true;
            this.lblDetail.Location = new System.Drawing.Point(560, 87);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(76, 13);
            this.lblDetail.TabIndex = 11;
            this.lblDetail.Text = "جزئیات";
            // 
            // chkCallTell
            // 
            this.chkCallTell.AutoSize = true;
            this.chkCallTell.Enabled = false;
            this.chkCallTell.Location = new System.Drawing.Point(19, 86);
            this.chkCallTell.Name = "chkCallTell";
            this.chkCallTell.Size = new System.Drawing.Size(59, 17);
            this.chkCallTell.TabIndex = 15;
            this.chkCallTell.Text = "یادآوری";
            this.chkCallTell.UseVisualStyleBackColor = true;
            // 
            // cmbServiceType
            // 
            this.cmbServiceType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceType.FormattingEnabled = true;
            this.cmbServiceType.Location = new System.Drawing.Point(379, 30);
            this.cmbServiceType.Name = "cmbServiceType";
            this.valSave.SetRequired(this.cmbServiceType, true);
            this.cmbServiceType.Size = new System.Drawing.Size(175, 21);
            this.cmbServiceType.TabIndex = 1;
            this.cmbServiceType.SelectedIndexChanged += new System.EventHandler(this.cmbServiceType_SelectedIndexChanged);
            // 
            // lblServiceType
            // 
            this.lblServiceType.AutoSize = true;
            this.lblServiceType.Location = new System.Drawing.Point(560, 33);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Size = new System.Drawing.Size(60, 13);
            this.lblServiceType.TabIndex = 0;
            this.lblServiceType.Text = "نوع خدمت";
            // 
            // txtBankDetail
            // 
            this.txtBankDetail.Location = new System.Drawing.Point(84, 179);
            this.txtBankDetail.Name = "txtBankDetail";
            this.txtBankDetail.Size = new System.Drawing.Size(470, 21);
            this.txtBankDetail.TabIndex = 23;
            // 
            // lblBankDetail
            // 
            this.lblBankDetail.AutoSize = true;
            this.lblBankDetail.Location = new System.Drawing.Point(560, 182);
            this.lblBankDetail.Name = "lblBankDetail";
            this.lblBankDetail.Size = new System.Drawing.Size(84, 13);
            this.lblBankDetail.TabIndex = 22;
            this.lblBankDetail.Text = "شرح دریافت";
            // 
            // cmbReceiveType
            // 
            this.cmbReceiveType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbReceiveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceiveType.FormattingEnabled = true;
            this.cmbReceiveType.Items.AddRange(new object[] {
            "بدون دریافت",
            "دریافت"});
            this.cmbReceiveType.Location = new System.Drawing.Point(379, 152);
            this.cmbReceiveType.Name = "cmbReceiveType";
            this.cmbReceiveType.Size = new System.Drawing.Size(175, 21);
            this.cmbReceiveType.TabIndex = 19;
            this.cmbReceiveType.SelectedIndexChanged += new System.EventHandler(this.cmbReceiveType_SelectedIndexChanged);
            // 
            // lblReceiveType
            // 
            this.lblReceiveType.AutoSize = true;
            this.lblReceiveType.Location = new System.Drawing.Point(560, 155);
            this.lblReceiveType.Name = "lblReceiveType";
            this.lblReceiveType.Size = new System.Drawing.Size(64, 13);
            this.lblReceiveType.TabIndex = 18;
            this.lblReceiveType.Text = "نوع دریافت";
            // 
            // lblCurrency
            // 
            this.lblCurrency.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.Location = new System.Drawing.Point(23, 60);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(55, 13);
            this.lblCurrency.TabIndex = 10;
            this.lblCurrency.Text = "ریال";
            // 
            // txtPrice
            // 
            this.txtPrice.AcceptNegative = false;
            this.txtPrice.Format = "";
            this.txtPrice.HasDecimal = false;
            this.txtPrice.Location = new System.Drawing.Point(84, 57);
            this.txtPrice.MaxLength = 17;
            this.txtPrice.Name = "txtPrice";
            this.valSave.SetRequired(this.txtPrice, true);
            this.txtPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPrice.Size = new System.Drawing.Size(175, 21);
            this.txtPrice.TabIndex = 9;
            // 
            // cmbPerson
            // 
            this.cmbPerson.HighlightMatches = false;
            this.cmbPerson.Location = new System.Drawing.Point(84, 29);
            this.cmbPerson.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbPerson.Name = "cmbPerson";
            this.valSave.SetRequired(this.cmbPerson, true);
            this.cmbPerson.Size = new System.Drawing.Size(175, 21);
            this.cmbPerson.TabIndex = 4;
            // 
            // lblPerson
            // 
            this.lblPerson.AutoSize = true;
            this.lblPerson.Location = new System.Drawing.Point(265, 33);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(58, 13);
            this.lblPerson.TabIndex = 3;
            this.lblPerson.Text = "شخص";
            // 
            // txtReceiveDetail
            // 
            this.txtReceiveDetail.Location = new System.Drawing.Point(84, 111);
            this.txtReceiveDetail.Name = "txtReceiveDetail";
            this.txtReceiveDetail.Size = new System.Drawing.Size(470, 21);
            this.txtReceiveDetail.TabIndex = 17;
            // 
            // lblReceiveDetail
            // 
            this.lblReceiveDetail.AutoSize = true;
            this.lblReceiveDetail.Location = new System.Drawing.Point(560, 114);
            this.lblReceiveDetail.Name = "lblReceiveDetail";
            this.lblReceiveDetail.Size = new System.Drawing.Size(51, 13);
            this.lblReceiveDetail.TabIndex = 16;
            this.lblReceiveDetail.Text = "شرح";
            // 
            // cmbBank
            // 
            this.cmbBank.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.FormattingEnabled = true;
            this.cmbBank.Location = new System.Drawing.Point(84, 152);
            this.cmbBank.Name = "cmbBank";
            this.valSave.SetRequired(this.cmbBank, true);
            this.cmbBank.Size = new System.Drawing.Size(175, 21);
            this.cmbBank.TabIndex = 21;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(560, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(32, 13);
            this.lblDate.TabIndex = 6;
            this.lblDate.Text = "تاریخ";
            // 
            // lblBank
            // 
            this.lblBank.AutoSize = true;
            this.lblBank.Location = new System.Drawing.Point(265, 155);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(58, 13);
            this.lblBank.TabIndex = 20;
            this.lblBank.Text = "بانک";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(265, 60);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(31, 13);
            this.lblPrice.TabIndex = 8;
            this.lblPrice.Text = "مبلغ";
            // 
            // valSave
            // 
            this.valSave.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.valSave_ValidatePro);
            // 
            // btnPos
            // 
            this.btnPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPos.Location = new System.Drawing.Point(370, 234);
            this.btnPos.Name = "btnPos";
            this.btnPos.Size = new System.Drawing.Size(140, 23);
            this.btnPos.TabIndex = 1;
            this.btnPos.Text = "کارتخوان";
            this.btnPos.UseVisualStyleBackColor = true;
            this.btnPos.Click += new System.EventHandler(this.btnPos_Click);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolTip.Font = new System.Drawing.Font("", 9F);
            this.toolTip.OwnerDraw = true;
            // 
            // lblLine
            // 
            this.lblLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(220)))), ((int)(((byte)(128)))));
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLine.Location = new System.Drawing.Point(0, 266);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(684, 5);
            this.lblLine.TabIndex = 4;
            // 
            // btnPosBankTajarat
            // 
            this.btnPosBankTajarat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPosBankTajarat.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPosBankTajarat.Location = new System.Drawing.Point(224, 234);
            this.btnPosBankTajarat.Name = "btnPosBankTajarat";
            this.btnPosBankTajarat.Size = new System.Drawing.Size(140, 23);
            this.btnPosBankTajarat.TabIndex = 8;
            this.btnPosBankTajarat.Text = "کارتخوان بانک تجارت";
            this.btnPosBankTajarat.UseVisualStyleBackColor = true;
            this.btnPosBankTajarat.Click += new System.EventHandler(this.btnPosBankTajarat_Click);
            // 
            // ServiceAddForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 271);
            this.Controls.Add(this.btnPosBankTajarat);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.btnPos);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpService);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceAddForm";
            this.Text = "فروش خدمت";
            this.Load += new System.EventHandler(this.Form_Load);
            this.grpService.ResumeLayout(false);
            this.grpService.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
