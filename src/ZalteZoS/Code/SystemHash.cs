/*
 * Computes a machine fingerprint from WMI hardware data and checks the codes stored in the backup
 * database, all on a background thread. CheckHash reads three rows from that database and hashes
 * the first row's code together with the machine code through DoHash. It then hands the result to
 * WriteSerial, which appends it to the stored list when absent and reports to one of two web
 * services, and finally calls ReactivationCheck to compare the decrypted ACode with UCode and the
 * current hardware code. The methods share AccountingData.DataAccess.BackupConnection and open and
 * close it themselves; WriteSerial and SetSerialServer skip their database work when they find it
 * already open.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using ValdaLor.Controls;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Management;

namespace ValdaLor.Code
{
    public class SystemHash
    {
        /// <summary>
        /// Static flag shared across the process; while it is true, the worker started by CheckHash
        /// polls every 20 ms before running its query. This class only reads it.
        /// </summary>
        public static bool RunningTask = false;
        /// <summary>
        /// Returns as soon as the thread starts; the database reads, web service calls and any
        /// message boxes from ReactivationCheck all happen on that worker thread.
        /// </summary>
        public static void CheckHash()
        {
            System.Threading.Thread T = new System.Threading.Thread(delegate()
            {
                // The identifier lookup runs only when the machine code equals one particular
                // stored string; if GetSystemIdentifier throws or yields the fallback value, the
                // whole check stops here and nothing is read or sent.
                if (Licensing.LicenseManager.CurrentMachineCode == StringTable.StringLookup.WLwPSz9dCRr(50362))
                {
                    string systemId = StringTable.StringLookup.WLwPSz9dCRr(49956);
                    try
                    {
                        systemId = Licensing.LicenseManager.GetSystemIdentifier();
                    }
                    catch
                    {
                        systemId = StringTable.StringLookup.WLwPSz9dCRr(49956);
                    }
                    if (systemId == StringTable.StringLookup.WLwPSz9dCRr(49956)) return;
                }

                // Waits in 20 ms steps until RunningTask is cleared, so the query below does not
                // run while that flag is set.
                while (RunningTask)
                {
                    System.Threading.Thread.Sleep(20);
                }

                Utils.OpenConnectionLocal();

                string SQLCmd = StringTable.StringLookup.WLwPSz9dCRr(671122);

                // The query must return at least three rows in a fixed order: the first row's
                // value column gives UCode, the second gives ACode, and the third gives the stored
                // hash list plus a column parsed with bool.Parse, which accepts only true or false
                // in any letter case.
                using (OleDbCommand command = new OleDbCommand(SQLCmd, AccountingData.DataAccess.BackupConnection))
                {
                    using (OleDbDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        string UCode = reader[StringTable.StringLookup.WLwPSz9dCRr(50046)].ToString();
                        reader.Read();
                        string ACode = reader[StringTable.StringLookup.WLwPSz9dCRr(50046)].ToString();
                        reader.Read();
                        string cltText = reader[StringTable.StringLookup.WLwPSz9dCRr(50046)].ToString();
                        bool Active = bool.Parse(reader[StringTable.StringLookup.WLwPSz9dCRr(282406)].ToString());
                        // Reader and connection are closed before WriteSerial runs, because
                        // WriteSerial and SetSerialServer return early when they find
                        // BackupConnection already open.
                        reader.Close();
                        AccountingData.DataAccess.BackupConnection.Close();
                        // hash1 is the encrypted fingerprint for UCode on this machine;
                        // WriteSerial looks for it in the stored list cltText.
                        string hash1 = DoHash(UCode);
                        WriteSerial(UCode, hash1, cltText, Active);
                        // Runs after WriteSerial, so the hash is recorded and reported even when
                        // the ACode checks below fail.
                        ReactivationCheck(UCode, ACode);
                    }
                }
            });

            T.Start();
        }

        /// <summary>
        /// Sends code m and hash list bu through AddSystem, choosing the client by f: 1 and 2 pick
        /// one of two services, and any other value sends nothing and returns false. Exceptions
        /// from the service call reach the caller, and WriteSerial relies on that to fall back from
        /// service 1 to service 2; a plain false result does not trigger the fallback.
        /// </summary>
        static bool SetSerialServer(int f, string m, string bu)
        {
            bool b = false;
            if (f == 1)
                b = new EasyWS.ir.valdalor.product_system.SystemWebService().AddSystem(StringTable.StringLookup.WLwPSz9dCRr(305752), m, Licensing.LicenseManager.CurrentMachineCode, bu);
            else if (f == 2)
                b = new EasyWS.ir.valdalors_system.SystemWebService().AddSystem(StringTable.StringLookup.WLwPSz9dCRr(305752), m, Licensing.LicenseManager.CurrentMachineCode, bu);

            if (b)
            {
                try
                {
                    // With the connection already open the method reports success without running
                    // its statement; errors while opening or executing are swallowed and the
                    // service result is still returned.
                    if (AccountingData.DataAccess.BackupConnection.State == System.Data.ConnectionState.Open) return true;
                    AccountingData.DataAccess.BackupConnection.Open();

                    AccountingData.DataAccess.ExecuteOnBackupDb(StringTable.StringLookup.WLwPSz9dCRr(305780));

                    AccountingData.DataAccess.BackupConnection.Close();
                }
                catch
                {
                }
            }
            return b;
        }

        /// <summary>
        /// Records hash m for code s. d is true when m equals one of the entries of bs split on
        /// '#'; for example bs = "X#Y" with m = "Y" gives d = true, so nothing is written. An empty
        /// bs splits into one empty entry, so d is false for any non-empty m.
        /// </summary>
        static void WriteSerial(string s, string m, string bs, bool a)
        {
            // ff is the list sent to the server; it stays equal to bs unless the block below
            // appends m.
            var ff = bs;
            var d = bs.Split("#".ToCharArray()).Any(h => h == m);
            if (!d)
            {
                // If the connection is already open, the method returns before both the database
                // write and the server call.
                if (AccountingData.DataAccess.BackupConnection.State == System.Data.ConnectionState.Open)
                {
                    return;
                }

                AccountingData.DataAccess.BackupConnection.Open();
                try
                {
                    string SQLCmd = StringTable.StringLookup.WLwPSz9dCRr(305888);
                    OleDbCommand com = new OleDbCommand(SQLCmd, AccountingData.DataAccess.BackupConnection);
                    // The new list is just m when nothing is stored, otherwise bs followed by a
                    // fixed separator string and m.
                    if (bs == "")
                        ff = m;
                    else ff = bs + StringTable.StringLookup.WLwPSz9dCRr(2014) + m;
                    com.Parameters.AddWithValue(StringTable.StringLookup.WLwPSz9dCRr(306038), ff);
                    com.ExecuteNonQuery();
                }
                catch
                {
                }
                // Errors from the write are swallowed, but the connection is still closed
                // afterwards.
                AccountingData.DataAccess.BackupConnection.Close();
            }
            // The server is contacted when the hash was new or the stored flag is false, so a
            // known hash on a record whose flag is true causes no network call.
            if (!a || !d)
            {
                try
                {
                    SetSerialServer(1, s, ff);
                }
                catch
                {
                    try
                    {
                        SetSerialServer(2, s, ff);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Builds a text fingerprint and returns it encrypted with a fixed key through
        /// LicenseManager.EncryptText. The plain text starts with a, a field separator, the machine
        /// code and a record terminator, followed by the properties of five WMI classes and then of
        /// the boot volume.
        /// </summary>
        static string DoHash(string a)
        {
            StringBuilder hash = new StringBuilder();
            hash.Append(a + StringTable.StringLookup.WLwPSz9dCRr(306054) + Licensing.LicenseManager.CurrentMachineCode + StringTable.StringLookup.WLwPSz9dCRr(306060));
            string[] wmicClasses = new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(306066),
                StringTable.StringLookup.WLwPSz9dCRr(306112),
                StringTable.StringLookup.WLwPSz9dCRr(306146),
                StringTable.StringLookup.WLwPSz9dCRr(306170),
                StringTable.StringLookup.WLwPSz9dCRr(306204)};
            string[] wmicDriveProperties = new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(68900),
                StringTable.StringLookup.WLwPSz9dCRr(306786),
                StringTable.StringLookup.WLwPSz9dCRr(306708),
                StringTable.StringLookup.WLwPSz9dCRr(306262),
                StringTable.StringLookup.WLwPSz9dCRr(306822)};
            // wmicProperties[i] lists the properties read from wmicClasses[i], so both arrays must
            // keep the same length and order; the property counts are 5, 12, 7, 6 and 5.
            string[][] wmicProperties = new string[wmicClasses.Length][];
            wmicProperties[0] =
                new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(68900),
                StringTable.StringLookup.WLwPSz9dCRr(68918),
                StringTable.StringLookup.WLwPSz9dCRr(306262),
                StringTable.StringLookup.WLwPSz9dCRr(68950),
                StringTable.StringLookup.WLwPSz9dCRr(306290)};
            wmicProperties[1] =
                new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(306330),
                StringTable.StringLookup.WLwPSz9dCRr(11372),
                StringTable.StringLookup.WLwPSz9dCRr(306358),
                StringTable.StringLookup.WLwPSz9dCRr(306384),
                StringTable.StringLookup.WLwPSz9dCRr(68900),
                StringTable.StringLookup.WLwPSz9dCRr(306412),
                StringTable.StringLookup.WLwPSz9dCRr(306432),
                StringTable.StringLookup.WLwPSz9dCRr(306454),
                StringTable.StringLookup.WLwPSz9dCRr(306470),
                StringTable.StringLookup.WLwPSz9dCRr(306500),
                StringTable.StringLookup.WLwPSz9dCRr(306520),
                StringTable.StringLookup.WLwPSz9dCRr(306534)};
            wmicProperties[2] =
                new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(306330),
                StringTable.StringLookup.WLwPSz9dCRr(306262),
                StringTable.StringLookup.WLwPSz9dCRr(68950),
                StringTable.StringLookup.WLwPSz9dCRr(306554),
                StringTable.StringLookup.WLwPSz9dCRr(306594),
                StringTable.StringLookup.WLwPSz9dCRr(306634),
                StringTable.StringLookup.WLwPSz9dCRr(306664)};
            wmicProperties[3] =
                new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(306330),
                StringTable.StringLookup.WLwPSz9dCRr(306690),
                StringTable.StringLookup.WLwPSz9dCRr(306262),
                StringTable.StringLookup.WLwPSz9dCRr(68950),
                StringTable.StringLookup.WLwPSz9dCRr(306708),
                StringTable.StringLookup.WLwPSz9dCRr(306722)};
            wmicProperties[4] =
                new string[] {
                StringTable.StringLookup.WLwPSz9dCRr(306732),
                StringTable.StringLookup.WLwPSz9dCRr(11372),
                StringTable.StringLookup.WLwPSz9dCRr(306770),
                StringTable.StringLookup.WLwPSz9dCRr(68950),
                StringTable.StringLookup.WLwPSz9dCRr(69340)};
            for (int i = 0; i < wmicClasses.Length; i++)
            {
                string wmicClass = wmicClasses[i];
                ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher(StringTable.StringLookup.WLwPSz9dCRr(279138) + wmicClass);
                System.Management.ManagementObjectCollection collection = searcher.Get();
                // Each returned object contributes its properties joined by the field separator
                // and then the terminator. A property that fails to read adds nothing, but its
                // separator is still written, so later fields keep their positions.
                if (collection.Count > 0)
                {
                    foreach (System.Management.ManagementObject share in searcher.Get())
                    {
                        for (int j = 0; j < wmicProperties[i].Length; j++)
                        {
                            if (j > 0) hash.Append(StringTable.StringLookup.WLwPSz9dCRr(306054));
                            try
                            {
                                hash.Append(GetNetInfo(share[wmicProperties[i][j]]));
                            }
                            catch
                            {
                            }
                        }

                        hash.Append(StringTable.StringLookup.WLwPSz9dCRr(306060));
                    }
                }
                else
                {
                    // With no instances only length minus one separators are written and no
                    // terminator; for the second class, with 12 properties, that is 11 separators.
                    for (int j = 1; j < wmicProperties[i].Length; j++)
                    {
                        hash.Append(StringTable.StringLookup.WLwPSz9dCRr(306054));
                    }
                }
            }

            // The boot volume's properties come last, without a terminator; when GetDiskVol
            // returns null nothing is added.
            ManagementObject diskVolume = GetDiskVol();
            if (diskVolume != null)
            {
                for (int j = 0; j < wmicDriveProperties.Length; j++)
                {
                    if (j > 0) hash.Append(StringTable.StringLookup.WLwPSz9dCRr(306054));
                    try
                    {
                        hash.Append(GetNetInfo(diskVolume[wmicDriveProperties[j]]));
                    }
                    catch
                    {
                    }
                }
            }

            return Licensing.LicenseManager.EncryptText(hash.ToString(), StringTable.StringLookup.WLwPSz9dCRr(306844));
        }

        /// <summary>
        /// Turns one WMI property value into text for the fingerprint. Null gives an empty string.
        /// The field separator is removed before the other steps, then a regex replacement and a
        /// trim are applied; a case-insensitive match against a table of exact values, or two
        /// suffixes, returns a fixed replacement, and any other value has several substrings
        /// removed, each followed by Trim.
        /// </summary>
        static string GetNetInfo(object a)
        {
            if (a == null) return "";
            string sValue = a.ToString();
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(306054), "");
            sValue = Regex.Replace(sValue, StringTable.StringLookup.WLwPSz9dCRr(306860), StringTable.StringLookup.WLwPSz9dCRr(3584));
            sValue = sValue.Trim();
            // Both sides are lowered before comparing, and the first matching rule wins, so the
            // order of these checks matters wherever values overlap.
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(306870)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(306918);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(306930)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(306962);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(306970)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307014);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307024)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307076);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307088)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307128);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307138)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307168);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307176)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307214);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307222)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307254);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307264)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307306);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307316)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307340);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307348)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307390);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307398)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307430);
            if (sValue.ToLower() == StringTable.StringLookup.WLwPSz9dCRr(307438)
                .ToLower()) return StringTable.StringLookup.WLwPSz9dCRr(307468);
            if (sValue.ToLower().EndsWith(StringTable.StringLookup.WLwPSz9dCRr(307476)
                .ToLower())) return StringTable.StringLookup.WLwPSz9dCRr(307502);
            if (sValue.ToLower().EndsWith(StringTable.StringLookup.WLwPSz9dCRr(307510)
                .ToLower())) return StringTable.StringLookup.WLwPSz9dCRr(307528);
            // The same substring is removed twice in this chain, once before and once after two
            // other removals.
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(69086), "")
                .Trim();
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(69136), "")
                .Trim();
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(69176), "")
                .Trim();
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(69086), "")
                .Trim();
            sValue = sValue.Replace(StringTable.StringLookup.WLwPSz9dCRr(69214), "")
                .Trim();
            return sValue;
        }

        /// <summary>
        /// Finds the WMI object tied to the disk that holds the system directory. driveLetter is
        /// the first two characters of Environment.SystemDirectory, so C:\Windows\system32 gives
        /// C:. Three nested queries walk from each outer object to related objects and then to a
        /// third level, each query built from the same property of the level above. Any exception,
        /// including a missing property, yields null.
        /// </summary>
        static ManagementObject GetDiskVol()
        {
            try
            {
                string driveLetter = Environment.SystemDirectory.Substring(0, 2);
                using (ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher(StringTable.StringLookup.WLwPSz9dCRr(307534)))
                {
                    foreach (System.Management.ManagementObject share in searcher.Get())
                    {
                        string bootDir = share[StringTable.StringLookup.WLwPSz9dCRr(307596)].ToString();
                        bootDir = bootDir.Replace(StringTable.StringLookup.WLwPSz9dCRr(6798), StringTable.StringLookup.WLwPSz9dCRr(6798));
                        string query = StringTable.StringLookup.WLwPSz9dCRr(307616) + bootDir +
                            StringTable.StringLookup.WLwPSz9dCRr(307704);
                        using (ManagementObjectSearcher search = new ManagementObjectSearcher(query))
                        {
                            foreach (System.Management.ManagementObject partition in search.Get())
                            {
                                string partitionId = partition[StringTable.StringLookup.WLwPSz9dCRr(307596)].ToString();
                                partitionId = partitionId.Replace(StringTable.StringLookup.WLwPSz9dCRr(6798), StringTable.StringLookup.WLwPSz9dCRr(6798));
                                string newQuery = StringTable.StringLookup.WLwPSz9dCRr(307812) +
                                                   partitionId +
                                                   StringTable.StringLookup.WLwPSz9dCRr(307908);
                                using (ManagementObjectSearcher queryResult = new ManagementObjectSearcher(newQuery))
                                {
                                    foreach (System.Management.ManagementObject logicalDisk in queryResult.Get())
                                    {
                                        // Drive letters are compared in upper case, so c: and C:
                                        // match.
                                        if (logicalDisk[StringTable.StringLookup.WLwPSz9dCRr(307596)].ToString().ToUpper() == driveLetter.ToUpper())
                                        {
                                            // The outermost object is returned, not the partition
                                            // or logical disk that matched.
                                            return share;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Validates ACode against UCode and this machine. Each failed rule shows an information
        /// message and then calls Utils.ExitApp; any exception escaping these checks, such as one
        /// from a null argument, is swallowed by the outer catch.
        /// </summary>
        public static void ReactivationCheck(string uCode, string aCode)
        {
            string code = "";
            try
            {
                if (uCode.Length != 7)
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308012), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                // aCode must be exactly 64 characters before a fixed substring is replaced and the
                // result is decrypted with Branding.LauncherSettings.DefaultName as the key.
                if (aCode.Length != 64)
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308142), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                aCode = aCode.Replace(StringTable.StringLookup.WLwPSz9dCRr(2014), StringTable.StringLookup.WLwPSz9dCRr(69714));
                try
                {
                    code =
                        Licensing.LicenseManager.DecryptText(aCode, Branding.LauncherSettings.DefaultName);
                }
                catch
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308272), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                // The decrypted code must be 37 characters long. The whole code must match one
                // pattern and its first 12 characters another; characters 0 to 6 must equal uCode,
                // and the remaining 25 characters, from index 12, must equal
                // LicenseManager.GetHardwareCode().
                if (code.Length != 37)
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308402), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                if (!Regex.IsMatch(code, StringTable.StringLookup.WLwPSz9dCRr(69720)) || !Regex.IsMatch(code.Substring(0, 12), StringTable.StringLookup.WLwPSz9dCRr(69750)))
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308532), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                if (uCode != code.Substring(0, 7))
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308662), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                if (code.Substring(12) != Licensing.LicenseManager.GetHardwareCode())
                {
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(308792), StringTable.StringLookup.WLwPSz9dCRr(2238), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
            }
            catch
            {
            }
        }
    }
}
