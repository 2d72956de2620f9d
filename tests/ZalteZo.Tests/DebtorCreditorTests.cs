/*
 * Tests the debtor and creditor document entities and the balances built from them against the
 * test database. AddPerson writes a person row with raw SQL. Each fact then saves, reads back,
 * filters with SearchFilter and deletes documents, or compares the per-person balance and the
 * person and bank ledgers with sums worked out by hand. Person ids 101 to 105, group 900 and id
 * 905 are fixed, so each fact works on a person of its own.
 */
using System;
using System.Linq;
using AccountingData;
using ValdaLor.Code;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>
    /// Debtor and Creditor documents (save, read back, delete) and the debtor/creditor balance per person.
    /// </summary>
    public class DebtorCreditorTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Day1 and Day2 are one month apart; the filters below use them as range edges.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2024, 3, 1), Day2 = new DateTime(2024, 4, 1);

        /// <summary>A person of group 900 with a previous debt, written as the person screens write it.</summary>
        static Person AddPerson(int id, double preDebt)
        {
            // The raw SQL needs the shared connection open; it is closed again once the rows are
            // written.
            Utils.OpenConnection();
            // Group 900 is inserted only when it is missing, because several facts call AddPerson
            // on the same database.
            if (DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM personsgroup WHERE id = 900").ToString() == "0")
                DataAccess.ExecuteNonQuery3("INSERT INTO personsgroup (id, name) VALUES (900, 'گروه آزمون')");
            // The id is built into the last name, code and mobile, so each person's values can be
            // told apart on read-back; e.g. id 102 gives C102 and 0912102.
            DataAccess.ExecuteNonQuery3(string.Format("INSERT INTO Person (ID, GroupID, FirstName, LastName, Code, Mobile, PreDebt) " +
                "VALUES ({0}, 900, 'علی', 'رضایی{0}', 'C{0}', '0912{0}', {1})", id, preDebt));
            DataAccess.MainConnection.Close();
            // Only the id and first name are carried; the facts read the other columns back
            // through the entities.
            return new Person(id, "علی");
        }

        [Fact]
        public void Debtor_SaveReadDelete()
        {
            var person = AddPerson(101, 0);
            int id = Debtor.Insert(new Debtor { PersonInfo = person, Date = Day1, Price = 500, Desc = "شهریه" });
            // Only the person's id was saved on the document, yet Get returns that person's last
            // name, code and group 900.
            var d = Debtor.Get(id);
            Assert.Equal(101, d.PersonInfo.ID);
            Assert.Equal("رضایی101", d.PersonInfo.LastName);
            Assert.Equal("C101", d.PersonInfo.Code);
            Assert.Equal(900, d.PersonGroupInfo.ID);
            Assert.Equal(Day1, d.Date);
            Assert.Equal(500, d.Price);
            Assert.Equal("شهریه", d.Desc);

            d.Price = 750;
            Debtor.Update(d);
            Assert.Equal(750, Debtor.Get(id).Price);
            // Filtering by person finds exactly this document; the group filter with a one-day
            // range on Day1 includes it, and a range starting at Day2 leaves it out.
            Assert.Equal(id, Debtor.GetList(new SearchFilter { PersonID = 101 }).Single().ID);
            Assert.Single(Debtor.GetList(new SearchFilter { PersonGroupID = 900, DateFrom = Day1, DateTo = Day1 }), x => x.ID == id);
            Assert.Empty(Debtor.GetList(new SearchFilter { PersonID = 101, DateFrom = Day2 }));

            Debtor.Delete(id);
            Assert.Empty(Debtor.GetList(new SearchFilter { PersonID = 101 }));
        }

        [Fact]
        public void Creditor_SaveReadDelete()
        {
            var person = AddPerson(102, 0);
            int id = Creditor.Insert(new Creditor { PersonInfo = person, Date = Day1, Price = 300, Desc = "پیش‌پرداخت" });
            var c = Creditor.Get(id);
            Assert.Equal(102, c.PersonInfo.ID);
            Assert.Equal("رضایی102", c.PersonInfo.LastName);
            Assert.Equal("C102", c.PersonInfo.Code);
            Assert.Equal("0912102", c.PersonInfo.Mobile);
            Assert.Equal(Day1, c.Date);
            Assert.Equal(300, c.Price);
            Assert.Equal("پیش‌پرداخت", c.Desc);

            c.Price = 350;
            Creditor.Update(c);
            Assert.Equal(350, Creditor.Get(id).Price);
            Assert.Equal(id, Creditor.GetList(new SearchFilter { PersonID = 102 }).Single().ID);
            Assert.Single(Creditor.GetList(new SearchFilter { PersonGroupID = 900, DateFrom = Day1, DateTo = Day1 }), x => x.ID == id);
            // A DateTo one day before Day1 leaves out the Day1 document.
            Assert.Empty(Creditor.GetList(new SearchFilter { PersonID = 102, DateTo = Day1.AddDays(-1) }));

            Creditor.Delete(id);
            Assert.Empty(Creditor.GetList(new SearchFilter { PersonID = 102 }));
        }

        [Fact]
        public void Balance_PerPerson()
        {
            var debtor = AddPerson(103, 100);
            var creditor = AddPerson(104, 0);
            Debtor.Insert(new Debtor { PersonInfo = debtor, Date = Day1, Price = 500, Desc = "" });
            Creditor.Insert(new Creditor { PersonInfo = debtor, Date = Day2, Price = 200, Desc = "" });
            Creditor.Insert(new Creditor { PersonInfo = creditor, Date = Day2, Price = 50, Desc = "" });

            // Person 103 has a previous debt of 100, debtor 500 and creditor 200: SumAll = 100 +
            // 500 - 200 = 400, positive, so the state is Debt.
            var b = DebtorCreditor.GetList(new SearchFilter { PersonID = 103 }).Single();
            Assert.Equal(103, b.ID);
            Assert.Equal("C103", b.PersonCode);
            Assert.Equal(100, b.PreDebt);
            Assert.Equal(500, b.SumDebtor);
            Assert.Equal(200, b.SumCreditor);
            Assert.Equal(400, b.SumAll);
            Assert.Equal(DC.Debt, b.State);

            // از تاریخ: اسناد پیش از آن در بدهی قبلی می‌آیند
            b = DebtorCreditor.GetList(new SearchFilter { PersonID = 103, DateFrom = Day2 }).Single();
            // From Day2, the Day1 debtor of 500 moves into PreDebt: 100 + 500 = 600, nothing is
            // left in SumDebtor, and SumAll is still 600 - 200 = 400.
            Assert.Equal(600, b.PreDebt);
            Assert.Equal(0, b.SumDebtor);
            Assert.Equal(400, b.SumAll);

            // گروه و وضعیت: 1 بدهکاران، 2 بستانکاران
            var sf = new SearchFilter { PersonGroupID = 900, DebtorCreditorState = 1 };
            // State 1 keeps 103, whose balance is positive, and drops 104.
            var ids = DebtorCreditor.GetList(sf).Select(x => x.ID).ToList();
            Assert.Contains(103, ids);
            Assert.DoesNotContain(104, ids);
            sf.DebtorCreditorState = 2;
            var c = DebtorCreditor.GetList(sf).Single(x => x.ID == 104);
            // 104 has only a creditor of 50 and no previous debt: 0 - 50 = -50, so it is in state
            // 2 with state Credit, and 103 is not.
            Assert.Equal(-50, c.SumAll);
            Assert.Equal(DC.Credit, c.State);
            Assert.DoesNotContain(DebtorCreditor.GetList(sf), x => x.ID == 103);
        }
            [Fact]
        public void Ledgers_PersonAndBank()
        {
            // Person 105 starts with a previous debt of 100, and bank 905 with F_AMO 1000.
            var person = AddPerson(105, 100);
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("INSERT INTO TBL_BANK (ID, NAME, F_AMO) VALUES (905, 'بانک آزمون', 1000)");
            // A 300 receipt from person 105 into bank 905 before Day2, and a 70 cost from that
            // bank after Day2, both type 2.
            DataAccess.ExecuteNonQuery3("INSERT INTO Receive (ID, PersonID, [Date], Price, [Desc], Type, BankID) VALUES (905, 105, #03/05/2024#, 300, '', 2, 905)");
            DataAccess.ExecuteNonQuery3("INSERT INTO Cost (ID, CostType, [Date], Price, Description, Type, Bank) VALUES (905, 1, #04/10/2024#, 70, '', 2, 905)");
            DataAccess.MainConnection.Close();
            Debtor.Insert(new Debtor { PersonInfo = person, Date = Day2, Price = 20, Desc = "" });

            // دفتر معین شخص: مانده = بدهی قبلی + بدهکار - دریافت
            var pre = new Moeen();
            // With no start date the opening Remain is the previous debt of 100; the receipt gives
            // 100 - 300 = -200, and the Day2 document of 20 gives -180, still negative, so the
            // state is Credit.
            var rows = Moeen.GetList(105, null, true, ref pre, null, null);
            Assert.Equal(100, pre.Remain);
            Assert.Equal(new double[] { -200, -180 }, rows.Select(r => r.Remain).ToArray());
            Assert.Equal(DC.Credit, rows[1].State);
            pre = new Moeen();
            // With Day2 as the start the receipt goes into the opening (100 - 300 = -200), and the
            // one remaining row carries the 20.
            Assert.Equal(20, Moeen.GetList(105, 900, true, ref pre, Day2, null).Single().Creditor);
            Assert.Equal(-200, pre.Remain);

            // دفتر معین بانک: موجودی اول + دریافت - هزینه
            var bank = new MoeenHesab();
            // Bank ledger: the 1000 opening plus the 300 receipt gives 1300, then the 70 cost
            // gives 1230; the cost is read from the Debtor column.
            var items = MoeenHesab.GetList(905, true, ref bank, null, null);
            Assert.Equal(new double[] { 1300, 1230 }, items.Select(r => r.Remain).ToArray());
            Assert.Equal(70, items[1].Debtor);
            bank = new MoeenHesab();
            // From Day2 the receipt goes into the opening (1000 + 300 = 1300), and only the cost
            // row is left.
            Assert.Single(MoeenHesab.GetList(905, true, ref bank, Day2, null));
            Assert.Equal(1300, bank.Remain);
        }
    }
}
