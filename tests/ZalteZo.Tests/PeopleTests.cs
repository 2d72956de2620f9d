/*
 * Exercises the people side of the data layer directly, with no forms: persons and groups,
 * duplicate checks, reminders, per-person money sums, the phone book and users. Each test inserts
 * its own rows through the entity classes and reads them back field by field. It then checks the
 * delete rules, under which a record still referenced elsewhere is refused with a state naming the
 * reason. The tests share the database fixture, so they find their rows by the IDs that Insert
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>People and groups, reminders, phone book and users, through their own entity code.</summary>
    public class PeopleTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Every person made here gets the same sex, father name, type and birthday. Only the
        /// group, the names and the optional mobile, national code and code vary, and Insert
        /// returns the new ID.
        /// </summary>
        static int AddPerson(int groupID, string first, string last, string mobile = "", string nationalCode = "", string code = "")
        {
            return Person.Insert(new Person(0, first, last, mobile, nationalCode, code)
            {
                GroupInfo = new PersonGroup(groupID, ""), Sex = "F", Father = "رضا", Type = "عضو", Birthday = new DateTime(2001, 2, 3)
            });
        }

        [Fact]
        public void PersonAndGroup_SaveReadBackDelete()
        {
            // The name is saved with its surrounding spaces trimmed, and a new group starts
            // active, as the next two lines check.
            int gid = PersonGroup.Insert(new PersonGroup(0, " بانوان "));
            Assert.Equal("بانوان", PersonGroup.Get(gid).Name);
            Assert.True(PersonGroup.Get(gid).Status);
            PersonGroup.Update(new PersonGroup(gid, "بانوان ورزشکار"));
            Assert.Contains(PersonGroup.GetList(), g => g.ID == gid && g.Name == "بانوان ورزشکار");

            int id = AddPerson(gid, "مریم", "احمدی", "09120000001", "0012345678", "M-100");
            Person p = Person.Get(id);
            // Both sides are compared as arrays so a single failure shows every field. The group
            // name comes back as the updated name, not the empty name passed in when the person
            // was built.
            Assert.Equal(new object[] { "مریم", "احمدی", "09120000001", "0012345678", "M-100", "F", "رضا", gid, "بانوان ورزشکار", true },
                new object[] { p.FirstName, p.LastName, p.Mobile, p.NationalCode, p.Code, p.Sex, p.Father, p.GroupInfo.ID, p.GroupInfo.Name, p.Status });
            Assert.Equal(new DateTime(2001, 2, 3), p.Birthday);

            p.Tel = "0871-333"; p.FirstName = "مریم سادات";
            Person.Update(p);
            Assert.Equal("0871-333", Person.Get(id).Tel);
            // Filtering by the new group yields exactly this person, and the type filter finds the
            // changed first name, which shows the update was stored.
            Assert.Equal(new[] { id }, Person.GetList(new SearchFilter { PersonGroupID = gid }).ConvertAll(x => x.ID));
            Assert.Contains(Person.GetList("عضو"), x => x.ID == id && x.FirstName == "مریم سادات");
            Assert.DoesNotContain(Person.GetList(new SearchFilter { PersonGroupID = 1 }), x => x.ID == id);

            // a group with persons is kept; the default group and the centre itself are never deleted
            Assert.Equal(PersonGroupDeleteState.HavePerson, PersonGroup.Delete(gid, true));
            Assert.NotNull(PersonGroup.Get(gid));
            // The delete states combine as flags, so the check masks out Default and ignores any
            // other reasons that group 1 or person 1 may also carry.
            Assert.Equal(PersonGroupDeleteState.Default, PersonGroup.CanDelete(1) & PersonGroupDeleteState.Default);
            Assert.Equal(PersonDeleteState.SelfPerson, Person.CanDelete(1) & PersonDeleteState.SelfPerson);

            // Deactivating does not block deletion. Once the person is gone the group has no
            // members, and its delete then succeeds.
            Person.ChangeStatus(id);
            Assert.False(Person.Get(id).Status);
            Assert.Equal(PersonDeleteState.OK, Person.Delete(id, true));
            Assert.Null(Person.Get(id));
            Assert.Equal(PersonGroupDeleteState.OK, PersonGroup.Delete(gid, true));
            Assert.Null(PersonGroup.Get(gid));
        }

        [Fact]
        public void Person_DuplicateChecks()
        {
            // The first argument of each duplicate check is the ID of the record being edited.
            // With 0, a new record, the stored values count as duplicates; passing the person's
            // own ID excludes that row.
            int id = AddPerson(1, "علی", "کریمی", "09121111111", "1111111111", "C-7");
            Assert.True(Person.CheckDuplicateNational(0, "1111111111"));
            Assert.False(Person.CheckDuplicateNational(id, "1111111111"));
            Assert.False(Person.CheckDuplicateNational(0, "2222222222"));
            Assert.True(Person.CheckDuplicateMobile(0, "علی", "کریمی", "09121111111"));
            Assert.False(Person.CheckDuplicateMobile(id, "علی", "کریمی", "09121111111"));
            Assert.False(Person.CheckDuplicateMobile(0, "علی", "کریمی", "09129999999"));
            Assert.True(Person.CheckDuplicateCode(0, "C-7"));
            Assert.False(Person.CheckDuplicateCode(id, "C-7"));
            Assert.True(Person.CheckDuplicate(0, "علی", "کریمی"));
            Assert.Equal(1, Person.DuplicateCountNational("علی", "کریمی", "1111111111"));

            PersonGroup.Insert(new PersonGroup(0, "مربیان"));
            Assert.True(PersonGroup.CheckDuplicate(0, "مربیان"));
            Assert.False(PersonGroup.CheckDuplicate(0, "داوران"));
        }

        [Fact]
        public void Reminders_DateRangeAndPersonInUse()
        {
            int pid = AddPerson(1, "سارا", "رحیمی");
            var days = new[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 10), new DateTime(2024, 3, 20) };
            var ids = new List<int>();
            foreach (var day in days)
                ids.Add(Reminder.Insert(new Reminder(0, "تمدید " + day.Day) { Date = day, Number = 1, Type = "پایان کلاس", PersonInfo = new Person(pid, "") }));

            Reminder r = Reminder.Get(ids[1]);
            Assert.Equal(new object[] { "تمدید 10", days[1], pid, "پایان کلاس", false }, new object[] { r.Name, r.Date, r.PersonInfo.ID, r.Type, r.Status });
            // Both date bounds are inclusive, so a one-day range on the 10th returns just that
            // reminder. A null end leaves the range open and gives the 10th and the 20th, later
            // one first.
            Assert.Equal(new[] { ids[1] }, Reminder.GetList(days[1], days[1], pid).ConvertAll(x => x.ID));
            Assert.Equal(new[] { ids[2], ids[1] }, Reminder.GetList(days[1], null, pid).ConvertAll(x => x.ID));
            Assert.Equal(3, Reminder.GetList(pid).Count);
            // Find looks up a reminder by date, person and type and returns its ID.
            Assert.Equal(ids[0], Reminder.Find(days[0], pid, "پایان کلاس"));

            // a person with a reminder is not deleted
            Assert.Equal(PersonDeleteState.RelatedReminder, Person.CanDelete(pid));
            Assert.Equal(PersonDeleteState.RelatedReminder, Person.Delete(pid, true));
            Assert.NotNull(Person.Get(pid));

            // Toggling the first reminder's status takes it off the shown list and out of the
            // per-person list, whose count drops from 3 to 2.
            Reminder.ChangeStatus(ids[0]);
            Assert.DoesNotContain(Reminder.GetShownList(), x => x.ID == ids[0]);
            Assert.Equal(2, Reminder.GetList(pid).Count);
            // Deleting all three removes the last link to the person, so CanDelete then reports
            // OK.
            ids.ForEach(Reminder.Delete);
            Assert.Null(Reminder.Get(ids[0]));
            Assert.Equal(PersonDeleteState.OK, Person.CanDelete(pid));
        }

        [Fact]
        public void Person_SumListsAndUseInMoney()
        {
            int pid = AddPerson(1, "نادر", "صالحی");
            var day = new DateTime(2024, 5, 1);
            // Traced: two receives of 700, on the 1st and the 11th, sum to 1400. The window from
            // the 6th to the 21st holds only the second, giving 700.
            foreach (var d in new[] { day, day.AddDays(10) })
                Receive.Insert(new Receive(0, "") { PersonInfo = new Person(pid, ""), Date = d, Price = 700, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Debtor.Insert(new Debtor { PersonInfo = new Person(pid, ""), Date = day, Price = 250, Desc = "" });

            Person sum = Person.GetReceiveSumList(new SearchFilter { PersonID = pid }).Single();
            Assert.Equal(new object[] { pid, "نادر صالحی", 1400.0 }, new object[] { sum.ID, sum.FullName, sum.SumPrice });
            Assert.Equal(700, Person.GetReceiveSumList(new SearchFilter { PersonID = pid, DateFrom = day.AddDays(5), DateTo = day.AddDays(20) }).Single().SumPrice);
            // Debts are summed separately from receives. With no services, the service sum list
            // has no row at all rather than a zero row.
            Assert.Equal(250, Person.GetDebtorSumList(new SearchFilter { PersonID = pid }).Single().SumPrice);
            Assert.Empty(Person.GetServiceSumList(new SearchFilter { PersonID = pid }));
            // The receives still point at the person, so the delete is refused with
            // RelatedReceive.
            Assert.Equal(PersonDeleteState.RelatedReceive, Person.Delete(pid, true));
        }

        [Fact]
        public void PhoneBook_SaveReadBackDelete()
        {
            // Insert stamps the entry with the current user's ID, which the read-back below
            // checks.
            int id = Tell.Insert(new Tell(0, "باشگاه مهر") { Group = "باشگاه‌ها", Phone = "33221100", Mobile = "09125555555", Desc = "شعبه ۱" });
            Tell.Insert(new Tell(0, "آموزشگاه نور") { Group = "آموزشگاه‌ها", Phone = "33445566" });
            Tell t = Tell.Get(id);
            Assert.Equal(new object[] { "باشگاه مهر", "باشگاه‌ها", "33221100", "09125555555", "شعبه ۱", User.CurrentUser.ID },
                new object[] { t.Name, t.Group, t.Phone, t.Mobile, t.Desc, t.UserInfo.ID });
            // Listing by group returns only the first entry, yet the second entry's group still
            // appears among the group names.
            Assert.Equal(new[] { id }, Tell.GetList("باشگاه‌ها").ConvertAll(x => x.ID));
            Assert.Contains("آموزشگاه‌ها", Tell.GetGroups());
            Assert.True(Tell.CheckDuplicate(0, "باشگاه مهر"));
            Assert.False(Tell.CheckDuplicate(id, "باشگاه مهر"));

            t.Phone = "33221101";
            Tell.Update(t);
            Assert.Equal("33221101", Tell.Get(id).Phone);
            Assert.Equal(DeleteStates.OK, Tell.Delete(id, true));
            Assert.Null(Tell.Get(id));
        }

        [Fact]
        public void Users_SaveReadBackDelete()
        {
            // User 1 is the built-in admin. A new user's password and access list come back
            // exactly as given.
            Assert.Equal("admin", User.Get(1).Name);
            int id = User.Insert(new User(0, "operator") { Password = "123", FirstName = "کاربر", LastName = "دوم", AccessList = new List<string> { "Person", "Tell" } });
            User u = User.Get(id);
            Assert.Equal(new object[] { "operator", "123", "کاربر", "دوم" }, new object[] { u.Name, u.Password, u.FirstName, u.LastName });
            Assert.Equal(new[] { "Person", "Tell" }, u.AccessList);
            Assert.True(User.CheckDuplicate(0, "operator"));
            Assert.False(User.CheckDuplicate(id, "operator"));

            // Updating replaces the access list as a whole rather than merging into it.
            u.LastName = "سوم"; u.AccessList = new List<string> { "Reminder" };
            User.Update(u);
            Assert.Equal(new[] { "Reminder" }, User.Get(id).AccessList);
            Assert.Equal("سوم", User.Get(id).LastName);

            // Deleting user 1 is refused with IDError and leaves it in place, while the new user
            // is removed.
            Assert.Equal(UserDeleteState.IDError, User.Delete(1));
            Assert.NotNull(User.Get(1));
            Assert.Equal(UserDeleteState.OK, User.Delete(id));
            Assert.Null(User.Get(id));
        }
    }
}
