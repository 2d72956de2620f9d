/*
 * Maps rows of the Cost table, left-joined with CostTypes and TBL_BANK, to Cost objects, and
 * writes them back. Every GetList overload builds a SearchFilter and funnels into
 * GetList(SearchFilter), which opens the shared DataAccess.MainConnection, reads the rows through
 * FillFromDataReader and closes the connection. Writes go through GetFullCommand, which turns a
 * Cost into a DBQueryField list for the DataAccess insert and update helpers. Deletion is a soft
 * delete that sets the Deleted flag. The static SortItem arrays hold the sort choices for list
 * views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;

namespace ZalteZo
{
    /// <summary>
    /// One expense record; Name is not stored by the write path and is blank on every loaded item,
    /// so ToString gives an empty string for those.
    /// </summary>
    public class Cost : IEntity
    {
        private int id;
        private string name;
        /// <summary>
        /// Loaded with both ID and name from the CostTypes join; writes use only its ID.
        /// </summary>
        private CostType costType;
        private DateTime date;
        private double price;
        private string desc;
        private int type;
        /// <summary>
        /// A row with a null Bank column loads as a Bank with ID -1 and an empty name, never as
        /// null.
        /// </summary>
        private Bank bank;
        private DateTime regTime;
        private DateTime editTime;
        /// <summary>
        /// On load only the ID is set; writes ignore this and store User.CurrentUser.ID instead.
        /// </summary>
        private ValdaLor.Classes.User user;
        private bool deleted;

        public int ID
        {
            get { return this.id;}
            set { this.id = value;}
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public CostType CostTypeInfo
        {
            get { return this.costType;}
            set { this.costType = value;}
        }

        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public double Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

        public string Desc
        {
            get { return this.desc; }
            set { this.desc = value; }
        }

        public int Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public Bank BankInfo
        {
            get { return this.bank;}
            set { this.bank = value;}
        }

        public DateTime RegTime
        {
            get { return this.regTime; }
            set { this.regTime = value; }
        }

        public DateTime EditTime
        {
            get { return this.editTime; }
            set { this.editTime = value; }
        }

        public ValdaLor.Classes.User UserInfo
        {
            get { return this.user; }
            set { this.user = value; }
        }

        public bool Deleted
        {
            get { return this.deleted; }
            set { this.deleted = value; }
        }

        public Cost()
        {
        }

        public Cost(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public static List<Cost> GetList()
        {
            return Cost.GetList(new SearchFilter());
        }

        public static List<Cost> GetList(DateTime? from, DateTime? to)
        {
            SearchFilter sf = new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
            };
            return Cost.GetList(sf);
        }

        public static List<Cost> GetList(string sort, bool asc)
        {
            SearchFilter sf = new SearchFilter()
            {
                Sort1 = sort, SortAsc1 = asc
            };
            return Cost.GetList(sf);
        }

        public static List<Cost> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return Cost.GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
                DateFrom = from,
                DateTo = to,
            });
        }

        public static List<Cost> GetList(DateTime? from, DateTime? to, int? costTypeID, int? bankID)
        {
            return Cost.GetList(new SearchFilter() { DateFrom = from, DateTo = to, CostTypeID = costTypeID, BankID = bankID });
        }

        /// <summary>
        /// Rows flagged Deleted are always excluded, and CostTypeID and BankID narrow the result
        /// only when they are non-null.
        /// </summary>
        public static List<Cost> GetList(SearchFilter sf)
        {
            List<Cost> result = new List<Cost>();
            Utils.OpenConnection();

            // The inner select exposes CostTypeName and BankName, so the SortItems keys can name
            // those columns directly.
            string query = "SELECT * FROM (SELECT Cost.*, Cost.CostType AS CostTypeID, CostTypes.Name AS CostTypeName, Cost.Bank AS BankID, TBL_BANK.NAME AS BankName FROM (Cost LEFT JOIN CostTypes ON Cost.CostType=CostTypes.ID) LEFT JOIN TBL_BANK ON Cost.Bank=TBL_BANK.ID) WHERE [Deleted] = FALSE";
            // The filter IDs are nullable ints formatted straight into the SQL text, so only
            // numeric values reach the query.
            query += sf.CostTypeID == null ? "" : string.Format(" AND [CostType] = {0}", sf.CostTypeID);
            query += sf.BankID == null ? "" : string.Format(" AND [Bank] = {0}", sf.BankID);
            // The WHERE_AND_DATE token stays in the text as written; it goes with the date range
            // and the "Date" column name to Utils.GetDateCmd, which builds the command.
            query += " AND ID IN (SELECT ID FROM Cost WHERE_AND_DATE)";
            // "Date" and false go to the sort builder along with the filter's own Sort1 and
            // SortAsc1.
            query += AcademyDataService.BuildSortClause("Date", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(query, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                result.Add(FillFromDataReader(dr));
            }
            // The reader is closed before the shared connection, because an open reader would
            // still be holding the connection.
            dr.Close();
            DataAccess.MainConnection.Close();
            return result;
        }

        /// <summary>
        /// Unlike GetList, there is no Deleted filter here, so a soft-deleted row is still
        /// returned. When no row matches the ID, the result is null.
        /// </summary>
        public static Cost Get(int id)
        {
            Cost result = null;
            Utils.OpenConnection();

            string query = "SELECT * FROM (SELECT Cost.*, Cost.CostType AS CostTypeID, CostTypes.Name AS CostTypeName, Cost.Bank AS BankID, TBL_BANK.NAME AS BankName FROM (Cost LEFT JOIN CostTypes ON Cost.CostType=CostTypes.ID) LEFT JOIN TBL_BANK ON Cost.Bank=TBL_BANK.ID) WHERE [ID] =" + id;
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                result = FillFromDataReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return result;
        }

        public static int Insert(Cost item)
        {
            // Returns the ID that DataAccess assigns to the new row; the partial variant below
            // discards it.
            return DataAccess.InsertWithNewId(GetFullCommand(item, false), "Cost");
        }

        public static void InsertPartial(Cost item)
        {
            DataAccess.InsertRecord(GetFullCommand(item, false), "Cost");
        }

        public static int Update(Cost item)
        {
            return DataAccess.UpdateRecord(GetFullCommand(item, true), "Cost");
        }

        public static void UpdatePartial(Cost item)
        {
            DataAccess.UpdateRecordCore(GetFullCommand(item, true), "Cost");
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// As written, CanDelete always returns OK, so the row is flagged whether or not check is
        /// set. The connection is opened first because ExecuteNonQuery3 runs against the shared
        /// connection.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();

            DeleteStates result = DeleteStates.OK;
            if (check)
            {
                result = CanDelete(id);
            }

            if (result == DeleteStates.OK)
            {
                // The row is kept and only flagged, so Get(id) still finds it afterwards while
                // GetList does not.
                DataAccess.ExecuteNonQuery3("UPDATE [Cost] SET [Deleted] = TRUE WHERE [ID] =" + id.ToString());
            }

            DataAccess.MainConnection.Close();

            return result;

        }

        /// <summary>
        /// Calling Trim throws NullReferenceException on a null name, so callers must pass a
        /// string.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return (DataAccess.RecordExists("Cost", "", name.Trim(), "Name", id));
        }

        #region PrivateMethods

        /// <summary>
        /// The direct casts throw InvalidCastException if CostType, Date, Price, Type, Deleted,
        /// RegTime, EditTime or User comes back as DBNull; only Bank is checked for null.
        /// </summary>
        private static Cost FillFromDataReader(OleDbDataReader dr)
        {
            Cost item = new Cost((int)dr["ID"], "")
            {
                CostTypeInfo = new CostType((int)dr["CostType"], dr["CostTypeName"].ToString()),
                Date = (DateTime)dr["Date"],
                Price = (double)dr["Price"],
                Desc = dr["Description"].ToString(),
                Type = (int)dr["Type"],
                BankInfo = (dr["Bank"] == DBNull.Value) ? new Bank(-1, "") : new Bank((int)dr["Bank"], dr["BankName"].ToString()),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new ValdaLor.Classes.User((int)dr["User"], ""),
            };
            return item;
        }

        /// <summary>
        /// Each call stamps EditTime with the current time and User with the logged-in user,
        /// whatever the item holds. RegTime, Deleted and Name are not in the list, so a save never
        /// changes them. The same list is built whether update is true or false.
        /// </summary>
        private static List<DBQueryField> GetFullCommand(Cost item, bool update)
        {
            List<DBQueryField> cmd = new List<DBQueryField>()
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("CostType", item.CostTypeInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", item.Date, DBDataType.Date),
                new DBQueryField("Price", item.Price, DBDataType.Double),
                new DBQueryField("Type", item.Type, DBDataType.Integer),
                new DBQueryField("Bank", item.BankInfo.ID, DBDataType.Integer),
                new DBQueryField("Description", item.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("User", User.CurrentUser.ID, DBDataType.Integer),
            };

            return cmd;
        }

        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        #endregion

        #region Sort

        /// <summary>
        /// Each key names a column of GetList's inner select, and the second argument is the label
        /// shown to the user.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("RegTime", "تاریخ ثبت", false),
            new SortItem("ID", "شماره", false),
            new SortItem("CostTypeName", "نوع هزینه", true),
            new SortItem("Date", "تاریخ", true),
            new SortItem("Type", "نوع پرداخت", true),
            new SortItem("BankName", "بانک", true),
            new SortItem("Description", "شرح", true),
            new SortItem("Price", "مبلغ", true),
        };

        /// <summary>
        /// These keys are table-qualified aggregate expressions, not columns of GetList's select,
        /// so they only work in a query that defines those aliases.
        /// </summary>
        public static SortItem[] SortItemsTypeSum = new SortItem[]
        {
            new SortItem("e.Name", "نوع هزینه", true),
            new SortItem("sum(p.Price)", "جمع مبلغ", true),
        };

        public static SortItem[] SortItemsBankSum = new SortItem[]
        {
            new SortItem("B.NAME", "بانک", true),
            new SortItem("SUM(D.AMOUNT)", "جمع مبلغ", true),
        };

        #endregion
    }
}
