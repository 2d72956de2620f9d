using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using ValdaLor.Code;
using System.Windows.Forms;
using System.Drawing;
using AccountingData;

namespace ValdaLor.Classes {
	public class CustomShow : IEntity {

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
        /// نام نمایش؛ عدد واحد و ده، رشته مقطع اول و غیره ...
        /// </summary>
        public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		private string _FormName;
        /// <summary>
        /// نام فرم مورد نمایش
        /// </summary>
        public string FormName {
			get { return _FormName; }
			set { _FormName = value; }
		}

		private string _ColumnName;
        /// <summary>
        /// نام ستون مورد نمایش
        /// </summary>
        public string ColumnName {
			get { return _ColumnName; }
			set { _ColumnName = value; }
		}

		private string _ColumnNameFa;
        /// <summary>
        /// نام فارسی ستونی که نمایش داده می شود
        /// </summary>
        public string ColumnNameFa {
			get { return _ColumnNameFa; }
			set { _ColumnNameFa = value; }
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

		public CustomShow() {
		}

		public CustomShow(int id, string name) {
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
		/// لیست نمایش های سفارشی را بر می گرداند
		/// </summary>
        /// <returns>نمایش های سفارشی</returns>
		public static List<CustomShow> GetList() {
			return GetList("ID", false, null);
		}

        /// <summary>
        /// لیست نمایش های سفارشی را بر می گرداند
        /// </summary>
        /// <param name="formName">نام فرم مربوطه</param>
        /// <returns>نمایش های سفارشی فرم مورد نظر</returns>
        public static List<CustomShow> GetList(string formName) {
            return GetList("ID", false, formName);
        }

		/// <summary>
		/// لیست نمایش های سفارشی را بر می گرداند
		/// </summary>
		/// <param name="sort">فیلد مورد نظر برای مرتب سازی</param>
		/// <param name="asc">تعیین کننده صعودی بودن</param>
        /// <param name="formName">نام فرم مربوطه</param>
		/// <returns>نمایش های سفارشی</returns>
        public static List<CustomShow> GetList(string sort, bool asc, string formName) {
            List<CustomShow> result = new List<CustomShow>();
            bool tmpOpenStatus = DataAccess.EnsureConnectionOpen();
            string sql = "SELECT * FROM tblCustomShow";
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
            DataAccess.CloseIfOpened(tmpOpenStatus);
            return result;
        }

		/// <summary>
		/// نمایش سفارشی خاصی را بر می گرداند
		/// </summary>
		/// <param name="id">کلید اصلی نمایش مورد نظر</param>
		/// <returns>نمایش سفارشی خواسته شده</returns>
        public static CustomShow Get(int id) {
            CustomShow result = null;
            Code.Utils.OpenConnection();
            string sql = string.Format("SELECT * FROM {0} WHERE {1}={2}",
                 "tblCustomShow",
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
		/// نمایش سفارشی جدیدی را در بانک اضافه می کند
		/// </summary>
		/// <param name="item">نمایش سفارشی مورد نظر</param>
		/// <returns>نتیجه عملیات درج</returns>
        public static int Insert(CustomShow item) {
            return DataAccess.InsertWithNewId(exportQueryFields(item), "tblCustomShow");
        }

		/// <summary>
		/// نمایش سفارشی جدیدی را اضافه می کند
		/// </summary>
		/// <param name="item">موجودیت موردنظر</param>
        public static void InsertPartial(CustomShow item) {
            DataAccess.InsertRecord(exportQueryFields(item), "tblCustomShow");
        }

        /// <summary>
        /// لیست نمایش های سفارشی را وارد بانک اطلاعاتی می کند
        /// </summary>
        /// <param name="formName">نام فرم مربوطه</param>
        /// <param name="items">لیست نمایش های سفارشی مورد نظر</param>
        public static void InsertGroup(string formName, List<CustomShow> items) {
            Code.Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("DELETE FROM tblCustomShow WHERE FormName='" + (formName ?? "").Replace("'", "''") + "'");
            if (items.Count < 1) {
                DataAccess.MainConnection.Close();
                return;
            }
            string sql = "SELECT MAX(ID) FROM tblCustomShow";
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            int newID = 1;
            try {
                newID = ((int)cmd.ExecuteScalar()) + 1;
            } catch { }
            foreach (CustomShow item in items) {
                item.ID = newID++;
                DataAccess.InsertRecord(exportQueryFields(item), "tblCustomShow");
            }
            DataAccess.MainConnection.Close();
        }

		/// <summary>
		/// نمایش سفارشی مورد نظر را به روز می کند
		/// </summary>
		/// <param name="item">نمایش سفارشی مورد نظر</param>
		/// <returns>نتیجه عملیات به روز رسانی</returns>
        public static int Update(CustomShow item) {
            return DataAccess.UpdateRecord(exportQueryFields(item, true), "tblCustomShow");
        }

		/// <summary>
		/// نمایش سفارشی مورد نظر را به روز می کند
		/// </summary>
		/// <param name="item">موجودیت موردنظر</param>
        public static void UpdatePartial(CustomShow item) {
            DataAccess.UpdateRecordCore(exportQueryFields(item, true), "tblCustomShow");
        }

		private static CustomShow GetObject(OleDbDataReader rs) {
			CustomShow result = new CustomShow((int)rs["ID"], rs["FormName"].ToString()) {
				ColumnName = rs["ColumnName"].ToString(),
				ColumnNameFa = rs["ColumnNameFa"].ToString(),
				RegTime = (DateTime)rs["RegTime"],
				EditTime = (DateTime)rs["EditTime"],
				UserID = (int)rs["UserID"],
			};
			return result;
		}

        private static List<DBQueryField> exportQueryFields(CustomShow item, bool edit = false) {
            List<DBQueryField> Fields = new List<DBQueryField> { 
				new DBQueryField("ID", item.ID,  DBDataType.Integer), 
				new DBQueryField("FormName", item.FormName,  DBDataType.StringTrim), 
				new DBQueryField("ColumnName", item.ColumnName,  DBDataType.StringTrim), 
				new DBQueryField("ColumnNameFa", item.ColumnNameFa,  DBDataType.StringTrim), 
				new DBQueryField(edit ? "EditTime" : "RegTime", DateTime.Now,  DBDataType.Now), 
				new DBQueryField("UserID", User.CurrentUser.ID,  DBDataType.Integer), 
			};
            return Fields;
        }

		#endregion

	}
}
