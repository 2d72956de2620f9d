/*
 * Tests the academy entities (sports, classes, enrolments as PersonClass, their registrations as
 * PersonClassDetail, and attendance sessions as Forming with FormingDetail rows) by calling their
 * static Insert, Get, GetList, Update and Delete methods against the database of DatabaseFixture.
 * The helpers AddPerson, AddClass and Enrol build the minimum rows each test chains together: a
 * person and a sport feed a class, and a class and a person feed an enrolment, which registrations
 * and sessions then hang from. Every test creates its own rows and asserts through their returned
 * IDs or through filters scoped to its own sport or class. Rows other tests leave in the shared
 * database therefore do not change these results. Deletions run in a set order, dependants first
 * or through the cascade calls, and the tests check the states that refused deletions return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>Sports, classes, enrolments and attendance sessions, through their own entity code.</summary>
    public class AcademyTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// ID 0 marks a new row and Insert returns the new ID. The person is put in group 1, so the
        /// fixture database must already hold a group with that ID.
        /// </summary>
        static int AddPerson(string first, string last, string mobile = "")
        {
            return Person.Insert(new Person(0, first, last, mobile, "", "K-" + first) { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
        }

        /// <summary>
        /// A null coachID leaves CoachInfo null, which is how a class without a coach is stored.
        /// Sessions defaults to 12, the value the first test reads back as 12.0.
        /// </summary>
        static int AddClass(string name, int sportID, int? coachID, DateTime start, double sessions = 12)
        {
            return Class.Insert(new Class(0, name)
            {
                SportInfo = new Sport(sportID, ""), CoachInfo = coachID == null ? null : new Person(coachID.Value, ""),
                Salon = "سالن ۱", Schedule = "شنبه 16-18$", FixedFee = 1200000, CreditType = "جلسات", Sessions = sessions,
                Sex = "M", StartDate = start, ClassType = 1, MaxCapacity = 20, Desc = "ترم بهار"
            });
        }

        /// <summary>
        /// The prices are kept consistent: main price minus discount equals the price paid. For
        /// example, a price of 900000 gives a main price of 1000000 and a discount of 100000, which
        /// is the 1000000.0 checked after reading the enrolment back. Remaining sessions start
        /// equal to the sessions bought.
        /// </summary>
        static int Enrol(int classID, int personID, double sessions, double price)
        {
            return PersonClass.Insert(new PersonClass
            {
                ClassInfo = new Class(classID, ""), PersonInfo = new Person(personID, ""), ValidateType = ValidateTypes.LimitedCount,
                FirstStartDate = new DateTime(2024, 3, 2), LastStartDate = new DateTime(2024, 3, 2), SumSessions = sessions,
                SumRemainSessions = sessions, SumMainPrice = price + 100000, SumDiscountPrice = 100000, SumPrice = price
            });
        }

        [Fact]
        public void SportAndClass_SaveReadBackDelete_SportInUseIsKept()
        {
            int sid = Sport.Insert(new Sport(0, "شنا"));
            Sport.Update(new Sport(sid, "شنای آزاد"));
            Assert.Equal("شنای آزاد", Sport.Get(sid).Name);
            Assert.Contains(Sport.GetList(new SearchFilter { Status = true }), s => s.ID == sid);
            // With ID 0 any stored row of that name counts as a duplicate. Passing the sport's own
            // ID excludes that row, so a sport keeping its own name is not reported.
            Assert.True(Sport.CheckDuplicate(0, "شنای آزاد"));
            Assert.False(Sport.CheckDuplicate(sid, "شنای آزاد"));

            int coach = AddPerson("حمید", "مربی");
            int cid = AddClass("شنا مقدماتی", sid, coach, new DateTime(2024, 3, 1));
            Class c = Class.Get(cid);
            // Assert.Equal on object arrays compares each element with Equals, so the boxed types
            // must match. FixedFee and Sessions are doubles (1200000.0, 12.0) and MaxCapacity is
            // an int (20); writing 1200000 here would fail. CoachName is the coach's first and
            // last names joined by a space. A new class reads back with Status true.
            Assert.Equal(new object[] { "شنا مقدماتی", sid, "شنای آزاد", coach, "حمید مربی", "سالن ۱", 1200000.0, 12.0, "M", 20, true },
                new object[] { c.Name, c.SportInfo.ID, c.SportInfo.Name, c.CoachInfo.ID, c.CoachName, c.Salon, c.FixedFee, c.Sessions, c.Sex, c.MaxCapacity, c.Status });
            Assert.Equal(new DateTime(2024, 3, 1), c.StartDate);
            Assert.True(Class.CheckDuplicate(0, "شنا مقدماتی"));
            Assert.False(Class.CheckDuplicate(cid, "شنا مقدماتی"));

            // Setting CoachInfo to null and updating removes the coach; the check after the list
            // query confirms it reads back as null.
            c.ID = cid; c.Name = "شنا پیشرفته"; c.CoachInfo = null;
            Class.Update(c);
            Assert.Equal(new[] { "شنا پیشرفته" }, Class.GetList(new SearchFilter { SportID = sid, Status = true }).Select(x => x.Name));
            Assert.Null(Class.Get(cid).CoachInfo);
            // the class's certificate design: none yet, then one of the defaults saved for it
            Assert.Null(Certificate.Get(cid));
            // A design is taken from the built-in defaults and tied to the class through ClassID
            // before saving. Update is expected to return 1.
            Certificate cert = Certificate.DefineCerts[1];
            cert.ClassID = cid; cert.NoText = "شماره ۷";
            Assert.Equal(1, cert.Update());
            Certificate saved = Certificate.Get(cid);
            Assert.Equal(new object[] { cid, "شماره ۷", cert.Message, cert.MessageX, cert.ClubColor }, new object[] { saved.ClassID, saved.NoText, saved.Message, saved.MessageX, saved.ClubColor });
            // ChangeStatus takes the active class to inactive. The one-argument GetList then omits
            // it, while passing null as the status lists it again.
            Class.ChangeStatus(cid);
            Assert.Empty(Class.GetList(sid));
            Assert.Single(Class.GetList(sid, null));

            // a sport that a class uses, and the default sport, are not deleted
            Assert.Equal(SportDeleteState.HasClass, Sport.Delete(sid, true));
            Assert.NotNull(Sport.Get(sid));
            // CanDelete returns flags. Masking with IsDefault tests only that bit, because sport 1
            // may also carry other flags, such as HasClass, from classes other tests create on it.
            Assert.Equal(SportDeleteState.IsDefault, Sport.CanDelete(1) & SportDeleteState.IsDefault);
            // The class must go first; only then does deleting the sport return OK and remove it.
            Class.Delete(cid);
            Assert.Null(Class.Get(cid));
            Assert.Equal(SportDeleteState.OK, Sport.Delete(sid, true));
            Assert.Null(Sport.Get(sid));
        }

        [Fact]
        public void Class_DateRangeFilter()
        {
            int sid = Sport.Insert(new Sport(0, "کاراته"));
            int early = AddClass("کاراته زمستان", sid, null, new DateTime(2023, 12, 20));
            int inside = AddClass("کاراته بهار", sid, null, new DateTime(2024, 4, 10));
            // A null bound leaves that side of the range open. Both bounds are inclusive of the
            // class start date: the class starting 10 April 2024 is found with DateTo set to that
            // same day.
            Func<DateTime?, DateTime?, IEnumerable<int>> ids = (f, t) =>
                Class.GetList(new SearchFilter { SportID = sid, DateFrom = f, DateTo = t, Status = true }).Select(x => x.ID);
            Assert.Equal(new[] { inside }, ids(new DateTime(2024, 1, 1), new DateTime(2024, 4, 10)));
            Assert.Equal(new[] { early }, ids(null, new DateTime(2023, 12, 31)));
            // The list order is not fixed, so both sides are sorted before comparing.
            Assert.Equal(new[] { early, inside }.OrderBy(x => x), ids(null, null).OrderBy(x => x));
        }

        [Fact]
        public void Enrolments_SaveReadBackDelete_AndClassSums()
        {
            int coach = AddPerson("نادر", "استاد");
            // Sport 1 is used as the default sport, which the first test shows cannot be deleted.
            int cid = AddClass("والیبال", 1, coach, new DateTime(2024, 3, 1));
            int p1 = AddPerson("امید", "کاظمی", "09120000011"), p2 = AddPerson("بابک", "نوری", "09120000012");
            int pc1 = Enrol(cid, p1, 12, 900000), pc2 = Enrol(cid, p2, 8, 600000);

            PersonClass pc = PersonClass.Get(pc1);
            Assert.Equal(new object[] { p1, "امید", "کاظمی", "09120000011", cid, "والیبال", 12.0, 900000.0, 1000000.0, ValidateTypes.LimitedCount },
                new object[] { pc.PersonInfo.ID, pc.PersonInfo.FirstName, pc.PersonInfo.LastName, pc.PersonInfo.Mobile, pc.ClassInfo.ID,
                    pc.ClassInfo.Name, pc.SumSessions, pc.SumPrice, pc.SumMainPrice, pc.ValidateType });
            Assert.Equal(pc2, PersonClass.Get(cid, p2).ID);
            Assert.Equal(pc2, PersonClass.GetPersonClassID(cid, p2));

            // the class's enrolments and their sums
            var list = PersonClass.GetList(new SearchFilter { ClassID = cid });
            Assert.Equal(new[] { pc1, pc2 }, list.Select(x => x.ID).OrderBy(x => x));
            // 900000 + 600000 = 1500000 paid, and 12 + 8 = 20 sessions.
            Assert.Equal(1500000.0, list.Sum(x => x.SumPrice));
            Assert.Equal(20.0, list.Sum(x => x.SumSessions));
            Assert.Equal(new[] { pc2 }, PersonClass.GetList(new SearchFilter { ClassID = cid, MemberID = p2 }).Select(x => x.ID));
            Assert.Equal(2, Class.Get(cid).MemberCount);
            // Both enrolments are expected for the class's start day of 1 March, and none from 2
            // March onwards, even though Enrol gives each of them start dates of 2 March.
            Assert.Equal(2, PersonClass.GetList(new DateTime(2024, 3, 1), new DateTime(2024, 3, 1), cid, null).Count);
            Assert.Empty(PersonClass.GetList(new DateTime(2024, 3, 2), null, cid, null));

            // registrations of an enrolment: one with a receive (cash box), one without
            int rid = Receive.Insert(new Receive(0, "") { Date = DateTime.Today, PersonInfo = new Person(p1, ""), Price = 400000,
                Desc = "شهریه والیبال", Type = 1, BankInfo = new Bank(0, "") });
            // Each registration costs a main price of 450000 minus a discount of 50000, giving
            // 400000. The receive passed in supplies both ReceiveInfo and BankInfo.
            Func<int, Receive, PersonClassDetail> detail = (sessions, r) => new PersonClassDetail(0, "")
            {
                PersonClassID = pc1, CoachInfo = new Person(coach, ""), ReceiveInfo = r, BankInfo = r.BankInfo,
                StartDate = new DateTime(2024, 3, 2), FinishDate = new DateTime(2024, 6, 2), Sessions = sessions,
                Price = 400000, TaxPrice = 0, DiscountPrice = 50000, MainPrice = 450000, Desc = "ترم اول"
            };
            // The receive is read back before use so that ReceiveInfo carries its stored ID and
            // Desc, which the assertions compare.
            int d1 = PersonClassDetail.Insert(detail(12, Receive.Get(rid)));
            // A receive and bank with ID -1 are how a registration without a cash receive is
            // given.
            int d2 = PersonClassDetail.Insert(detail(6, new Receive(-1, "") { BankInfo = new Bank(-1, "") }));
            // No assertion follows, so the test only needs SendSMS to return without throwing.
            PersonClassDetail.SendSMS(d1, true);

            PersonClassDetail d = PersonClassDetail.Get(d1);
            Assert.Equal(new object[] { p1, "امید", "کاظمی", cid, "والیبال", coach, "استاد", 12.0, 400000.0, 450000.0, rid, "شهریه والیبال", 0 },
                new object[] { d.PersonInfo.ID, d.PersonInfo.FirstName, d.PersonInfo.LastName, d.ClassInfo.ID, d.ClassInfo.Name, d.CoachInfo.ID,
                    d.CoachName, d.Sessions, d.Price, d.MainPrice, d.ReceiveInfo.ID, d.ReceiveInfo.Desc, d.BankInfo.ID });
            d.Desc = "ترم اول - اصلاح"; d.Price = 350000;
            PersonClassDetail.Update(d);
            Assert.Equal(350000.0, PersonClassDetail.Get(d1).Price);
            Assert.Equal(new[] { d1, d2 }, PersonClassDetail.GetList(new SearchFilter { ClassID = cid }).Select(x => x.ID).OrderBy(x => x));
            Assert.Equal(new[] { d1, d2 }, PersonClassDetail.GetList(new SearchFilter { MemberID = p1, CoachID = coach }).Select(x => x.ID).OrderBy(x => x));
            // Both registrations are expected to match today's date, although their StartDate is
            // in 2024, so this filter does not compare StartDate.
            Assert.Equal(2, PersonClassDetail.GetList(new SearchFilter { DateFrom = DateTime.Today, DateTo = DateTime.Today, ClassID = cid }).Count);
            Assert.Empty(PersonClassDetail.GetList(new SearchFilter { DateFrom = DateTime.Today.AddDays(1), ClassID = cid }));

            // deleting one of two registrations takes its receive; the last one takes the enrolment
            Assert.Equal(DeleteStates.OK, PersonClassDetail.Delete(d1, false));
            Assert.Null(PersonClassDetail.Get(d1));
            Assert.Null(Receive.Get(rid));
            // After d1 and its receive are removed, one registration remains on the enrolment.
            Assert.Equal(1, PersonClassDetail.GetRegisterCount(pc1));
            PersonClassDetail.Delete(d2, false);
            Assert.Null(PersonClass.Get(pc1));
            // DeleteCascade is expected to remove pc2 itself, which has no registrations.
            PersonClass.DeleteCascade(pc2);
            Assert.Empty(PersonClass.GetList(cid));
            Assert.Equal(0, Class.Get(cid).MemberCount);
        }

        [Fact]
        public void Attendance_SessionsAndWhoWasPresent()
        {
            int cid = AddClass("یوگا", 1, null, new DateTime(2024, 3, 1));
            int p1 = AddPerson("لیلا", "صدری"), p2 = AddPerson("مینا", "فرهادی");
            // Only p1 is enrolled. The group insert below still adds p2 to the session, so
            // attendance rows do not require an enrolment.
            Enrol(cid, p1, 10, 0);
            Func<DateTime, int> session = day => Forming.Insert(new Forming(0, "") { ClassInfo = new Class(cid, ""), Date = day, Desc = "جلسه" });
            int f1 = session(new DateTime(2024, 3, 5)), f2 = session(new DateTime(2024, 3, 12));

            Forming f = Forming.Get(f1);
            Assert.Equal(new object[] { cid, "یوگا", new DateTime(2024, 3, 5), "جلسه" }, new object[] { f.ClassInfo.ID, f.ClassInfo.Name, f.Date, f.Desc });
            f.Desc = "جلسه اول"; Forming.Update(f);
            Assert.Equal("جلسه اول", Forming.Get(f1).Desc);
            Assert.Equal(new[] { f2 }, Forming.GetList(new DateTime(2024, 3, 10), null, cid).Select(x => x.ID));
            Assert.Equal(new[] { f1, f2 }, Forming.GetList(null, null, cid).Select(x => x.ID).OrderBy(x => x));

            // Rows added by InsertGroup start absent: after p1 alone is marked present,
            // GetPresentList reports one present and one absent.
            FormingDetail.InsertGroup(f1, new List<int> { p1, p2 });
            int fd = FormingDetail.Insert(new FormingDetail(0, "") { FormingInfo = new Forming(f2, ""), PersonInfo = new Person(p1, ""), IsPresent = true });
            var present = FormingDetail.GetList(new SearchFilter { FormingID = f1 });
            Assert.Equal(new[] { p1, p2 }, present.Select(x => x.PersonInfo.ID).OrderBy(x => x));
            Assert.All(present, x => Assert.Equal(cid, x.ClassInfo.ID));
            FormingDetail first = present.First(x => x.PersonInfo.ID == p1);
            first.IsPresent = true; FormingDetail.Update(first);
            Assert.Equal(new DateTime(2024, 3, 12), FormingDetail.Get(fd).FormingInfo.Date);
            Assert.Equal(new[] { "حاضر", "غایب" }, FormingDetail.GetPresentList(f1).Select(x => x.State).OrderBy(x => x));
            var sums = FormingDetail.GetListSum(new SearchFilter { ClassID = cid });
            // p1 has 2 present marks (the updated row in f1 plus fd in f2), and p2 has 0.
            Assert.Equal(new[] { 2, 0 }, new[] { p1, p2 }.Select(p => sums.Single(x => x.PersonInfo.ID == p).SumPresent));
            // Only f2, dated 12 March, falls in 10 to 31 March, so its single detail fd is
            // expected here.
            Assert.Single(FormingDetail.GetList(new SearchFilter { ClassID = cid, DateFrom = new DateTime(2024, 3, 10), DateTo = new DateTime(2024, 3, 31) }));

            Assert.Equal(DeleteStates.OK, FormingDetail.Delete(fd));
            Assert.Null(FormingDetail.Get(fd));
            // Deleting the session is expected to take its remaining attendance rows with it, as
            // the empty list below shows.
            Forming.Delete(f1);
            Assert.Null(Forming.Get(f1));
            Assert.Empty(FormingDetail.GetList(new SearchFilter { FormingID = f1 }));

            // deleting the class takes its enrolments and sessions
            Class.DeleteCascade(cid);
            Assert.Null(Class.Get(cid));
            Assert.Empty(PersonClass.GetList(cid));
            Assert.Null(Forming.Get(f2));
        }
    }
}
