/*
 * Records one service charge for many people at once, optionally with a reminder and a payment
 * receipt. On load it fills the person-group, bank and service-type combos and the checked person
 * list, and picking a group reloads that list. On OK the validator checks the fields. A Service
 * template, an optional Reminder and an optional Receive with the same date and price then go to
 * Service.InsertGroup with the checked persons. PersonList must always hold the array last given
 * to PersonListCheckedBox, because checked indices are looked up in it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AccountingData;
using static ValdaLor.Code.Utils;
using ValdaLor.Controls;
using ValdaLor.Forms;
using StringTable;
using Tools;

namespace ZalteZo.Financial
{
    public class ServiceGroupAddForm : LocalForm
    {
        /// <summary>
        /// Read by cmbService.SelectedIndex, so its order must match the items FillEntityComboBox
        /// put into cmbService.
        /// </summary>
        List<ServiceType> ServiceTypeList;
        /// <summary>
        /// Replaced on every group change; checked indices in PersonListCheckedBox index into this
        /// list.
        /// </summary>
        List<Person> PersonList;
        List<Bank> BankList;
        IContainer components;
        Button button1;
        Button button2;
        OpenFileDialog openFileDialog1;
        ValidatorExtender validatorExtender1;
        NumericTextBox NumPrice;
        Label label6;
        Label label2;
        CurrencyLabel lblPrice;
        TextBox TxtDesc;
        Label label7;
        GroupBox groupBox1;
        Label label16;
        TextBox txtDetail;
        Label label3;
        CheckBox chkValidate;
        CheckBox chkReminder;
        ComboBox cmbService;
        ValdaLor.EasyDateTime dtpDate;
        ValdaLor.EasyDateTime dtpValidate;
        TextBox textBox1;
        Label label4;
        ComboBox cmbPayType;
        Label label1;
        ComboBox cmbBank;
        Label label5;
        GroupBox groupBox2;
        EasyListCheckedBox PersonListCheckedBox;
        Label label9;
        ComboBox cmbPersonGroup;
        Label label8;
        /// <summary>
        /// Entry 0 is a placeholder group with ID 0, added on load; the rest follow cmbPersonGroup
        /// items one to one, so a combo index picks its group.
        /// </summary>
        List<PersonGroup> UserGroupList = new List<PersonGroup>();

        public ServiceGroupAddForm()
        {
            InitializeComponent();
        }

        void ServiceGroupAddForm_Load(object sender, EventArgs e)
        {
            // When EnterDateLanguage is 1, both pickers drop the Persian format that
            // InitializeComponent switched on.
            if (DisplayData.EnterDateLanguage == 1)
            {
                dtpDate.UsePersianFormat = false;
                dtpValidate.UsePersianFormat = false;
            }

            dtpDate.Value = DateTime.Today;
            // Moving from -1 to 0 fires cmbPayType_SelectedIndexChanged, which disables the bank
            // combo and the receipt description box.
            cmbPayType.SelectedIndex = 0;

            // The placeholder makes index 0 mean "no group filter". Setting SelectedIndex to 0
            // below fires the group handler, which already loads all persons into the checked
            // list.
            UserGroupList.Add(new PersonGroup(0, StringLookup.Get(1052260961 ^ -444336338 ^ -617417291)));
            UserGroupList.AddRange(PersonGroup.GetList());
            foreach (PersonGroup group in UserGroupList)
            {
                cmbPersonGroup.Items.Add(group.Name);
            }
            cmbPersonGroup.SelectedIndex = 0;

            PersonList = Person.GetList();
            // With no persons there is nothing to charge, so the form reports it, closes and skips
            // the rest of the setup.
            if (PersonList == null || PersonList.Count == 0)
            {
                MessageBoxFa.Show(StringLookup.Get(~-1370305984 ^ 1369705637), Resource1.Error, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                Close();
                return;
            }

            BankList = Bank.GetList();
            AppHelpers.FillEntityComboBox<Bank>(BankList, ref cmbBank);
            // SelectedIndex is set only when banks exist, so an empty bank table leaves the combo
            // at -1.
            if (cmbBank.Items.Count > 0)
            {
                cmbBank.SelectedIndex = 0;
            }

            ServiceTypeList = ServiceType.GetList();
            AppHelpers.FillEntityComboBox<ServiceType>(ServiceTypeList, ref cmbService);

            PersonListCheckedBox.SetData(PersonList.ToArray());
        }

        void cmbPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index above 0 is a real group, so only its members are loaded by group ID. For
            // example, index 2 loads members of UserGroupList[2].ID. Index 0 or -1 loads everyone.
            if (cmbPersonGroup.SelectedIndex > 0)
            {
                PersonList = Person.GetList(UserGroupList[cmbPersonGroup.SelectedIndex].ID, "", null);
            }
            else
            {
                PersonList = Person.GetList();
            }

            // The checked list and PersonList are rebuilt from the same array, so they stay
            // index-aligned.
            PersonListCheckedBox.SetData(PersonList.ToArray());
        }

        void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void button1_Click(object sender, EventArgs e)
        {
            PersonListCheckedBox.TxtSearch.Text = "";
            if (!validatorExtender1.Validate())
            {
                return;
            }

            if (PersonListCheckedBox.CheckedList.CheckedIndices.Count == 0)
            {
                MessageBoxFa.Show(Resource1.NotSelectPerson, Resource1.Error, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

            // Called before any insert, so it runs even though nothing has been written yet.
            DataAccess.BuildBackupPath(DataAccess.BackupKind.ServiceGroup);

            int bankID = -1;
            string BankName = "";

            // ReceiveType 0 records no payment. With pay type index 1 it is 1 when the first bank
            // is chosen, else 2. For example, bank index 3 gives ReceiveType 2 with BankList[3].ID
            // and name.
            int ReceiveType = 0;

            if (cmbPayType.SelectedIndex == 1)
            {
                ReceiveType = cmbBank.SelectedIndex == 0 ? 1 : 2;
                bankID = BankList[cmbBank.SelectedIndex].ID;
                BankName = BankList[cmbBank.SelectedIndex].Name;
            }

            // The receipt reuses the service date and price, and takes its description from
            // textBox1.
            Receive r = new Receive(0, "")
            {
                Date = dtpDate.Value.Value,
                Price = NumPrice.GetValue(),
                Desc = textBox1.Text,
                Type = ReceiveType,
                BankInfo = new Bank(bankID, BankName),
            };

            // With no payment chosen, InsertGroup receives null instead of a receipt.
            if (ReceiveType != 1 && ReceiveType != 2)
            {
                r = null;
            }

            // One template serves every selected person. ReceiveID stays 0, and the expiry date is
            // kept only while chkValidate is checked.
            Service _Service = new Service(0, "")
            {
                ServiceTypeInfo = new ServiceType(ServiceTypeList[cmbService.SelectedIndex].ID, ServiceTypeList[cmbService.SelectedIndex].Name),
                Date = dtpDate.Value.Value,
                Price = NumPrice.GetValue(),
                Detail = txtDetail.Text,
                Validate = chkValidate.Checked ? dtpValidate.Value : null,
                Desc = TxtDesc.Text,
                ReceiveType = ReceiveType,
                BankInfo = new Bank(bankID, BankName),
                ReceiveID = 0,
            };

            Reminder _Reminder = GetReminder();
            List<Person> PersonList_ = new List<Person>();

            // Each checked index is mapped back into PersonList, which fed the checked list, to
            // collect the chosen people.
            foreach (int Index in PersonListCheckedBox.CheckedList.CheckedIndices)
            {
                PersonList_.Add(PersonList[Index]);
            }

            Service.InsertGroup(PersonList_, _Service, _Reminder, r);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns null unless chkReminder is checked, and that box is enabled only while
        /// chkValidate is. Service type IDs 1 and 2 get their own type and text; any other type
        /// uses the generic description plus the service name. The date falls back to today when
        /// dtpValidate is empty, and Number is fixed at 3.
        /// </summary>
        Reminder GetReminder()
        {
            if (!chkReminder.Checked)
            {
                return null;
            }
            string Type = ZalteZo.Resource1.reminder_Service_Desc;
            string Desc = Resource1.ThisPersonShouldPay + ServiceTypeList[cmbService.SelectedIndex].Name;
            if (ServiceTypeList[cmbService.SelectedIndex].ID == 1)
            {
                Type = ZalteZo.Resource1.reminder_EnrollmentServiceDesc;
                Desc = StringLookup.Get(-153911825 ^ -153441431);
            }
            else
            if (ServiceTypeList[cmbService.SelectedIndex].ID == 2)
            {
                Type = ZalteZo.Resource1.reminder_QuotaServiceDesc;
                Desc = StringLookup.Get(unchecked(2072413209 + 1893622677) ^ -328388326);
            }
            Reminder r = new Reminder
            {
                ID = 0,
                Date = dtpValidate.Value ?? DateTime.Today,
                Name = Desc + Resource1.Money,
                Number = 3,
                Type = Type,
            };
            return r;
        }

        /// <summary>
        /// For the four controls named below, PerformDefault = false replaces the extender's own
        /// required check. A failure sets ErrorString and ValidateOK = false. Any other control
        /// keeps the default check.
        /// </summary>
        void validatorExtender1_ValidatePro(object sender, ValdaLor.Controls.ValidateProEventArgs e)
        {
            string _ControlName = e.Control.Name;
            switch (_ControlName)
            {
                case "cmbService":
                    {
                        e.PerformDefault = false;
                        if (cmbService.SelectedIndex == -1)
                        {
                            e.ErrorString = ZalteZo.Resource1.NotSelectService;
                            e.ValidateOK = false;
                            return;
                        }
                        break;
                    }
                case "NumPrice":
                    {
                        e.PerformDefault = false;
                        // Empty text and negative values fail; zero passes.
                        if (NumPrice.Text == "")
                        {
                            e.ErrorString = ZalteZo.Resource1.ServicePriceIsReqired;
                            e.ValidateOK = false;
                            return;
                        }
                        else
                            if (NumPrice.GetValue() < 0)
                            {
                                e.ErrorString = ZalteZo.Resource1.ServicePriceNotBeNegative;
                                e.ValidateOK = false;
                                return;
                            }
                        break;
                    }
                case "dtpDate":
                    {
                        e.PerformDefault = false;
                        if (!dtpDate.Value.HasValue)
                        {
                            e.ErrorString = ZalteZo.Resource1.DepositeDateIsReqired;
                            e.ValidateOK = false;
                            return;
                        }
                        break;
                    }
                case "dtpValidate":
                    {
                        e.PerformDefault = false;
                        // dtpValidate is marked required in the designer, but here it is enforced
                        // only while chkValidate is checked.
                        if (chkValidate.Checked)
                            if (!dtpValidate.Value.HasValue)
                            {
                                e.ErrorString = ZalteZo.Resource1.ExpireDateIsRequired;
                                e.ValidateOK = false;
                                return;
                            }
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// Unchecking also clears chkReminder, so GetReminder never builds a reminder without an
        /// expiry date.
        /// </summary>
        void chkValidate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkValidate.Checked)
            {
                dtpValidate.Enabled = chkReminder.Enabled = true;
            }
            else
            {
                dtpValidate.Enabled = chkReminder.Enabled = chkReminder.Checked = false;
            }
        }

        void cmbService_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a service pre-fills its stored default price, which the user may still
            // edit.
            NumPrice.Text = ServiceTypeList[cmbService.SelectedIndex].Price.ToString();
        }

        void cmbPayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means no payment, so the bank and receipt fields are disabled; any other
            // index enables them.
            if (cmbPayType.SelectedIndex == 0)
            {
                cmbBank.Enabled = textBox1.Enabled = false;
            }
            else
            {
                cmbBank.Enabled = textBox1.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, hooks the validator and the change handlers, and marks price,
        /// service, both dates and bank as required. chkReminder starts disabled, and AcceptButton
        /// and CancelButton bind Enter and Escape to OK and Cancel.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServiceGroupAddForm));
            openFileDialog1 = new OpenFileDialog();
            button1 = new Button();
            button2 = new Button();
            validatorExtender1 = new ValidatorExtender(components);
            NumPrice = new NumericTextBox();
            cmbService = new ComboBox();
            dtpDate = new ValdaLor.EasyDateTime();
            dtpValidate = new ValdaLor.EasyDateTime();
            cmbBank = new ComboBox();
            label6 = new Label();
            label2 = new Label();
            lblPrice = new CurrencyLabel();
            TxtDesc = new TextBox();
            label7 = new Label();
            groupBox1 = new GroupBox();
            textBox1 = new TextBox();
            label4 = new Label();
            cmbPayType = new ComboBox();
            label1 = new Label();
            label5 = new Label();
            chkValidate = new CheckBox();
            chkReminder = new CheckBox();
            txtDetail = new TextBox();
            label3 = new Label();
            label16 = new Label();
            groupBox2 = new GroupBox();
            cmbPersonGroup = new ComboBox();
            label8 = new Label();
            PersonListCheckedBox = new EasyListCheckedBox();
            label9 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Location = new Point(586, 424);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = StringLookup.Get(1408768718 ^ 1408802572);
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(667, 424);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 3;
            button2.Text = StringLookup.Get(2002443517 ^ 74796574 ^ 1932465921);
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // validatorExtender1
            // 
            validatorExtender1.ValidatePro += new EventHandler<ValidateProEventArgs>(validatorExtender1_ValidatePro);
            // 
            // NumPrice
            // 
            NumPrice.AcceptNegative = false;
            NumPrice.Format = StringLookup.Get(-1531508853 ^ -1186294726 ^ 503166675);
            NumPrice.HasDecimal = false;
            NumPrice.Location = new Point(78, 85);
            NumPrice.MaxLength = 17;
            NumPrice.Name = "NumPrice";
            validatorExtender1.SetRequired(NumPrice, true);
            NumPrice.RightToLeft = RightToLeft.No;
            NumPrice.Size = new Size(175, 21);
            NumPrice.TabIndex = 5;
            // 
            // cmbService
            // 
            cmbService.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbService.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbService.FormattingEnabled = true;
            cmbService.Location = new Point(78, 30);
            cmbService.Name = "cmbService";
            validatorExtender1.SetRequired(cmbService, true);
            cmbService.Size = new Size(175, 21);
            cmbService.TabIndex = 1;
            cmbService.SelectedIndexChanged += new EventHandler(cmbService_SelectedIndexChanged);
            // 
            // dtpDate
            // 
            dtpDate.CalendarRightToLeft = RightToLeft.Yes;
            dtpDate.CalendarTitleBackColor = SystemColors.GradientInactiveCaption;
            dtpDate.Font = new Font(StringLookup.Get(-1292407088 ^ -1292410224), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dtpDate.Location = new Point(78, 57);
            dtpDate.Name = "dtpDate";
            validatorExtender1.SetRequired(dtpDate, true);
            dtpDate.RightToLeft = RightToLeft.No;
            dtpDate.Size = new Size(175, 22);
            dtpDate.TabIndex = 3;
            dtpDate.UsePersianFormat = true;
            // 
            // dtpValidate
            // 
            dtpValidate.CalendarRightToLeft = RightToLeft.Yes;
            dtpValidate.CalendarTitleBackColor = SystemColors.GradientInactiveCaption;
            dtpValidate.Font = new Font(StringLookup.Get(-667584404 ^ -667585492), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dtpValidate.Location = new Point(78, 139);
            dtpValidate.Name = "dtpValidate";
            validatorExtender1.SetRequired(dtpValidate, true);
            dtpValidate.RightToLeft = RightToLeft.No;
            dtpValidate.Size = new Size(175, 22);
            dtpValidate.TabIndex = 10;
            dtpValidate.UsePersianFormat = true;
            // 
            // cmbBank
            // 
            cmbBank.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbBank.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBank.FormattingEnabled = true;
            cmbBank.Location = new Point(78, 282);
            cmbBank.Name = "cmbBank";
            validatorExtender1.SetRequired(cmbBank, true);
            cmbBank.Size = new Size(175, 21);
            cmbBank.TabIndex = 17;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(259, 62);
            label6.Name = "label6";
            label6.Size = new Size(32, 13);
            label6.TabIndex = 2;
            label6.Text = StringLookup.Get(953047377 ^ 952542289);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(259, 88);
            label2.Name = "label2";
            label2.Size = new Size(31, 13);
            label2.TabIndex = 4;
            label2.Text = StringLookup.Get(-727851723 ^ -728467277);
            // 
            // lblPrice
            // 
            lblPrice.Font = new Font(StringLookup.Get(-769941800 ^ -769944936), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblPrice.Location = new Point(17, 88);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new Size(55, 13);
            lblPrice.TabIndex = 6;
            lblPrice.Text = StringLookup.Get(~82540543 ^ -82471720);
            // 
            // TxtDesc
            // 
            TxtDesc.AcceptsReturn = true;
            TxtDesc.Location = new Point(16, 167);
            TxtDesc.Multiline = true;
            TxtDesc.Name = "TxtDesc";
            TxtDesc.Size = new Size(237, 75);
            TxtDesc.TabIndex = 13;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(259, 170);
            label7.Name = "label7";
            label7.Size = new Size(51, 13);
            label7.TabIndex = 12;
            label7.Text = StringLookup.Get(~-819595792 ^ 819137101);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cmbPayType);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(cmbBank);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(dtpDate);
            groupBox1.Controls.Add(dtpValidate);
            groupBox1.Controls.Add(cmbService);
            groupBox1.Controls.Add(chkValidate);
            groupBox1.Controls.Add(chkReminder);
            groupBox1.Controls.Add(txtDetail);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(TxtDesc);
            groupBox1.Controls.Add(lblPrice);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(NumPrice);
            groupBox1.Location = new Point(382, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(360, 400);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = StringLookup.Get(-1648609020 ^ 1807172435 ^ -167623573);
            // 
            // textBox1
            // 
            textBox1.Location = new Point(16, 309);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(237, 75);
            textBox1.TabIndex = 19;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(259, 312);
            label4.Name = "label4";
            label4.Size = new Size(84, 13);
            label4.TabIndex = 18;
            label4.Text = StringLookup.Get(2002443517 ^ 74796574 ^ 1931914655);
            // 
            // cmbPayType
            // 
            cmbPayType.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPayType.FormattingEnabled = true;
            cmbPayType.Items.AddRange(new object[] {
                StringLookup.Get(-769941800 ^ -770498196),
                StringLookup.Get(unchecked(-(164819796)) ^ -165399780)});
            cmbPayType.Location = new Point(78, 255);
            cmbPayType.Name = "cmbPayType";
            cmbPayType.Size = new Size(175, 21);
            cmbPayType.TabIndex = 15;
            cmbPayType.SelectedIndexChanged += new EventHandler(cmbPayType_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(259, 258);
            label1.Name = "label1";
            label1.Size = new Size(64, 13);
            label1.TabIndex = 14;
            label1.Text = StringLookup.Get(1825818237 ^ -1803861312 ^ -123618437);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(259, 285);
            label5.Name = "label5";
            label5.Size = new Size(58, 13);
            label5.TabIndex = 16;
            label5.Text = StringLookup.Get(1761746341 ^ 1762330485);
            // 
            // chkValidate
            // 
            chkValidate.AutoSize = true;
            chkValidate.Location = new Point(259, 140);
            chkValidate.Name = "chkValidate";
            chkValidate.Size = new Size(79, 17);
            chkValidate.TabIndex = 9;
            chkValidate.Text = StringLookup.Get(-2075410667 ^ -2076034949);
            chkValidate.UseVisualStyleBackColor = true;
            chkValidate.CheckedChanged += new EventHandler(chkValidate_CheckedChanged);
            // 
            // chkReminder
            // 
            chkReminder.AutoSize = true;
            chkReminder.Enabled = false;
            chkReminder.Location = new Point(13, 140);
            chkReminder.Name = "chkReminder";
            chkReminder.Size = new Size(59, 17);
            chkReminder.TabIndex = 11;
            chkReminder.Text = StringLookup.Get(1326841692 ^ 1326853902);
            chkReminder.UseVisualStyleBackColor = true;
            // 
            // txtDetail
            // 
            txtDetail.Location = new Point(78, 112);
            txtDetail.MaxLength = 255;
            txtDetail.Name = "txtDetail";
            txtDetail.Size = new Size(175, 21);
            txtDetail.TabIndex = 8;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(259, 115);
            label3.Name = "label3";
            label3.Size = new Size(76, 13);
            label3.TabIndex = 7;
            label3.Text = StringLookup.Get(1106961966 ^ 1106456854);
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(257, 33);
            label16.Name = "label16";
            label16.Size = new Size(60, 13);
            label16.TabIndex = 0;
            label16.Text = StringLookup.Get(unchecked(-964387980 - -229500460) ^ -734290418);
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupBox2.Controls.Add(cmbPersonGroup);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(PersonListCheckedBox);
            groupBox2.Location = new Point(12, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(360, 400);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = StringLookup.Get(2002028090 ^ 2002630850);
            // 
            // cmbPersonGroup
            // 
            cmbPersonGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPersonGroup.FormattingEnabled = true;
            cmbPersonGroup.Location = new Point(10, 30);
            cmbPersonGroup.Name = "cmbPersonGroup";
            cmbPersonGroup.Size = new Size(239, 21);
            cmbPersonGroup.TabIndex = 1;
            cmbPersonGroup.SelectedIndexChanged += new EventHandler(cmbPersonGroup_SelectedIndexChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(255, 33);
            label8.Name = "label8";
            label8.Size = new Size(65, 13);
            label8.TabIndex = 0;
            label8.Text = StringLookup.Get(651850920 ^ 651392494);
            // 
            // PersonListCheckedBox
            // 
            PersonListCheckedBox.Font = new Font(StringLookup.Get(775450077 >> 4 ^ 48466589), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PersonListCheckedBox.Location = new Point(6, 57);
            PersonListCheckedBox.Name = "PersonListCheckedBox";
            PersonListCheckedBox.RightToLeft = RightToLeft.Yes;
            PersonListCheckedBox.Size = new Size(348, 337);
            PersonListCheckedBox.TabIndex = 2;
            // 
            // label9
            // 
            label9.BackColor = Color.FromArgb(128, 255, 128);
            label9.Dock = DockStyle.Bottom;
            label9.Location = new Point(0, 456);
            label9.Name = "label9";
            label9.Size = new Size(754, 5);
            label9.TabIndex = 4;
            // 
            // ServiceGroupAddForm
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button2;
            ClientSize = new Size(754, 461);
            Controls.Add(label9);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(button1);
            Controls.Add(button2);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject(StringLookup.Get(-1640046429 ^ -1640069801))));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(770, 497);
            Name = "ServiceGroupAddForm";
            Text = StringLookup.Get(532907672 ^ 533352728);
            Load += new EventHandler(ServiceGroupAddForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
