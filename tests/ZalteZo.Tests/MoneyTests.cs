/*
 * Tests the money classes directly against the database fixture, without forms. Banks, receipts,
 * payments, costs, services and incomes are inserted, then read back through Get, GetList with a
 * SearchFilter, and the sum lists, and then deleted. Deleting a bank or type returns a state built
 * from flags naming what still refers to it, and the tests check that a referenced row stays until
 * its dependents are deleted. Bank 0 and the cost, service and income types with ID 1 are expected
 * to refuse deletion.
 */
using System;
using System.Linq;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>
    /// پول: بانک‌ها، دریافت، پرداخت، هزینه، خدمات و درآمد، از راه کلاس‌های خود برنامه
    /// </summary>
    public class MoneyTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// A fixed date keeps the date-range checks reproducible.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 3, 10);
        /// <summary>
        /// Only this person's ID matters; the receipt query below filters on PersonID 1.
        /// </summary>
        static readonly Person Centre = new Person(1, "");

        /// <summary>
        /// Fills the text fields with non-null values. FirstAmount is the opening balance that
        /// Bank_SumsAndBalance adds into the bank's amount.
        /// </summary>
        static int NewBank(string name, double first = 0)
        {
            return Bank.Insert(new Bank(0, name) { FirstAmount = first, No = "123", Cart = "", Shaba = "", Desc = "" });
        }

        /// <summary>
        /// Stores a Type 2 receipt into the given bank and writes the returned ID back onto the
        /// object, which was built with ID 0. Callers use that ID to update or delete it.
        /// </summary>
        static Receive NewReceive(int bank, double price, DateTime date)
        {
            var r = new Receive(0, "") { PersonInfo = Centre, Date = date, Price = price, Type = 2, BankInfo = new Bank(bank, ""), Desc = "قسط" };
            r.ID = Receive.Insert(r);
            return r;
        }

        [Fact]
        public void Bank_SaveReadDelete_CashBoxStays()
        {
            int id = NewBank("ملت", 5000);
            Bank b = Bank.Get(id);
            Assert.Equal("ملت", b.Name);
            Assert.Equal(5000, b.FirstAmount);
            b.Name = "ملت مرکزی";
            Bank.Update(b);
            Assert.Contains(Bank.GetList(), x => x.ID == id && x.Name == "ملت مرکزی");
            // The default is moved to this bank and checked, then put back on bank 0 before this
            // bank is deleted.
            Bank.SetDefault(id);
            Assert.Equal(id, Bank.GetDefault().ID);
            Bank.SetDefault(0);

            Assert.Equal(BankDeleteState.OK, Bank.Delete(id, true));
            Assert.Null(Bank.Get(id));
            // Bank 0 refuses deletion and can still be read afterwards.
            Assert.NotEqual(BankDeleteState.OK, Bank.Delete(0, true));
            Assert.NotNull(Bank.Get(0));
        }

        [Fact]
        public void ReceiveAndPay_SaveReadBackDelete_BankInUseStays()
        {
            int bank = NewBank("تجارت");
            Receive r = NewReceive(bank, 12000, Day);
            r.Price = 15000;
            Receive.Update(r);
            // Single throws unless exactly one receipt matches both the bank and person filters.
            // The bank name comes back filled in even though only the bank ID was stored.
            Receive got = Receive.GetList(new SearchFilter { BankID = bank, PersonID = 1 }).Single();
            Assert.Equal(15000, got.Price);
            Assert.Equal("قسط", got.Desc);
            Assert.Equal("تجارت", got.BankInfo.Name);
            Assert.Equal(r.ID, Receive.Get(r.ID).ID);

            var p = new Pay(0, "") { PersonInfo = Centre, Date = Day, Price = 7000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "بازپرداخت" };
            p.ID = Pay.Insert(p);
            Pay pay = Pay.GetList(new SearchFilter { BankID = bank }).Single();
            Assert.Equal(7000, pay.Price);
            Assert.Equal("تجارت", pay.BankInfo.Name);
            Assert.Equal(p.ID, Pay.Get(p.ID).ID);

            // The receipt and the payment both refer to the bank, so both flags are set and the
            // bank stays.
            Assert.Equal(BankDeleteState.HasPay | BankDeleteState.HasReceive, Bank.Delete(bank, true));
            Assert.NotNull(Bank.Get(bank));

            Receive.Delete(r.ID);
            Pay.Delete(p.ID);
            // With its dependents deleted, the bank's filtered receipt and payment lists are
            // empty.
            Assert.Empty(Receive.GetList(new SearchFilter { BankID = bank }));
            Assert.Empty(Pay.GetList(new SearchFilter { BankID = bank }));
        }

        [Fact]
        public void CostWithType_SaveReadBackDelete_TypeInUseStays()
        {
            int bank = NewBank("صادرات");
            int type = CostType.Insert(new CostType(0, "اجاره"));
            Assert.Contains(CostType.GetList(), t => t.ID == type && t.Name == "اجاره");

            var c = new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = Day, Price = 3000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "اجاره سالن" };
            c.ID = Cost.Insert(c);
            Cost got = Cost.GetList(new SearchFilter { CostTypeID = type }).Single();
            Assert.Equal("اجاره", got.CostTypeInfo.Name);
            Assert.Equal("صادرات", got.BankInfo.Name);
            Assert.Equal("اجاره سالن", Cost.Get(c.ID).Desc);
            // GetSumList returns one entry per type; with a single cost, its sum is that cost's
            // 3000.
            Assert.Equal(3000, CostType.GetSumList(new SearchFilter { CostTypeID = type }).Single().SumPrice);

            // The same single cost blocks deleting both its type and its bank.
            Assert.Equal(CostTypeDeleteState.HasCost, CostType.Delete(type, true));
            Assert.Equal(BankDeleteState.HasCost, Bank.Delete(bank, true));
            Assert.Contains(CostType.GetList(), t => t.ID == type);
            Assert.NotEqual(CostTypeDeleteState.OK, CostType.CanDelete(1));

            Cost.Delete(c.ID);
            Assert.Empty(Cost.GetList(new SearchFilter { CostTypeID = type }));
        }

        [Fact]
        public void ServiceWithType_SaveReadBackDelete_TypeInUseStays()
        {
            int type = ServiceType.Insert(new ServiceType(0, "کمد") { Price = 2000, Desc = "" });
            Assert.Equal(2000, ServiceType.Get(type).Price);

            // This service uses bank 0, so no bank created in this test is involved.
            var s = new Service(0, "") { ServiceTypeInfo = new ServiceType(type, ""), PersonInfo = Centre, Date = Day, Price = 2000, Detail = "", Desc = "کمد ۱۲", BankInfo = new Bank(0, "") };
            s.ID = Service.Insert(s);
            Service got = Service.GetList(new SearchFilter { ServiceTypeID = type }).Single();
            Assert.Equal("کمد", got.ServiceTypeInfo.Name);
            Assert.Equal("کمد ۱۲", Service.Get(s.ID).Desc);
            Assert.Equal(2000, ServiceType.GetSumList(new SearchFilter { ServiceTypeID = type }).Single().SumPrice);

            Assert.Equal(ServiceTypeDeleteState.HasService, ServiceType.Delete(type, true));
            Assert.NotNull(ServiceType.Get(type));
            Assert.NotEqual(ServiceTypeDeleteState.OK, ServiceType.CanDelete(1));

            Service.Delete(s.ID);
            Assert.Empty(Service.GetList(new SearchFilter { ServiceTypeID = type }));
            // Once the service is gone, the same type deletes with OK and Get returns null, in
            // contrast to the refusal above.
            Assert.Equal(ServiceTypeDeleteState.OK, ServiceType.Delete(type, true));
            Assert.Null(ServiceType.Get(type));
        }

        [Fact]
        public void IncomeWithType_SaveReadBackDelete_TypeInUseStays()
        {
            int bank = NewBank("سپه");
            int type = IncomeType.Insert(new IncomeType(0, "اجاره بوفه"));
            Assert.Contains(IncomeType.GetList(), t => t.ID == type);

            var i = new Income(0, "") { IncomeTypeInfo = new IncomeType(type, ""), Date = Day, Price = 4000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "" };
            i.ID = Income.Insert(i);
            Income got = Income.GetList(new SearchFilter { IncomeTypeID = type }).Single();
            Assert.Equal("اجاره بوفه", got.IncomeTypeInfo.Name);
            Assert.Equal("سپه", Income.Get(i.ID).BankInfo.Name);
            Assert.Equal(4000, IncomeType.GetSumList(new SearchFilter { IncomeTypeID = type }).Single().SumPrice);

            // An income type with incomes reports HasItem instead of a type-specific name.
            Assert.Equal(IncomeTypeDeleteState.HasItem, IncomeType.Delete(type, true));
            Assert.NotNull(IncomeType.Get(type));
            Assert.NotEqual(IncomeTypeDeleteState.OK, IncomeType.CanDelete(1));

            Income.Delete(i.ID);
            Assert.Empty(Income.GetList(new SearchFilter { IncomeTypeID = type }));
        }

        [Fact]
        public void Bank_SumsAndBalance()
        {
            int bank = NewBank("ملی", 10000);
            NewReceive(bank, 2500, Day);
            NewReceive(bank, 1500, Day);
            // The third receipt is deleted at once, so its 900 must not count in any sum below.
            Receive.Delete(NewReceive(bank, 900, Day).ID);
            Pay.Insert(new Pay(0, "") { PersonInfo = Centre, Date = Day, Price = 1000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(1, ""), Date = Day, Price = 500, Type = 2, BankInfo = new Bank(bank, ""), Desc = "" });

            Assert.Equal(4000, Bank.GetReceiveSumList(new SearchFilter { BankID = bank }).Single().SumPrice);
            Assert.Equal(1000, Bank.GetPaySumList(new SearchFilter { BankID = bank }).Single().SumPrice);
            Assert.Equal(500, Bank.GetCostSumList(new SearchFilter { BankID = bank }).Single().SumPrice);
            // Balance: opening 10000 + receipts 2500 + 1500 − payment 1000 − cost 500 = 12500.
            // Both the list-with-amount and the single-bank call must agree on it.
            Assert.Equal(12500, Bank.GetListWithAmount().Single(b => b.ID == bank).Amount);
            Assert.Equal(12500, Bank.GetAmount(bank));
        }

        [Fact]
        public void Receive_DateRangeFilter()
        {
            int bank = NewBank("پارسیان");
            NewReceive(bank, 100, Day.AddDays(-10));
            Receive inRange = NewReceive(bank, 200, Day.AddHours(15));
            NewReceive(bank, 300, Day.AddDays(1));

            // DateFrom and DateTo both set to Day still include the receipt at Day plus 15 hours,
            // so DateTo covers the whole day. The receipt 10 days earlier is outside DateFrom; the
            // next day's receipt is outside DateTo but is counted once only DateFrom is given.
            var list = Receive.GetList(new SearchFilter { BankID = bank, DateFrom = Day, DateTo = Day });
            Assert.Equal(inRange.ID, list.Single().ID);
            Assert.Equal(2, Receive.GetList(new SearchFilter { BankID = bank, DateFrom = Day }).Count);
            Assert.Equal(3, Receive.GetList(new SearchFilter { BankID = bank }).Count);
        }
    }
}
