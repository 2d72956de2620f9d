/*
 * Static helpers for the forms: date and payment-type labels, entity lookup in arrays, a paired
 * open and close of the shared database connection, combo box refills that keep the current
 * selection, tool strip backgrounds loaded from a copied image file, signed money text, and
 * running an action over selected entities after confirmation. Only the caller whose
 * EnsureConnectionOpen call returned true should close the connection, by passing that result to
 * CloseConnectionIfOpened. Every combo filler remembers the selection, clears, adds the new items,
 * then reselects by ID or by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using ValdaLor.Classes;
using System.Windows.Forms;
using System.Drawing;
using Ionic.Zip;
using ValdaLor.Controls;
using System.IO;
using System.Data;
using System.Data.OleDb;
using ValdaLor.Forms;
using System.Management;
using ZalteZo;

namespace Tools
{
    class AppHelpers
    {
        /// <summary>
        /// When DateLanguage is not 1, the formatted date is followed by a marker and the numeric
        /// Persian date; when it is 1, only the formatted date is returned.
        /// </summary>
        public static string FormatDate(DateTime date)
        {
            if (ValdaLor.Code.Utils.DisplayData.DateLanguage != 1)
                return date.ToString(LanguageRecord.SolarDateFormat) + " " + "م" + " " + Formatting.PersianDateHelper.FormatPersianDateNumeric(date);
            return date.ToString(LanguageRecord.SolarDateFormat);
        }
        public static string GetLabel(int val)
        {
            // Codes 1 to 4 map to the in-person, bank, POS and cheque payment labels; any other
            // code gives an empty string.
            switch (val)
            {
                case 1:
                    return LanguageRecord.InPersonPayment;
                case 2:
                    return LanguageRecord.BankPayment;
                case 3:
                    return LanguageRecord.PosPayment;
                case 4:
                    return LanguageRecord.ChequePayment;
                default:
                    return "";

            }
        }
        public static ValdaLor.Classes.IEntity FindEntityById(int id, ValdaLor.Classes.IEntity[] entities)
        {
            // Returns the first entity with that ID, or null when none matches; a null element in
            // the array throws when its ID is read.
            return entities.FirstOrDefault(item => item.ID == id);
        }
        public static int IndexOfEntityId(int id, ValdaLor.Classes.IEntity[] entities)
        {
            // Linear scan; with duplicate IDs the first index is returned, and -1 when the ID is
            // absent.
            for (int i = 0; i < entities.Length; i++)
                if (entities[i].ID == id)
                    return i;
            return -1;
        }
        public static bool EnsureConnectionOpen()
        {
            // True means this call opened the connection, so this caller owns closing it.
            bool result = AccountingData.DataAccess.MainConnection.State != System.Data.ConnectionState.Open;
            if (result)
                ValdaLor.Code.Utils.OpenConnection();
            return result;
        }
        public static void CloseConnectionIfOpened(bool mode)
        {
            // Pass the value EnsureConnectionOpen returned; false leaves open a connection that
            // someone else opened earlier.
            if (mode)
                AccountingData.DataAccess.MainConnection.Close();
        }

        #region List Functions

        public static void FillEntityCompletionToolStripComboBox<T>(List<T> list, ref EasyCompletionToolStripComboBox combo)
        {
            // The selected item must implement IEntity or this cast throws; -1000 means nothing
            // was selected, so an entity whose ID is -1000 would then be selected.
            int oldSelectedID = (combo.SelectedItem != null) ? ((ValdaLor.Classes.IEntity)combo.SelectedItem).ID : -1000;
            int idx = -1;


            // Items are rebuilt as Entity wrappers holding the ID and display text, so later reads
            // of SelectedItem get the wrapper, not the list element.
            combo.Text = "";
            combo.Items.Clear();
            foreach (T r in list)
            {
                ValdaLor.Classes.IEntity e = (ValdaLor.Classes.IEntity)r;
                combo.Items.Add(new Entity(e.ID, e.ToString()));
                // With duplicate IDs the last match is kept.
                if (e.ID == oldSelectedID)
                    idx = combo.Items.Count - 1;
            }
            // -1 clears the selection when the old ID is no longer in the list.
            combo.SelectedIndex = idx;
        }
        public static void FillEntityToolStripComboBox<T>(List<T> list, ref ToolStripComboBox combo)
        {
            // Same steps as the completion tool strip version, for a plain ToolStripComboBox.
            int oldSelectedID = (combo.SelectedItem != null) ? ((ValdaLor.Classes.IEntity)combo.SelectedItem).ID : -1000;
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (T r in list)
            {
                ValdaLor.Classes.IEntity e = (ValdaLor.Classes.IEntity)r;
                combo.Items.Add(new Entity(e.ID, e.ToString()));
                if (e.ID == oldSelectedID)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillEntityCompletionComboBox<T>(List<T> list, ref EasyCompletionComboBox combo)
        {
            // Same refill-and-reselect steps for an EasyCompletionComboBox.
            int oldSelectedID = (combo.SelectedItem != null) ? ((ValdaLor.Classes.IEntity)combo.SelectedItem).ID : -1000;
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (T r in list)
            {
                ValdaLor.Classes.IEntity e = (ValdaLor.Classes.IEntity)r;
                combo.Items.Add(new Entity(e.ID, e.ToString()));
                if (e.ID == oldSelectedID)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillEntityComboBox<T>(List<T> list, ref ComboBox combo)
        {
            // Same refill-and-reselect steps for a plain ComboBox.
            int oldSelectedID = (combo.SelectedItem != null) ? ((ValdaLor.Classes.IEntity)combo.SelectedItem).ID : -1000;
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (T r in list)
            {
                ValdaLor.Classes.IEntity e = (ValdaLor.Classes.IEntity)r;
                combo.Items.Add(new Entity(e.ID, e.ToString()));
                if (e.ID == oldSelectedID)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillStringComboBox(List<string> list, ref ComboBox combo)
        {
            // Reselection is by text; with nothing selected the key is empty, so an empty string
            // in the list would become selected.
            string oldSelectedText = (combo.SelectedItem != null) ? combo.SelectedItem.ToString() : "";
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (string s in list)
            {
                combo.Items.Add(s);
                if (s == oldSelectedText)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillStringCompletionComboBox(List<string> list, ref EasyCompletionComboBox combo)
        {
            // Same text-based reselection as FillStringComboBox.
            string oldSelectedText = (combo.SelectedItem != null) ? combo.SelectedItem.ToString() : "";
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (string s in list)
            {
                combo.Items.Add(s);
                if (s == oldSelectedText)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillStringCompletionToolStripComboBox(List<string> list, ref EasyCompletionToolStripComboBox combo)
        {
            string oldSelectedText = (combo.SelectedItem != null) ? combo.SelectedItem.ToString() : "";
            int idx = -1;


            combo.Text = "";
            combo.Items.Clear();
            foreach (string s in list)
            {
                combo.Items.Add(s);
                if (s == oldSelectedText)
                    idx = combo.Items.Count - 1;
            }
            combo.SelectedIndex = idx;
        }
        public static void FillPersonToolStripComboBox(ref EasyMultiColumnToolStripComboBox combo, List<Person> persons)
        {
            // Works on the inner combo of the tool strip host, so all filling and reselection
            // logic lives in FillPersonComboBox.
            ValdaLor.Controls.EasyMultiColumnComboBox innerCombo = combo.ComboBox;
            FillPersonComboBox(ref innerCombo, persons);

        }
        public static void FillPersonComboBox(ref EasyMultiColumnComboBox combo, List<Person> persons)
        {
            // The selected row's Value is parsed as an int and compared with person IDs; a
            // non-numeric Value throws a FormatException.
            int oldSelectedID = (combo.SelectedItem != null) ? int.Parse(combo.SelectedItem.Value) : -1000;
            int idx = -1;
            // One row per person with five columns: ID, name, group name (empty when there is no
            // group), code and mobile.
            string[,] data = new string[persons.Count, 5];

            for (int i = 0; i < persons.Count; i++)
            {
                data[i, 0] = persons[i].ID.ToString();
                data[i, 1] = persons[i].Name;
                data[i, 2] = (persons[i].GroupInfo == null) ? "" : persons[i].GroupInfo.Name;
                data[i, 3] = persons[i].Code;
                data[i, 4] = persons[i].Mobile;
                if (persons[i].ID == oldSelectedID)
                    idx = i;
            }

            // Club, Fitness and Academy use student-style column headers, and other software uses
            // customer headers; the column widths are the same in both.
            if (Branding.LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Club || Branding.LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Fitness || Branding.LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Academy)
                combo.SetData(new string[] { LanguageRecord.ID, LanguageRecord.Student_Name, LanguageRecord.GroupName, LanguageRecord.ConsecutiveCode, LanguageRecord.SMSDestinate_Mobile }, new string[] { "50px", "200px", "100px", "70px", "102px" }, data);
            else
                combo.SetData(new string[] { LanguageRecord.ID, LanguageRecord.Customer_Name, LanguageRecord.CustomerGroup, LanguageRecord.ConsecutiveCode, LanguageRecord.Mobile }, new string[] { "50px", "200px", "100px", "70px", "102px" }, data);

            combo.SelectedIndex = idx;

        }
        #endregion

        #region Operation on Images
        public static void SetBackgroundImage(ToolStripItem t, string path, string newpath)
        {
            // The old image is disposed first, even when the new one then fails to load, so the
            // item ends with null rather than a disposed image.
            if (t.BackgroundImage != null)
                t.BackgroundImage.Dispose();
            if (string.IsNullOrEmpty(path))
            {
                t.BackgroundImage = null;
            }
            else
            {

                if (File.Exists(path))
                {
                    try
                    {
                        // The file is copied over newpath and loaded from the copy; Image.FromFile
                        // keeps the copy locked while the image lives, which leaves the source
                        // file free.
                        File.Copy(path, newpath, true);
                        t.BackgroundImage = Image.FromFile(newpath);
                    }
                    catch { t.BackgroundImage = null; }
                }
                else
                    t.BackgroundImage = null;

            }
        }
        #endregion

        #region Operation On Money
        public static string FormatSignedNumber(double d)
        {
            string x = "";
            // The sign goes after the magnitude: -1500 gives the text for 1500 followed by '-',
            // and zero gives an empty string.
            if (d > 0)
                x = ValdaLor.Code.Utils.ToNumberString(d, true) + "+";
            else if (d < 0)
                x = ValdaLor.Code.Utils.ToNumberString(Math.Abs(d), true) + "-";
            return x;
        }
        #endregion

        public static bool ConfirmAndProcessEntities(IList items, Func<int, string> check, Action<int> process)
        {
            int id;
            string message;
            // A single item is checked and confirmed on its own; several items are confirmed once
            // and then each is checked in a loop. The method returns true when processing ran,
            // even if some items were skipped.
            switch (items.Count)
            {
                case 0:
                    return false;
                case 1:
                    id = ((ValdaLor.Classes.IEntity)items[0]).ID;
                    // check returns an empty string to allow the item; any other text, a warning
                    // included, blocks a single item and is shown to the user.
                    message = check(id);
                    if (message != "")
                    {
                        MessageBoxFa.Show(message, "Confirm", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                    if (MessageBoxFa.Show("Do you want to continue with the selected item?", "Confirm", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
                    {
                        process(id);
                        return true;
                    }
                    return false;
                default:
                    if (MessageBoxFa.Show("Do you want to continue with the selected items?", "Confirm", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) != MBFDialogResult.Yes)
                        return false;

                    // Runs after the user confirms and before the first item is processed, with
                    // the batch-operation kind.
                    AccountingData.DataAccess.BuildBackupPath(AccountingData.DataAccess.BackupKind.BeforeBatchOperation);
                    // The progress window is sized to the item count and gets one result line per
                    // item.
                    ProgressWithResultsForm progress = new ProgressWithResultsForm() { Title = "Processing...", ProgressMax = items.Count };
                    progress.Show();
                    foreach (object item in items)
                    {
                        id = ((ValdaLor.Classes.IEntity)item).ID;
                        message = check(id);
                        // Empty check text processes the item. Text starting with "Warning"
                        // processes it and keeps the warning. Any other text skips the item but
                        // still records the message.
                        if (message == "")
                        {
                            process(id);
                            message = "Done";
                        }
                        else if (message.StartsWith("Warning"))
                        {
                            process(id);
                            message = "Done - " + message;
                        }
                        progress.AddResult(id, message);
                    }
                    progress.Title = "Completed";
                    progress.Done();
                    return true;
            }
        }

    }
}
