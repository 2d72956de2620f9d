/*
 * Represents a service type and its data access against the ServiceTypes table, using OleDb
 * commands on the shared DataAccess.MainConnection. Most static methods open that connection
 * through Utils.OpenConnection, build SQL by concatenating values, map rows through
 * ReadFromReader, and close the connection before returning. GetSumList instead totals Service
 * prices per type within a date range. Insert assigns the next ID itself. Delete can first ask
 * CanDelete, which combines a forbidden flag for IDs 1 and 2 with a flag for types still
 * referenced by services. InsertPartial and UpdatePartial neither open nor close the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Tools;

namespace ZalteZo
{
    /// <summary>
    /// نوع خدمات
    /// </summary>
    public class ServiceType : IEntity
    {
        /// <summary>
        /// کد نوع خدمات
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// نام نوع خدمات
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// مبلغ خدمت
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// شرح نوع خدمات
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// وضعیت
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// زمان ثبت
        /// </summary>
        public DateTime RegTime { get; set; }
        /// <summary>
        /// زمان ویرایش
        /// </summary>
        public DateTime EditTime { get; set; }
        /// <summary>
        /// کاربر ثبت کننده
        /// </summary>
        public User UserInfo { get; set; }

        /// <summary>
        /// مجموع مبلغ خدمت در آزمون
        /// </summary>
        public double SumPrice { get; set; }

        public ServiceType()
        {
        }

        public ServiceType(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Search(string text)
        {
            // Matching ignores case and succeeds if the text appears in either the ID digits or
            // the name; a null text throws on ToLower.
            text = text.ToLower();
            return ID.ToString().ToLower().Contains(text) || Name.ToLower().Contains(text);
        }

        /// <summary>
        /// گرفتن گروه فعال
        /// </summary>
        public static List<ServiceType> GetList()
        {
            // Defaults to a filter with Status true, so only active rows are returned.
            return GetList(new SearchFilter { Status = true });
        }

        /// <summary>
        /// A null status adds no status condition, so rows of both states are returned.
        /// </summary>
        public static List<ServiceType> GetList(bool? status)
        {
            return GetList(new SearchFilter { Status = status });
        }

        public static List<ServiceType> GetList(SearchFilter sf)
        {
            List<ServiceType> list = new List<ServiceType>();

            Utils.OpenConnection();

            // The constant "1=1" lets each optional condition begin with "and". For example,
            // Status true appends " and [status] =True ".
            string sql = "SELECT * from ServiceTypes where 1=1 ";
            sql += sf.Status == null ? "" : string.Format(" and [{0}] ={1} ", "status", sf.Status);

            // The ORDER BY part comes from BuildSortClause, with serviceTypeName passed as the
            // column name.
            sql += AcademyDataService.BuildSortClause("serviceTypeName", true, sf);


            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(ReadFromReader(reader));
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<ServiceType> GetSumList(SearchFilter sf)
        {
            List<ServiceType> list = new List<ServiceType>();

            Utils.OpenConnection();

            // Only services with Deleted=False are summed, grouped per type. The WHERE_AND_DATE
            // token in the inner select is passed to Utils.GetDateCmd together with the [Date]
            // column and the filter's range.
            string sql = "SELECT ServiceTypes.serviceTypeID, ServiceTypes.serviceTypeName, Sum(Service.Price) AS SumOfexamTotalPrice FROM (SELECT * FROM Service WHERE_AND_DATE) AS Service INNER JOIN ServiceTypes ON Service.ServiceType = ServiceTypes.serviceTypeID  where Service.Deleted=False ";
            sql += sf.ServiceTypeID == null ? "" : string.Format(" and Service.[ServiceType] ={0} ", sf.ServiceTypeID);
            sql += "GROUP BY ServiceTypes.serviceTypeID, ServiceTypes.serviceTypeName ";

            sql += AcademyDataService.BuildSortClause("ServiceTypes.serviceTypeName", true, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sql, "[Date]", sf.DateFrom, sf.DateTo);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Only ID, Name and SumPrice are filled for these aggregate rows; Price, Status
                // and the times keep their defaults.
                list.Add(new ServiceType((int)reader["serviceTypeID"], reader["serviceTypeName"].ToString()) { SumPrice = (double)reader["SumOfexamTotalPrice"] });
            }
            DataAccess.MainConnection.Close();

            return list;
        }

        public static ServiceType Get(int id)
        {
            ServiceType item = null;

            Utils.OpenConnection();

            string sql = "SELECT * from ServiceTypes where serviceTypeID=" + id.ToString();

            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            // Returns null when no row has this ID.
            if (reader.Read())
            {
                item = ReadFromReader(reader);
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return item;

        }

        private static ServiceType ReadFromReader(OleDbDataReader reader)
        {
            // The direct casts need non-null column values, since casting DBNull throws
            // InvalidCastException. UserInfo carries only the user ID, with an empty name.
            ServiceType item = new ServiceType((int)reader["serviceTypeID"], reader["serviceTypeName"].ToString())
            {
                Price = (double)reader["servicePrice"],
                Desc = reader["serviceTypeDesc"].ToString(),
                Status = (bool)reader["status"],
                RegTime = (DateTime)reader["regTime"],
                EditTime = (DateTime)reader["editTime"],
                UserInfo = new User((int)reader["userID"], ""),
            };
            return item;
        }

        private static List<DBQueryField> GetFields(ServiceType item, bool edit)
        {

            // The ID field must stay first, because Insert overwrites fl[0].Value. editTime and
            // userID come from the clock and the current user rather than from item, and regTime
            // and status are not part of this list.
            List<DBQueryField> fl = new List<DBQueryField>
            {
                new DBQueryField("serviceTypeID", item.ID, DBDataType.Integer),
                new DBQueryField("serviceTypeName", item.Name, DBDataType.String),
                new DBQueryField("servicePrice", item.Price, DBDataType.Double),
                new DBQueryField("serviceTypeDesc", item.Desc, DBDataType.String),
                new DBQueryField("editTime", System.DateTime.Now, DBDataType.Now),
                new DBQueryField("userID", User.CurrentUser.ID, DBDataType.Integer),
            };

            return fl;
        }

        public static int Insert(ServiceType item)
        {
            List<DBQueryField> fl = GetFields(item, false);

            Utils.OpenConnection();

            // If the MAX query or its cast throws, the exception is swallowed and id stays 3.
            // Otherwise a current maximum of 7 yields 8.
            int id = 3;

            try
            {
                string sql = "SELECT MAX(" + fl[0].Name + ") from ServiceTypes";
                id = (int)DataAccess.ExecuteScalar3(sql) + 1;
            }
            catch { }

            // Replaces whatever ID the item carried with the computed one; the item object itself
            // keeps its old ID.
            fl[0].Value = id;

            DataAccess.InsertRecord(fl, "ServiceTypes");
            DataAccess.MainConnection.Close();
            return id;
        }

        public static void InsertPartial(ServiceType item)
        {
            // Keeps item.ID as given and does no connection handling, so the caller must have the
            // connection open.
            DataAccess.InsertRecord(GetFields(item, false), "ServiceTypes");
        }

        public static int Update(ServiceType item)
        {
            // Returns whatever DataAccess.UpdateRecord reports.
            return DataAccess.UpdateRecord(GetFields(item, true), "ServiceTypes");
        }

        public static void UpdatePartial(ServiceType item)
        {
            DataAccess.UpdateRecordCore(GetFields(item, true), "ServiceTypes");
        }

        public static void Delete(int id)
        {
            // Skips CanDelete, so the row is deleted unconditionally.
            Delete(id, false);
        }

        public static ServiceTypeDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();


            // Without a check the state stays OK and the delete always runs.
            ServiceTypeDeleteState dr = ServiceTypeDeleteState.OK;

            if (check)
            {
                dr = CanDelete(id);
            }

            // Any flag set by CanDelete makes the state differ from OK, which skips the delete;
            // the returned state tells the caller why.
            if (dr == ServiceTypeDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3("delete from ServiceTypes where serviceTypeID=" + id.ToString());
            }

            DataAccess.MainConnection.Close();

            return dr;
        }

        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed before it is passed on, so surrounding spaces do not affect the
            // comparison.
            return DataAccess.RecordExists("ServiceTypes", "serviceTypeName", name.Trim(), "serviceTypeID", id);
        }

        /// <summary>
        /// تغییر وضعیت گروه
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // NOT flips the stored flag in a single statement, so no prior read of the current
            // value is needed.
            DataAccess.ExecuteNonQuery3("UPDATE ServiceTypes SET status = NOT status WHERE serviceTypeID=" + id.ToString());
            DataAccess.MainConnection.Close();
        }


        public static ServiceTypeDeleteState CanDelete(int id)
        {
            // The flag returned by EnsureConnectionOpen is passed to CloseConnectionIfOpened,
            // pairing the open and close within this call.
            bool conIsOpen = AppHelpers.EnsureConnectionOpen();
            // IDs 1 and 2 are always forbidden, whether or not services use them.
            ServiceTypeDeleteState dr = (id == 1 || id == 2) ? ServiceTypeDeleteState.Forbidden : ServiceTypeDeleteState.OK;
            // The result is a bitwise OR of the two flags, so a forbidden ID that also has
            // services carries both. An unused ID such as 5 stays OK.
            dr = (ServiceTypeDeleteState)((int)dr | (HasService(id) ? (int)ServiceTypeDeleteState.HasService : 0));
            AppHelpers.CloseConnectionIfOpened(conIsOpen);

            return dr;
        }

        public static bool HasService(int id)
        {
            // Looks for any Service row whose ServiceType column equals id.
            return DataAccess.CheckFactorExists("Service", "ServiceType", id);
        }
    }
}
