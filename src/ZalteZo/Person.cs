/*
 * Static data access for person records, run against an Access-style database through OleDb on the
 * shared DataAccess.MainConnection. Four report queries total prices per person from the receive,
 * service, debtor and creditor tables, and each can be narrowed by person, group and date range.
 * Other methods read one person, generate and bulk-assign member codes, toggle status, send the
 * registration SMS, wrap insert, update and delete, and check for duplicates. Most methods open
 * the connection with Utils.OpenConnection and close it before returning. The duplicate checks
 * instead pair EnsureConnectionOpen with CloseConnectionIfOpened.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Classes;
using static ValdaLor.Classes.Constants;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Tools;
using Branding;

namespace ZalteZo
{
  public partial class Person : IEntity
  {
    /// <summary>
    /// Returns one Person per person with at least one non-deleted Receive row, with SumPrice
    /// holding the total of their prices. The inner join drops people with no rows, so an empty
    /// result gives an empty list. The WHERE_AND_DATE marker inside the subquery is left in the
    /// text, and Utils.GetDateCmd receives it together with the [Date] column and the filter's
    /// DateFrom and DateTo.
    /// </summary>
    public static List<Person> GetReceiveSumList(SearchFilter sf)
    {
      var items = new List<Person>();
      Utils.OpenConnection();

      // FullName is chosen in SQL: when the Constants.Language expression joined with "-Name"
      // equals "First-Name", the result is "FirstName LastName", otherwise "LastName FirstName".
      var sq = @"SELECT Person.ID, IIf(" + Constants.Language + $@" & ""-Name"" =""First-Name"",[FirstName] & "" "" & [LastName],[LastName] & "" "" & [FirstName]) AS FullName, Sum(R.Price) AS SumPrice FROM Person INNER JOIN (SELECT * FROM Receive WHERE_AND_DATE) AS R ON Person.ID = R.PersonID WHERE ";
      // Each optional filter adds its condition followed by " AND ", so the deleted check always
      // closes the WHERE. With no person or group set, the clause is just "WHERE R.Deleted =
      // False".
      sq += !sf.PersonID.HasValue ? "" : $"Person.ID={sf.PersonID} AND ";
      sq += !sf.PersonGroupID.HasValue ? "" : $"Person.GroupID={sf.PersonGroupID} AND ";
      // FirstName and LastName must appear in GROUP BY because FullName is built from them.
      // Grouping by Person.ID still yields one row per person.
      sq += "R.Deleted = False GROUP BY Person.ID, [FirstName], [LastName]";
      sq += AcademyDataService.BuildSortClause("FullName", true, sf);
      var cmd = Utils.GetDateCmd(sq, "[Date]", sf.DateFrom, sf.DateTo);
      var reader = cmd.ExecuteReader();
      while (reader.Read())
      {
        // ID is cast to int and SumPrice to double, so the column types returned by the provider
        // must match these casts.
        items.Add(new Person((int)reader["ID"], reader["FullName"].ToString())
        {
          SumPrice = (double)reader["SumPrice"]
        });
      }
      DataAccess.MainConnection.Close();
      return items;
    }

    /// <summary>
    /// Same query shape and result as GetReceiveSumList, but it totals non-deleted Service rows.
    /// </summary>
    public static List<Person> GetServiceSumList(SearchFilter sf)
    {
      var items = new List<Person>();
      Utils.OpenConnection();

      var sq = @"SELECT Person.ID, IIf(" + Constants.Language + $@" & ""-Name"" =""First-Name"",[FirstName] & "" "" & [LastName],[LastName] & "" "" & [FirstName]) AS FullName, Sum(S.Price) AS SumPrice FROM Person INNER JOIN (SELECT * FROM Service WHERE_AND_DATE) AS S ON Person.ID = S.PersonID WHERE ";
      sq += !sf.PersonID.HasValue ? "" : $"Person.ID={sf.PersonID} AND ";
      sq += !sf.PersonGroupID.HasValue ? "" : $"Person.GroupID={sf.PersonGroupID} AND ";
      sq += "S.Deleted = False GROUP BY Person.ID, [FirstName], [LastName]";
      sq += AcademyDataService.BuildSortClause("FullName", true, sf);
      var cmd = Utils.GetDateCmd(sq, "[Date]", sf.DateFrom, sf.DateTo);
      var reader = cmd.ExecuteReader();
      while (reader.Read())
      {
        items.Add(new Person((int)reader["ID"], reader["FullName"].ToString())
        {
          SumPrice = (double)reader["SumPrice"]
        });
      }
      DataAccess.MainConnection.Close();
      return items;
    }

    /// <summary>
    /// Same query shape and result as GetReceiveSumList, but it totals non-deleted Debtor rows.
    /// </summary>
    public static List<Person> GetDebtorSumList(SearchFilter sf)
    {
      var items = new List<Person>();
      Utils.OpenConnection();

      var sq = @"SELECT Person.ID, IIf(" + Constants.Language + $@" & ""-Name"" =""First-Name"",[FirstName] & "" "" & [LastName],[LastName] & "" "" & [FirstName]) AS FullName, Sum(D.Price) AS SumPrice FROM Person INNER JOIN (SELECT * FROM Debtor WHERE_AND_DATE) AS D ON Person.ID = D.PersonID WHERE ";
      sq += !sf.PersonID.HasValue ? "" : $"Person.ID={sf.PersonID} AND ";
      sq += !sf.PersonGroupID.HasValue ? "" : $"Person.GroupID={sf.PersonGroupID} AND ";
      sq += "D.Deleted = False GROUP BY Person.ID, [FirstName], [LastName]";
      sq += AcademyDataService.BuildSortClause("FullName", true, sf);
      var cmd = Utils.GetDateCmd(sq, "[Date]", sf.DateFrom, sf.DateTo);
      var reader = cmd.ExecuteReader();
      while (reader.Read())
      {
        items.Add(new Person((int)reader["ID"], reader["FullName"].ToString())
        {
          SumPrice = (double)reader["SumPrice"]
        });
      }
      DataAccess.MainConnection.Close();
      return items;
    }

    /// <summary>
    /// Same query shape and result as GetReceiveSumList, but it totals non-deleted rows of the
    /// Creditors table.
    /// </summary>
    public static List<Person> GetCreditorSumList(SearchFilter sf)
    {
      var items = new List<Person>();
      Utils.OpenConnection();

      var sq = @"SELECT Person.ID, IIf(" + Constants.Language + $@" & ""-Name"" =""First-Name"",[FirstName] & "" "" & [LastName],[LastName] & "" "" & [FirstName]) AS FullName, Sum(C.Price) AS SumPrice FROM Person INNER JOIN (SELECT * FROM Creditors WHERE_AND_DATE) AS C ON Person.ID = C.PersonID WHERE ";
      sq += !sf.PersonID.HasValue ? "" : $"Person.ID={sf.PersonID} AND ";
      sq += !sf.PersonGroupID.HasValue ? "" : $"Person.GroupID={sf.PersonGroupID} AND ";
      sq += "C.Deleted = False GROUP BY Person.ID, [FirstName], [LastName]";
      sq += AcademyDataService.BuildSortClause("FullName", true, sf);
      var cmd = Utils.GetDateCmd(sq, "[Date]", sf.DateFrom, sf.DateTo);
      var reader = cmd.ExecuteReader();
      while (reader.Read())
      {
        items.Add(new Person((int)reader["ID"], reader["FullName"].ToString())
        {
          SumPrice = (double)reader["SumPrice"]
        });
      }
      DataAccess.MainConnection.Close();
      return items;
    }


    /// <summary>
    /// Loads one person joined with its group columns and maps the row through ReadPerson. It
    /// returns null when no row has that ID.
    /// </summary>
    public static Person Get(int id)
    {
      Person item = null;
      Utils.OpenConnection();
      var sq = @"SELECT P.*," + Query.PersonGroupJoin + @" FROM " + Tables.Persons + @" P " + Query.PersonGroupInnerJoin + @" WHERE P.ID=" + id;
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      var reader = cmd.ExecuteReader();
      if (reader.Read())
      {
        item = ReadPerson(reader);
      }
      reader.Close();
      DataAccess.MainConnection.Close();
      return item;
    }

    /// <summary>
    /// Returns the person with the latest ClubRegDate, or null when the table is empty. Only the
    /// first row read is mapped.
    /// </summary>
    public static Person GetLast()
    {
      Person item = null;
      Utils.OpenConnection();
      var sq = $@"SELECT Top 1 P.*," + Query.PersonGroupJoin + $@" FROM " + Tables.Persons + $@" P " + Query.PersonGroupInnerJoin + $@" ORDER BY P.ClubRegDate DESC";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      var reader = cmd.ExecuteReader();
      if (reader.Read())
      {
        item = ReadPerson(reader);
      }
      reader.Close();
      DataAccess.MainConnection.Close();
      return item;
    }

    /// <summary>
    /// Gets the next code from DataAccess.GenerateNextFactorNumber over the Code and RegTime
    /// columns. The staff type uses the coach pattern, and every other type, including null, uses
    /// the member pattern.
    /// </summary>
    public static string GetCodePattern(string type)
    {
      Utils.OpenConnection();
      string patt;
      if (type == Constants.PersonType.Staff)
      {
        patt = DataAccess.GenerateNextFactorNumber(Tables.Persons, "Code", "RegTime", "Code", Constants.FactorPatterns.Coach);
      }
      else
      {
        patt = DataAccess.GenerateNextFactorNumber(Tables.Persons, "Code", "RegTime", "Code", ValdaLor.Classes.Constants.FactorPatterns.Member);
      }
      DataAccess.MainConnection.Close();
      return patt;
    }

    /// <summary>
    /// Toggles Status in SQL. A 0 becomes 1, and any other value, such as 1 or 2, becomes 0.
    /// </summary>
    public static void ChangeStatus(int id)
    {
      Utils.OpenConnection();
      var sq = string.Format("UPDATE Person SET Status = IIf(Status=0, 1, 0) WHERE ID={0};", id);
      DataAccess.ExecuteNonQuery3(sq);
      DataAccess.MainConnection.Close();
    }

    /// <summary>
    /// پیامک ثبت نام عضو (بخش MemberReg: عنوان، نام، نام خانوادگی، تاریخ ثبت)
    /// </summary>
    public static bool SendMemberRegisterSMS(int id, bool auto)
    {
      // These names match the column aliases in the query below and are handed to the SMS sender.
      // Mobile is selected but not listed here.
      var fields = new[] { "Title", "FirstName", "LastName", "RegTime" };
      // GetSexTitleDB supplies an SQL expression that the query aliases as Title.
      var sq = string.Format("SELECT Mobile, {0} AS Title, FirstName, LastName, RegTime FROM Person WHERE ID={1}", GetSexTitleDB(), id);
      // A manual send returns the section send result directly. The automatic path also produces a
      // result string, which is discarded here.
      if (!auto)
        return SMS.SendSectionSMS((int)SMS.SMSSections.MemberReg, sq, fields);
      string result;
      return SMS.SendAutoSectionSMS((int)SMS.SMSSections.MemberReg, sq, fields, out result);
    }

    /// <summary>
    /// Renumbers person codes from a pattern. persons holds every person and is used to detect
    /// codes already taken. items holds the people to renumber, selected by group and type.
    /// </summary>
    public static void UpdatePersonCode(string type, int? groupID, bool update, string pattern, int start)
    {
      var persons = GetList(null, "", null);
      var items = GetList(groupID, type, true);
      // In update mode, the in-memory codes of matching persons are blanked so their old codes
      // stop blocking reuse, and every selected item is renumbered. Otherwise only items with an
      // empty or null code get a new one.
      if (update)
      {
        persons.ForEach(x =>
        {
          var ok = true;
          if (!string.IsNullOrEmpty(type))
          {
            if (x.Type != type)
            {
              ok = false;
            }
          }
          if (groupID.HasValue)
          {
            if (x.GroupInfo.ID != groupID)
            {
              ok = false;
            }
          }
          if (ok)
          {
            x.Code = "";
          }
        });

        foreach (var item in items)
        {
          item.Code = "";
        }
      }
      else
      {
        items = items.FindAll(x => (x.Code == "" || x.Code == null));
      }
      // count advances on every attempt and carries over between items. With pattern "M{0:D3}" and
      // start 1, where "M001" is already taken, the first item gets "M002" and the next tries
      // "M003". After 999999999 the count wraps to 1.
      int count = start;
      foreach (var item in items)
      {
        do
        {
          string code = string.Format(pattern, count);

          item.Code = code;
          count++;
          if (count > 999999999)
          {
            count = 1;
          }
        }
        while (persons.Exists(x => x.Code == item.Code));
      }

      Utils.OpenConnection();
      foreach (var item in items)
      {
        // Quotes in the code are doubled before being put into the SQL literal. UserID records the
        // current user as the editor.
        string sq = string.Format("UPDATE Person SET Code='{0}', UserID={1} WHERE ID={2}", item.Code.Replace("'", "''"), ValdaLor.Classes.User.CurrentUser.ID, item.ID);
        DataAccess.ExecuteNonQuery3(sq);

        System.Threading.Thread.Sleep(20);
      }
      DataAccess.MainConnection.Close();
    }

    /// <summary>
    /// Sets Code to Null for every person with ID&gt;0, narrowed by group and type when given. For
    /// example, groupID 3 and type "X" give "... WHERE ID&gt;0 AND GroupID=3 AND Type='X'".
    /// </summary>
    public static void DeletePersonCode(string type, int? groupID)
    {
      Utils.OpenConnection();
      string sq = string.Format("UPDATE Person SET Code=Null, UserID={0} WHERE ID>0", ValdaLor.Classes.User.CurrentUser.ID);
      sq += !groupID.HasValue ? "" : $" AND GroupID={groupID}";
      if (!string.IsNullOrEmpty(type))
      {
        sq += !groupID.HasValue ? " AND" : " AND";
        sq += string.IsNullOrEmpty(type) ? "" : " Type='" + type.Replace("'", "''") + "'";
      }
      DataAccess.ExecuteNonQuery3(sq);
      DataAccess.MainConnection.Close();
    }

    /// <summary>
    /// Insert returns the new record's ID from InsertWithNewId, while InsertPartial returns
    /// nothing. Both build their fields with the update flag false.
    /// </summary>
    public static int Insert(Person item)
    {
      return DataAccess.InsertWithNewId(BuildQueryFields(item, false), Tables.Persons);
    }

    public static void InsertPartial(Person item)
    {
      DataAccess.InsertRecord(BuildQueryFields(item, false), Tables.Persons);
    }

    /// <summary>
    /// Update returns the result of UpdateRecord, and UpdatePartial calls UpdateRecordCore instead.
    /// Both pass true to BuildQueryFields.
    /// </summary>
    public static int Update(Person item)
    {
      return DataAccess.UpdateRecord(BuildQueryFields(item, true), Tables.Persons);
    }

    public static void UpdatePartial(Person item)
    {
      DataAccess.UpdateRecordCore(BuildQueryFields(item, true), Tables.Persons);
    }

    /// <summary>
    /// Deletes without running the CanDelete check.
    /// </summary>
    public static void Delete(int id)
    {
      Delete(id, false);
    }

    /// <summary>
    /// When check is true, nothing is removed unless CanDelete returns OK, and its state is
    /// returned. Without the check the state is always OK. The person's Debtor rows go with the
    /// person, and Creditors rows are removed only when the selected software group is Club.
    /// </summary>
    public static PersonDeleteState Delete(int id, bool check)
    {
      Utils.OpenConnection();
      var s = PersonDeleteState.OK;

      if (check)
      {
        s = CanDelete(id);
      }
      if (s == PersonDeleteState.OK)
      {
        DataAccess.ExecuteNonQuery3("DELETE FROM Person WHERE ID=" + id);

        DataAccess.ExecuteNonQuery3("DELETE FROM Debtor WHERE PersonID=" + id);
        if (LauncherSettings.SelectedGroup == ValdaLor.Classes.Constants.SoftwareGroups.Club)
        {
          DataAccess.ExecuteNonQuery3("DELETE FROM Creditors WHERE PersonId=" + id);
        }
      }
      DataAccess.MainConnection.Close();
      return s;
    }

    #region Validate

    /// <summary>
    /// An idValue of zero or less marks a new record, so any row with the same national code counts
    /// as a duplicate. A positive ID excludes that person's own row.
    /// </summary>
    public static bool CheckDuplicateNational(int idValue, string nationalCode)
    {
      // The flag from EnsureConnectionOpen is handed back to CloseConnectionIfOpened, pairing the
      // open and close calls.
      var flag = AppHelpers.EnsureConnectionOpen();
      var sq = "SELECT Count(*) FROM Person WHERE NationalCode = @NationalCode";
      sq += idValue <= 0 ? "" : " AND ID<>@ID";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      // The national code is trimmed before comparison, so a null argument throws here.
      cmd.Parameters.AddWithValue("@NationalCode", nationalCode.Trim());
      cmd.Parameters.AddWithValue("@ID", idValue);
      var count = (int)cmd.ExecuteScalar();
      AppHelpers.CloseConnectionIfOpened(flag);
      return count > 0;
    }

    /// <summary>
    /// Same scheme as CheckDuplicateNational, applied to the trimmed Code.
    /// </summary>
    public static bool CheckDuplicateCode(int idValue, string code)
    {
      var flag = AppHelpers.EnsureConnectionOpen();
      var sq = "SELECT Count(*) FROM Person WHERE Code = @Code";
      sq += idValue <= 0 ? "" : " AND ID<>@ID";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      cmd.Parameters.AddWithValue("@Code", code.Trim());
      cmd.Parameters.AddWithValue("@ID", idValue);
      var count = (int)cmd.ExecuteScalar();
      AppHelpers.CloseConnectionIfOpened(flag);
      return count > 0;
    }

    /// <summary>
    /// Same scheme as CheckDuplicateNational, applied to the trimmed RFID.
    /// </summary>
    public static bool CheckDuplicateRFID(int idValue, string rfid)
    {
      var flag = AppHelpers.EnsureConnectionOpen();
      var sq = "SELECT Count(*) FROM Person WHERE RFID = @RFID";
      sq += idValue <= 0 ? "" : " AND ID<>@ID";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      cmd.Parameters.AddWithValue("@RFID", rfid.Trim());
      cmd.Parameters.AddWithValue("@ID", idValue);
      var count = (int)cmd.ExecuteScalar();
      AppHelpers.CloseConnectionIfOpened(flag);
      return count > 0;
    }

    /// <summary>
    /// A duplicate means an exact match on both trimmed first and last name.
    /// </summary>
    public static bool CheckDuplicate(int idValue, string firstName, string lastName)
    {
      var flag = AppHelpers.EnsureConnectionOpen();
      var sq = "SELECT Count(*) FROM Person WHERE FirstName = @FirstName AND LastName = @LastName";
      sq += idValue <= 0 ? "" : " AND ID<>@ID";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      cmd.Parameters.AddWithValue("@FirstName", firstName.Trim());
      cmd.Parameters.AddWithValue("@LastName", lastName.Trim());
      cmd.Parameters.AddWithValue("@ID", idValue);
      var count = (int)cmd.ExecuteScalar();
      AppHelpers.CloseConnectionIfOpened(flag);
      return count > 0;
    }

    /// <summary>
    /// Matches first name, last name and mobile together. Unlike the other checks, the values are
    /// passed without trimming.
    /// </summary>
    public static bool CheckDuplicateMobile(int idValue, string firstName, string lastName, string mobile)
    {
      var flag = AppHelpers.EnsureConnectionOpen();
      var sq = "SELECT Count(*) FROM Person WHERE FirstName = @FirstName AND LastName = @LastName AND Mobile = @Mobile";
      sq += idValue <= 0 ? "" : " AND ID<>@ID";
      var cmd = new OleDbCommand(sq, DataAccess.MainConnection);
      cmd.Parameters.AddWithValue("@FirstName", firstName);
      cmd.Parameters.AddWithValue("@LastName", lastName);
      cmd.Parameters.AddWithValue("@Mobile", mobile);
      cmd.Parameters.AddWithValue("@ID", idValue);
      var count = (int)cmd.ExecuteScalar();
      AppHelpers.CloseConnectionIfOpened(flag);
      return count > 0;
    }

    #endregion
  }
}
