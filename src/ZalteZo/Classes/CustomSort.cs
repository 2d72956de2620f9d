using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Code;
using System.Windows.Forms;
using System.Drawing;
using AccountingData;

namespace ValdaLor.Classes {
	public class CustomSort : IEntity {

		#region Columns

		private int _ID;
        /// <summary>
        /// کلید اصلی جدول
        /// </summary>
        public int ID {
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
        /// <summary>
        /// نام نمونه مرتب سازی شیبه به فهرست؛ گروه جنسیت و سپس کد ملی یا جنسیت آقا و به تبع نام خانوادگی
        /// </summary>
        public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private string _FormName;
        /// <summary>
        /// فرم مربوط به مرتب سازی
        /// </summary>
        public string FormName {
			get { return _FormName; }
			set { _FormName = value; }
		}

		private string _Level1Name;
        /// <summary>
        /// فیلد سطح اول
        /// </summary>
        public string Level1Name {
			get { return _Level1Name; }
			set { _Level1Name = value; }
		}

		private bool _Level1Asc;
        /// <summary>
        /// صعودی/نزولی سطح اول
        /// </summary>
        public bool Level1Asc {
			get { return _Level1Asc; }
			set { _Level1Asc = value; }
		}

		private string _Level2Name;
        /// <summary>
        /// فیلد سطح دوم
        /// </summary>
        public string Level2Name {
			get { return _Level2Name; }
			set { _Level2Name = value; }
		}

		private bool _Level2Asc;
        /// <summary>
        /// صعودی/نزولی سطح دوم
        /// </summary>
        public bool Level2Asc {
			get { return _Level2Asc; }
			set { _Level2Asc = value; }
		}

		private bool _UseCustomShow;
        /// <summary>
        /// استفاده ازنمایش سفارشی
        /// </summary>
        public bool UseCustomShow {
			get { return _UseCustomShow; }
			set { _UseCustomShow = value; }
		}

		private DateTime _RegTime;
        /// <summary>
        /// تاریخ و زمان ثبت رکورد در حافظه
        /// </summary>
        public DateTime RegTime {
			get { return _RegTime; }
			set { _RegTime = value; }
		}

		private DateTime _EditTime;
        /// <summary>
        /// تاریخ و زمان آخرین اصلاح رکورد در حافظه
        /// </summary>
        public DateTime EditTime {
			get { return _EditTime; }
			set { _EditTime = value; }
		}

		private int _UserID;
        /// <summary>
        /// کاربری که رکورد جاری را اضافه یا اصلاح کرده است
        /// </summary>
        public int UserID {
			get { return _UserID; }
			set { _UserID = value; }
		}

		#endregion

		#region Constructors

		public CustomSort() {
		}

		public CustomSort(int id, string name) {
			ID = id;
			FormName = Name = name;
		}

		#endregion

		#region Methods

		public override string ToString() {
			return FormName;
		}

		#endregion

		#region Static Region

		/// <summary>
		/// لیست نمونه های مرتب سازی را بر می گرداند
		/// </summary>
        /// <returns>نمونه های مرتب سازی</returns>
		public static List<CustomSort> GetList() {
			return GetList("ID", false, null);
		}

        /// <summary>
        /// لیست نمونه های مرتب سازی را بر می گرداند
        /// </summary>
        /// <param name="formName">نام فرم مربوطه</param>
        /// <returns>نمونه های مرتب سازی مربوط به فرم مورد نظر</returns>
        public static List<CustomSort> GetList(string formName) {
            return GetList("ID", false, formName);
        }

		/// <summary>
		/// لیست نمونه های مرتب سازی را بر می گرداند
		/// </summary>
		/// <param name="sort">فیلد مورد نظر برای مرتب سازی</param>
		/// <param name="asc">تعیین کننده صعودی بودن</param>
        /// <param name="formName">نام فرم مربوطه</param>
		/// <returns>نمونه های مرتب سازی</returns>
        public static List<CustomSort> GetList(string sort, bool asc, string formName) {
            List<CustomSort> result = new List<CustomSort>();
            Code.Utils.OpenConnection();
            string sql = "SELECT * FROM tblCustomSort";
            sql += String.IsNullOrEmpty(formName) ? "" : " WHERE FormName=?";
            sql += " ORDER BY " + sort;
            sql += asc ? "" : " DESC";
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            if (!String.IsNullOrEmpty(formName)) {
                cmd.Parameters.AddWithValue("@FormName", formName);
            }
            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read()) {
                result.Add(GetObject(rs));
            }
            rs.Close();
            DataAccess.MainConnection.Close();
            return result;
        }

		/// <summary>
		/// نمونه مرتب سازی خاصی را بر می گرداند
		/// </summary>
		/// <param name="id">کلید اصلی نمونه مورد نظر</param>
		/// <returns>نمونه مرتب سازی خواسته شده</returns>
        public static CustomSort Get(int id) {
            CustomSort result = null;
            Code.Utils.OpenConnection();
            string sql = string.Format("SELECT * FROM {0} WHERE {1}={2} ORDER BY FormName",
                 "tblCustomSort",
                "ID",
                id);
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read()) {
                result = GetObject(rs);
            }
            rs.Close();
            DataAccess.MainConnection.Close();
            return result;
        }

        /// <summary>
        /// نمونه مرتب سازی مربوط به فرم خاصی را بر می گرداند
        /// </summary>
        /// <param name="formName">نام فرم مورد نظر</param>
        /// <returns>نمونه مرتب سازی خواسته شده</returns>
        public static CustomSort Get(string formName) {
            CustomSort result = null;
            bool tmpOpenStatus = DataAccess.EnsureConnectionOpen();
            string sql = "SELECT * FROM tblCustomSort WHERE FormName=? ORDER BY FormName";
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("@FormName", formName ?? "");
            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read()) {
                result = GetObject(rs);
            }
            rs.Close();
            DataAccess.CloseIfOpened(tmpOpenStatus);
            return result;
        }

		/// <summary>
		/// نمونه مرتب سازی جدیدی را در بانک اضافه می کند
		/// </summary>
		/// <param name="item">نمونه مرتب سازی مورد نظر</param>
		/// <returns>نتیجه عملیات درج</returns>
        public static int Insert(CustomSort item) {
            return DataAccess.InsertWithNewId(exportQueryFields(item), "tblCustomSort");
        }

		/// <summary>
		/// نمونه مرتب سازی مورد نظر را به روز می کند
		/// </summary>
		/// <param name="item">نمونه مرتب سازی مورد نظر</param>
		/// <returns>نتیجه عملیات به روز رسانی</returns>
        public static int Update(CustomSort item) {
            return DataAccess.UpdateRecord(exportQueryFields(item, true), "tblCustomSort");
        }

		private static CustomSort GetObject(OleDbDataReader rs) {
			CustomSort result = new CustomSort((int)rs["ID"], rs["FormName"].ToString()) {
				Level1Name = rs["Level1Name"].ToString(),
				Level1Asc = (bool)rs["Level1Asc"],
				Level2Name = rs["Level2Name"].ToString(),
				Level2Asc = (bool)rs["Level2Asc"],
				UseCustomShow = (bool)rs["UseCustomShow"],
				RegTime = (DateTime)rs["RegTime"],
				EditTime = (DateTime)rs["EditTime"],
				UserID = (int)rs["UserID"],
			};
			return result;
		}

        private static List<DBQueryField> exportQueryFields(CustomSort item, bool edit = false) {
            List<DBQueryField> Fields = new List<DBQueryField> { 
				new DBQueryField("ID", item.ID,  DBDataType.Integer), 
				new DBQueryField("FormName", item.FormName,  DBDataType.StringTrim), 
				new DBQueryField("Level1Name", item.Level1Name,  DBDataType.StringTrim), 
				new DBQueryField("Level1Asc", item.Level1Asc,  DBDataType.Boolean), 
				new DBQueryField("Level2Name", item.Level2Name,  DBDataType.StringTrim), 
				new DBQueryField("Level2Asc", item.Level2Asc,  DBDataType.Boolean), 
				new DBQueryField("UseCustomShow", item.UseCustomShow,  DBDataType.Boolean), 
				new DBQueryField(edit ? "EditTime" : "RegTime", DateTime.Now,  DBDataType.Now), 
				new DBQueryField("UserID", User.CurrentUser.ID,  DBDataType.Integer), 
			};
            return Fields;
        }

		#endregion

	}
}
