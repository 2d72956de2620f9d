/*
 * Maps rows of the USERS table to User objects and keeps each user's list of allowed page types in
 * USERS_PAGE_ACCESS. The static methods read, insert, update and delete users over the shared
 * DataAccess.MainConnection. Public entry points open that connection and close it when done,
 * while the helpers Sql_Get_Page and CanDelete reuse a connection that is already open and leave
 * it open. Passwords can be stored as a salted PBKDF2 string, which CheckPassword verifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ValdaLor.Code;
using System.Data.OleDb;
using AccountingData;
using Tools;

namespace ValdaLor.Classes
{
    public class User : IEntity
    {
        private int id;
        private string name;
        private string user_name;
        private string user_password;
        private string first_name;
        private string last_name;
        /// <summary>
        /// SetDefault sets this to 1 for the chosen user and to 0 for all others; Sql_Read maps a
        /// NULL column to 1.
        /// </summary>
        private int _default;
        private bool save_name;
        private bool save_pass;
        private DateTime reg_time;
        /// <summary>
        /// Holds page_type values loaded from USERS_PAGE_ACCESS; Insert and Update write it back as
        /// one row per entry.
        /// </summary>
        private List<string> access_list;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string UserName
        {
            get { return user_name; }
            set { user_name = value; }
        }
        public string Password
        {
            get { return user_password; }
            set { user_password = value; }
        }
        public string FirstName
        {
            get { return first_name; }
            set { first_name = value; }
        }
        public string LastName
        {
            get { return last_name; }
            set { last_name = value; }
        }
        public int Default
        {
            get { return _default; }
            set { _default = value; }
        }
        public bool SaveName
        {
            get { return save_name; }
            set { save_name = value; }
        }
        public bool SavePass
        {
            get { return save_pass; }
            set { save_pass = value; }
        }
        public DateTime RegTime
        {
            get { return reg_time; }
            set { reg_time = value; }
        }
        public List<string> AccessList
        {
            get
            {
                return access_list;
            }
            set
            {
                access_list = value;
            }
        }
        /// <summary>
        /// A single static instance shared across the program; it starts as an empty User until
        /// something assigns it.
        /// </summary>
        public static User CurrentUser = new User();
        public User() { }
        public User(int id, string name)
        {
            ID = id;
            // UserName is always set equal to the name passed in, and Sql_Read creates users
            // through this constructor.
            Name = UserName = name;
        }
        public override string ToString()
        {
            return Name;
        }

        public static List<User> GetList()
        {
            List<User> result = new List<User>();
            Utils.OpenConnection();
            string stm = "select * from USERS;";
            var cmd = new OleDbCommand(stm, DataAccess.MainConnection);
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                User user = Sql_Read(reader);
                // The access list is loaded while the USERS reader is still open; Sql_Get_Page
                // leaves the already-open connection open, so the loop can keep reading.
                user.AccessList = Sql_Get_Page(user.ID);
                result.Add(user);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return result;
        }
        public static void SetDefault(int id)
        {
            Utils.OpenConnection();
            // All rows are cleared first, so that after the second statement only the row with
            // this id is marked. If no row has this id, no user ends up marked.
            DataAccess.ExecuteNonQuery3("UPDATE USERS SET [DEFAULT] = 0;");
            DataAccess.ExecuteNonQuery3("UPDATE USERS SET [DEFAULT] = 1 WHERE id = " + id.ToString());
            DataAccess.MainConnection.Close();
        }
        private static List<string> Sql_Get_Page(int userid)
        {
            // Opens the connection only if it is closed and closes only what it opened, so calls
            // from inside GetList or Get do not close the caller's connection.
            var opened = AppHelpers.EnsureConnectionOpen();
            List<string> result = new List<string>();
            string stm = String.Format("select page_type from USERS_PAGE_ACCESS where user_id = {0};", userid);
            var cmd = new OleDbCommand(stm, DataAccess.MainConnection);
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                result.Add(reader["page_type"].ToString());
            }
            reader.Close();
            AppHelpers.CloseConnectionIfOpened(opened);
            return result;
        }
        public static User Get(int id)
        {
            User result = null;
            Utils.OpenConnection();
            // The table name, column name and id are formatted into the text, e.g. id 5 gives
            // "select * from USERS where id = 5;". A missing row leaves the result null.
            string stm = String.Format("select * from {0} where {1} = {2};", "USERS", "id", id);
            var cmd = new OleDbCommand(stm, DataAccess.MainConnection);
            var reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                result = Sql_Read(reader);
                result.AccessList = Sql_Get_Page(result.ID);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return result;
        }
        public static int Insert(User item)
        {
            // Sql_Write with false adds reg_time. The new USERS id then becomes the user_id of
            // each access row.
            int id = DataAccess.InsertWithNewId(Sql_Write(item, false),
                "USERS");
            InsertAccessList(item.AccessList, id);          
            return id;
        }
        public static void InsertAccessList(List<string> items, int id)
        {
            Utils.OpenConnection();
            // Row ids are numbered by hand from the current maximum. For example, if the maximum
            // is 7, three items get ids 8, 9 and 10.
            string stm = "select max(id) from USERS_PAGE_ACCESS;";
            var cmd = new OleDbCommand(stm, DataAccess.MainConnection);
            int tid = 1;
            try
            {
                // On an empty table MAX returns NULL and the cast throws. The catch keeps tid at
                // 1, so the first row gets id 2. Any other failure here is swallowed the same way.
                tid = (int)cmd.ExecuteScalar();
            }
            catch
            {
                ;
            }

            foreach (var item in items)
            {
                // The increment comes before the insert, so every new id is above the starting
                // value.
                tid++;
                stm = "insert into USERS_PAGE_ACCESS (id, user_id, page_type)" +
                      " values ( @id, @user_id, @page_type);";

                cmd = new OleDbCommand(stm, DataAccess.MainConnection);

                cmd.Parameters.AddWithValue("@id", tid);
                cmd.Parameters.AddWithValue("@user_id", id);
                cmd.Parameters.AddWithValue("@page_type", item);

                cmd.ExecuteNonQuery();
            }
            // Closes the shared connection even if the caller had opened it.
            DataAccess.MainConnection.Close();
        }
        public static int Update(User item)
        {
            int id = DataAccess.UpdateRecord(Sql_Write(item, true),
                "USERS");
            // Access rows are replaced, not merged: all old rows for the user are deleted, then
            // the current list is inserted.
            DeleteAccessList(item.ID);
            InsertAccessList(item.AccessList, item.ID);
            return id;
        }
        public static UserDeleteState Delete(int id)
        {
            return Delete(id, true);
        }
        /// <summary>
        /// With check false, CanDelete is skipped and the delete runs for any id, including the
        /// protected one.
        /// </summary>
        public static UserDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            UserDeleteState result = UserDeleteState.OK;
            if (check)
            {
                result = CanDelete(id);
            }
            if (result == UserDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3(String.Format("delete from USERS where id = {0};",
                    id));
                // The user's access rows are removed after the user row, so no orphaned page rows
                // remain.
                DataAccess.ExecuteNonQuery3(String.Format("delete from {0} where {1} = {2};", 
                    "USERS_PAGE_ACCESS", "user_id", id));
            }
            DataAccess.MainConnection.Close();
            return result;
        }
        public static void DeleteAccessList(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(String.Format("delete from USERS_PAGE_ACCESS where user_id = {0};",
                id));
            DataAccess.MainConnection.Close();
        }
        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed to match how Sql_Write stores it. The id is passed along with
            // the name.
            return DataAccess.RecordExists("USERS", "name", name.Trim(), "id", id);
        }
        /// <summary>
        /// کلمه عبور نگه داشته نمی شود، تنها نمک و چکیده PBKDF2 آن (نمک:چکیده)
        /// </summary>
        public static string HashPassword(string password)
        {
            // 16 salt bytes encode to 24 Base64 characters, which is the length CheckPassword
            // expects for the first part.
            byte[] salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return HashPassword(password, salt);
        }
        private static string HashPassword(string password, byte[] salt)
        {
            // The password is trimmed before derivation. 32 output bytes encode to 44 Base64
            // characters, giving "salt:hash" with parts of 24 and 44 characters.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password.Trim(), salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }
        /// <summary>
        /// سنجش کلمه عبور با آنچه نگه داشته شده؛ کلمه عبوری که بانک های قدیمی بی چکیده نگه داشته اند، همان طور سنجیده می شود
        /// </summary>
        public static bool CheckPassword(string password, string stored)
        {
            string[] parts = stored.Split(':');
            // Only a value that splits into exactly two parts of 24 and 44 characters counts as
            // hashed. Anything else is compared directly with the trimmed password.
            if (parts.Length != 2 || parts[0].Length != 24 || parts[1].Length != 44)
                return password.Trim() == stored;
            // The stored salt is reused, so the same password gives the same "salt:hash" string,
            // and the whole string is compared.
            return HashPassword(password, Convert.FromBase64String(parts[0])) == stored;
        }
        private static User Sql_Read(OleDbDataReader reader)
        {
            // RegTime is not read here. Default, SaveName and SavePass allow NULL columns, while
            // the other columns are converted with ToString.
            User result = new User((int)reader["id"], reader["name"].ToString())
            {
                Password = reader["password"].ToString(),
                FirstName = reader["first_name"].ToString(),
                LastName = reader["last_name"].ToString(),
                Default = reader["default"] == DBNull.Value ? 1 : (int)reader["default"],
                SaveName = reader["save_name"] != DBNull.Value && (bool)reader["save_name"],
                SavePass = reader["save_pass"] != DBNull.Value && (bool)reader["save_pass"],
            };
            return result;
        }
        /// <summary>
        /// Only id, name, password, first_name, last_name and, on insert, reg_time are written.
        /// Default, SaveName, SavePass and the access list are not included.
        /// </summary>
        private static List<DBQueryField> Sql_Write(User User, bool add_update)
        {
            List<DBQueryField> result = new List<DBQueryField>
            {
                new DBQueryField("id", User.ID, DBDataType.Integer),
                new DBQueryField("name", User.Name.Trim(), DBDataType.String),
                new DBQueryField("password", User.Password.Trim(), DBDataType.String),
                new DBQueryField("first_name", User.FirstName.Trim(), DBDataType.String),
                new DBQueryField("last_name", User.LastName.Trim(), DBDataType.String),
            };
            // add_update is true for updates, so reg_time is set only once, when the row is
            // inserted.
            if (!add_update) result.Add(new DBQueryField("reg_time", DateTime.Now, DBDataType.Now));
            return result;
        }
        public static UserDeleteState CanDelete(int id)
        {
            var opened = AppHelpers.EnsureConnectionOpen();
            UserDeleteState result = UserDeleteState.OK;
            // User id 1 can never be deleted through the checked path. Every other id is allowed
            // without looking at other tables.
            if (id == 1) result = UserDeleteState.IDError;
            AppHelpers.CloseConnectionIfOpened(opened);
            return result;
        }
        public static string GetHasError(int id)
        {
            // Id 1 is rejected before any query, matching CanDelete.
            if (id == 1)
            {
                return "این آیتم قابل حذف نمی باشد";
            }
            // The queries use placeholder {1}. {0} receives an empty string, so only the id is
            // filled in. Each query shares its index with a label in res.
            string[] stm = {"select id from MARKS where user_id = {1}", 
                               "select id from CONTESTS where user_id = {1}", 
                               "select id from COURSE_STUDENTS where user_id = {1}" };
            string[] res = {"مارک ها", 
                               "مسابقات", 
                               "شرکت کنندگان" };

            int count = 0;
            string result_res = "";
            var opened = AppHelpers.EnsureConnectionOpen();
            for (int i = 0; i < stm.Length; i++)
            {
                // The scalar is the first matching id, so a value above zero means that table
                // refers to the user. Checking stops at the first table found, and its label is
                // reported.
                count = Convert.ToInt32(DataAccess.ExecuteScalar3(String.Format(stm[i], "", id.ToString())));
                if (count > 0)
                {
                    result_res = String.Format("از این آیتم در قسمت {0} استفاده شده", res[i]);
                    break;
                }
            }
            AppHelpers.CloseConnectionIfOpened(opened);
            // An empty string means none of the three tables refers to the user.
            return result_res;
        }
    }
}
