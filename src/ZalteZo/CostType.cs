/*
 * Models a cost category stored in the CostTypes table and maps it to and from OleDb readers and
 * DataAccess field lists. Each read opens the shared main connection, builds SQL text, turns rows
 * into objects through GetInstance or an inline projection, then closes that connection. Writes
 * send a field list from GetFields to DataAccess. Deletion clears Status instead of removing the
 * row and can first run the CanDelete checks.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Code;
using System.Data.OleDb;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;
using Tools;

namespace ZalteZo
{
	public class CostType : IEntity
	{
		private int id;
		private string name;
		private bool status;
		private DateTime regTime, editTime;
		private User userInfo;
		/// <summary>
		/// Only GetSumList fills this; objects from the other read paths keep the default 0.
		/// </summary>
		private double sumPrice;

		public int ID
		{
			get{ return id;}
			set{ id = value;}
		}
	
		public string Name
		{
			get{ return name;}
			set{ name = value;}
		}

		public bool Status
		{
			get{ return status;}
			set{ status = value;}
		}
	
		public DateTime RegTime
		{
			get{ return regTime;}
			set{ regTime = value;}
		}
	
		public DateTime EditTime
		{
			get{ return editTime;}
			set{ editTime = value;}
		}
	
		public User UserInfo
		{
			get{ return userInfo;}
			set{ userInfo = value;}
		}
	
		public double SumPrice
		{
			get{ return sumPrice;}
			set{ sumPrice = value;}
		}

		#region Constructor
		public CostType()
		{
		}
		public CostType(int id, string name)
		{
			ID = id;
			Name = name;
		}
		#endregion

		public override string ToString()
		{
			return Name;
		}
	
		#region Read

		/// <summary>
		/// With no argument, only active types are returned.
		/// </summary>
		public static List<CostType> GetList()
		{
			return GetList(new SearchFilter { Status = true });
		}

		/// <summary>
		/// A null status adds no filter, so both active and inactive types come back.
		/// </summary>
		public static List<CostType> GetList(bool? status)
		{
			return GetList(new SearchFilter { Status = status });
		}
		
		public static List<CostType> GetList(SearchFilter sf)
		{
			List<CostType> list = new List<CostType>();
			
			ValdaLor.Code.Utils.OpenConnection();
            
            string cmdText = "Select ID, Name, Status, RegTime, EditTime, RegUserID " +
                "From CostTypes";
            // The bool is formatted into the text, so Status = false yields " where Status=False".
            cmdText += sf.Status == null ? "" : string.Format(" where {0}={1}", "Status", sf.Status);
            cmdText += AcademyDataService.BuildSortClause("Name", true, sf);

			OleDbCommand cmd = new OleDbCommand(cmdText, DataAccess.MainConnection);
			OleDbDataReader dr = cmd.ExecuteReader();
			while(dr.Read())
			{
				list.Add(GetInstance(dr));
			}
			// The reader is closed before the shared connection it reads from.
			dr.Close();
			DataAccess.MainConnection.Close();
			
			return list;
		}
		
		public static List<CostType> GetSumList(SearchFilter sf)
		{
			List<CostType> list = new List<CostType>();
			
			ValdaLor.Code.Utils.OpenConnection();
            
            // The WHERE_AND_DATE token stays in the text given to Utils.GetDateCmd with the [Date]
            // column and the filter's date range. Because of the INNER JOIN, a type with no
            // matching undeleted cost rows does not appear in the result.
            string cmdText = "Select e.ID, e.Name, sum(p.Price) AS SumPrice From CostTypes AS e INNER JOIN (SELECT * FROM Cost WHERE_AND_DATE) AS p ON (e.ID = p.CostType AND p.Deleted = False) ";
            cmdText += sf.CostTypeID == null ? "" : string.Format(" where e.ID={0}", sf.CostTypeID);
            cmdText += " group by e.ID, e.Name";
            cmdText += AcademyDataService.BuildSortClause("e.Name", true, sf);

			OleDbCommand cmd = Utils.GetDateCmd(cmdText, "[Date]", sf.DateFrom, sf.DateTo);

			OleDbDataReader dr = cmd.ExecuteReader();
			while(dr.Read())
			{
				// The cast to double needs the summed Price column to come back as a Double.
				list.Add(new CostType((int)dr["ID"], dr["Name"].ToString())
				         	{
				         		SumPrice = (double)dr["SumPrice"]
				         	});
			}
			dr.Close();
			DataAccess.MainConnection.Close();
			
			return list;
		}

		/// <summary>
		/// Returns null when no row has this ID.
		/// </summary>
		public static CostType Get(int id)
		{
			CostType item = null;
			
			ValdaLor.Code.Utils.OpenConnection();
			
			string cmdText = "Select * " +
                "From CostTypes " +
                "Where ID=" + id.ToString();

			OleDbCommand cmd = new OleDbCommand(cmdText, DataAccess.MainConnection);
			OleDbDataReader dr = cmd.ExecuteReader();
			if(dr.Read())
			{
				item = GetInstance(dr);
			}
			dr.Close();
			DataAccess.MainConnection.Close();
			
			return item;
		}

		/// <summary>
		/// UserInfo carries only the registering user's ID, with an empty name.
		/// </summary>
		private static CostType GetInstance(OleDbDataReader dr)
		{
            return new CostType((int)dr["ID"], dr["Name"].ToString())
                       {
                           Status = (bool) dr["Status"],
                           RegTime = (DateTime) dr["RegTime"],
                           EditTime = (DateTime) dr["EditTime"],
                           UserInfo = new User((int)dr["RegUserID"], "")
                       };
		}		
		#endregion		

		#region Insert, Modify, Delete

		public static int Insert(CostType item)
		{
			// Returns the ID that DataAccess assigns to the new row.
			return DataAccess.InsertWithNewId(GetFields(item, false), "CostTypes");
		}
		
		public static void InsertPartial(CostType item)
		{
			DataAccess.InsertRecord(GetFields(item, false), "CostTypes");
		}

		public static int Update(CostType item)
		{
			return DataAccess.UpdateRecord(GetFields(item, true), "CostTypes");
		}

        public static void UpdatePartial(CostType item)
		{
			DataAccess.UpdateRecordCore(GetFields(item, true), "CostTypes");
		}

		public static void Delete(int id)
		{
			Delete(id, false);
		}

        /// <summary>
        /// With check false, CanDelete is skipped and the row is always deactivated. Otherwise any
        /// flag other than OK leaves the row unchanged, and that state is returned to the caller.
        /// </summary>
        public static CostTypeDeleteState Delete(int id, bool check)
		{
			ValdaLor.Code.Utils.OpenConnection();
            
			CostTypeDeleteState state = CostTypeDeleteState.OK;

			if (check)
			{
				state = CanDelete(id);
			}
			
			if (state == CostTypeDeleteState.OK)
			{
				// The row is kept and only its Status is set to False, so it drops out of the
				// default GetList.
				DataAccess.ExecuteNonQuery3(string.Format("Update {0} Set {1}=False Where ID={2}", "CostTypes", "Status", id));
			}

			DataAccess.MainConnection.Close();

			return state;
		}
        
		public static bool CheckDuplicate(int id, string name)
		{
			// The name is trimmed before comparison, matching the StringTrim type used when
			// saving.
			return DataAccess.RecordExists("CostTypes", "Name", name.Trim(), "ID", id);
		}

		public static void ChangeStatus(int id)
		{
			ValdaLor.Code.Utils.OpenConnection();
            
            // Status is inverted inside the database, so each call flips it, and EditTime is
            // stamped with the database's Now().
            DataAccess.ExecuteNonQuery3(string.Format("Update CostTypes Set {0}=not {0}, {1}=Now() Where {2}={3}",
				"Status", "EditTime", "ID", id));

			DataAccess.MainConnection.Close();
		}

        /// <summary>
        /// EditTime is always the current time and RegUserID always comes from User.CurrentUser,
        /// for inserts and updates alike.
        /// </summary>
        private static List<DBQueryField> GetFields(CostType item, bool includeID)
        {
            List<DBQueryField> list = new List<DBQueryField>();
            
            list.Add(new DBQueryField("ID", item.ID, DBDataType.Integer));
            
            list.Add(new DBQueryField("Name", item.Name, DBDataType.StringTrim));
            list.Add(new DBQueryField("EditTime", DateTime.Now, DBDataType.Now));
            list.Add(new DBQueryField("RegUserID", User.CurrentUser.ID, DBDataType.Integer));

            return list;
        }
        #endregion

		#region Other Functions
		/// <summary>
		/// The flag from EnsureConnectionOpen is passed to CloseConnectionIfOpened, so Delete can
		/// call this while its own connection is open.
		/// </summary>
		public static CostTypeDeleteState CanDelete(int id)
		{
			bool isOpen = AppHelpers.EnsureConnectionOpen();
			// The flags combine: for ID 1 with costs, the result is IsDefault | HasCost, and for
			// any other ID with no costs it is OK.
			CostTypeDeleteState state = id == 1 ? CostTypeDeleteState.IsDefault : CostTypeDeleteState.OK;
			if (HasCost(id))
				state |= CostTypeDeleteState.HasCost;
			AppHelpers.CloseConnectionIfOpened(isOpen);
			return state;
		}

        public static bool HasCost(int id)
        {
            // Looks for rows in Cost whose CostType column equals the given ID.
            return DataAccess.CheckFactorExists("Cost", "CostType", id); 
        }
		
		#endregion
	}
}
