using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.MdiTabStrip;
using ValdaLor.Classes;
using ValdaLor.Code;
using Tools;
using AccountingData;
using Branding;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        public static int DuplicateCount(string firstName, string lastName)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Persons WHERE FirstName=? AND LastName=?";
                OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
                cmd.Parameters.AddWithValue("FirstName", firstName.Trim());
                cmd.Parameters.AddWithValue("LastName", lastName.Trim());
                result = (int)cmd.ExecuteScalar();
            }
            catch
            { }
            AppHelpers.CloseConnectionIfOpened(m);
            return result;
        }

        public static int DuplicateCountNational(string firstName, string lastName, string nationalCode)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Persons WHERE FirstName=? AND LastName=? AND NationalCode=?";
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

        public static int DuplicateCountMobile(string firstName, string lastName, string mobile)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            int result = 0;
            try
            {
                string sql = "SELECT COUNT(*) FROM Persons WHERE FirstName=? AND LastName=? AND Mobile=?";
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

        public static string GetSexTitle(string sex)
        {
            switch (sex)
            {
                case "M": return "پسر";
                case "F": return "دختر";
            }

            return "";
        }

        public static string GetSexTitleDB()
        {
            return "IIf(Sex='M', 'پسر', 'دختر')";
        }

        static Person ReadPerson(OleDbDataReader dr)
        {
            Person tmpClass = new Person((int)dr["p_id"], dr["p_FirstName"].ToString(), dr["p_LastName"].ToString(),
                dr["p_Mobile"].ToString(), dr["p_NationalCode"].ToString(), dr["p_Code"].ToString());

            tmpClass.RFID = dr["p_RFID"].ToString();
            tmpClass.GroupInfo = new PersonGroup((int)dr["pg_id"], dr["pg_Title"].ToString());
            tmpClass.Father = dr["p_Father"].ToString();
            tmpClass.Sex = dr["p_Sex"].ToString();
            tmpClass.Tel = dr["p_Tel"].ToString();
            tmpClass.Fax = dr["p_Fax"].ToString();
            tmpClass.Email = dr["p_Email"].ToString();
            tmpClass.PostalCode = dr["p_PostalCode"].ToString();
            tmpClass.Address = dr["p_Address"].ToString();
            tmpClass.ShSh = dr["p_ShSh"].ToString();
            tmpClass.Marital = dr["p_Marital"].ToString();
            tmpClass.Birthday = dr["p_Birthday"] == DBNull.Value ? default : (System.DateTime?)dr["p_Birthday"];
            tmpClass.Type = dr["p_Type"].ToString();
            tmpClass.FileNo = dr["p_FileNo"].ToString();
            tmpClass.PreDebt = (double)dr["p_PreDebt"];
            tmpClass.Insurance = dr["p_Insurance"].ToString();
            tmpClass.Blood = dr["p_Blood"].ToString();
            tmpClass.Desc = dr["p_Desc"].ToString();
            tmpClass.ClubRegDate = dr["p_ClubRegDate"] == DBNull.Value ? default : (DateTime?)dr["p_ClubRegDate"];
            tmpClass.Validate = dr["p_Validate"] == DBNull.Value ? default : (DateTime?)dr["p_Validate"];
            tmpClass.Status = (bool)dr["p_Status"];
            tmpClass.Deleted = (bool)dr["p_Deleted"];
            tmpClass.RegTime = (DateTime)dr["p_RegTime"];
            tmpClass.EditTime = (DateTime)dr["p_EditTime"];
            tmpClass.UserInfo = new User((int)dr["p_User"], "");

            return tmpClass;
        }

        static List<DBQueryField> BuildQueryFields(Person item, bool forInsert)
        {
            return new List<DBQueryField>()
            {
                new DBQueryField("p_id", item.ID, DBDataType.Integer),
                new DBQueryField("p_Group", item.GroupInfo.ID, DBDataType.Integer),
                new DBQueryField("p_Sex", item.Sex, DBDataType.String),
                new DBQueryField("p_FirstName", item.FirstName, DBDataType.StringTrim),
                new DBQueryField("p_LastName", item.LastName, DBDataType.StringTrim),
                new DBQueryField("p_Father", item.Father, DBDataType.StringTrim),
                new DBQueryField("p_Mobile", item.Mobile, DBDataType.StringTrim),
                new DBQueryField("p_Tel", item.Tel, DBDataType.StringTrim),
                new DBQueryField("p_Fax", item.Fax, DBDataType.StringTrim),
                new DBQueryField("p_Email", item.Email, DBDataType.StringTrim),
                new DBQueryField("p_PostalCode", item.PostalCode, DBDataType.StringTrim),
                new DBQueryField("p_Address", item.Address, DBDataType.String),
                new DBQueryField("p_NationalCode", item.NationalCode, DBDataType.StringTrim),
                new DBQueryField("p_ShSh", item.ShSh, DBDataType.StringTrim),
                new DBQueryField("p_Marital", item.Marital, DBDataType.String),
                new DBQueryField("p_Birthday", item.Birthday == null ? DBNull.Value : (object)item.Birthday, DBDataType.Date),
                new DBQueryField("p_Type", item.Type, DBDataType.String),
                new DBQueryField("p_FileNo", item.FileNo, DBDataType.StringTrim),
                new DBQueryField("p_PreDebt", item.PreDebt, DBDataType.Double),
                new DBQueryField("p_Insurance", item.Insurance, DBDataType.StringTrim),
                new DBQueryField("p_Blood", item.Blood, DBDataType.String),
                new DBQueryField("p_Desc", item.Desc, DBDataType.String),
                new DBQueryField("p_Code", item.Code, DBDataType.StringTrim),
                new DBQueryField("p_RFID", item.RFID, DBDataType.StringTrim),
                new DBQueryField("p_ClubRegDate", item.ClubRegDate == null ? DBNull.Value : (object)item.ClubRegDate, DBDataType.Date),
                new DBQueryField("p_Validate", item.Validate == null ? DBNull.Value : (object)item.Validate, DBDataType.Date),
                new DBQueryField("p_EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("p_User", User.CurrentUser.ID, DBDataType.Integer)
            };
        }

        public static PersonDeleteState CanDelete(int id)
        {
            bool m = AppHelpers.EnsureConnectionOpen();
            PersonDeleteState result = (id == 1 ? PersonDeleteState.SelfPerson : PersonDeleteState.CanBeDeleted);

            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                case Constants.Softwares.Club:
                    result |= (HasPay(id) ? PersonDeleteState.RelatedPay : PersonDeleteState.CanBeDeleted);
                    result |= (HasReceive(id) ? PersonDeleteState.RelatedReceive : PersonDeleteState.CanBeDeleted);
                    result |= (HasService(id) ? PersonDeleteState.RelatedService : PersonDeleteState.CanBeDeleted);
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

        public static bool HasPay(int id)
        {
            return DataAccess.CheckFactorExists("[Pays]", "pay_Payer", id);
        }

        public static bool HasReceive(int id)
        {
            return DataAccess.CheckFactorExists("[Receives]", "rcv_Customer", id);
        }

        public static bool HasService(int id)
        {
            if (LauncherSettings.SelectedGroup != Constants.SoftwareGroups.Club) return false;
            return DataAccess.CheckFactorExists("[Services]", "srv_Customer", id);
        }

        public static bool HasWork(int id)
        {
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Club && LauncherSettings.SelectedSoftware != Constants.Softwares.Fitness) return false;
            return DataAccess.CheckFactorExists("[WorkHourOutLog]", "wol_person", id);
        }

        public static bool HasFactor(int id)
        {
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.GameClub) return false;
            return DataAccess.CheckFactorExists("[Factor]", "fct_Customer", id);
        }

        public static bool HasQueue(int id)
        {
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Queue) return false;
            return DataAccess.CheckFactorExists("[Queues]", "qu_Customer", id);
        }
    }
}
