/*
 * Reads licence and trial records from an OleDb database and checks them against this machine and
 * the current clock. Values are stored as Base64 AES ciphertext; EncryptText and DecryptText both
 * derive their key and IV from a passphrase and the shared Salt. GetHardwareCode turns a WMI
 * hardware id into a 25-character code. CheckLicense compares that code, a customer code and an
 * expiry day count against a decrypted 37-character licence. CheckActivation loads the stored
 * fields, runs CheckLicense, shows a message or dialog for each outcome, and on success writes
 * back the highest elapsed day count. That count is shared state, and it is what detects a clock
 * moved backwards.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValdaLor.EasyLock;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.IO;
using System.Management;
using ValdaLor.Controls;
using Microsoft.Win32;

namespace Licensing
{
    class LicenseManager
    {
        /// <summary>
        /// Filled by CheckActivation from the fourth row it reads; an empty value there sends the
        /// user straight to the activation dialog.
        /// </summary>
        public string CustomerName = "";
        /// <summary>
        /// Set by CheckLicense to the base date plus the licence's day count. CheckActivation first
        /// resets it to the current time, so after an early Invalid or Wrong result it still holds
        /// that time.
        /// </summary>
        public DateTime ExpiryDate;
        /// <summary>
        /// Only CheckLicense's permanent branch sets this to true.
        /// </summary>
        public Boolean IsPermanent = false;
        /// <summary>
        /// Highest day count since the base date seen so far. CheckActivation loads it from the
        /// database, CheckLicense raises it to today's count, and the Valid branch stores it again.
        /// A current count below it is reported as clock tampering.
        /// </summary>
        public int LastElapsedDays = 0;
        /// <summary>
        /// Passphrase for CheckLicense's licence decryption, fixed for the lifetime of the instance
        /// by the constructor.
        /// </summary>
        private string keyPassPhrase = "";

        public LicenseManager(string passPhrase)
        {
            keyPassPhrase = passPhrase;
        }

        #region EasyLock Encrypt/Decrypt
        /// <summary>
        /// Wraps DecryptText so that any failure becomes one plain Exception with a fixed message.
        /// Such failures include bad Base64, a wrong passphrase or an empty argument. IsTrialValid
        /// and CheckLicense catch it as a whole and treat it as an invalid licence.
        /// </summary>
        static string
                    SafeDecrypt(string cipherText, string passPhrase)
        {
            try
            {
                return DecryptText(cipherText, passPhrase);
            }
            catch
            {
                throw new Exception(StringTable.StringLookup.WLwPSz9dCRr(-1473226438 ^ -1473161966));
            }
        }

        /// <summary>
        /// ScrambleDigits indexes this table with values 0 through 109, so it must hold at least
        /// 110 entries. Entries 100 to 109 are alternate forms for the two-digit groups 0 to 9.
        /// Their concatenation must still parse as a decimal Int128 in GetHardwareCode.
        /// </summary>
        static string[] DigitMap = unchecked(new string[] { 
            StringTable.StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147361111),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)830642206 << 5 ^ 810748398),
            StringTable.StringLookup.WLwPSz9dCRr(-928924312 ^ -928927348),
            StringTable.StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446339040),
            StringTable.StringLookup.WLwPSz9dCRr(-1247591986 ^ -1247589512),
            StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -769944970),
            StringTable.StringLookup.WLwPSz9dCRr(-1292407088 ^ -1292410366),
            StringTable.StringLookup.WLwPSz9dCRr(-349202390 ^ -349204110),
            StringTable.StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990560411),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)413734169 ^ 413735301),
            StringTable.StringLookup.WLwPSz9dCRr(-(-1569126387) ^ 1569110129),
            StringTable.StringLookup.WLwPSz9dCRr(-754153088 ^ -754137202),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)2002028090 ^ 2002096472),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)75440181 >> 4 ^ 4646249),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)847702831 ^ 847772765),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)60345478 ^ 60414972),
            StringTable.StringLookup.WLwPSz9dCRr(-560434145 ^ -560372835),
            StringTable.StringLookup.WLwPSz9dCRr(~82540543 ^ -82468982),
            StringTable.StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355803301),
            StringTable.StringLookup.WLwPSz9dCRr(~-687691223 ^ 687620684),
            StringTable.StringLookup.WLwPSz9dCRr(-1867941432 ^ -1868009878),
            StringTable.StringLookup.WLwPSz9dCRr(-1919833369 ^ -1919894195),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)343733064 ^ 343794938),
            StringTable.StringLookup.WLwPSz9dCRr(2072413209 + 1893622677 ^ -328863724),
            StringTable.StringLookup.WLwPSz9dCRr(1496740847 + -1885650349 ^ -388980352),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1144799035 ^ 1144858865),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)2002443517 ^ 74796574 ^ 1932428593),
            StringTable.StringLookup.WLwPSz9dCRr(-1919833369 ^ -1919894211),
            StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616899923),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1469290837 >> 5 ^ 45976352),
            StringTable.StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990544753),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)957002023 ^ 957064917),
            StringTable.StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590404048),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)864743698 >> 5 ^ 27034688),
            StringTable.StringLookup.WLwPSz9dCRr(-84099230 ^ -84039840),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)880231639 ^ 880172253),
            StringTable.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063378143),
            StringTable.StringLookup.WLwPSz9dCRr(-880377517 ^ -880305847),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)848858698 ^ 848926312),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1173463166 ^ 1173403732),
            StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153983523),
            StringTable.StringLookup.WLwPSz9dCRr(-1380076831 + 395487597 ^ -984529804),
            StringTable.StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -385927964),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)179208901 >> 4 ^ 11268198),
            StringTable.StringLookup.WLwPSz9dCRr(-90010482 + 1933525012 ^ 1843451120),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)775450077 >> 4 ^ 48406151),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1991321002 ^ 121552107 ^ 1905164579),
            StringTable.StringLookup.WLwPSz9dCRr(1071421859 + 1337851101 ^ -1885630742),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)567480967 ^ 567413493),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1408768718 ^ 1408828084),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1199729221 ^ 1199796935),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)864743698 >> 5 ^ 27086594),
            StringTable.StringLookup.WLwPSz9dCRr(-(-1569126387) ^ 1569189729),
            StringTable.StringLookup.WLwPSz9dCRr(-1867941432 ^ -1868013230),
            StringTable.StringLookup.WLwPSz9dCRr(~82540543 ^ -82472798),
            StringTable.StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962581178),
            StringTable.StringLookup.WLwPSz9dCRr(-964387980 - -229500460 ^ -734815990),
            StringTable.StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292814574),
            StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -770013598),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)971577534 ^ 971505788),
            StringTable.StringLookup.WLwPSz9dCRr(1071421859 + 1337851101 ^ -1885630902),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)100404667 ^ 100472169),
            StringTable.StringLookup.WLwPSz9dCRr(-1474081986 ^ -1474145308),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)594959641 ^ 595019259),
            StringTable.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020529505),
            StringTable.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745092891),
            StringTable.StringLookup.WLwPSz9dCRr(-964387980 - -229500460 ^ -734815910),
            StringTable.StringLookup.WLwPSz9dCRr(1071421859 + 1337851101 ^ -1885630590),
            StringTable.StringLookup.WLwPSz9dCRr(-1285994703 ^ -1286054341),
            StringTable.StringLookup.WLwPSz9dCRr(-1531508853 ^ -1186294726 ^ 503089827),
            StringTable.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745037993),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)978109719 ^ 978181133),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)521594881 ^ 521578349),
            StringTable.StringLookup.WLwPSz9dCRr(-204959646 ^ -204895936),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)521594881 ^ 521662763),
            StringTable.StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446277684),
            StringTable.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063378423),
            StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153983827),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)971577534 ^ 971506164),
            StringTable.StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819312303),
            StringTable.StringLookup.WLwPSz9dCRr(-372062894 ^ -371991544),
            StringTable.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128491758),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1991321002 ^ 121552107 ^ 1905164331),
            StringTable.StringLookup.WLwPSz9dCRr(-560434145 ^ -560370323),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)343733064 ^ 343796274),
            StringTable.StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446277764),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1931120630 ^ 1931187836),
            StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616901411),
            StringTable.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075482481),
            StringTable.StringLookup.WLwPSz9dCRr(-(528436732) ^ -528372826),
            StringTable.StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875948650),
            StringTable.StringLookup.WLwPSz9dCRr(-716361895 ^ -716425493),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)717096943 >> 3 ^ 89577799),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)594959641 ^ 595018971),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1199729221 ^ 1199797135),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1761746341 ^ 1761805431),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)1408768718 ^ 1408828180),
            StringTable.StringLookup.WLwPSz9dCRr(-1640046429 ^ -1639974591),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)2087946958 >> 1 ^ 1043913869),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)378507587 ^ 378439857),
            StringTable.StringLookup.WLwPSz9dCRr(-178647808 ^ -178580230),
            StringTable.StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147430875),
            StringTable.StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550835227),
            StringTable.StringLookup.WLwPSz9dCRr(-884741172 ^ -884805154),
            StringTable.StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1273051734),
            StringTable.StringLookup.WLwPSz9dCRr(-175164078 ^ -175231120),
            StringTable.StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819313111),
            StringTable.StringLookup.WLwPSz9dCRr(122069316 - -178026615 ^ 300111771),
            StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -936154764),
            StringTable.StringLookup.WLwPSz9dCRr((Int32)775450077 >> 4 ^ 48464145)
        });

        /// <summary>
        /// EncryptText and DecryptText both use this salt, so a given passphrase yields the same
        /// key and IV in each. Changing it makes every stored ciphertext undecryptable.
        /// </summary>
        static byte[] Salt = Encoding.ASCII.GetBytes(StringTable.StringLookup.WLwPSz9dCRr(-1544009532 << 3 ^ 532896794));
        /// <summary>
        /// Splits the value into 20 base-100 groups, least significant first, and appends one
        /// DigitMap entry per group. Example: 1234 gives DigitMap[34], then DigitMap[12], then
        /// DigitMap[100] for groups 2 to 18, then DigitMap[0] for group 19. The output is therefore
        /// in reversed group order.
        /// </summary>
        private static string ScrambleDigits(Int128 value)
        {
            String b = "";
            for (int i = 0; i < 20; i++)
            {
                // r is the lowest two decimal digits still left in the value.
                long r = (long)(value % 100);
                value /= 100;
                // The last group (i = 19) always uses the plain entry, even when it is below 10.
                if (r < 10 && i < 19)
                {
                    b += DigitMap[r + 100];
                }
                else
                {
                    b += DigitMap[r];
                }
            }
            return b;
        }

        #endregion

        /// <summary>
        /// Writes the value in the given radix. The digit for remainder i is character i of a table
        /// string, and the allowed radix is capped by that string's length. Example: 75 in radix 37
        /// gives 75 % 37 = 1, then 2 % 37 = 2, so the output is table[2] followed by table[1].
        /// </summary>
        static public string ToRadixString(Int128 value, int radix)
        {
            // A radix beyond the table length would index past the digit string inside the loop.
            if (radix < 2 || radix > StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616906487).Length)
            {
                throw new ArgumentException(StringTable.StringLookup.WLwPSz9dCRr((Int32)1845776342 ^ 1845838658) + StringTable.StringLookup.WLwPSz9dCRr((Int32)1320793573 >> 5 ^ 41206249).Length.ToString());
            }
            if (value == 0)
            {
                // Zero needs its own result because the loop below would produce no digits.
                return StringTable.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502447858);
            }
            // Digits are filled from the end of the buffer backwards, so the most significant
            // digit ends up first and no reversal is needed.
            int charPos = 64 - 1;
            Int128 abs = value;
            if (abs < 0)
            {
                // The loop works on the magnitude; the sign is added back after the digits are
                // built.
                abs *= -1;
            }
            char[] buffer = new char[64];
            for (; abs != 0; abs /= radix)
            {
                int i = (int)(abs % radix);
                buffer[charPos--] = StringTable.StringLookup.WLwPSz9dCRr((Int32)957002023 ^ 957070689)[i];
            }

            // Takes only the filled tail of the buffer, from the last written position to the end.
            string result = new string(buffer, charPos + 1, 64 - charPos - 1);
            if (value < 0)
            {
                result = StringTable.StringLookup.WLwPSz9dCRr((Int32)1064469112 - 706941484 ^ 357531158) + result;
            }

            return result;
        }

        /// <summary>
        /// Reads the hardware id and removes one substring from it. It parses the rest as
        /// hexadecimal, scrambles the decimal digits, parses the scrambled text back as a decimal
        /// number, writes it in radix 37 and pads it to at least 25 characters. CheckLicense
        /// compares the result with the 25 characters that follow index 12 in a 37-character
        /// licence.
        /// </summary>
        static public string GetHardwareCode()
        {
            string p = ReadHardwareId();
            p = p.Replace(StringTable.StringLookup.WLwPSz9dCRr(-178647808 ^ -178650278), "");
            // Throws FormatException if the cleaned id, or ReadHardwareId's fallback string, is
            // not valid hexadecimal.
            Int128 p2 = Int128.Parse(p, System.Globalization.NumberStyles.HexNumber);
            // Turns the scrambled string back into a number, so the mapping also changes the
            // magnitude and not just the digit order.
            Int128 p3 = Int128.Parse(ScrambleDigits(p2));
            string full = ToRadixString(p3, 37);
            // A short radix-37 result is padded to 25 characters, the exact length of the hardware
            // part of a licence.
            while (full.Length < 25)
            {
                full += StringTable.StringLookup.WLwPSz9dCRr((Int32)1446219904 ^ 1446157396);
            }
            // Each call also updates the cache, including the call made inside CheckLicense.
            CurrentMachineCode = full;
            return full;
        }

        /// <summary>
        /// Empty until GetHardwareCode has run at least once.
        /// </summary>
        public static string CurrentMachineCode = "";

        /// <summary>
        /// Runs a WMI query and reads three properties from each result object; when there are
        /// several objects, the last successful reads win. If the first value is empty or
        /// whitespace, it falls back to a registry value under LocalMachine. Only the first value
        /// is cleaned by the removals below. The three values are then joined with two separator
        /// strings.
        /// </summary>
        static public string GetSystemIdentifier()
        {
            String strResult = "";
            String strResult1 = "";
            String strResult2 = "";

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.StringLookup.WLwPSz9dCRr((Int32)567480967 ^ 567418461));

            foreach (ManagementObject share in searcher.Get())
            {
                // Each property is read in its own try. A missing or null property makes ToString
                // throw, and that field keeps its earlier value or stays empty.
                try
                {
                    strResult = share[StringTable.StringLookup.WLwPSz9dCRr((Int32)1996466438 ^ 1996399650)].ToString();
                }
                catch { }
                try
                {
                    strResult1 = share[StringTable.StringLookup.WLwPSz9dCRr((Int32)1931120630 ^ 1931182784)].ToString();
                }
                catch { }
                try
                {
                    strResult2 = share[StringTable.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075479485)].ToString();
                }
                catch { }
            }
            if (String.IsNullOrEmpty(strResult) || String.IsNullOrEmpty(strResult.Trim()))
            {
                try
                {
                    // OpenSubKey returns null when the key does not exist, which the check below
                    // handles; any other registry failure is swallowed.
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey(StringTable.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502383298));

                    if (regKey != null)
                    {
                        strResult = (String)regKey.GetValue(StringTable.StringLookup.WLwPSz9dCRr((Int32)75440181 >> 4 ^ 4652999));
                    }
                }
                catch { }
            }
            // Each removal is followed by Trim, so whitespace exposed by one removal is gone
            // before the next removal runs.
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr((Int32)1173463166 ^ 1173400992), "").Trim();
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr(-1531508853 ^ -1186294726 ^ 503094689), "").Trim();
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr(-754153088 ^ -754088008), "").Trim();
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr(-444643988 ^ -444708686), "").Trim();
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr(-2010869095 ^ -2010800953), "").Trim();
            strResult = strResult.Replace(StringTable.StringLookup.WLwPSz9dCRr((Int32)1863159295 ^ 578739221 ^ 1299341214), "").Trim();
            return strResult + StringTable.StringLookup.WLwPSz9dCRr((Int32)864743698 >> 5 ^ 27034706) + strResult1 + StringTable.StringLookup.WLwPSz9dCRr(-1292407088 ^ -1292387062) + strResult2;
        }

        /// <summary>
        /// Returns a property of the first WMI result only; the return inside the loop ends it on
        /// the first pass. If there are no results or an exception occurs, a fixed fallback string
        /// is returned instead.
        /// </summary>
        static private string ReadHardwareId()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.StringLookup.WLwPSz9dCRr(1496740847 + -1885650349 ^ -388974396));

                foreach (ManagementObject share in searcher.Get())
                {
                    return share[StringTable.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502383990)].ToString();
                }
            }
            catch { }
            return StringTable.StringLookup.WLwPSz9dCRr(-1179029347 - 361850386 ^ -1540815773);
        }

        /// <summary>
        /// Opens the connection only if it was closed and closes it only in that case, so a
        /// caller's open connection stays open. Reads one column of the first row, decrypts it with
        /// a fixed passphrase, and parses it as a day count from the base date. Any failure in
        /// reading or decrypting yields null.
        /// </summary>
        static public DateTime? ReadStartDate(OleDbConnection connection)
        {
            DateTime? result = null;
            var mustOpen = connection.State != System.Data.ConnectionState.Open;
            if (mustOpen)
            {
                connection.Open();
            }
            try
            {
                var config = StringTable.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128496316);
                OleDbCommand command = new OleDbCommand(config, connection);
                OleDbDataReader dr = command.ExecuteReader();
                // The return value of Read is ignored. With no rows, the column access throws and
                // the catch turns the result into null.
                dr.Read();
                string value = dr[StringTable.StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766755791)].ToString();
                dr.Close();
                value = DecryptText(value, StringTable.StringLookup.WLwPSz9dCRr(-2010869095 ^ -2010800865));
                int days;
                if (int.TryParse(value, out days))
                {
                    // Example: a stored value of 100 gives the date 100 days after the base date.
                    result = new DateTime(2015, 1, 1).AddDays(days);
                }
            }
            catch (Exception)
            {
                result = null;
            }
            if (mustOpen)
            {
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Computes whole days from the base date to today, encrypts them, and writes them with a
        /// parameterised non-query. It follows the same open-only-if-closed pattern as
        /// ReadStartDate. There is no catch, so a failing query propagates to the caller.
        /// </summary>
        static public void StoreElapsedDays(OleDbConnection connection)
        {
            var close = connection.State != System.Data.ConnectionState.Open;
            if (close)
            {
                connection.Open();
            }
            // A system date before the base date gives a negative count, which is still encrypted
            // as text such as "-5".
            int days = (DateTime.Today - new DateTime(2015, 1, 1)).Days;
            string encrypted = EncryptText(days.ToString(), StringTable.StringLookup.WLwPSz9dCRr((Int32)75440181 >> 4 ^ 4652421));
            string query = StringTable.StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1535778180);
            OleDbCommand cmd = new OleDbCommand(query, connection);
            cmd.Parameters.AddWithValue(StringTable.StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938247107), encrypted);
            cmd.ExecuteNonQuery();

            if (close)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Derives a 32-byte key and then a 16-byte IV from the passphrase and Salt with
        /// Rfc2898DeriveBytes. Because the IV comes from the passphrase, the same plaintext and
        /// passphrase always give the same Base64 output. An empty plaintext or passphrase throws
        /// ArgumentNullException.
        /// </summary>
        public static String EncryptText(String plainText, string passPhrase)
        {
            if (String.IsNullOrEmpty(plainText)) throw new ArgumentNullException(StringTable.StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24281415));
            if (String.IsNullOrEmpty(passPhrase)) throw new ArgumentNullException(StringTable.StringLookup.WLwPSz9dCRr(~-1370305984 ^ 1370236321));
            RijndaelManaged aesAlg = null;
            try
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(passPhrase, Salt);
                aesAlg = new RijndaelManaged { KeySize = 256 };
                // The key bytes must be taken before the IV bytes. DecryptText draws them in the
                // same order from its own derive stream.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // Disposing the writer and then the CryptoStream flushes the final padded
                    // block. ToArray is called only after both inner usings close, so the
                    // ciphertext is complete.
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                    }
                    return Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }
        }

        /// <summary>
        /// The inverse of EncryptText, with identical key and IV derivation. Invalid Base64 throws
        /// FormatException, and a wrong passphrase normally fails during padding removal with a
        /// CryptographicException. Callers catch both.
        /// </summary>
        public static string DecryptText(string cipherText, string passPhrase)
        {
            // Check arguments.
            if (string.IsNullOrEmpty(cipherText)) throw new ArgumentNullException(StringTable.StringLookup.WLwPSz9dCRr(~851757534 ^ -851827173));
            if (string.IsNullOrEmpty(passPhrase)) throw new ArgumentNullException(StringTable.StringLookup.WLwPSz9dCRr(-2021976886 ^ -2022046508));

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged aesAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string plaintext;

            try
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(passPhrase, Salt);
                aesAlg = new RijndaelManaged { KeySize = 256 };
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                // The whole ciphertext is decrypted into memory and read as text with
                // StreamReader's default encoding detection.
                using (MemoryStream msDecrypt = new MemoryStream(cipherBytes))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            // Every decrypted result passes through this substitution before it is returned, so it
            // affects all callers: trial, licence and stored day counts.
            plaintext = plaintext.Replace(StringTable.StringLookup.WLwPSz9dCRr((Int32)567480967 ^ 567411413), StringTable.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063306003));
            return plaintext;
        }

        /// <summary>
        /// Opens the connection itself; if it is already open, Open throws and the first catch
        /// reports it. The query's rows are read in a fixed order: rows four, five and six supply
        /// the customer name, the licence text and the encrypted day count. After the day count is
        /// decrypted into LastElapsedDays, CheckLicense decides which dialog to show. Only a Valid
        /// licence whose day count is stored successfully returns true without a dialog.
        /// </summary>
        public Boolean CheckActivation(OleDbConnection connection)
        {
            string p, p2, p3;
            try
            {
                connection.Open();
                string k = StringTable.StringLookup.WLwPSz9dCRr((Int32)1125924511 ^ 1125985813);
                OleDbCommand command = new OleDbCommand(k, connection);
                OleDbDataReader reader = command.ExecuteReader();
                // The return of Read is not checked. If the query yields fewer rows, the column
                // access throws and the method returns false after a message.
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                CustomerName = p = reader[StringTable.StringLookup.WLwPSz9dCRr(-667584404 ^ -667567342)].ToString();
                reader.Read();
                p2 = reader[StringTable.StringLookup.WLwPSz9dCRr((Int32)847702831 ^ 847652945)].ToString();
                reader.Read();
                p3 = reader[StringTable.StringLookup.WLwPSz9dCRr((Int32)1125924511 ^ 1125973473)].ToString();
                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128489782) + ex.Message, StringTable.StringLookup.WLwPSz9dCRr((Int32)651850920 ^ 651878912), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // If the stored day count cannot be decrypted or is not an integer, the method reports
            // it and returns false without offering activation.
            try
            {
                p3 = DecryptText(p3, StringTable.StringLookup.WLwPSz9dCRr((Int32)1173463166 ^ 1173401592));
                int storedDays;
                if (!int.TryParse(p3, out storedDays))
                {
                    throw new Exception();
                }
                LastElapsedDays = storedDays;
            }
            catch
            {
                unchecked { MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(-164819796 ^ -164880930), StringTable.StringLookup.WLwPSz9dCRr(-1318064474 - -2019050307 ^ 701015873), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error); }
                return false;
            }
            // Created before the empty-field check so the same form instance serves the first-run
            // path and the Invalid and Wrong branches.
            var activationForm = new LicenseActivation.ActivationForm(ActivationType.Activation, this, connection);
            // An empty customer name or licence text counts as not yet activated. Only on this
            // path does the dialog's OK result decide the return value.
            if (p == "" || p2 == "")
            {
                return (activationForm.ShowDialog() == DialogResult.OK);
            }
            // Reset so that any early return from CheckLicense leaves ExpiryDate at the current
            // time.
            ExpiryDate = DateTime.Now;
            string o = StringTable.StringLookup.WLwPSz9dCRr(-204959646 ^ -204978848);
            string e = StringTable.StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147432903);
            string maxresult = StringTable.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075480639);
            // Besides returning a status, CheckLicense refreshes CurrentMachineCode and, when the
            // clock checks pass, raises LastElapsedDays.
            var status = CheckLicense(p2, p);
            switch (status)
            {
                // The activation form is shown, but the method returns false whatever the dialog
                // result is.
                case LicenseTypes.LicenseStatus.Invalid:
                    MessageBoxFa.Show(o, StringTable.StringLookup.WLwPSz9dCRr(-560434145 ^ -560405833), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                case LicenseTypes.LicenseStatus.WrongMachine:
                case LicenseTypes.LicenseStatus.WrongCustomer:
                    MessageBoxFa.Show(o, StringTable.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020563747), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                // No form is offered; the user only sees a message.
                case LicenseTypes.LicenseStatus.ClockTampered:
                    MessageBoxFa.Show(e, StringTable.StringLookup.WLwPSz9dCRr(-880377517 ^ -880404485), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
                // The extension form is shown after an information message, and the return is
                // false regardless of its result.
                case LicenseTypes.LicenseStatus.Expired:
                    LicenseActivation.ActivationForm extensionForm = new LicenseActivation.ActivationForm(ActivationType.Extension, this, connection);
                    MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -328862682), StringTable.StringLookup.WLwPSz9dCRr(~422757598 ^ -422827823), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    extensionForm.ShowDialog();
                    return false;
                // Stores LastElapsedDays, already raised by CheckLicense to today's count, so the
                // next run has a new floor for the clock check. For a permanent licence the stored
                // value is rewritten unchanged. A failed write returns false even though the
                // licence itself passed.
                case LicenseTypes.LicenseStatus.Valid:
                    try
                    {
                        connection.Open();
                        string encryptedDays = EncryptText(LastElapsedDays.ToString(), StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173087330));
                        var query = StringTable.StringLookup.WLwPSz9dCRr(-1474081986 ^ -1474149212);
                        OleDbCommand updateCommand = new OleDbCommand(query, connection);
                        updateCommand.Parameters.AddWithValue(StringTable.StringLookup.WLwPSz9dCRr(-928924312 ^ -928962500), encryptedDays);
                        updateCommand.ExecuteNonQuery();
                        connection.Close();
                    }
                    catch
                    {
                        connection.Close();
                        MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr((Int32)413734169 ^ 413663505), StringTable.StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563215356), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                    return true;
                // Catches any status value not handled above.
                default:
                    MessageBoxFa.Show(maxresult, StringTable.StringLookup.WLwPSz9dCRr(-92376904 ^ -92346864), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
            }
        }

        /// <summary>
        /// Static check of a trial record: row one holds the trial text and row two the encrypted
        /// day count. The customer and machine are not compared, and no new day count is written.
        /// The trial text is decrypted with the caller's passphrase and is read with the same
        /// layout as a licence, with the day count at characters 7 to 11.
        /// </summary>
        public static Boolean IsTrialValid(OleDbConnection connection, string passPhrase)
        {
            string p, p2;
            int storedDays;
            try
            {
                connection.Open();
                string query = StringTable.StringLookup.WLwPSz9dCRr(-204959646 ^ -204897250);
                OleDbCommand command = new OleDbCommand(query, connection);
                OleDbDataReader reader = command.ExecuteReader();
                reader.Read();
                p = reader[StringTable.StringLookup.WLwPSz9dCRr((Int32)100404667 ^ 100454085)].ToString();
                reader.Read();
                p2 = reader[StringTable.StringLookup.WLwPSz9dCRr(~82540543 ^ -82556034)].ToString();
                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(-884741172 ^ -884801850) + ex.Message, StringTable.StringLookup.WLwPSz9dCRr(122069316 - -178026615 ^ 300125971), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // Failure to decrypt or parse the stored day count gives a message and false.
            try
            {
                p2 = DecryptText(p2, StringTable.StringLookup.WLwPSz9dCRr((Int32)567480967 ^ 567418113));
                if (!int.TryParse(p2, out storedDays))
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr((Int32)1996466438 ^ 1996405884), StringTable.StringLookup.WLwPSz9dCRr((Int32)2002443517 ^ 74796574 ^ 1932461131), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // An empty trial text is reported before any decryption is attempted.
            if (p == "")
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(1825818237 ^ -1803861312 ^ -123104925), StringTable.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020563747), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // Applies the same kind of substring substitution that CheckLicense uses before
            // decrypting.
            p = p.Replace(StringTable.StringLookup.WLwPSz9dCRr((Int32)1569126387 ^ 1569124397), StringTable.StringLookup.WLwPSz9dCRr((Int32)1931120630 ^ 1931190180));
            string decrypted = "";
            try
            {
                decrypted = SafeDecrypt(p, passPhrase);
            }
            catch
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr((Int32)978109719 ^ 978178827), StringTable.StringLookup.WLwPSz9dCRr((Int32)1931120630 ^ 1931090270), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            var baseDate = new DateTime(2015, 1, 1);
            TimeSpan n = new TimeSpan(DateTime.Now.Ticks);
            // This parse is outside any try. A decrypted text shorter than 12 characters, or with
            // non-digits at positions 7 to 11, throws to the caller.
            var expiryDays = int.Parse(decrypted.Substring(7, 5));
            // This day count is treated as unlimited, and the method returns before any clock
            // check.
            if (expiryDays == 87654)
            {
                return true;
            }
            // The Days component truncates toward zero. Example: 100.6 days after the base date
            // counts as 100.
            int elapsedDays = n.Subtract(new TimeSpan(baseDate.Ticks)).Days;
            if (elapsedDays < 0)
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -936155708), StringTable.StringLookup.WLwPSz9dCRr((Int32)717096943 >> 3 ^ 89609813), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // Example: a stored count of 3000 against a clock showing 2990 days fails here; an
            // equal count passes.
            if (elapsedDays < storedDays)
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -936155708), StringTable.StringLookup.WLwPSz9dCRr((Int32)717096943 >> 3 ^ 89609813), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // Example: a day count of 400 expires once the current time passes the start of day
            // 400 after the base date.
            if (baseDate.AddDays(expiryDays) < DateTime.Now)
            {
                MessageBoxFa.Show(StringTable.StringLookup.WLwPSz9dCRr((Int32)1469290837 >> 5 ^ 45976122), StringTable.StringLookup.WLwPSz9dCRr((Int32)717096943 >> 3 ^ 89609813), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the licence in a fixed order: length, decryption, decrypted length, two patterns,
        /// customer, machine, permanent marker, clock, then expiry. The decrypted layout is a
        /// 7-character customer code, then a 5-digit expiry day count, then the 25-character
        /// hardware code. ExpiryDate and LastElapsedDays are updated as side effects on the later
        /// paths.
        /// </summary>
        public LicenseTypes.LicenseStatus CheckLicense(string text, string customerCode)
        {
            // Sixty-four Base64 characters decode to 48 bytes. That is three AES blocks, the size
            // that 37 single-byte characters plus PKCS7 padding produce.
            if (text.Length != 64)
            {
                return LicenseTypes.LicenseStatus.Invalid;
            }
            // The substitution happens after the length check, so the length rule applies to the
            // text as entered.
            text = text.Replace(StringTable.StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885695650), StringTable.StringLookup.WLwPSz9dCRr(-913660709 ^ -913591159));
            string result;
            try
            {
                result = SafeDecrypt(text, keyPassPhrase);
            }
            catch
            {
                return LicenseTypes.LicenseStatus.Invalid;
            }
            if (result.Length != 37)
            {
                return LicenseTypes.LicenseStatus.Invalid;
            }
            // The first pattern covers the whole decrypted text; the second covers only the
            // customer and day-count prefix.
            if (!Regex.IsMatch(result, StringTable.StringLookup.WLwPSz9dCRr((Int32)2002443517 ^ 74796574 ^ 1932427963)))
            {
                return LicenseTypes.LicenseStatus.Invalid;
            }
            if (!Regex.IsMatch(result.Substring(0, 12), StringTable.StringLookup.WLwPSz9dCRr((Int32)864743698 >> 5 ^ 27084798)))
            {
                return LicenseTypes.LicenseStatus.Invalid;
            }
            if (customerCode != result.Substring(0, 7))
            {
                return LicenseTypes.LicenseStatus.WrongCustomer;
            }
            if (result.Substring(12) != GetHardwareCode())
            {
                return LicenseTypes.LicenseStatus.WrongMachine;
            }
            var baseDate = new DateTime(2015, 1, 1);
            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            // The regex checks guard this parse. Example: "01234" parses to 1234 days.
            var expiryDays = int.Parse(result.Substring(7, 5));
            // The permanent marker returns Valid before the clock checks, so LastElapsedDays is
            // not raised on this path.
            if (expiryDays == 87654)
            {
                ExpiryDate = baseDate.AddDays(expiryDays);
                IsPermanent = true;
                return LicenseTypes.LicenseStatus.Valid;
            }
            // Counts whole days from the base date to now; the result is negative only when the
            // clock is set before the base date.
            int elapsedDays = now.Subtract(new TimeSpan(baseDate.Ticks)).Days;
            if (elapsedDays < 0)
            {
                return LicenseTypes.LicenseStatus.ClockTampered;
            }
            if (elapsedDays < LastElapsedDays)
            {
                return LicenseTypes.LicenseStatus.ClockTampered;
            }
            // Raised before the expiry check, so an Expired result also carries today's count in
            // memory. CheckActivation stores it only on Valid.
            LastElapsedDays = elapsedDays;
            ExpiryDate = baseDate.AddDays(expiryDays);
            // Compared with the current time, so the licence expires at the start of its expiry
            // day.
            if (ExpiryDate < DateTime.Now)
            {
                return LicenseTypes.LicenseStatus.Expired;
            }
            return LicenseTypes.LicenseStatus.Valid;
        }
    }
}
