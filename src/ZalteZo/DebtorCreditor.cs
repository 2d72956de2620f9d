/*
 * Loads per-person debtor and creditor balance rows from the database and turns each row into a
 * DebtorCreditor object. All GetList overloads lead to GetList(SearchFilter, List<int>). That
 * method picks a balance field and two table names based on LauncherSettings.SelectedSoftware. It
 * then joins StringLookup fragments with person, group, type and state filters and a sort clause
 * into one SQL text, and runs it through an OleDb command bound to the filter's date range.
 * BindDataReader maps each result row, and SortItems is a public static table of SortItem entries
 * kept alongside.
 */
using AcademyDataAccess;
using AccountingData;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Code;
using StringTable;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace ZalteZo
{
    public class DebtorCreditor : IEntity
    {
        /// <summary>
        /// Three names per software family: a balance calculation field, a main table and a contact
        /// table. Each is read once from StringLookup when the type is first used, and GetList
        /// picks one family per call.
        /// </summary>
        private static String _clubBalanceCalcField = StringLookup.GetString(-1063306445 ^ -1063708359);
        private static String _clubMainTable = StringLookup.GetString(122069316 - -178026615 ^ 300230901);
        private static String _clubContactTable = StringLookup.GetString(1451490294 << 3 ^ -1273369334);
        private static String _gameClubBalanceCalcField = StringLookup.GetString(-543183268 ^ 1294615684 ^ -1833709180);
        private static String _gameClubMainTable = StringLookup.GetString(830642206 << 5 ^ 810893766);
        private static String _gameClubContactTable = StringLookup.GetString(1232452478 ^ 1232337104);
        private static String _chargeBalanceCalcField = StringLookup.GetString(978109719 ^ 977964103);
        private static String _chargeMainTable = StringLookup.GetString(1408768718 ^ 1409172126);
        private static String _chargeContactTable = StringLookup.GetString(413734169 ^ 414141665);


        public int ID { get; set; }
        public String Name { get; set; }
        public String GroupName { get; set; }
        public String PersonCode { get; set; }
        public String PersonType { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Sex { get; set; }
        public String Tel { get; set; }
        public String Mobile { get; set; }
        public String Fax { get; set; }
        public String Email { get; set; }
        public String Address { get; set; }
        public String Desc { get; set; }
        /// <summary>
        /// Amounts are filled by BindDataReader. PreDebt is parsed from its text form, while the
        /// other sums are unboxed straight to double, so those columns must come back as double
        /// values.
        /// </summary>
        public double PreDebt { get; set; }
        public double SumDebtor { get; set; }
        public double SumCreditor { get; set; }
        public double SumPay { get; set; }
        public double SumReceive { get; set; }
        public double SumCharge { get; set; }
        public double SumClass { get; set; }
        public double SumService { get; set; }
        public double SumFactor { get; set; }
        public String State { get; set; }
        public double SumAll { get; set; }

        /// <summary>
        /// Used by BindDataReader's object initializer, which then sets every property.
        /// </summary>
        public DebtorCreditor() { }

        /// <summary>
        /// Sets only ID and Name, so the strings stay null and all amounts stay zero.
        /// </summary>
        public DebtorCreditor(int id, String name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// State 0 adds no state clause, and with no PersonID the person list is empty, so no
        /// person filter is added either.
        /// </summary>
        public static List<DebtorCreditor> GetList()
        {
            return GetList(new SearchFilter()
            {
                DebtorCreditorState = 0
            });
        }

        /// <summary>
        /// A null personID becomes an empty person list in the next overload, so no person filter
        /// is applied.
        /// </summary>
        public static List<DebtorCreditor> GetList(int? personID, int state)
        {
            return GetList(new SearchFilter()
            {
                PersonID = personID,
                DebtorCreditorState = state
            });
        }

        /// <summary>
        /// The person list holds at most one ID, taken from sf.PersonID.
        /// </summary>
        public static List<DebtorCreditor> GetList(SearchFilter sf)
        {
            List<int> lst = new List<int>();
            if (sf.PersonID.HasValue) lst.Add(sf.PersonID.Value);
            return GetList(sf, lst);
        }

        /// <summary>
        /// Builds the SQL text step by step: person, group and type filters first, then the state
        /// clause, the source names and the sort. After that it opens the shared connection, reads
        /// every row through BindDataReader and closes the reader and the connection.
        /// </summary>
        public static List<DebtorCreditor> GetList(SearchFilter sf, List<int> persons)
        {
            List<DebtorCreditor> debtorCreditors = new List<DebtorCreditor>();

            String balanceCalcFieldName = "";
            String mainTableName = "";
            String contactTableName = "";

            // For Queue, Factor, AS and any value not listed, all three names stay empty strings,
            // and the SQL is still built with those blanks.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                    {
                        balanceCalcFieldName = _clubBalanceCalcField;
                        mainTableName = _clubMainTable;
                        contactTableName = _clubContactTable;
                        break;
                    }
                case Constants.Softwares.GameClub:
                    {
                        balanceCalcFieldName = _gameClubBalanceCalcField;
                        mainTableName = _gameClubMainTable;
                        contactTableName = _gameClubContactTable;
                        break;
                    }
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    {
                        balanceCalcFieldName = _chargeBalanceCalcField;
                        mainTableName = _chargeMainTable;
                        contactTableName = _chargeContactTable;
                        break;
                    }
                case Constants.Softwares.Queue:
                    break;
                case Constants.Softwares.Factor:
                    break;
                case Constants.Softwares.AS:
                    break;
            }

            // The opening fragment is used only when at least one person ID was given. With an
            // empty list the clause stays empty through the next steps.
            String personClause = persons.Count == 0 ? "" : StringLookup.GetString(-1063306445 ^ -1063704515);

            foreach (int num in persons)
            {
                // One formatted fragment is appended per ID, so the IDs 5 and 9 add two fragments,
                // each carrying its number.
                personClause += String.Format(StringLookup.GetString(1052260961 ^ -444336338 ^ -616702355), num);
            }

            // Drops the last four characters that the final per-ID fragment appended and adds a
            // closing fragment. An empty list resets the clause to "".
            personClause = persons.Count == 0 ? "" : personClause.Substring(0, personClause.Length - 4) + StringLookup.GetString(1144799035 ^ 1144803163);

            if (sf.PersonGroupID.HasValue)
            {
                // The joining text depends on whether an earlier filter already exists, so the
                // group filter reads correctly both alone and after the person list.
                personClause += personClause == "" ? StringLookup.GetString(-1446341378 ^ -1446062468) : StringLookup.GetString(-90010482 + 1933525012 ^ 1843760654);
                personClause = personClause + StringLookup.GetString(1106961966 ^ 1107096910) + sf.PersonGroupID.ToString();
            }

            // The type filter is skipped when PersonType is null or empty or equals one specific
            // looked-up value. Otherwise Person.GetPersonTypeQueryFilter supplies the condition
            // text.
            if (!String.IsNullOrEmpty(sf.PersonType) && sf.PersonType != StringLookup.GetString(1370066687 ^ 1370463579))
            {
                personClause += personClause == "" ? StringLookup.GetString(-204959646 ^ -204680480) : StringLookup.GetString(-1544009532 << 3 ^ 533070988);
                personClause += Person.GetPersonTypeQueryFilter(sf.PersonType);
            }

            // Indexed by sf.DebtorCreditorState. Slot 0 is empty because state 0 adds no clause at
            // all. A state outside 0 to 3 throws IndexOutOfRangeException in the next line.
            String[] states = {
                    "", 
                    StringLookup.GetString(-1495719481 ^ -1495321987),
                    StringLookup.GetString(179208901 >> 4 ^ 11336654),
                    StringLookup.GetString(~-1535840799 ^ 1535968816)
                };

            // For example, state 2 appends the prefix fragment followed by states[2], and state 0
            // appends nothing.
            String stateClause = sf.DebtorCreditorState == 0 ? "" : StringLookup.GetString(-1865362481 << 6 ^ 875606338) + states[sf.DebtorCreditorState];

            String d1 = balanceCalcFieldName;
            String d2 = contactTableName;

            // Without a start date the query reads from the main table instead of the contact
            // table. The balance field d1 stays the same in both cases.
            if (!sf.DateFrom.HasValue)
            {
                d2 = mainTableName;
            }

            // The order is fixed: fragment, balance field, fragment, source table, fragment,
            // person clause, closing fragment.
            String pFilter = StringLookup.GetString(unchecked(1071421859 + 1337851101) ^ -1885568262) + d1 + StringLookup.GetString(-769941800 ^ -769817490) + d2 + StringLookup.GetString(1469290837 >> 5 ^ 45778910) + personClause + StringLookup.GetString(-1867941432 ^ -1867553480);
            // The state clause and then the sort clause follow the wrapped filter, so both apply
            // to the outer query.
            String sql = StringLookup.GetString(-1474081986 ^ -1474263342) + pFilter + StringLookup.GetString(-732825126 ^ -732436838);
            sql += stateClause;
            // The sort comes from AcademyDataService.BuildSortClause, which receives a looked-up
            // column name, true and the filter.
            sql += AcademyDataService.BuildSortClause(StringLookup.GetString(-936217786 ^ -936088562), true, sf);

            // Opens the shared connection that the command runs on. It is closed through
            // DataAccess.MainConnection after the rows are read.
            Utils.OpenConnection();
            OleDbCommand cm = Utils.GetDateCmd(sql, StringLookup.GetString(~851757534 ^ -851550407), sf.DateFrom, sf.DateTo);
            // OleDb binds parameters by position, not by name, so this value fills whichever
            // placeholder follows those already on the command. It holds only the date part of
            // DateFrom.
            if (sf.DateFrom.HasValue) cm.Parameters.AddWithValue(StringLookup.GetString(-1487226512 >> 4 ^ -93080345), sf.DateFrom.Value.Date);
            OleDbDataReader dr = cm.ExecuteReader();

            // Rows are read one at a time and each becomes a new DebtorCreditor in query order.
            while (dr.Read())
            {
                debtorCreditors.Add(BindDataReader(dr));
            }
            // The reader is closed before the connection it reads from.
            dr.Close();
            DataAccess.MainConnection.Close();
            return debtorCreditors;
        }

        /// <summary>
        /// Looks up every column by name. ID is unboxed as int and most amounts as double, so a
        /// DBNull or another numeric type there throws InvalidCastException. Text columns use
        /// ToString, so a DBNull becomes an empty string. PreDebt goes through Double.Parse with
        /// the current culture, so an empty value throws FormatException.
        /// </summary>
        private static DebtorCreditor BindDataReader(OleDbDataReader dr)
        {
            DebtorCreditor debtorCreditor = new DebtorCreditor()
            {
                ID = (int)dr[StringLookup.GetString(-32106298 - -1335711174 ^ 1303424794)],
                GroupName = dr[StringLookup.GetString(323089317 ^ 323481973)].ToString(),
                PersonCode = dr[StringLookup.GetString(unchecked(-626710443 + -1729974206) ^ 1937890189)].ToString(),
                PersonType = dr[StringLookup.GetString(~1962595311 ^ -1962724464)].ToString(),
                Name = dr[StringLookup.GetString(-1819384317 ^ -1819772517)].ToString(),
                FirstName = dr[StringLookup.GetString(-153911825 ^ -154092475)].ToString(),
                LastName = dr[StringLookup.GetString(775450077 >> 4 ^ 48252689)].ToString(),
                Sex = dr[StringLookup.GetString(-349202390 ^ -349415044)].ToString(),
                Tel = dr[StringLookup.GetString(-1766739633 ^ -1766346207)].ToString(),
                Mobile = dr[StringLookup.GetString(-754153088 ^ -753973140)].ToString(),
                Fax = dr[StringLookup.GetString(-349202390 ^ -349594706)].ToString(),
                Email = dr[StringLookup.GetString(1326841692 ^ 1326709958)].ToString(),
                Address = dr[StringLookup.GetString(-204959646 ^ -204565574)].ToString(),
                Desc = dr[StringLookup.GetString(-964387980 - -229500460 ^ -734756266)].ToString(),
                PreDebt = Double.Parse(dr[StringLookup.GetString(-1473226438 ^ -1472838006)].ToString()),
                SumPay = (double)dr[StringLookup.GetString(343733064 ^ 343600372)],
                SumReceive = (double)dr[StringLookup.GetString(1408768718 ^ 1409156354)],
                SumDebtor = (double)dr[StringLookup.GetString(~-1590342699 ^ 1590471670)],
                SumCreditor = (double)dr[StringLookup.GetString(-2021976886 ^ -2021848282)],
                SumCharge = (double)dr[StringLookup.GetString(532907672 ^ 533043558)],
                SumClass = (double)dr[StringLookup.GetString(-153911825 ^ -153788929)],
                SumService = (double)dr[StringLookup.GetString(1326841692 ^ 1326702460)],
                SumFactor = (double)dr[StringLookup.GetString(-236857424 ^ -236456064)],
                State = dr[StringLookup.GetString(971577534 ^ 971979006)].ToString(),
                SumAll = (double)dr[StringLookup.GetString(-1495719481 ^ -1495334519)]
            };
            return debtorCreditor;
        }

        /// <summary>
        /// Twenty entries, each made of two looked-up strings and a flag. The flag is true for the
        /// fourth entry and for the twelfth through the twentieth, and false for the rest.
        /// </summary>
        public static SortItem[] SortItems =
            {
                new SortItem( StringLookup.GetString(-732825126 ^ -732436846), StringLookup.GetString(-92376904 ^ -92778278), false ),
                new SortItem( StringLookup.GetString(1991321002 ^ 121552107 ^ 1904843665), StringLookup.GetString(1931120630 ^ 1931042788), false ),
                new SortItem( StringLookup.GetString(-1865362481 << 6 ^ 875753690), StringLookup.GetString(-1495719481 ^ -1495609887), false ),
                new SortItem( StringLookup.GetString(-1380076831 + 395487597 ^ -984202282), StringLookup.GetString(-667584404 ^ -667512700), true ),
                new SortItem( StringLookup.GetString(-1249287717 ^ -1249206131), StringLookup.GetString(-164819796 ^ -165058012), false ),
                new SortItem( StringLookup.GetString(~82540543 ^ -82670738), StringLookup.GetString(2002443517 ^ 74796574 ^ 1932504901), false ),
                new SortItem( StringLookup.GetString(-1355742519 ^ -1355627739), StringLookup.GetString(-1502445994 ^ -1502178808), false ),
                new SortItem( StringLookup.GetString(-1474081986 ^ -1473951558), StringLookup.GetString(1199729221 ^ 1199861049), false ),
                new SortItem( StringLookup.GetString(-1487226512 >> 4 ^ -93083635), StringLookup.GetString(-624332347 ^ -951307975 ^ 495142778), false ),
                new SortItem( StringLookup.GetString(413734169 ^ 414127809), StringLookup.GetString(-2021976886 ^ -2021971554), false ),
                new SortItem( StringLookup.GetString(-1495719481 ^ -1495326159), StringLookup.GetString(-236857424 ^ -236602228), false ),
                new SortItem( StringLookup.GetString(~-1590342699 ^ 1590471578), StringLookup.GetString(~-1370305984 ^ 1370166733), true ),
                new SortItem( StringLookup.GetString(-444643988 ^ -445031776), StringLookup.GetString(~851757534 ^ -851634505), true ),
                new SortItem( StringLookup.GetString(-372062894 ^ -371926290), StringLookup.GetString(-1446341378 ^ -1446202300), true ),
                new SortItem( StringLookup.GetString(100404667 ^ 100274791), StringLookup.GetString(-1981126838 >> 1 ^ -990702725), true ),
                new SortItem( StringLookup.GetString(-1446341378 ^ -1446212846), StringLookup.GetString(-543183268 ^ 1294615684 ^ -1833710628), true ),
                new SortItem( StringLookup.GetString(-2147363801 ^ -2146962377), StringLookup.GetString(unchecked(2072413209 + 1893622677) ^ -329070976), true ),
                new SortItem( StringLookup.GetString(~-1590342699 ^ 1590465546), StringLookup.GetString(-1867941432 ^ -1867556718), true ),
                new SortItem( StringLookup.GetString(-472077227 + 499619472 ^ 27419495), StringLookup.GetString(-2147363801 ^ -2147107063), true ),
                new SortItem( StringLookup.GetString(-560434145 ^ -560049071), StringLookup.GetString(1052260961 ^ -444336338 ^ -616664159), true )
            };
    }
}
