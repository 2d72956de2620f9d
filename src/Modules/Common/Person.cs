/*
 * Holds a person record and reads person rows from an OLE DB database into lists. The long
 * constructor builds the display name, and for some products it appends a code, national code or
 * mobile number. The static GetList overloads wrap their arguments in a SearchFilter and all end
 * in GetList(SearchFilter). That method builds SQL text, runs it on DataAccess.MainConnection
 * after Utils.OpenConnection, and maps each row through ReadPerson. GetPaySumList fills only ID,
 * the name fields and SumPrice, with one row per person from summed payments.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using System.Windows.Forms;
using ValdaLor;
using AccountingData;
using AcademyDataAccess;
using Branding;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        private static ValdaLor.Forms.ExcelData excelData;
        private static string importType;

        #region Accessors

        public int ID { get; set; }

        public string Name { get; set; }

        public PersonGroup GroupInfo { get; set; }

        public string Sex { get; set; }

        /// <summary>
        /// First Name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Last Name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Full Name
        /// </summary>
        public string FullName { get; set; }

        public string Father { get; set; }

        public string Mobile { get; set; }

        public string Tel { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string PostalCode { get; set; }

        public string Address { get; set; }

        public string NationalCode { get; set; }

        public string ShSh { get; set; }

        public string Marital { get; set; }

        public DateTime? Birthday { get; set; }

        public string Type { get; set; }

        public string FileNo { get; set; }

        public double PreDebt { get; set; }

        public string Insurance { get; set; }

        public string Blood { get; set; }

        public string Desc { get; set; }

        public string Code { get; set; }

        public string RFID { get; set; }

        public DateTime? ClubRegDate { get; set; }

        public DateTime? Validate { get; set; }

        public bool Status { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime EditTime { get; set; }

        public User UserInfo { get; set; }

        public bool Deleted { get; set; }

        /// <summary>
        /// Is used in reports, e.g. to show the summed payment
        /// </summary>
        public double SumPrice { get; set; }

        public bool Present { get; set; }

        #endregion

        #region Constructors

        public Person() { }

        /// <summary>
        /// Sets FullName, Name and FirstName all to the same text and leaves LastName null;
        /// GetPaySumList uses this to build its summary rows.
        /// </summary>
        public Person(int id, string name)
        {
            ID = id;
            FullName = Name = FirstName = name;
        }
        public Person(int id, string fName, string lName)
            : this(id, fName, lName, "", "", "") { }

        /// <summary>
        /// Each string argument is trimmed, so none may be null, or Trim throws
        /// NullReferenceException. Name is never suffixed, but FullName may get one from the switch
        /// below.
        /// </summary>
        public Person(int id, string fName, string lName, string mobile, string nCode, string personCode)
        {
            ID = id;

            FirstName = fName.Trim();
            LastName = lName.Trim();
            Mobile = mobile.Trim();
            NationalCode = nCode.Trim();
            Code = personCode.Trim();

            // The outer Trim drops the joining space when one part is empty, so first "A" with
            // last "" gives Name "A", not "A ".
            FullName =
                Name = (FirstName + " " + LastName).Trim();

            // The suffix depends on the running product. For example, in Club, Academy or Fitness,
            // names "A" "B" with code "7" give FullName "A B (7)". An empty value adds no suffix,
            // and any product not listed keeps the plain name.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                    if (Code.Trim() != "")
                        FullName = FullName + " (" + Code.Trim() + ")";
                    break;

                case Constants.Softwares.Queue:
                    if (NationalCode != "")
                        FullName = FullName + " (" + NationalCode + ")";
                    break;

                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    if (Mobile != "")
                        FullName = FullName + " (" + Mobile + ")";
                    break;
                case Constants.Softwares.GameClub:
                    if (Mobile != "")
                        FullName = FullName + " (" + Mobile + ")";
                    break;

                case Constants.Softwares.Shift:
                    if (Code.Trim() != "")
                        FullName = FullName + " (" + Code.Trim() + ")";
                    break;
                default:
                    break;
            }

        }

        #endregion

        #region Search List

        public override string ToString()
        {
            // Never returns null, even for an instance built with the parameterless constructor.
            return FullName ?? "";
        }

        public static List<Person> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Person> GetList(string type)
        {
            return GetList(new SearchFilter { Type = type });
        }

        public static List<Person> GetList(int? groupID, string type)
        {
            return GetList(groupID, type, null);
        }

        public static List<Person> GetList(int? groupID, string type, bool? status)
        {
            return GetList(new SearchFilter
            {
                PersonGroupID = groupID,
                Type = type,
                Status = status,
            });
        }

        public static List<Person> GetTenants()
        {
            return GetList("Tenant");
        }

        public static List<Person> GetOwners()
        {
            return GetList("Owner");
        }

        public static List<Person> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter
            {
                Sort1 = sort,
                SortAsc1 = asc
            });
        }

        /// <summary>
        /// Unlike the other sorted overload, this one always sets Status to true, so it returns
        /// only people whose Status is true.
        /// </summary>
        public static List<Person> GetList(string sort, bool asc, int? groupID)
        {
            return GetList(new SearchFilter
            {
                Sort1 = sort,
                SortAsc1 = asc,
                PersonGroupID = groupID,
                Status = true
            });
        }

        /// <summary>
        /// Get List with SearchFilter
        /// </summary>
        /// <param name="sf">SearchFilter</param>
        /// <returns>List of Matched People</returns>
        public static List<Person> GetList(SearchFilter sf)
        {
            List<Person> items = new List<Person>();

            Utils.OpenConnection();
            // The inner join keeps only people whose GroupID matches a personsgroup row, and the
            // group's name is read as GroupName.
            string cmdText =
                @"SELECT p.ID, p.GroupID, p.Sex, p.FirstName, p.LastName, p.Code,
                p.Father, p.Mobile, p.Tel, p.Fax, p.Email,
                p.PostalCode, p.Address, p.NationalCode, p.ShSh, p.Marital, p.Birthday,
                p.Type, p.FileNo, p.PreDebt, p.Insurance, p.Blood, p.[Desc],
                p.RFID, p.ClubRegDate, p.Validate, p.Status, p.RegTime, 
                p.EditTime, p.Deleted, p.UserID,pg.Name as GroupName " +
                @"FROM Person p
                INNER JOIN personsgroup pg ON (p.GroupID = pg.id)";

            // This text is added straight after the join's ON condition with no WHERE, so the type
            // filter below opens the WHERE clause only when no group ID was given.
            if (sf.PersonGroupID != null)
                cmdText = cmdText += @" AND GroupID = " + sf.PersonGroupID.ToString();

            if (!string.IsNullOrEmpty(sf.Type))
            {
                // An empty result means "no type restriction", for example for the both-sexes
                // type, so nothing is appended.
                var where = GetPersonTypeQueryFilter(sf.Type);
                if (where != "")
                {
                    cmdText += 
                        (sf.PersonGroupID == null ? " WHERE " : " AND ") + where;
                }
            }

            if (sf.Status != null)
            {
                cmdText = cmdText + ((cmdText == @"WHERE") ? Strings.WHERE : Strings.AND) +
                          "p.Status = " + sf.Status.ToString();
            }

            cmdText = cmdText + AcademyDataService.BuildSortClause("p.ID", true, sf);

            var cmd = new OleDbCommand(cmdText, DataAccess.MainConnection);

            // Every row is turned into a Person by ReadPerson; the reader and then the shared main
            // connection are closed before the list is returned.
            var rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                items.Add(ReadPerson(rdr));
            }
            rdr.Close();
            DataAccess.MainConnection.Close();
            return items;
        }

        /// <summary>
        /// Maps a person type to a SQL condition on alias p, or to "" when no restriction applies.
        /// The male and female cases also match rows whose Sex is NULL. The tenant case matches
        /// either sex value or either Academy or Fitness type. Any other type is compared
        /// case-insensitively: the column goes through UCASE and the escaped value through
        /// ToUpperInvariant, and the value is wrapped in Strings.WDQ.
        /// </summary>
        public static string GetPersonTypeQueryFilter(string type)
        {
            if (string.IsNullOrEmpty(type) || type == Constants.PERSON_TYPE_BOTH)
                return "";

            string where = "";
            switch (type)
            {
                case Constants.PERSON_TYPE_MALE:
                    where += "(p.Sex = " + Strings.MALE;
                    where += " OR p.Sex IS NULL)";
                    break;
                case Constants.PERSON_TYPE_FEMALE:
                    where += "(p.Sex = " + Strings.FEMALE;
                    where += " OR p.Sex IS NULL)";
                    break;
                case Constants.PERSON_TYPE_ACADEMY:
                    where += "p.Type = 'Academy' ";
                    break;
                case Constants.PERSON_TYPE_FITNESS:
                    where += "p.Type = 'Fitness' ";
                    break;
                case Constants.PERSON_TYPE_TENANT:
                    where += "(";
                    where += "p.Sex = " + Strings.MALE;
                    where += " OR p.Sex = " + Strings.FEMALE;
                    where += " OR p.Type = 'Academy'";
                    where += " OR p.Type = 'Fitness'";
                    where += ")";
                    break;
                default:
                    where = where + "UCASE(p.Type) = " + Strings.WDQ + EscapeSqlText(type).ToUpperInvariant() + Strings.WDQ;
                    break;
            }
            return where;
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles every occurrence of the Strings.WDQ character so it reads as a literal
            // inside a quoted SQL value; null is treated as "". For example, with q as that
            // character, "aqb" becomes "aqqb".
            string quote = Strings.WDQ.ToString();
            return (value ?? "").Replace(quote, quote + quote);
        }

        /// <summary>
        /// Get List of People who are not in a Class
        /// </summary>
        public static List<Person> GetListExcludeClass(int classID, string type)
        {
            List<Person> items = new List<Person>();

            Utils.OpenConnection();
            string qry =
                @"SELECT p.*, pg.Name AS GroupName 
                FROM Person p 
                INNER JOIN personsgroup pg ON (p.GroupID = pg.id) WHERE ";

            // The type match is case-insensitive, as in GetPersonTypeQueryFilter, and the value is
            // escaped the same way.
            qry += type == "" ? "" : "UCASE(Type) = " + Strings.WDQ + EscapeSqlText(type).ToUpperInvariant() + Strings.WDQ;

            // Excludes every person with a PersonClass row for this class, so only people not yet
            // in the class are returned, sorted by last name.
            qry = qry +
                  @" AND (p.ID NOT IN
                (SELECT PersonID AS ID FROM PersonClass WHERE ClassID = " + classID.ToString() +
                  @") ) ORDER BY p.LastName";

            qry = qry ?? "";

            OleDbCommand cmd = new OleDbCommand(qry, DataAccess.MainConnection);

            var rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                items.Add(ReadPerson(rdr));
            }
            // The shared main connection is closed once all rows are read.
            DataAccess.MainConnection.Close();
            return items;
        }

        #endregion

        /// <summary>
        /// Get all PersonPayments of this Person
        /// SumPrice is used to show the payment
        /// </summary>
        public static List<Person> GetPaySumList(SearchFilter sf)
        {
            List<Person> items = new List<Person>();

            Utils.OpenConnection();
            // The inner query renames vwPay's PersonID and PersonFullName to ID and Name so the
            // outer query can group by them. The WHERE_AND_DATE token is left in the text for
            // Utils.GetDateCmd, which is given the Date column and the filter's date range.
            var cmdText = @"SELECT p.ID, p.Name, Sum(p.Price) AS SumPrice
                FROM (SELECT *, PersonID AS ID, PersonFullName AS Name FROM vwPay WHERE_AND_DATE) p WHERE p.Deleted = False ";

            // Optional filters are added only when the SearchFilter has a value, and deleted
            // payments are always left out.
            cmdText += !sf.PersonID.HasValue ? "" : string.Format(@" AND p.PersonID = {0} ", sf.PersonID);
            cmdText += !sf.PersonGroupID.HasValue ? "" : string.Format(@" AND p.PersonGroupID = {0} ", sf.PersonGroupID);

            // Gives one row per person ID and name, with Price summed into SumPrice.
            cmdText += " GROUP BY p.ID, p.Name ";

            cmdText += AcademyDataService.BuildSortClause("p", true, sf);

            var cmd = Utils.GetDateCmd(cmdText, "Date", sf.DateFrom, sf.DateTo);

            var rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // Each row uses the (id, name) constructor, so FullName, Name and FirstName all
                // hold the vwPay full name. The cast expects SumPrice to come back from the query
                // as a double.
                items.Add(new Person((int)rdr["ID"], rdr["Name"].ToString()) { SumPrice = (double)rdr["SumPrice"] });
            }
            DataAccess.MainConnection.Close();
            return items;
        }
    }
}
