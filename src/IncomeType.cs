using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Tools;

namespace ZalteZo
{
    /// <summary>
    /// Represents an IncomeType object.
    /// </summary>
    public class IncomeType : IEntity
    {        
        #region Properties

        /// <summary>
        /// The Primary Key of the income type.
        /// </summary>
        public int ID
        {
            get { return mintID; }
            set { mintID = value; }
        }
        private int mintID;

        /// <summary>
        /// The name of the income type.
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        private string strName;
        /// <summary>
        /// The Status of the income type.
        /// </summary>
        public bool Status
        {
            get { return mbStatus; }
            set { mbStatus = value; }
        }
        private bool mbStatus;
        /// <summary>
        /// The time the income type was added to the system.
        /// </summary>
        public DateTime RegTime
        {
            get { return mRegTime; }
            set { mRegTime = value; }
        }
        private DateTime mRegTime;
        /// <summary>
        /// The time the income type was last modified.
        /// </summary>
        public DateTime EditTime
        {
            get { return mEditTime; }
            set { mEditTime = value; }
        }
        private DateTime mEditTime;
        /// <summary>
        /// The <see cref="User"/> the income type was added to the system by.
        /// </summary>
        public User UserInfo
        {
            get { return mUserInfo; }
            set { mUserInfo = value; }
        }
        private User mUserInfo;
        public double SumPrice
        {
            get { return mSumPrice; }
            set { mSumPrice = value; }
        }
        private double mSumPrice;
        

        #endregion


        #region Methods
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IncomeType"/> class.
        /// </summary>
        public IncomeType() { }
        public IncomeType(int id,string name)
        {
            this.ID = id;
            this.Name = name;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.Name;
        }
       
        /// <summary>
        /// Returns a list of the active IncomeType items.
        /// </summary>
        public static List<IncomeType> GetList()
        {
            return GetList(new SearchFilter() { Status = true });
        }
        public static List<IncomeType> GetList(bool? status)
        {
            return GetList(new SearchFilter() { Status = status });
        }
        public static List<IncomeType> GetList(SearchFilter sf)
        {
            List<IncomeType> output = new List<IncomeType>();
            Utils.OpenConnection();
            string strSql = "SELECT * FROM IncomeType";
            strSql += !sf.Status.HasValue ? "" : string.Format(" WHERE {0} = {1}", "Status", sf.Status);
            strSql += AcademyDataService.BuildSortClause("DBOrder", true, sf);
            OleDbCommand cmd = new OleDbCommand(strSql, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                output.Add(GetItem(dr));
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return output;
        }
        public static List<IncomeType> GetSumList(SearchFilter sf)
        {
            List<IncomeType> output = new List<IncomeType>();
            Utils.OpenConnection();
            string strSql = "SELECT I.IncomeTypeID,T.Name,SUM(I.Price) FROM (SELECT * FROM Incomes WHERE_AND_DATE) I,IncomeType T WHERE I.IncomeTypeID = T.ID AND I.Deleted = False";
            strSql += !sf.IncomeTypeID.HasValue ? "" : string.Format(" AND [I].[IncomeTypeID] = {0}", sf.IncomeTypeID);
            strSql += " GROUP BY I.IncomeTypeID,T.Name";
            strSql += AcademyDataService.BuildSortClause("Name", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(strSql,"[Date]",sf.DateFrom,sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                output.Add(new IncomeType((int)dr[0],dr[1].ToString()){
                    SumPrice = (double)dr[2]
                });
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return output;
        }
        /// <summary>
        /// Returns the <see cref="IncomeType"/> item with the specified id from the database.
        /// </summary>
        /// <param name="id">The Primary Key of the item.</param>
        public static IncomeType Get(int id)
        {
            IncomeType output = null;
            Utils.OpenConnection();
            string strSql = "SELECT * FROM IncomeType WHERE ID = " + id.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                output = GetItem(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return output;
        }

        /// <summary>
        /// Inserts the specified <see cref="IncomeType"/> item into the database and returns it's identity.
        /// </summary>
        public static int Insert(IncomeType item)
        {
            return DataAccess.InsertWithNewId(GetDBList(item, false), "IncomeType");
        }
        public static void InsertPartial(IncomeType item)
        {
            DataAccess.InsertRecord(GetDBList(item, false), "IncomeType");
        }

        /// <summary>
        /// Updates the specified <see cref="IncomeType"/> item in the database.
        /// </summary>
        public static int Update(IncomeType item)
        {
            return DataAccess.UpdateRecord(GetDBList(item, true), "IncomeType");
        }
        public static void UpdatePartial(IncomeType item)
        {
            DataAccess.UpdateRecordCore(GetDBList(item, true), "IncomeType");
        }
        /// <summary>
        /// Deletes the specified <see cref="IncomeType"/> item from the database.
        /// </summary>
        /// <param name="id">The Primary Key of the item.</param>
        public static void Delete(int id)
        {
            Delete(id,false);
        }
        /// <summary>
        /// Deletes the specified <see cref="IncomeType"/> item from the database.
        /// </summary>
        /// <param name="id">The Primary Key of the item.</param>
        public static IncomeTypeDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            IncomeTypeDeleteState output = IncomeTypeDeleteState.OK;
            if (check)
            {
                output = CanDelete(id);
            }
            if (output == IncomeTypeDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3("DELETE FROM IncomeType WHERE ID = " + id.ToString());
            }
            DataAccess.MainConnection.Close();
            return output;
        }

        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("IncomeType", "Name", name.Trim(), "ID", id);
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(string.Format("UPDATE {0} SET {1} = IIF({1} = TRUE,FALSE,TRUE) WHERE {2} = {3}", "IncomeType", "Status", "ID", id));
            DataAccess.MainConnection.Close();
        }
        #endregion


        #region Private

        /// <summary>
        /// Returns an <see cref="IncomeType"/> item from the passed <see cref="OleDbDataReader"/>.
        /// </summary>
        private static IncomeType GetItem(OleDbDataReader dr)
        {
            IncomeType output = new IncomeType((int)dr["ID"],dr["Name"].ToString()) {
                Status = (bool)dr["Status"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return output;
        }        
        /// <summary>
        /// Returns the database fields of the passed <see cref="IncomeType"/> item.
        /// </summary>
        private static List<DBQueryField> GetDBList(IncomeType item, bool isUpdate)
        {
            List<DBQueryField> output = new List<DBQueryField>() {                
                new DBQueryField("ID",item.ID,DBDataType.Integer),
                new DBQueryField("Name",item.Name,DBDataType.StringTrim),
                new DBQueryField("EditTime",DateTime.Now,DBDataType.Now),
                new DBQueryField("UserID",User.CurrentUser.ID,DBDataType.Integer)
            };
            return output;
        }
        public static IncomeTypeDeleteState CanDelete(int id)
        {
            bool opened = AppHelpers.EnsureConnectionOpen();
            IncomeTypeDeleteState output = id == 1 ? IncomeTypeDeleteState.BankAccount : IncomeTypeDeleteState.OK;            
            output = output | (HasIncome(id) ? IncomeTypeDeleteState.HasItem : IncomeTypeDeleteState.OK);
            AppHelpers.CloseConnectionIfOpened(opened);
            return output;
        }
        public static bool HasIncome(int id)
        {
            return DataAccess.CheckFactorExists("Incomes", "IncomeTypeID", id);
        }

        #endregion
    }
}
