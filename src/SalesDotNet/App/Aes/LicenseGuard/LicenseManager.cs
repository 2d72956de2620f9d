/*
 * Checks a hardware-bound activation key against license data stored in an OLE DB database, and
 * reports a bad key, an expired key or a clock that has gone backwards. The key and a stored day
 * stamp are AES-encrypted strings whose key and IV are derived from a password with PBKDF2
 * (EncryptText and DecryptText). Messages, queries, patterns and passwords all come from
 * StringLookup.StringDecoder.Decode. ValidateLicense decrypts a key into a 37-character payload: a
 * 7-character customer id, a 5-digit day count from a fixed base date, and a 25-character code
 * that must equal ComputeMachineCode's output. VerifyActivation loads the product id, key and
 * last-check day into instance state, calls ValidateLicense, and on success writes the day stamp
 * back. CheckLicenseValidity is a static recheck that does the date checks without the
 * machine-code comparison.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using ValdaLor.Controls;
using ValdaLor.EasyLock;
using LicenseCodes;
using ActivationDialogs;

namespace LicenseGuard
{
    /// <summary>
    /// Instance fields hold the outcome of one validation. ExpiryDate and IsPermanent are set by
    /// ValidateLicense. ProductId is set by VerifyActivation. LastCheckDay is loaded from the
    /// database by VerifyActivation before ValidateLicense compares it with today and advances it.
    /// Static members (DigitTable, Salt, MachineCode) are shared across instances.
    /// </summary>
    class LicenseManager
    {
        /// <summary>
        /// 授权到期时间
        /// </summary>
        public DateTime ExpiryDate;
        /// <summary>
        /// 是否永久授权
        /// </summary>
        public bool IsPermanent = false;
        /// <summary>
        /// 上次校验的天数
        /// </summary>
        public int LastCheckDay = 0;
        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductId = "";
        /// <summary>
        /// Lookup table read only by ExpandDigits, at indices 0 to 109. Indices 0–99 serve
        /// two-digit groups, and 100–109 serve groups below 10 in every position except the last.
        /// Reordering entries changes every machine code and so invalidates issued keys.
        /// </summary>
        private static string[] DigitTable = unchecked(new string[] {
            StringLookup.StringDecoder.Decode(-190418073 ^ -190416623),
            StringLookup.StringDecoder.Decode(~-1922564470 ^ 1922567011),
            StringLookup.StringDecoder.Decode(470214089 + -182854972 ^ 287362113),
            StringLookup.StringDecoder.Decode(675635412 ^ 675637778),
            StringLookup.StringDecoder.Decode(866349532 ^ 866351938),
            StringLookup.StringDecoder.Decode(~-1285004259 ^ 1285003124),
            StringLookup.StringDecoder.Decode(1980764856 << 4 ^ 1627465530),
            StringLookup.StringDecoder.Decode(-1339612274 ^ -1339610418),
            StringLookup.StringDecoder.Decode(-101974979 - 877235998 ^ -979213897),
            StringLookup.StringDecoder.Decode(425980384 ^ 425983332),
            StringLookup.StringDecoder.Decode(-1452886047 ^ -1452869451),
            StringLookup.StringDecoder.Decode(~-1353035835 ^ 1353055706),
            StringLookup.StringDecoder.Decode(~572506117 ^ -572446514),
            StringLookup.StringDecoder.Decode(1063813183 ^ 1063884547),
            StringLookup.StringDecoder.Decode(-1372030720 - 1873290809 ^ 1049707907),
            StringLookup.StringDecoder.Decode(~-1602897564 ^ 1602965975),
            StringLookup.StringDecoder.Decode(261840476 ^ 261769480),
            StringLookup.StringDecoder.Decode(290097220 ^ 290168600),
            StringLookup.StringDecoder.Decode(1319352820 ^ 1319284368),
            StringLookup.StringDecoder.Decode(326871845 ^ 326810697),
            StringLookup.StringDecoder.Decode(-1220591469 ^ -1220651033),
            StringLookup.StringDecoder.Decode(167778308 - 758826190 ^ -591117238),
            StringLookup.StringDecoder.Decode(559013868 >> 1 ^ 279574642),
            StringLookup.StringDecoder.Decode(101844536 - 1349501196 ^ -1247587680),
            StringLookup.StringDecoder.Decode(295231329 ^ 295291125),
            StringLookup.StringDecoder.Decode(~-1889193451 ^ 1889262198),
            StringLookup.StringDecoder.Decode(-609205565 ^ -609135257),
            StringLookup.StringDecoder.Decode(-921998306 ^ -922059854),
            StringLookup.StringDecoder.Decode(1720793565 ^ 1720725097),
            StringLookup.StringDecoder.Decode(1470907310 ^ 1470977042),
            StringLookup.StringDecoder.Decode(1423974726 - -872684381 ^ -1998294433),
            StringLookup.StringDecoder.Decode(-17696164 ^ -17764968),
            StringLookup.StringDecoder.Decode(101844536 - 1349501196 ^ -1247587616),
            StringLookup.StringDecoder.Decode(~-1602897564 ^ 1602917633),
            StringLookup.StringDecoder.Decode(-1148277065 + -1404336067 ^ 1742414112),
            StringLookup.StringDecoder.Decode(-2126604856 ^ -2126544364),
            StringLookup.StringDecoder.Decode(-81647415 ^ -81576147),
            StringLookup.StringDecoder.Decode(1465990163 >> 5 ^ 45751820),
            StringLookup.StringDecoder.Decode(-1822211997 ^ -1822271593),
            StringLookup.StringDecoder.Decode(459711018 ^ 459781590),
            StringLookup.StringDecoder.Decode(526045388 - -1535469293 ^ 2061578173),
            StringLookup.StringDecoder.Decode(-1402302567 >> 5 ^ -43889552),
            StringLookup.StringDecoder.Decode(901397471 ^ 901456843),
            StringLookup.StringDecoder.Decode(-(1826504135) ^ -1826563547),
            StringLookup.StringDecoder.Decode(-1220591469 ^ -1220650825),
            StringLookup.StringDecoder.Decode(-275654000 << 4 ^ -115560148),
            StringLookup.StringDecoder.Decode(822176192 ^ 822112756),
            StringLookup.StringDecoder.Decode(1528051789 ^ 1528111217),
            StringLookup.StringDecoder.Decode(1063813183 ^ 1063884923),
            StringLookup.StringDecoder.Decode(-(1425669347) ^ -1425597615),
            StringLookup.StringDecoder.Decode(-1975708427 ^ -1975776095),
            StringLookup.StringDecoder.Decode(945210482 >> 2 ^ 236235072),
            StringLookup.StringDecoder.Decode(375999636 + -592495962 ^ -216424610),
            StringLookup.StringDecoder.Decode(~-1353035835 ^ 1352968278),
            StringLookup.StringDecoder.Decode(1572784089 >> 3 ^ 196526223),
            StringLookup.StringDecoder.Decode(1319352820 ^ 1319368412),
            StringLookup.StringDecoder.Decode(866349532 ^ 866281888),
            StringLookup.StringDecoder.Decode(-(1872478676) ^ -1872419160),
            StringLookup.StringDecoder.Decode(1319352820 ^ 1319281016),
            StringLookup.StringDecoder.Decode(-2126604856 ^ -2126541476),
            StringLookup.StringDecoder.Decode(43203276 ^ 43131472),
            StringLookup.StringDecoder.Decode(455422815 - 1245541721 ^ -790190430),
            StringLookup.StringDecoder.Decode(-699246227 + -1045419281 ^ -1744593680),
            StringLookup.StringDecoder.Decode(1423974726 - -872684381 ^ -1998248937),
            StringLookup.StringDecoder.Decode(339526433 ^ 852829801 ^ 652803572),
            StringLookup.StringDecoder.Decode(-921998306 ^ -922061606),
            StringLookup.StringDecoder.Decode(1946554603 ^ 1946617895),
            StringLookup.StringDecoder.Decode(-768133859 << 4 ^ 594692356),
            StringLookup.StringDecoder.Decode(-(708390850) ^ -708327198),
            StringLookup.StringDecoder.Decode(765214163 + 1466629445 ^ -2063195140),
            StringLookup.StringDecoder.Decode(861895774 - 27206768 ^ 834672892),
            StringLookup.StringDecoder.Decode(-1481572070 ^ -1481631242),
            StringLookup.StringDecoder.Decode(-1914503965 ^ -771182391 ^ 1609171732),
            StringLookup.StringDecoder.Decode(1720793565 ^ 1720721705),
            StringLookup.StringDecoder.Decode(-1270081149 ^ -1270021761),
            StringLookup.StringDecoder.Decode(1720793565 ^ 1720721625),
            StringLookup.StringDecoder.Decode(1338812954 ^ 1338880790),
            StringLookup.StringDecoder.Decode(-1452886047 ^ -1452822795),
            StringLookup.StringDecoder.Decode(~-1602897564 ^ 1602969479),
            StringLookup.StringDecoder.Decode(-7278936 ^ -7211124),
            StringLookup.StringDecoder.Decode(-(1872478676) ^ -1872419072),
            StringLookup.StringDecoder.Decode(1063813183 ^ 1063885067),
            StringLookup.StringDecoder.Decode(1769575604 ^ 1769508232),
            StringLookup.StringDecoder.Decode(945210482 >> 2 ^ 236234840),
            StringLookup.StringDecoder.Decode(~-202196510 ^ 202137425),
            StringLookup.StringDecoder.Decode(2104920947 << 1 ^ -85192782),
            StringLookup.StringDecoder.Decode(762606702 + 111677511 ^ 874356201),
            StringLookup.StringDecoder.Decode(-275654000 << 4 ^ -115560348),
            StringLookup.StringDecoder.Decode(-101974979 - 877235998 ^ -979143565),
            StringLookup.StringDecoder.Decode(822176192 ^ 822112436),
            StringLookup.StringDecoder.Decode(-1174823276 ^ -1174894616),
            StringLookup.StringDecoder.Decode(-329670058 << 3 ^ 1657539380),
            StringLookup.StringDecoder.Decode(-1598531803 ^ -1598468439),
            StringLookup.StringDecoder.Decode(-97691442 ^ -97762982),
            StringLookup.StringDecoder.Decode(918226034 ^ 918167022),
            StringLookup.StringDecoder.Decode(~-1509407077 ^ 1509335232),
            StringLookup.StringDecoder.Decode(~-1285004259 ^ 1284932174),
            StringLookup.StringDecoder.Decode(-81647415 ^ -81579651),
            StringLookup.StringDecoder.Decode(-38755525 >> 4 ^ -2485361),
            StringLookup.StringDecoder.Decode(~1615223705 ^ -1615282782),
            StringLookup.StringDecoder.Decode(-142076889 + 1811542507 ^ 1669537758),
            StringLookup.StringDecoder.Decode(-329670058 << 3 ^ 1657539428),
            StringLookup.StringDecoder.Decode(-2057235061 ^ -2057302953),
            StringLookup.StringDecoder.Decode(-1107660293 ^ -1107597281),
            StringLookup.StringDecoder.Decode(-1015360059 ^ -1015296983),
            StringLookup.StringDecoder.Decode(304684451 ^ 304612439),
            StringLookup.StringDecoder.Decode(-921998306 ^ -922061342),
            StringLookup.StringDecoder.Decode(1528051789 ^ 1528067519),
            StringLookup.StringDecoder.Decode(-103415024 << 6 ^ 1971445252),
            StringLookup.StringDecoder.Decode(765214163 + 1466629445 ^ -2063123284) });

        /// <summary>
        /// PBKDF2 salt shared by EncryptText and DecryptText. Data encrypted under one salt cannot
        /// be decrypted under another, so changing it makes every stored key and day stamp
        /// unreadable.
        /// </summary>
        private static byte[] Salt = Encoding.ASCII.GetBytes(StringLookup.StringDecoder.Decode(unchecked(-1235170125 - 1903859407) ^ 1156001768));

        /// <summary>
        /// 机器码
        /// </summary>
        public static string MachineCode = "";


        /// <summary>
        /// Wraps DecryptText so that any failure (bad Base64, wrong password, bad padding) surfaces
        /// as one plain Exception with a fixed message. Callers catch it and treat it as an invalid
        /// key.
        /// </summary>
        private static string DecryptKey(string a, string b)
        {
            try
            { return DecryptText(a, b); }
            catch
            { throw new Exception(StringLookup.StringDecoder.Decode(-1402302567 >> 5 ^ -43884666)); }
        }

        /// <summary>
        /// Turns a number into a string by reading 20 base-100 groups from the least significant
        /// end and emitting the table entry for each group in that order. For example, with a =
        /// 1205, j=0 gives index 5, which is below 10, so DigitTable[105] is used. j=1 gives 12, so
        /// DigitTable[12]. j=2..18 give 0, so DigitTable[100]. j=19 gives 0, so DigitTable[0].
        /// </summary>
        private static string ExpandDigits(Int128 a)
        {
            string str = "";
            // Twenty groups cover 40 decimal digits, which is more than Int128.MaxValue needs, so
            // every digit of a non-negative input is consumed.
            for (int j = 0; j < 20; j++)
            {
                Int64 index = (Int64)(a % 100);
                a /= 100;
                // The final group (j == 19) always uses the low table range, so only the inner
                // positions distinguish small groups through entries 100–109.
                if (index < 10 && j < 19)
                    str += DigitTable[100 + index];
                else
                    str += DigitTable[index];
            }
            return str;
        }

        /// <summary>
        /// Converts a signed Int128 to a string in base b. Digits are taken from a decoded alphabet
        /// string, whose length is the largest allowed base. Digits are written right to left into
        /// a 64-char buffer, and the used tail is sliced out.
        /// </summary>
        public static string ToBaseN(Int128 a, int b)
        {
            // Rejects bases below 2 or larger than the alphabet, because a digit index would then
            // fall outside it.
            if (b < 2 || b > StringLookup.StringDecoder.Decode(-38755525 >> 4 ^ -2488789).Length)
                throw new ArgumentException(StringLookup.StringDecoder.Decode(unchecked(375999636 + -592495962) ^ -216429732) + StringLookup.StringDecoder.Decode(193188599 ^ 193126127).Length);

            // Zero needs its own return: the loop below would produce an empty string.
            if (a == 0)
                return StringLookup.StringDecoder.Decode(-97691442 ^ -97693298);

            int position = 63;
            Int128 rest = a;
            // Works on the magnitude; the sign is restored as a prefix at the end.
            if (rest < 0)
                rest *= -1;

            var chars = new char[64];
            while (rest != 0)
            {
                // Example with a = -75 and b = 37: rest = 75, digit 75 % 37 = 1, rest = 2; then
                // digit 2, rest = 0. The buffer ends with alphabet[2], alphabet[1].
                int digit = (int)(rest % b);
                chars[position--] = StringLookup.StringDecoder.Decode(918226034 ^ 918161514)[digit];
                rest /= b;
            }
            // position has been decremented once past the last written slot, so the string starts
            // at position + 1 and has 63 - position characters.
            var text = new string(chars, position + 1, 64 - position - 1);
            if (a < 0) text = StringLookup.StringDecoder.Decode(-1822211997 ^ -1822208479) + text;
            return text;
        }

        /// <summary>
        /// 计算硬件特征值
        /// </summary>
        /// <returns></returns>
        public static string ComputeMachineCode()
        {

            // Builds the 25-or-more-character machine code that ValidateLicense compares against
            // the key payload from offset 12. The first device serial is stripped of a decoded
            // substring and parsed as hex into Int128. That value is expanded through
            // ExpandDigits, the expansion is reparsed as a decimal Int128, and the result is
            // written in base 37.
            var serial = GetDeviceSerial();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(unchecked(624870307 + 290293597) ^ 915162434), "");
            // Int128.Parse throws if the cleaned serial is not valid hex or exceeds 128 bits. The
            // exception propagates to the caller.
            Int128 value = Int128.Parse(serial, System.Globalization.NumberStyles.HexNumber);
            // The concatenated table entries must form a decimal number that fits in Int128, or
            // Int128.Parse throws.
            var expanded = Int128.Parse(ExpandDigits(value));
            var text = ToBaseN(expanded, 37);
            // Pads short results with a decoded string until the length reaches 25, matching the
            // 25 characters that follow offset 12 in a 37-character payload.
            while (text.Length < 25)
            {
                text += StringLookup.StringDecoder.Decode(-857106275 >> 2 ^ -214209919);
            }

            // Caches the latest result in the shared static field as a side effect. Every
            // ValidateLicense call refreshes it.
            MachineCode = text;
            return text;
        }

        /// <summary>
        /// Builds a separator-joined identifier of a serial and two further properties read through
        /// WMI. The serial falls back to a registry value when WMI yields nothing usable.
        /// </summary>
        public static string GetHardwareId()
        {
            var serial = "";
            var info1 = "";
            var info2 = "";
            var searcher = new ManagementObjectSearcher(StringLookup.StringDecoder.Decode(~-1353035835 ^ 1352973462));
            // All returned objects are visited, so for each property the value from the last
            // object that yields one wins. Each read has its own try, so a missing or null
            // property leaves the earlier value in place instead of aborting the others.
            foreach (ManagementObject managementObject in searcher.Get())
            {
                try
                {
                    serial = managementObject[StringLookup.StringDecoder.Decode(425980384 ^ 425917718)].ToString();
                }
                catch { }
                try
                {
                    info1 = managementObject[StringLookup.StringDecoder.Decode(541900712 ^ 1866087045 ^ 1333233701)].ToString();
                }
                catch { }
                try
                {
                    info2 = managementObject[StringLookup.StringDecoder.Decode(-921998306 ^ -922066634)].ToString();
                }
                catch { }
            }

            // Whitespace-only serials count as empty and also trigger the registry fallback.
            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(serial.Trim()))
            {
                try
                {
                    var registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringLookup.StringDecoder.Decode(996152021 << 5 ^ 1812158362));
                    if (registryKey != null)
                        serial = (string)registryKey.GetValue(StringLookup.StringDecoder.Decode(675635412 ^ 675573058));
                }
                catch { }
            }

            // Six decoded substrings are removed in sequence, trimming after each. The order
            // matters when one substring can appear only after another is removed.
            serial = serial.Replace(StringLookup.StringDecoder.Decode(-329670058 << 3 ^ 1657544448), "").Trim();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(unchecked(-1372030720 - 1873290809) ^ 1049714469), "").Trim();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(~-1889193451 ^ 1889256416), "").Trim();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(-1429969575 ^ -1429903127), "").Trim();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(unchecked(-(708390850)) ^ -708321778), "").Trim();
            serial = serial.Replace(StringLookup.StringDecoder.Decode(-190418073 ^ -190350047), "").Trim();
            // info1 and info2 are appended even when empty, so the two separators are still
            // present.
            return serial + StringLookup.StringDecoder.Decode(~-1179165239 ^ 1179152794) + info1 + StringLookup.StringDecoder.Decode(-190418073 ^ -190406453) + info2;
        }

        /// <summary>
        /// Returns the named property of the first object from a WMI query as a string. When the
        /// query fails, returns no object, or the property is null, a fixed decoded string is
        /// returned instead, so ComputeMachineCode always gets a string.
        /// </summary>
        private static string GetDeviceSerial()
        {
            try
            {
                var searcher = new ManagementObjectSearcher(StringLookup.StringDecoder.Decode(-1452886047 ^ -1452820039));
                foreach (ManagementObject managementObject in searcher.Get())
                {
                    return managementObject[StringLookup.StringDecoder.Decode(348226109 ^ 348163219)].ToString();
                }
            }
            catch { }
            return StringLookup.StringDecoder.Decode(~-1509407077 ^ 1509341150);
        }

        /// <summary>
        /// Reads an encrypted day count from the first row of a query and returns the base date
        /// plus that many days. It returns null if the query, decryption or parse fails, or if the
        /// value is not an integer.
        /// </summary>
        public static DateTime? ReadStartDate(OleDbConnection a)
        {
            DateTime? startDate = null;
            // Opens the connection only if the caller left it closed, and later closes it only in
            // that case, so a caller's open connection stays open.
            bool mustOpen = a.State != System.Data.ConnectionState.Open;
            if (mustOpen) a.Open();
            try
            {
                string sql = StringLookup.StringDecoder.Decode(1447237388 ^ 1447172106);
                OleDbCommand command = new OleDbCommand(sql, a);
                OleDbDataReader reader = command.ExecuteReader();
                // The result of Read is not checked. With no rows, the field access throws and the
                // catch turns that into null.
                reader.Read();
                string value = reader[StringLookup.StringDecoder.Decode(-1174823276 ^ -1174839868)].ToString();
                reader.Close();

                // The day stamp uses a fixed decoded password rather than the instance key
                // password, so the same stamp format is readable from static and instance code.
                value = DecryptText(value,
                    StringLookup.StringDecoder.Decode(-1220591469 ^ -1220653109));
                int days;
                // A decrypted value that is not an integer leaves startDate null without throwing.
                if (int.TryParse(value, out days))
                    startDate = new DateTime(2015, 1, 1).AddDays(days);
            }
            catch (Exception)
            {
                startDate = null;
            }

            if (mustOpen) a.Close();
            return startDate;
        }


        /// <summary>
        /// Writes today's day count, measured from the fixed base date, as an encrypted stamp with
        /// a parameterised update. It is the same format that ReadStartDate and the LastCheckDay
        /// loaders decrypt.
        /// </summary>
        public static void SaveDayStamp(OleDbConnection a)
        {
            bool mustOpen = a.State != System.Data.ConnectionState.Open;
            if (mustOpen) a.Open();
            // TotalDays of a midnight-to-midnight difference is a whole number, so the int cast
            // loses nothing.
            int days = (int)(DateTime.Today - new DateTime(2015, 1, 1)).TotalDays;
            string encrypted = EncryptText(days.ToString(), StringLookup.StringDecoder.Decode(884189455 ^ 884123223));
            string sql = StringLookup.StringDecoder.Decode(~-1179165239 ^ 1179233626);

            OleDbCommand command = new OleDbCommand(sql, a);
            // The value is passed as a parameter, so the Base64 text is never spliced into the
            // SQL.
            command.Parameters.AddWithValue(StringLookup.StringDecoder.Decode(unchecked(-1148277065 + -1404336067) ^ 1742382034), encrypted);
            command.ExecuteNonQuery();
            // An exception from ExecuteNonQuery propagates before this line, leaving a connection
            // opened here still open.
            if (mustOpen) a.Close();
        }

        /// <summary>
        /// Encrypts text with AES-256 in RijndaelManaged's default CBC mode with PKCS7 padding, and
        /// returns Base64. The key and IV are both derived from password b and the shared Salt, so
        /// the same text and password always give the same output.
        /// </summary>
        public static string EncryptText(string a, string b)
        {
            // Empty or null input and password are rejected up front, because PBKDF2 and the
            // writer would otherwise give undefined or empty results.
            if (string.IsNullOrEmpty(a)) throw new ArgumentNullException(StringLookup.StringDecoder.Decode(1319352820 ^ 1319286318));
            if (string.IsNullOrEmpty(b)) throw new ArgumentNullException(StringLookup.StringDecoder.Decode(-2066665117 ^ -2066727277));

            //加密按UTF-8
            string result;
            RijndaelManaged rijndael = null;
            try
            {
                // Rfc2898DeriveBytes yields one continuous byte stream. Key bytes are taken first
                // (32), then IV bytes (16 for the 128-bit block). DecryptText must draw them in
                // exactly this order to get the same pair.
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(b, Salt);
                rijndael = new RijndaelManaged { KeySize = 256 };
                rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);
                ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer and then the CryptoStream flushes the final padded
                        // block. The buffer is read only after both using blocks close, or the
                        // last block would be missing.
                        using (StreamWriter writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(a);
                        }
                    }

                    result = Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            finally
            {
                // Clear releases the key material even when encryption throws.
                if (rijndael != null) rijndael.Clear();
            }

            return result;
        }

        /// <summary>
        /// Reverses EncryptText with the same salt, key size and key-then-IV derivation order.
        /// Invalid Base64 or a wrong password raises an exception, which callers catch and report
        /// as an invalid key or day stamp.
        /// </summary>
        public static string DecryptText(string a, string b)
        {
            if (string.IsNullOrEmpty(a)) throw new ArgumentNullException(StringLookup.StringDecoder.Decode(unchecked(-(-534873203)) ^ 534811775));
            if (string.IsNullOrEmpty(b)) throw new ArgumentNullException(StringLookup.StringDecoder.Decode(~-1353035835 ^ 1352974282));

            //解密UTF-8
            RijndaelManaged rijndael = null;
            string result;
            try
            {
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(b, Salt);
                rijndael = new RijndaelManaged { KeySize = 256 };

                rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                // FromBase64String throws FormatException when the text is not valid Base64.
                byte[] bytes = Convert.FromBase64String(a);
                using (MemoryStream memoryStream = new MemoryStream(bytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cryptoStream))
                        {
                            // StreamReader detects the encoding, so the UTF-8 text written by
                            // EncryptText comes back unchanged.
                            result = reader.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {
                if (rijndael != null) rijndael.Clear();
            }

            // After decryption one decoded substring is replaced with another, so the returned
            // text may differ from the plaintext originally encrypted.
            result = result.Replace(StringLookup.StringDecoder.Decode(-2057235061 ^ -2057304657), StringLookup.StringDecoder.Decode(unchecked(-1778195685 + 1052244038) ^ -725951321));
            return result;
        }

        /// <summary>
        /// Stores the password that ValidateLicense uses to decrypt activation keys. The day stamp
        /// uses a separate fixed password.
        /// </summary>
        public LicenseManager(string a)
        {
            keyPassword = a;
        }

        /// <summary>
        /// Only ValidateLicense reads this. It is fixed for the lifetime of the instance.
        /// </summary>
        private string keyPassword;

        /// <summary>
        /// Checks activation key a for customer id b and returns an ActivationStatus. Checks run in
        /// order: length, decryption, payload shape, customer id, machine code, then dates. The
        /// first failure decides the result. On the dated path it updates LastCheckDay and
        /// ExpiryDate, and the caller persists LastCheckDay.
        /// </summary>
        public ActivationStatus ValidateLicense(string a, string b)
        {
            // The key text must be exactly 64 characters before any substitution or decryption is
            // attempted.
            if (a.Length != 64) return ActivationStatus.InvalidKey;
            // Applies a decoded character substitution to the key before decrypting.
            // CheckLicenseValidity makes a matching replacement on its stored key.
            a = a.Replace(StringLookup.StringDecoder.Decode(-1481572070 ^ -1481570596), StringLookup.StringDecoder.Decode(-1598531803 ^ -1598470399));

            //对密钥解密
            string keyPara;
            // Any decryption failure, including a wrong keyPassword, maps to InvalidKey.
            try { keyPara = DecryptKey(a, keyPassword); }
            catch { return ActivationStatus.InvalidKey; }

            // The payload layout is 7 + 5 + 25 = 37 characters: customer id, day count, machine
            // code.
            if (keyPara.Length != 37) return ActivationStatus.InvalidKey; //大小判断
            // Two regex checks, one on the whole payload and one on its first 12 characters (id
            // plus day count). Either failing gives InvalidKey.
            if (!Regex.IsMatch(keyPara, StringLookup.StringDecoder.Decode(unchecked(-(1425669347)) ^ -1425599689))
                || !Regex.IsMatch(keyPara.Substring(0, 12), StringLookup.StringDecoder.Decode(-566792773 ^ -566854157)))
                return ActivationStatus.InvalidKey;
            // The customer id is compared before the machine code, so a key for another customer
            // reports CustomerIdMismatch even on the right machine.
            if (b != keyPara.Substring(0, 7))
                return ActivationStatus.CustomerIdMismatch;

            //判断机器码
            if (keyPara.Substring(12) != ComputeMachineCode())
                return ActivationStatus.HardwareCodeMismatch;

            // now holds the current moment as ticks since year one. Subtracting the base date's
            // ticks later gives the elapsed time.
            var baseDate = new DateTime(2015, 1, 1);
            var now = new TimeSpan(DateTime.Now.Ticks);
            // Characters 7–11 hold a day count from the base date. For example, 03650 gives an
            // expiry of base date + 3650 days.
            var licensedDays = int.Parse(keyPara.Substring(7, 5));
            // This path returns before the rollback check, so LastCheckDay keeps its loaded value.
            if (licensedDays == 87654)
            { //永久授权
                ExpiryDate = baseDate.AddDays(licensedDays);
                IsPermanent = true;
                return ActivationStatus.Success;
            }


            //起算始点1月1日天数
            int today = now.Subtract(new TimeSpan(baseDate.Ticks)).Days;

            //防止倒转
            if (today < 0 || today < LastCheckDay)
            {
                // Returned when the clock is before the base date or earlier than the last day
                // recorded, which means it has gone backwards since the last successful check.
                return ActivationStatus.TimerError;
            }
            // Advances the stored floor to today. VerifyActivation writes this value back on
            // success.
            LastCheckDay = today;

            // The expiry is midnight at the start of the given day. Comparing it with DateTime.Now
            // means the key stops working as that day begins.
            ExpiryDate = baseDate.AddDays(licensedDays);
            if (ExpiryDate < DateTime.Now)
                return ActivationStatus.Expired;
            return ActivationStatus.Success;
        }

        /// <summary>
        /// Full startup check. It reads the product id, key and day stamp, validates, shows a
        /// message or dialog for each failure, and on success persists the advanced day stamp.
        /// Returns true only on Success with a completed write, or when an empty id or key leads to
        /// a dialog that returns OK.
        /// </summary>
        public bool VerifyActivation(OleDbConnection a)
        {
            string productId;
            string storedKey;
            string encryptedDay;
            try
            {
                // Opens unconditionally, so the connection must be closed when this is called.
                a.Open();
                string sql = StringLookup.StringDecoder.Decode(1470907310 ^ 1470977010);
                OleDbCommand command = new OleDbCommand(sql, a);
                OleDbDataReader reader = command.ExecuteReader();
                // The first four Read calls advance to the fourth row, which holds the product id.
                // The fifth and sixth rows hold the key and day stamp, so the query's row order is
                // part of the storage format. Missing rows make a field access throw, and that is
                // reported by the catch below.
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                ProductId = productId = reader[StringLookup.StringDecoder.Decode(~572506117 ^ -572457814)].ToString();
                reader.Read();
                storedKey = reader[StringLookup.StringDecoder.Decode(unchecked(-1778195685 + 1052244038) ^ -726001615)].ToString();
                reader.Read();
                encryptedDay = reader[StringLookup.StringDecoder.Decode(unchecked(-(1826504135)) ^ -1826553495)].ToString();
                reader.Close();

                a.Close();
            }
            catch (Exception ex)
            {
                // Closes the connection before the message box so it is not left open while the
                // user reads the error.
                a.Close();
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(-81647415 ^ -81577915) + ex.Message, StringLookup.StringDecoder.Decode(2021874198 ^ 2021903468), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error); return false;
            }
            try
            {
                // A stamp that will not decrypt or is not an integer stops startup here, before
                // any key check runs.
                encryptedDay = DecryptText(encryptedDay, StringLookup.StringDecoder.Decode(559013868 >> 1 ^ 279568558));

                int ret;
                if (!int.TryParse(encryptedDay, out ret))
                    throw new Exception();
                LastCheckDay = ret;
            }
            catch
            {
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(1620470253 ^ -1700054429 ^ -96714038), StringLookup.StringDecoder.Decode(866349532 ^ 866379686), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // Built once and reused by the empty-data path and both key-failure branches.
            ActivationForm activationForm = new ActivationForm(ValdaLor.EasyLock.ActivationType.Activation, this, a);
            // A fresh install with no id or key goes straight to activation. The dialog's result
            // decides the return value.
            if (productId == "" || storedKey == "")
                return activationForm.ShowDialog() == DialogResult.OK;

            // Gives ExpiryDate a value before ValidateLicense runs. Validation then overwrites it
            // on the dated paths.
            this.ExpiryDate = DateTime.Now;

            string keyError = StringLookup.StringDecoder.Decode(-988817876 ^ -988871944);
            string timeError = StringLookup.StringDecoder.Decode(~-1602897564 ^ 1602967403);
            string otherError = StringLookup.StringDecoder.Decode(2045300746 >> 1 ^ 1022720675);

            var result = ValidateLicense(storedKey, productId);

            switch (result)
            {
                // After an invalid key the activation dialog is shown, but false is returned
                // whatever the dialog's result.
                case ActivationStatus.InvalidKey:
                    MessageBoxFa.Show(keyError, StringLookup.StringDecoder.Decode(1465990163 >> 5 ^ 45850522), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                case ActivationStatus.HardwareCodeMismatch:
                case ActivationStatus.CustomerIdMismatch:
                    MessageBoxFa.Show(keyError, StringLookup.StringDecoder.Decode(-1402302567 >> 5 ^ -43793914), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                // A rollback error shows only a message, with no dialog to re-enter a key.
                case ActivationStatus.TimerError:
                    MessageBoxFa.Show(timeError, StringLookup.StringDecoder.Decode(1424932190 ^ 1424894756), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
                // Expiry opens the extension variant of the dialog and still returns false, so the
                // check must run again after extending.
                case ActivationStatus.Expired:
                    ActivationForm extensionForm = new ActivationForm(ActivationType.Extension, this, a);
                    MessageBoxFa.Show(StringLookup.StringDecoder.Decode(-1713233760 << 1 ^ 868569626), StringLookup.StringDecoder.Decode(-329670058 << 3 ^ 1657536882), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    extensionForm.ShowDialog();
                    return false;
                case ActivationStatus.Success:

                    try
                    {
                        a.Open();
                        // LastCheckDay is today on the dated path, or the loaded value for a
                        // permanent key, so a permanent key rewrites the same stamp.
                        var dayStamp = EncryptText(LastCheckDay.ToString(), StringLookup.StringDecoder.Decode(2046859530 ^ 2046924370));
                        var updateSql = StringLookup.StringDecoder.Decode(unchecked(-(1826504135)) ^ -1826566827);
                        OleDbCommand updateCommand = new OleDbCommand(updateSql, a);
                        updateCommand.Parameters.AddWithValue(StringLookup.StringDecoder.Decode(-2092540013 ^ -1651622561 ^ 516487146), dayStamp);
                        updateCommand.ExecuteNonQuery();
                        a.Close();
                    }
                    catch
                    {
                        a.Close();
                        MessageBoxFa.Show(StringLookup.StringDecoder.Decode(unchecked(526045388 - -1535469293) ^ 2061575267), StringLookup.StringDecoder.Decode(822176192 ^ 822114818), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                    // Reached only after the stamp update completes. A failed write returns false
                    // above, so startup does not continue on an unsaved stamp.
                    return true;
                default:
                    // Covers any status value not handled above.
                    MessageBoxFa.Show(otherError, StringLookup.StringDecoder.Decode(~-1353035835 ^ 1353000512), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
            }
        }

        /// <summary>
        /// Static recheck using key password b. It reads the key and day stamp from the first two
        /// rows, decrypts both, and applies the permanent, rollback and expiry rules without
        /// checking length, patterns, customer id or machine code. It shows a message and returns
        /// false on each failure.
        /// </summary>
        public static bool CheckLicenseValidity(OleDbConnection a, string b)
        {
            string storedKey;
            string encryptedDay;
            int lastDay;
            try
            {
                // Opens unconditionally and closes before any message is shown, so the connection
                // must be closed on entry.
                a.Open();
                string sql = StringLookup.StringDecoder.Decode(996152021 << 5 ^ 1812156142);
                OleDbCommand command = new OleDbCommand(sql, a);
                OleDbDataReader reader = command.ExecuteReader();
                // Row one holds the key and row two the day stamp, unlike VerifyActivation's
                // fourth-to-sixth-row layout.
                reader.Read();
                storedKey = reader[StringLookup.StringDecoder.Decode(unchecked(-(1425669347)) ^ -1425620915)].ToString();
                reader.Read();
                encryptedDay = reader[StringLookup.StringDecoder.Decode(-38755525 >> 4 ^ -2373277)].ToString();
                reader.Close();
                a.Close();
            }
            catch (Exception ex)
            {
                a.Close();
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(-38755525 >> 4 ^ -2482449) + ex.Message, StringLookup.StringDecoder.Decode(-2057235061 ^ -2057206799), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // The day stamp must decrypt with the fixed stamp password and parse as an integer, or
            // the check fails with its own message.
            try
            {
                encryptedDay = DecryptText(encryptedDay, StringLookup.StringDecoder.Decode(unchecked(-1778195685 + 1052244038) ^ -725887943));

                int ret;
                if (!int.TryParse(encryptedDay, out ret))
                    throw new Exception();
                lastDay = ret;
            }
            catch
            {
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(-2108317359 ^ -2108378083), StringLookup.StringDecoder.Decode(295231329 ^ 295192859), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // An empty stored key is reported separately rather than being passed to decryption.
            if (storedKey == "")
            {
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(unchecked(101844536 - 1349501196) ^ -1247588196), StringLookup.StringDecoder.Decode(~1063899314 ^ -1063864009), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // The same kind of decoded substitution that ValidateLicense applies before
            // decrypting.
            storedKey = storedKey.Replace(StringLookup.StringDecoder.Decode(-609205565 ^ -609204987), StringLookup.StringDecoder.Decode(-1007362132 ^ -1007300728));

            string keyPara = "";
            try
            {
                // DecryptKey's wrapped exception is caught and reported as one key error.
                keyPara = DecryptKey(storedKey, b);
            }
            catch
            {
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(945210482 >> 2 ^ 236233970), StringLookup.StringDecoder.Decode(~-1922564470 ^ 1922602767), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // Same day arithmetic as ValidateLicense, with whole days measured from the base date.
            DateTime dt = new DateTime(2015, 1, 1);
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks);
            int autMag = int.Parse(keyPara.Substring(7, 5));//授权时间

            //永久授权
            if (autMag == 87654)
                return true;

            //起算始点1月1日天数
            int dd = ts.Subtract(new TimeSpan(dt.Ticks)).Days;

            //防止倒转
            if (dd < 0 || dd < lastDay)
            {
                // The comparison floor is the stored stamp in lastDay, and unlike VerifyActivation
                // nothing is written back here.
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(2045300746 >> 1 ^ 1022721617), StringLookup.StringDecoder.Decode(996628378 << 5 ^ 1827300666), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // Expiry is the midnight starting day base + autMag, compared with the current moment.
            if (dt.AddDays(autMag) < DateTime.Now)
            {
                MessageBoxFa.Show(StringLookup.StringDecoder.Decode(2045597161 ^ 2045526827), StringLookup.StringDecoder.Decode(86299575 ^ 349276447 ^ 301321426), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }

            // Reached only when the key is dated, the clock has not gone back, and the expiry is
            // still ahead.
            return true;
        }
    }
}
