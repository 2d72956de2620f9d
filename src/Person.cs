/*
 * Supports the Person entity's database work: counting people with the same name, with or without
 * a matching national code or mobile number; turning a data reader row into a Person and a Person
 * into a list of column fields; and working out whether a person can be deleted. Each query method
 * passes the flag from AppHelpers.EnsureConnectionOpen back to AppHelpers.CloseConnectionIfOpened,
 * so the pair wraps all of its database work. CanDelete chooses which related-table checks to run
 * from the selected software. Each Has* method asks DataAccess.CheckFactorExists whether some
 * table has a row whose person column holds the id.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using Tools;
using AccountingData;
using Branding;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        /// <summary>
        /// Counts Person rows whose first and last names equal the trimmed arguments. Any exception
        /// inside the try is swallowed and the method returns 0, so a failed query cannot be told
        /// apart from "no duplicates". A null name also gives 0, because Trim throws inside the
        /// try.
        /// </summary>
        public static int DuplicateCount(string firstName, string lastName)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Person WHERE FirstName=? AND LastName=?";
                OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
                // OleDb binds "?" placeholders by position, not by name, so these AddWithValue
                // calls must stay in the same order as the placeholders in the SQL.
                cmd.Parameters.AddWithValue("FirstName", firstName.Trim());
                cmd.Parameters.AddWithValue("LastName", lastName.Trim());
                result = (int)cmd.ExecuteScalar();
            }
            catch
            { }
            // This sits after the try/catch, so the connection is released whether or not the
            // query threw.
            AppHelpers.CloseConnectionIfOpened(m);
            return result;
        }

        /// <summary>
        /// Same as DuplicateCount, but a row must also match the trimmed national code. For
        /// example, two rows with the same names but different national codes give 0 here and 2
        /// from DuplicateCount.
        /// </summary>
        public static int DuplicateCountNational(string firstName, string lastName, string nationalCode)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Person WHERE FirstName=? AND LastName=? AND NationalCode=?";
                OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
                cmd.Parameters.AddWithValue("FirstName", firstName.Trim());
                cmd.Parameters.AddWithValue("LastName", lastName.Trim());
                cmd.Parameters.AddWithValue("NationalCode", nationalCode.Trim());
                result = (int)cmd.ExecuteScalar();
            }
            catch
            { }
            AppHelpers.CloseConnectionIfOpened(m);
            return result;
        }

        /// <summary>
        /// Same pattern with the trimmed mobile number as the third condition; the three parameters
        /// are added in the same order as the placeholders.
        /// </summary>
        public static int DuplicateCountMobile(string firstName, string lastName, string mobile)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Person WHERE FirstName=? AND LastName=? AND Mobile=?";
                OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
                cmd.Parameters.AddWithValue("FirstName", firstName.Trim());
                cmd.Parameters.AddWithValue("LastName", lastName.Trim());
                cmd.Parameters.AddWithValue("Mobile", mobile.Trim());
                result = (int)cmd.ExecuteScalar();
            }
            catch
            { }
            AppHelpers.CloseConnectionIfOpened(m);
            return result;
        }

        /// <summary>
        /// Maps the one-letter codes "M" and "F" to their display titles. Any other value,
        /// including null or lower-case letters, falls through the switch and gives an empty
        /// string.
        /// </summary>
        public static string GetSexTitle(string sex)
        {
            switch (sex)
            {
                case "M": return "پسر";
                case "F": return "دختر";
            }

            return "";
        }

        /// <summary>
        /// Returns an SQL expression for embedding in a query's select list. Unlike GetSexTitle, it
        /// tests only for 'M', so any other stored value, null included, shows the "F" title
        /// instead of an empty string.
        /// </summary>
        public static string GetSexTitleDB()
        {
            return "IIf(Sex='M', 'پسر', 'دختر')";
        }

        /// <summary>
        /// Builds a Person from the reader's current row. The row must contain every column named
        /// here, including GroupName from a joined group table. Text columns go through ToString,
        /// so DBNull becomes an empty string. The direct casts (ID, GroupID, PreDebt, Status,
        /// Deleted, RegTime, EditTime, UserID) need non-null values of exactly that type, or they
        /// throw InvalidCastException.
        /// </summary>
        static Person ReadPerson(OleDbDataReader dr)
        {
            Person tmpClass = new Person((int)dr["ID"], dr["FirstName"].ToString(), dr["LastName"].ToString(),
                dr["Mobile"].ToString(), dr["NationalCode"].ToString(), dr["Code"].ToString());

            tmpClass.RFID = dr["RFID"].ToString();
            tmpClass.GroupInfo = new PersonGroup((int)dr["GroupID"], dr["GroupName"].ToString());
            tmpClass.Father = dr["Father"].ToString();
            tmpClass.Sex = dr["Sex"].ToString();
            tmpClass.Tel = dr["Tel"].ToString();
            tmpClass.Fax = dr["Fax"].ToString();
            tmpClass.Email = dr["Email"].ToString();
            tmpClass.PostalCode = dr["PostalCode"].ToString();
            tmpClass.Address = dr["Address"].ToString();
            tmpClass.ShSh = dr["ShSh"].ToString();
            tmpClass.Marital = dr["Marital"].ToString();
            // The conditional's type is DateTime?, so "default" here is null; a missing birthday
            // becomes null rather than DateTime.MinValue.
            tmpClass.Birthday = dr["Birthday"] == DBNull.Value ? default : (System.DateTime?)dr["Birthday"];
            tmpClass.Type = dr["Type"].ToString();
            tmpClass.FileNo = dr["FileNo"].ToString();
            tmpClass.PreDebt = (double)dr["PreDebt"];
            tmpClass.Insurance = dr["Insurance"].ToString();
            tmpClass.Blood = dr["Blood"].ToString();
            tmpClass.Desc = dr["Desc"].ToString();
            tmpClass.ClubRegDate = dr["ClubRegDate"] == DBNull.Value ? default : (DateTime?)dr["ClubRegDate"];
            tmpClass.Validate = dr["Validate"] == DBNull.Value ? default : (DateTime?)dr["Validate"];
            tmpClass.Status = (bool)dr["Status"];
            tmpClass.Deleted = (bool)dr["Deleted"];
            tmpClass.RegTime = (DateTime)dr["RegTime"];
            tmpClass.EditTime = (DateTime)dr["EditTime"];
            // Only the user's id is known from this row, so the User is created with an empty
            // name.
            tmpClass.UserInfo = new User((int)dr["UserID"], "");

            return tmpClass;
        }

        /// <summary>
        /// Returns one DBQueryField per column, with its value and database type. Null dates become
        /// DBNull.Value. EditTime is always stamped with DateTime.Now and UserID with the current
        /// user's id, so whatever the item holds for those is not written. GroupInfo must not be
        /// null, since its ID is read.
        /// </summary>
        static List<DBQueryField> BuildQueryFields(Person item, bool forInsert)
        {
            return new List<DBQueryField>()
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("GroupID", item.GroupInfo.ID, DBDataType.Integer),
                new DBQueryField("Sex", item.Sex, DBDataType.String),
                new DBQueryField("FirstName", item.FirstName, DBDataType.StringTrim),
                new DBQueryField("LastName", item.LastName, DBDataType.StringTrim),
                new DBQueryField("Father", item.Father, DBDataType.StringTrim),
                new DBQueryField("Mobile", item.Mobile, DBDataType.StringTrim),
                new DBQueryField("Tel", item.Tel, DBDataType.StringTrim),
                new DBQueryField("Fax", item.Fax, DBDataType.StringTrim),
                new DBQueryField("Email", item.Email, DBDataType.StringTrim),
                new DBQueryField("PostalCode", item.PostalCode, DBDataType.StringTrim),
                new DBQueryField("Address", item.Address, DBDataType.String),
                new DBQueryField("NationalCode", item.NationalCode, DBDataType.StringTrim),
                new DBQueryField("ShSh", item.ShSh, DBDataType.StringTrim),
                new DBQueryField("Marital", item.Marital, DBDataType.String),
                new DBQueryField("Birthday", item.Birthday == null ? DBNull.Value : (object)item.Birthday, DBDataType.Date),
                new DBQueryField("Type", item.Type, DBDataType.String),
                new DBQueryField("FileNo", item.FileNo, DBDataType.StringTrim),
                new DBQueryField("PreDebt", item.PreDebt, DBDataType.Double),
                new DBQueryField("Insurance", item.Insurance, DBDataType.StringTrim),
                new DBQueryField("Blood", item.Blood, DBDataType.String),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("Code", item.Code, DBDataType.StringTrim),
                new DBQueryField("RFID", item.RFID, DBDataType.StringTrim),
                new DBQueryField("ClubRegDate", item.ClubRegDate == null ? DBNull.Value : (object)item.ClubRegDate, DBDataType.Date),
                new DBQueryField("Validate", item.Validate == null ? DBNull.Value : (object)item.Validate, DBDataType.Date),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
        }

        /// <summary>
        /// Returns a set of flags explaining why a person cannot be deleted. Id 1 starts with
        /// SelfPerson; any other id starts with CanBeDeleted. Each check ORs in either its Related*
        /// flag or CanBeDeleted. For example, under Queue software, a person with a queue row and
        /// no reminder ends as the starting value ORed with RelatedQueue. A software not listed in
        /// the switch gets only the id-1 check.
        /// </summary>
        public static PersonDeleteState CanDelete(int id)
        {
            // The connection is opened once around every check below and released only after the
            // switch.
            bool m = AppHelpers.EnsureConnectionOpen();
            PersonDeleteState result = (id == 1 ? PersonDeleteState.SelfPerson : PersonDeleteState.CanBeDeleted);

            // Each product has its own related tables, so the product selects which checks run.
            // HasReminder is checked in every listed case.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                case Constants.Softwares.Club:
                    result |= (HasPay(id) ? PersonDeleteState.RelatedPay : PersonDeleteState.CanBeDeleted);
                    result |= (HasReceive(id) ? PersonDeleteState.RelatedReceive : PersonDeleteState.CanBeDeleted);
                    result |= (HasService(id) ? PersonDeleteState.RelatedService : PersonDeleteState.CanBeDeleted);
                    // HasWork returns true only under Club or Fitness, so for Academy this line
                    // always adds CanBeDeleted.
                    result |= (HasWork(id) ? PersonDeleteState.RelatedWorkHourOutLog : PersonDeleteState.CanBeDeleted);
                    result |= (HasPersonClass(id) ? PersonDeleteState.RelatedPersonClass : PersonDeleteState.CanBeDeleted);
                    result |= (HasCoachPersonClass(id) ? PersonDeleteState.RelatedCoachPersonClass : PersonDeleteState.CanBeDeleted);
                    result |= (HasCoachClass(id) ? PersonDeleteState.RelatedCoachClass : PersonDeleteState.CanBeDeleted);
                    result |= (HasReminder(id) ? PersonDeleteState.RelatedReminder : PersonDeleteState.CanBeDeleted);
                    break;
                case Constants.Softwares.Queue:
                    result |= (HasQueue(id) ? PersonDeleteState.RelatedQueue : PersonDeleteState.CanBeDeleted);
                    result |= (HasReminder(id) ? PersonDeleteState.RelatedReminder : PersonDeleteState.CanBeDeleted);
                    break;
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                case Constants.Softwares.Charge:
                    result |= (HasPay(id) ? PersonDeleteState.RelatedPay : PersonDeleteState.CanBeDeleted);
                    result |= (HasReceive(id) ? PersonDeleteState.RelatedReceive : PersonDeleteState.CanBeDeleted);
                    result |= (HasHome(id) ? PersonDeleteState.RelatedHomes : PersonDeleteState.CanBeDeleted);
                    result |= (HasCharge(id) ? PersonDeleteState.RelatedCharges : PersonDeleteState.CanBeDeleted);
                    result |= (HasReminder(id) ? PersonDeleteState.RelatedReminder : PersonDeleteState.CanBeDeleted);
                    break;
                case Constants.Softwares.GameClub:
                    result |= (HasPay(id) ? PersonDeleteState.RelatedPay : PersonDeleteState.CanBeDeleted);
                    result |= (HasReceive(id) ? PersonDeleteState.RelatedReceive : PersonDeleteState.CanBeDeleted);
                    result |= (HasFactor(id) ? PersonDeleteState.RelatedFactor : PersonDeleteState.CanBeDeleted);
                    result |= (HasReminder(id) ? PersonDeleteState.RelatedReminder : PersonDeleteState.CanBeDeleted);
                    break;
                case Constants.Softwares.Shift:
                    result |= (HasSection(id) ? PersonDeleteState.RelatedSections : PersonDeleteState.CanBeDeleted);
                    result |= (HasSchedule(id) ? PersonDeleteState.RelatedSchedules : PersonDeleteState.CanBeDeleted);
                    result |= (HasReminder(id) ? PersonDeleteState.RelatedReminder : PersonDeleteState.CanBeDeleted);
                    break;
            }

            AppHelpers.CloseConnectionIfOpened(m);
            return result;
        }

        /// <summary>
        /// True when any Pay row's PersonID equals id. The brackets quote the table name for the
        /// SQL that DataAccess builds.
        /// </summary>
        public static bool HasPay(int id)
        {
            return DataAccess.CheckFactorExists("[Pay]", "PersonID", id);
        }

        /// <summary>
        /// Same test against the Receive table's PersonID column.
        /// </summary>
        public static bool HasReceive(int id)
        {
            return DataAccess.CheckFactorExists("[Receive]", "PersonID", id);
        }

        /// <summary>
        /// Returns false without querying unless the selected group is Club, so callers outside
        /// that group never see a service link.
        /// </summary>
        public static bool HasService(int id)
        {
            if (LauncherSettings.SelectedGroup != Constants.SoftwareGroups.Club) return false;
            return DataAccess.CheckFactorExists("[Service]", "PersonID", id);
        }

        public static bool HasWork(int id)
        {
            // Returns false without querying unless the software is Club or Fitness; work-hour
            // rows are matched on the wol_person column.
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Club && LauncherSettings.SelectedSoftware != Constants.Softwares.Fitness) return false;
            return DataAccess.CheckFactorExists("[WorkHourOutLog]", "wol_person", id);
        }

        public static bool HasFactor(int id)
        {
            // Only GameClub has the Factor table here; a person counts as linked when some row's
            // fct_Customer equals the id.
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.GameClub) return false;
            return DataAccess.CheckFactorExists("[Factor]", "fct_Customer", id);
        }

        public static bool HasQueue(int id)
        {
            // Only under Queue software does this look in Queues, matching the id against
            // qu_Customer; otherwise it returns false.
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Queue) return false;
            return DataAccess.CheckFactorExists("[Queues]", "qu_Customer", id);
        }
    }
}
