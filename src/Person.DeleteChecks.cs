/*
 * Checks whether a person id is referenced by rows in related tables, returning true when at least
 * one matching row exists. Home and charge checks apply only when the selected software is Charge,
 * Apartment or Building. Class-related checks apply only to the Club group. Reminder, section and
 * schedule checks run for every selection. Each returns false when its gate fails.
 */
using ValdaLor.Classes;
using AccountingData;
using Tools;
using Branding;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        
        public static bool HasHome(int id)
        {
            // Any other selected software returns false before the database is queried.
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Charge && LauncherSettings.SelectedSoftware != Constants.Softwares.Apartment && LauncherSettings.SelectedSoftware != Constants.Softwares.Building)
                return false;

            var cnn = AppHelpers.EnsureConnectionOpen();

            // Counts rows whose person_id equals id. The scalar is cast straight to int, and any
            // count above zero means the person is referenced.
            var n = (int)DataAccess.ExecuteScalar3(string.Format("select count(*) from [room_students] where [person_id]={0}", id));

            // The value from EnsureConnectionOpen is passed back here, so the close is paired with
            // the earlier open.
            AppHelpers.CloseConnectionIfOpened(cnn);

            return n > 0;
        }

        public static bool HasCharge(int id)
        {
            if (LauncherSettings.SelectedSoftware != Constants.Softwares.Charge && LauncherSettings.SelectedSoftware != Constants.Softwares.Apartment && LauncherSettings.SelectedSoftware != Constants.Softwares.Building)
                return false;

            var cnn = AppHelpers.EnsureConnectionOpen();

            // Same count-then-close pattern as HasHome, against person_charges.
            var n = (int)DataAccess.ExecuteScalar3(string.Format("select count(*) from [person_charges] where [person_id]={0}", id));

            AppHelpers.CloseConnectionIfOpened(cnn);

            return n > 0;
        }

        public static bool HasPersonClass(int id)
        {
            // Outside the Club group this reports no reference without querying.
            if(LauncherSettings.SelectedGroup != Constants.SoftwareGroups.Club)
                return false;
            
            return DataAccess.CheckFactorExists("[PersonClass]", "[PersonID]", id);
        }

        public static bool HasCoachPersonClass(int id)
        {
            if (LauncherSettings.SelectedGroup != Constants.SoftwareGroups.Club)
                return false;
            
            // Looks for the person as a coach in class detail rows. HasCoachClass checks the Class
            // table instead.
            return DataAccess.CheckFactorExists("[PersonClassDetail]", "[CoachID]", id);
        }

        public static bool HasCoachClass(int id)
        {
            if (LauncherSettings.SelectedGroup != Constants.SoftwareGroups.Club)
                return false;
            
            return DataAccess.CheckFactorExists("[Class]", "[CoachID]", id);
        }

        public static bool HasReminder(int id)
        {
            // Not gated, so it queries under every software selection.
            return DataAccess.CheckFactorExists("[Reminders]", "[PersonID]", id);
        }

        public static bool HasSection(int id)
        {
            return DataAccess.CheckFactorExists("[person_sections]", "[person_id]", id);
        }

        public static bool HasSchedule(int id)
        {
            return DataAccess.CheckFactorExists("[student_schedules]", "[person_id]", id);
        }
    }
}
