using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandIns;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ZalteZo.Financial;
using ZalteZo.PersonManage;
using ZalteZo.Tools;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>
    /// پرداخت با کارتخوان از راه فرم‌های برنامه، با دستگاه جانشین (stubs/PosTerminal) روی 127.0.0.1: پذیرفته و رد شده
    /// </summary>
    public class PosTerminalTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        /// <summary>
        /// Amounts equal to DeclinedAmount get a decline. The tests use 777000 as the failing price
        /// and other amounts as approved ones.
        /// </summary>
        readonly CardTerminal terminal = new CardTerminal(0) { DeclinedAmount = 777000 };

        // هر آزمون دستگاه جانشین خودش را دارد: دستگاه‌های آزمون پیشین پاک می‌شوند
        public PosTerminalTests()
        {
            // Deletes each terminal that Pos.GetList(null, true) returns, so those left from
            // earlier tests do not take part in this one.
            foreach (Pos p in Pos.GetList(null, true)) Pos.Delete(p.ID);
        }

        public void Dispose() => terminal.Dispose();

        /// <summary>پیام‌ها را پردازش می‌کند تا دکمه دوباره فعال شود (پاسخ دستگاه از رشته دیگر می‌رسد)</summary>
        static void WaitEnabled(Button button)
        {
            var watch = Stopwatch.StartNew();
            while (!button.Enabled && watch.ElapsedMilliseconds < 15000) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(button.Enabled, "no answer from the terminal");
        }

        /// <summary>
        /// Reads the private tooltip_window control of the ToolTip and returns the text it last
        /// showed.
        /// </summary>
        static string ToolTipText(Form f, string field) => ((Control)F<ToolTip>(f, field).GetType().GetField("tooltip_window", Any).GetValue(F<ToolTip>(f, field))).Text;

        // the tip is as large as the text it shows, in its own font
        static void AssertTipFits(Form f, string field)
        {
            var tip = F<EasyToolTip>(f, field);
            // The field is looked up on typeof(ToolTip), where it is declared, because a private
            // base field is not found through the derived EasyToolTip type.
            var window = (Control)typeof(ToolTip).GetField("tooltip_window", Any).GetValue(tip);
            System.Drawing.Size text = TextRenderer.MeasureText(window.Text, tip.Font);
            // Both dimensions must cover the measured text. The message shows both sizes if the
            // tip is too small.
            Assert.True(window.Width >= text.Width && window.Height >= text.Height, window.Size + " < " + text);
        }

        int AddPos(string name, int device, int conType, bool isDefault)
        {
            // Every terminal points at loopback on the CardTerminal's port, so whichever device
            // protocol is chosen, its traffic reaches the same listener.
            int id = Pos.Insert(new Pos { Name = name, DeviceID = device, ConType = conType, IP = "127.0.0.1:" + terminal.Port, Com = "", Terminal = "", MethodID = 1, Status = true });
            // Only terminals passed with isDefault are made default. The forms' main pay buttons
            // use the default one in these tests.
            if (isDefault) Pos.SetDefault(id);
            return id;
        }

        [Fact]
        public void PosPriceForm_ShowsApprovedAndDeclined_ForEachOwnProtocol()
        {
            // Shetab raw JSON, Azarakhsh (TerminalLink), Zarinpal (PosTerminal): the text each client makes of the answer
            foreach (var (device, conType, approved, declined) in new[] {
                (3, 3, "پذیرفته شده", "موجودی کافی نیست"),
                (4, 1, "تراکنش با موفقیت انجام شد", "موجودی کافی نیست"),
                (7, 1, "تراکنش با موفقیت انجام شد", "خطای نامشخص") })
            {
                // Each protocol gets its own terminal, made default before the form is created.
                AddPos("دستگاه " + device, device, conType, true);
                var form = new PosPriceForm();
                form.Show();
                // 250000 is approved, and 777000 matches DeclinedAmount, so each protocol is
                // checked for both outcomes.
                foreach (var (price, text) in new[] { ("250000", approved), ("777000", declined) })
                {
                    F<NumericTextBox>(form, "txtPrice").Text = price;
                    Click(form, "btnPos_Click");
                    WaitEnabled(F<Button>(form, "btnPos"));
                    Assert.Equal(text, F<Label>(form, "lblResult").Text);
                    // The CardTerminal records the amount string it received, proving that the
                    // text box value was sent unchanged.
                    Assert.Equal(price, terminal.LastAmount);
                }
                form.Close();
            }
        }

        [Fact]
        public void ServiceAddForm_DeclinedRecordsNothing_ApprovedThenSavedRecordsReceipt()
        {
            // The default terminal, used by btnPos.
            AddPos("سوپا", 3, 3, true);
            // Not default. The test reaches it through btnPosBankTajarat, whose device 4 gives the
            // decline text expected below.
            AddPos("پاسارگاد", 4, 1, false);
            int bank = Bank.Insert(new Bank(0, "ملت") { No = "1", Cart = "", Shaba = "", Desc = "" });
            Person.Insert(new Person(0, "رضا", "کارتی", "0912", "", "") { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
            ServiceType.Insert(new ServiceType(0, "استخر") { Price = 777000 });
            // Baseline receipt count, used to show that the declined payment stores nothing.
            int receipts = Receive.GetList().Count;

            var f = new ServiceAddForm(0);
            f.Show();
            F<ComboBox>(f, "cmbServiceType").SelectedIndex = 0;
            // Picks the last person in the combo box.
            F<EasyCompletionComboBox>(f, "cmbPerson").SelectedIndex = F<EasyCompletionComboBox>(f, "cmbPerson").Items.Count - 1;
            Click(f, "btnPosBankTajarat_Click");                          // the second terminal declines 777000
            WaitEnabled(F<Button>(f, "btnPosBankTajarat"));
            Assert.Equal("موجودی کافی نیست", ToolTipText(f, "toolTip"));
            // No receipt was added by the declined attempt.
            Assert.Equal(receipts, Receive.GetList().Count);

            // 700000 differs from DeclinedAmount, so the default terminal approves it.
            F<NumericTextBox>(f, "txtPrice").Text = "700000";
            Click(f, "btnPos_Click");
            WaitEnabled(F<Button>(f, "btnPos"));
            Assert.Equal("پذیرفته شده", ToolTipText(f, "toolTip"));
            F<EasyDateTime>(f, "edtDate").Value = DateTime.Today;
            F<ComboBox>(f, "cmbReceiveType").SelectedIndex = 1;
            F<ComboBox>(f, "cmbBank").SelectedIndex = F<ComboBox>(f, "cmbBank").Items.Count - 1;
            Click(f, "btnSave_Click");
            // Single expects exactly one Service row at this point, the one just saved. Its
            // ReceiveID leads to the stored receipt.
            Receive rec = Receive.Get(Service.GetList().Single().ReceiveID);
            Assert.Equal(700000, rec.Price);
            Assert.Equal(bank, rec.BankInfo.ID);
        }

        [Fact]
        public void PersonClassDetailAddForm_ApprovedThenOkRecordsReceipt()
        {
            // Device 7 over connection type 1, made default, is the terminal behind firstPosButton
            // here.
            AddPos("سوپا", 7, 1, true);
            int bank = Bank.Insert(new Bank(0, "پاسارگاد") { No = "3", Cart = "", Shaba = "", Desc = "" });
            int person = Person.Insert(new Person(0, "مینا", "کارتی", "0912", "", "P-m") { GroupInfo = new PersonGroup(1, ""), Sex = "F", Type = "Student" });
            int cls = Class.Insert(new Class(0, "تنیس")
            {
                SportInfo = new Sport(1, ""), Salon = "سالن", Schedule = "", FixedFee = 600000, CreditType = "زمانی", Sessions = 10, Sex = "مختلط",
                StartDate = DateTime.Today, FinishDate = DateTime.Today.AddMonths(1), ClassType = 2, MaxCapacity = 10, Desc = ""
            });

            // The form is opened for the new class. The person is then chosen through the combo
            // index that matches personList.
            var d = new PersonClassDetailAddForm(0, 0, cls);
            d.Show();
            F<EasyMultiColumnComboBox>(d, "personComboBox").SelectedIndex = F<System.Collections.Generic.List<Person>>(d, "personList").FindIndex(p => p.ID == person);
            Click(d, "firstPosButton_Click");
            WaitEnabled(F<Button>(d, "firstPosButton"));
            // With no discount, the charged amount is the class's FixedFee of 600000.
            Assert.Equal("600000", terminal.LastAmount);
            Assert.Equal("تراکنش با موفقیت انجام شد", ToolTipText(d, "posToolTip"));
            AssertTipFits(d, "posToolTip");
            F<ComboBox>(d, "receiptTypeComboBox").SelectedIndex = 1;
            F<ComboBox>(d, "bankComboBox").SelectedIndex = F<ComboBox>(d, "bankComboBox").Items.Count - 1;
            // PerformClick runs the OK button's handlers. The saved detail is then read back as
            // the last one of this person's enrolment.
            F<Button>(d, "okButton").PerformClick();
            PersonClassDetail detail = PersonClassDetail.GetLast(PersonClass.Get(cls, person).ID);
            // The receipt keeps the approved amount, and the detail keeps the bank picked in the
            // combo box.
            Assert.Equal((600000.0, bank), (Receive.Get(detail.ReceiveInfo.ID).Price, detail.BankInfo.ID));
        }

        [Fact]
        public void PersonClassDetailAddForm_NegativeTotal_AzarakhshTestsTheLinkAndChargesNothing()
        {
            AddPos("آذرخش", 4, 1, true);
            int person = Person.Insert(new Person(0, "سارا", "کارتی", "0912", "", "P-s") { GroupInfo = new PersonGroup(1, ""), Sex = "F", Type = "Student" });
            int cls = Class.Insert(new Class(0, "شنا")
            {
                SportInfo = new Sport(1, ""), Salon = "سالن", Schedule = "", FixedFee = 600000, CreditType = "زمانی", Sessions = 10, Sex = "مختلط",
                StartDate = DateTime.Today, FinishDate = DateTime.Today.AddMonths(1), ClassType = 2, MaxCapacity = 10, Desc = ""
            });

            var d = new PersonClassDetailAddForm(0, 0, cls);
            d.Show();
            F<EasyMultiColumnComboBox>(d, "personComboBox").SelectedIndex = F<System.Collections.Generic.List<Person>>(d, "personList").FindIndex(p => p.ID == person);
            F<NumericTextBox>(d, "discountTextBox").Text = "700000";             // the total is -100000
            Click(d, "firstPosButton_Click");
            WaitEnabled(F<Button>(d, "firstPosButton"));
            // With a total below zero, the terminal gets no payment. The tip shows the result of a
            // link test instead.
            Assert.Equal("ارتباط موفق", ToolTipText(d, "posToolTip"));
            // Null LastAmount means no amount was sent to the CardTerminal.
            Assert.Null(terminal.LastAmount);
            d.Close();
        }
    }
}
