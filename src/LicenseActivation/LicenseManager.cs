/*
 * Checks and records a license key that is tied to a product code, to this machine and to a day
 * count counted from a fixed base date, with license data held in an OLE DB database. A key is
 * decrypted with AES-256, using a key and IV derived from a password and a fixed salt. The
 * resulting 37-character text splits into a 7-character product code, a 5-digit day count and a
 * 25-character machine code. The machine code is rebuilt from a hardware identifier read through
 * WMI: it is parsed as hex, reshuffled two decimal digits at a time through a lookup table and
 * written in base 37. The highest day count seen so far is stored encrypted, so a clock set back
 * before it is rejected. CheckActivation loads that count, validates the key, then either writes
 * the count back or shows an activation or extension dialog.
 */
using ValdaLor.EasyLock;
using System;
using System.Data.OleDb;
using ValdaLor.Controls;
using Microsoft.Win32;
using System.Management;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace LicenseActivation
{
    /// <summary>
    /// Instance state is filled in by CheckActivation and ValidateKey, and is read back by the
    /// caller or the activation form after a check.
    /// </summary>
    class LicenseManager
    {
        /// <summary>
        /// Set by ValidateKey to the base date plus the key's day count. CheckActivation first
        /// resets it to now, so it keeps that value when validation stops before the date is
        /// computed.
        /// </summary>
        public DateTime ExpiresOn;
        /// <summary>
        /// Taken from the database in CheckActivation; empty until that read succeeds.
        /// </summary>
        public string ProductCode = "";
        /// <summary>
        /// Becomes true only when the key's day count equals 87654; nothing here sets it back to
        /// false.
        /// </summary>
        public bool IsLifetime;
        /// <summary>
        /// The last known number of whole days since the base date. CheckActivation loads it from
        /// the database before validating, ValidateKey raises it, and the Valid branch stores it
        /// again. On a fresh instance it is 0, so until it is loaded the clock check only rejects a
        /// negative count.
        /// </summary>
        public int DaysElapsed;
        /// <summary>
        /// Used as the decryption password for the license key in ValidateKey.
        /// </summary>
        string userName;

        public LicenseManager(string un)
        {
            userName = un;
        }

        /// <summary>
        /// Turns any failure from DecryptText into one plain Exception with a fixed message. That
        /// covers bad Base64, padding errors from a wrong password and empty arguments. Both
        /// callers catch it and report an invalid key.
        /// </summary>
        private static string SafeDecrypt(string cipherText, string password)
        {
            try
            {
                return DecryptText(cipherText, password);
            }
            catch
            {
                throw new Exception(Resources.Entries.KCs6uFa1kCH(2010790664 ^ 2010853516));
            }
        }

        /// <summary>
        /// Lookup table of 110 strings used by ScrambleDigits. Indices 0 to 99 are used for a
        /// two-digit pair. Indices 100 to 109 are used for a pair below 10 that is not the last
        /// one. Reordering or changing entries changes every machine code and so invalidates all
        /// issued keys.
        /// </summary>
        private static string[] digitTable = new string[] {
    Resources.Entries.KCs6uFa1kCH(1698530870 ^ 1698532416),
    Resources.Entries.KCs6uFa1kCH(-2079299261 ^ 619694778 ^ -1593857553),
    Resources.Entries.KCs6uFa1kCH(-1811536775 + 644678049 ^ -1166857514),
    Resources.Entries.KCs6uFa1kCH(~983519211 ^ -983516462),
    Resources.Entries.KCs6uFa1kCH(~-1142690040 ^ 1142692457),
    Resources.Entries.KCs6uFa1kCH(-507217412 ^ -507218582),
    Resources.Entries.KCs6uFa1kCH(2050696727 ^ 2050697901),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1892610940 - 1151319800) ^ 1251034316),
    Resources.Entries.KCs6uFa1kCH(-783853060 ^ -783854252),
    Resources.Entries.KCs6uFa1kCH(2010790664 ^ 2010789772),
    Resources.Entries.KCs6uFa1kCH(566456355 >> 4 ^ 35420636),
    Resources.Entries.KCs6uFa1kCH(2010790664 ^ 2010805858),
    Resources.Entries.KCs6uFa1kCH(994131748 - -62091952 ^ 1056286630),
    Resources.Entries.KCs6uFa1kCH(-(1313737397) ^ -1313807567),
    Resources.Entries.KCs6uFa1kCH(115813927 ^ 115751077),
    Resources.Entries.KCs6uFa1kCH(-2013286477 >> 5 ^ -62985225),
    Resources.Entries.KCs6uFa1kCH(-1226730020 ^ -1226800306),
    Resources.Entries.KCs6uFa1kCH(-69747858 ^ -1772521303 ^ 1838142813),
    Resources.Entries.KCs6uFa1kCH(~1952598990 ^ -1952669037),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1892610940 - 1151319800) ^ 1250974502),
    Resources.Entries.KCs6uFa1kCH(-(1987703342) ^ -1987634336),
    Resources.Entries.KCs6uFa1kCH(unchecked(1845639959 + 549583667) ^ -1899683600),
    Resources.Entries.KCs6uFa1kCH(-1818200253 ^ -546039504 ^ 1289058481),
    Resources.Entries.KCs6uFa1kCH(-169503094 ^ -169574336),
    Resources.Entries.KCs6uFa1kCH(1173774779 ^ 1173845865),
    Resources.Entries.KCs6uFa1kCH(1392840603 ^ 1392777537),
    Resources.Entries.KCs6uFa1kCH(-403299339 + 1061846873 ^ 658617772),
    Resources.Entries.KCs6uFa1kCH(1274318372 ^ 1274386638),
    Resources.Entries.KCs6uFa1kCH(-1679773624 ^ -1679710534),
    Resources.Entries.KCs6uFa1kCH(-1661555581 + 699516020 ^ -961976819),
    Resources.Entries.KCs6uFa1kCH(1875354537 ^ 1875373359),
    Resources.Entries.KCs6uFa1kCH(~-2023788657 ^ 2023851890),
    Resources.Entries.KCs6uFa1kCH(-1708782477 ^ -1708713095),
    Resources.Entries.KCs6uFa1kCH(-1992818408 - -553171094 ^ -1439667574),
    Resources.Entries.KCs6uFa1kCH(-(1987703342) ^ -1987634496),
    Resources.Entries.KCs6uFa1kCH(88113864 ^ 88184274),
    Resources.Entries.KCs6uFa1kCH(unchecked(1845639959 + 549583667) ^ -1899683480),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1528658722 - 1713176298) ^ 1053070046),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1366533484 + -1077119823) ^ 1851381879),
    Resources.Entries.KCs6uFa1kCH(2050696727 ^ 2050634029),
    Resources.Entries.KCs6uFa1kCH(~-1975792550 ^ 1975854311),
    Resources.Entries.KCs6uFa1kCH(-1434580946 ^ -1434509468),
    Resources.Entries.KCs6uFa1kCH(-1644617426 ^ -1644677508),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1153310237 + -1308615155) ^ 1832970410),
    Resources.Entries.KCs6uFa1kCH(~-1975792550 ^ 1975854279),
    Resources.Entries.KCs6uFa1kCH(1078467378 - -119300917 ^ 1197828365),
    Resources.Entries.KCs6uFa1kCH(-1321555725 ^ -1321484415),
    Resources.Entries.KCs6uFa1kCH(1858125660 ^ 1858185254),
    Resources.Entries.KCs6uFa1kCH(~-1983599396 ^ 1983530145),
    Resources.Entries.KCs6uFa1kCH(-1811536775 + 644678049 ^ -1166921328),
    Resources.Entries.KCs6uFa1kCH(-1644617426 ^ -1644677444),
    Resources.Entries.KCs6uFa1kCH(~-1983599396 ^ 1983530169),
    Resources.Entries.KCs6uFa1kCH(-1881212277 ^ -1881150167),
    Resources.Entries.KCs6uFa1kCH(-(783258171) ^ -783189393),
    Resources.Entries.KCs6uFa1kCH(-2018453765 ^ -2018393783),
    Resources.Entries.KCs6uFa1kCH(1961831371 ^ -1519079756 ^ -778318899),
    Resources.Entries.KCs6uFa1kCH(1858125660 ^ 1858185446),
    Resources.Entries.KCs6uFa1kCH(-1444912461 ^ -1444842127),
    Resources.Entries.KCs6uFa1kCH(1961831371 ^ -1519079756 ^ -778399051),
    Resources.Entries.KCs6uFa1kCH(1698530870 ^ 1698468324),
    Resources.Entries.KCs6uFa1kCH(-1819357808 ^ -1819289014),
    Resources.Entries.KCs6uFa1kCH(-1050485446 >> 1 ^ -525305473),
    Resources.Entries.KCs6uFa1kCH(~-515760808 ^ 515700045),
    Resources.Entries.KCs6uFa1kCH(1698530870 ^ 1698468292),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1366533484 + -1077119823) ^ 1851381951),
    Resources.Entries.KCs6uFa1kCH(~-2023788657 ^ 2023852146),
    Resources.Entries.KCs6uFa1kCH(-1708782477 ^ -1708714887),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1153310237 + -1308615155) ^ 1832970210),
    Resources.Entries.KCs6uFa1kCH(-2079299261 ^ 619694778 ^ -1593918493),
    Resources.Entries.KCs6uFa1kCH(-1819357808 ^ -1819290190),
    Resources.Entries.KCs6uFa1kCH(~1733848511 ^ -1733829412),
    Resources.Entries.KCs6uFa1kCH(~-1030826574 ^ 1030763111),
    Resources.Entries.KCs6uFa1kCH(2045499752 >> 5 ^ 63901699),
    Resources.Entries.KCs6uFa1kCH(791548928 ^ 791612466),
    Resources.Entries.KCs6uFa1kCH(-2121796427 << 2 ^ 102681326),
    Resources.Entries.KCs6uFa1kCH(1546728427 >> 3 ^ 193412671),
    Resources.Entries.KCs6uFa1kCH(-1029889619 - 34152951 ^ -1064114180),
    Resources.Entries.KCs6uFa1kCH(-121550357 ^ -1176379985 ^ 1092717590),
    Resources.Entries.KCs6uFa1kCH(-1656400480 ^ -1656467974),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1153310237 + -1308615155) ^ 1832970130),
    Resources.Entries.KCs6uFa1kCH(-(1313737397) ^ -1313805023),
    Resources.Entries.KCs6uFa1kCH(1694089529 >> 2 ^ 423585852),
    Resources.Entries.KCs6uFa1kCH(1060105077 ^ 1060041487),
    Resources.Entries.KCs6uFa1kCH(994131748 - -62091952 ^ 1056287062),
    Resources.Entries.KCs6uFa1kCH(~-1142690040 ^ 1142753405),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1528658722 - 1713176298) ^ 1053072742),
    Resources.Entries.KCs6uFa1kCH(-2086148970 ^ -2086208500),
    Resources.Entries.KCs6uFa1kCH(-(783258171) ^ -783190681),
    Resources.Entries.KCs6uFa1kCH(-(783258171) ^ -783190673),
    Resources.Entries.KCs6uFa1kCH(-913714338 ^ -913781780),
    Resources.Entries.KCs6uFa1kCH(~126484130 ^ -126412313),
    Resources.Entries.KCs6uFa1kCH(1664720740 ^ 1664649126),
    Resources.Entries.KCs6uFa1kCH(-(1313737397) ^ -1313804927),
    Resources.Entries.KCs6uFa1kCH(115813927 ^ 115750645),
    Resources.Entries.KCs6uFa1kCH(~-1983599396 ^ 1983532025),
    Resources.Entries.KCs6uFa1kCH(-1811536775 + 644678049 ^ -1166917896),
    Resources.Entries.KCs6uFa1kCH(833043433 ^ 832971523),
    Resources.Entries.KCs6uFa1kCH(-2121796427 << 2 ^ 102681126),
    Resources.Entries.KCs6uFa1kCH(-2079299261 ^ 619694778 ^ -1593918717),
    Resources.Entries.KCs6uFa1kCH(-2120308321 ^ -2120240995),
    Resources.Entries.KCs6uFa1kCH(~1952598990 ^ -1952666309),
    Resources.Entries.KCs6uFa1kCH(-2086148970 ^ -2086208124),
    Resources.Entries.KCs6uFa1kCH(-172859938 ^ -172800828),
    Resources.Entries.KCs6uFa1kCH(unchecked(-1153310237 + -1308615155) ^ 1832969938),
    Resources.Entries.KCs6uFa1kCH(-1063626798 << 2 ^ 40388194),
    Resources.Entries.KCs6uFa1kCH(-868305222 - -1443418062 ^ 575053754),
    Resources.Entries.KCs6uFa1kCH(~983519211 ^ -983455442),
    Resources.Entries.KCs6uFa1kCH(2143042305 << 3 ^ -35547788),
    Resources.Entries.KCs6uFa1kCH(-(987708674) ^ -987636804),
    Resources.Entries.KCs6uFa1kCH(-2098984210 ^ -2098983590)
      };
        /// <summary>
        /// A fixed salt shared by EncryptText and DecryptText, so one password derives the same key
        /// and IV in both. Changing it would make every stored ciphertext and issued key
        /// unreadable.
        /// </summary>
        static byte[] salt = Encoding.ASCII.GetBytes(Resources.Entries.KCs6uFa1kCH(1664720740 ^ 1664648750));

        /// <summary>
        /// Walks the value two decimal digits at a time from the low end, 20 times, which covers 40
        /// digits. Int128 values have at most 39 decimal digits, so every digit is consumed. Each
        /// pair is swapped for a table entry. For example, 1234 gives pair 34, then 12, then
        /// eighteen pairs of 0 that map to digitTable[100], and a final 0 that maps to
        /// digitTable[0]. ComputeMachineCode parses the joined result as a decimal Int128.
        /// </summary>
        private static string ScrambleDigits(Int128 value)
        {
            string result = "";

            for (int i = 0; i < 20; i++)
            {
                long pair = (long)(value % 100);
                value /= 100;
                // Pairs below 10 use the second block of the table, except the 20th and most
                // significant pair, which uses the first block.
                if (pair < 10 && i < 19)
                {
                    result += digitTable[100 + pair];
                }
                else
                {
                    result += digitTable[pair];
                }
            }
            return result;
        }

        /// <summary>
        /// Holds the most recent result of ComputeMachineCode. It is overwritten on every call, so
        /// it stays empty until the first computation.
        /// </summary>
        public static string MachineCode = "";

        /// <summary>
        /// Writes a value in the given radix using one resource string as the digit alphabet. A
        /// radix below 2, or above the length of the string used for the range check, throws
        /// ArgumentException. Digits come out least significant first and fill a 64-character
        /// buffer from its right end. For a negative value the magnitude is converted and a prefix
        /// string is prepended. For example, 40 in radix 37 gives 40 % 37 = 3 and then 1, so the
        /// result is alphabet[1] followed by alphabet[3].
        /// </summary>
        public static string ToRadixString(Int128 value, int radix)
        {
            if (radix < 2 || radix > Resources.Entries.KCs6uFa1kCH(-(-486962741) ^ 487030167).Length)
            {
                throw new ArgumentException(Resources.Entries.KCs6uFa1kCH(~-1975792550 ^ 1975859285) +
                    Resources.Entries.KCs6uFa1kCH(2093221445 ^ 2093288935).Length);
            }

            // Zero never enters the digit loop, so it is handled here and returns a fixed string.
            if (value == 0)
            {
                return Resources.Entries.KCs6uFa1kCH(1614173762 ^ 1614176002);
            }

            // Points at the last buffer slot. It moves left by one per digit and ends one slot
            // before the first digit written.
            int index = 63;
            Int128 remaining = value;

            if (remaining < 0)
            {
                remaining *= -1;
            }
            char[] buffer = new char[64];

            while (remaining != 0)
            {
                int digit = (int)(remaining % radix);
                buffer[index--] =
                    Resources.Entries.KCs6uFa1kCH(1803106138 ^ 1051143967 ^ 1440682983)[digit];
                remaining /= radix;
            }
            string result;
            // 64 - index - 1 is exactly the number of digits written, starting at index + 1. Two
            // digits leave index at 61, so the result takes slots 62 and 63.
            result = new string(buffer, index + 1, 64 - index - 1);

            if (value < 0)
            {
                result = Resources.Entries.KCs6uFa1kCH(unchecked(-1153310237 + -1308615155) ^ 1832973248) + result;
            }

            return result;
        }


        /// <summary>
        /// Reads the hardware identifier, removes a separator string from it and parses the rest as
        /// hexadecimal. Text that is not hex, or more than 32 hex digits, makes Int128.Parse throw,
        /// and that exception reaches the caller. The value is scrambled by digit pairs, parsed
        /// back as decimal and written in base 37. ValidateKey compares the result with the 25
        /// characters after position 12 of a 37-character key, so only a code of exactly 25
        /// characters can match.
        /// </summary>
        public static string ComputeMachineCode()
        {
            string hardwareId = ReadHardwareId();
            hardwareId = hardwareId.Replace(Resources.Entries.KCs6uFa1kCH(~-515760808 ^ 515698327), "");
            Int128 hardwareValue = Int128.Parse(hardwareId, System.Globalization.NumberStyles.HexNumber);
            Int128 scrambled = Int128.Parse(ScrambleDigits(hardwareValue));
            string code = ToRadixString(scrambled, 37);
            // Appends a fill string until the code is at least 25 characters. A code that is
            // already 25 or longer is left unchanged.
            while (code.Length < 25)
            {
                code += Resources.Entries.KCs6uFa1kCH(unchecked(-1528658722 - 1713176298) ^ 1053067714);
            }

            // Cached after padding, so MachineCode holds the same string that is returned.
            MachineCode = code;

            return code;
        }

        /// <summary>
        /// Runs one WMI query and reads three properties from every result; when there are several
        /// objects, the last one wins. A missing or null property makes the indexer or ToString
        /// throw. The empty catches swallow that and leave the earlier value. If the first value is
        /// empty or only whitespace, a registry value under HKLM is tried instead. The three values
        /// are joined with two separator strings.
        /// </summary>
        public static string GetHardwareInfo()
        {
            string primaryId = "";
            string secondaryId = "";
            string tertiaryId = "";

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                   Resources.Entries.KCs6uFa1kCH(1274318372 ^ 1274380824)
              );
            foreach (ManagementBaseObject item in searcher.Get())
            {
                ManagementObject managementObject = (ManagementObject)item;
                try
                {
                    primaryId = managementObject[Resources.Entries.KCs6uFa1kCH(~-2023788657 ^ 2023857398)].ToString();
                }
                catch
                {

                }
                try
                {
                    secondaryId = managementObject[Resources.Entries.KCs6uFa1kCH(-(1987703342) ^ -1987641014)].ToString();
                }
                catch
                {

                }
                try
                {
                    tertiaryId = managementObject[Resources.Entries.KCs6uFa1kCH(-(783258171) ^ -783195779)].ToString();
                }
                catch
                {

                }
            }
            // Falls back to the registry only when WMI left the primary identifier empty or blank.
            if (string.IsNullOrEmpty(primaryId) || string.IsNullOrEmpty(primaryId.Trim()))
            {
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(
                       Resources.Entries.KCs6uFa1kCH(-172859938 ^ -172797676)
                       );
                    if (key != null)
                    {
                        // A registry value that is not a string throws InvalidCastException here.
                        // The catch swallows it and the primary identifier keeps its previous
                        // value.
                        primaryId = (string)key.GetValue(
                            Resources.Entries.KCs6uFa1kCH(-(1140517339) ^ -1140581629)
                            );
                    }
                }
                catch
                {

                }
            }

            // Removes six fixed substrings in turn. Each removal is followed by Trim, so
            // whitespace left at either end by one removal is gone before the next substring is
            // searched for.
            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(~1773399382 ^ -1773330455), ""
                ).Trim();

            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(~-1975792550 ^ 1975860951), ""
                ).Trim();

            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(-1063626798 << 2 ^ 40391378), ""
                ).Trim();

            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(~-2023788657 ^ 2023857456), ""
                ).Trim();

            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(-397507355 ^ -397440731), ""
                ).Trim();

            primaryId = primaryId.Replace(
                Resources.Entries.KCs6uFa1kCH(1460115382 ^ 1460050528), ""
                ).Trim();

            // Puts two separator strings between the three identifiers, so empty secondary or
            // tertiary values still keep their positions.
            return primaryId + Resources.Entries.KCs6uFa1kCH(-227526802 ^ -227482536) + secondaryId + Resources.Entries.KCs6uFa1kCH(unchecked(1731630892 + 815852853) ^ -1747495081) + tertiaryId;
        }

        /// <summary>
        /// Returns the property of the first WMI result as a string. An empty result set ends the
        /// loop and falls through to the fallback constant. Any exception, including a null
        /// property hitting ToString, is caught and also returns the fallback.
        /// </summary>
        private static string ReadHardwareId()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    Resources.Entries.KCs6uFa1kCH(2131513607 + -2067231440 ^ 64345055)
                    );
                foreach (ManagementBaseObject item in searcher.Get())
                {
                    ManagementObject managementObject = (ManagementObject)item;
                    return managementObject[
                        Resources.Entries.KCs6uFa1kCH(1391481991 ^ 1391549113)
                        ].ToString();
                }
            }
            catch
            {
            }
            return Resources.Entries.KCs6uFa1kCH(unchecked(1305207034 - -1290904351) ^ -1698919853);
        }


        /// <summary>
        /// Both arguments must be non-empty or ArgumentNullException is thrown. Rfc2898DeriveBytes
        /// with only a password and salt uses its default iteration count and hash. The 32-byte key
        /// and 16-byte IV are read one after the other from the same derived stream. DecryptText
        /// repeats those two reads in the same order, which is what lets it reproduce the pair. The
        /// output is Base64 text.
        /// </summary>
        public static string EncryptText(string plainText, string password)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                throw new ArgumentNullException(
                    Resources.Entries.KCs6uFa1kCH(-(1987703342) ^ -1987640508));
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(
                    Resources.Entries.KCs6uFa1kCH(~-515760808 ^ 515697675));
            }

            string result = null;
            RijndaelManaged algorithm = null;

            try
            {
                Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, salt);

                algorithm = new RijndaelManaged() { KeySize = 256 };
                // The key must be read before the IV. Swapping these reads would derive different
                // bytes for each and break decryption of existing data.
                algorithm.Key = keyBytes.GetBytes(algorithm.KeySize / 8);
                algorithm.IV = keyBytes.GetBytes(algorithm.BlockSize / 8);

                ICryptoTransform encryptor = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The StreamWriter and CryptoStream are disposed before ToArray runs. Closing
                    // the CryptoStream writes the final padded block, so the array holds the
                    // complete ciphertext. A MemoryStream still allows ToArray after it is closed.
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(plainText);
                        }
                    }
                    result = Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            finally
            {

                // Clear releases the algorithm's resources whether or not encryption succeeded. A
                // failure inside the try still propagates to the caller.
                if (algorithm != null)
                {
                    algorithm.Clear();
                }
            }

            return result;
        }




        /// <summary>
        /// Mirrors EncryptText. It uses the same salt and the same key-then-IV derivation order, so
        /// text encrypted with a given password decrypts only with that password. Malformed Base64
        /// throws FormatException. A wrong password usually fails the padding check while reading
        /// and throws CryptographicException.
        /// </summary>
        public static string DecryptText(string cipherText, string password)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                throw new ArgumentNullException(
                    Resources.Entries.KCs6uFa1kCH(-1818200253 ^ -546039504 ^ 1289052347));
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(
                    Resources.Entries.KCs6uFa1kCH(566456355 >> 4 ^ 35469742));
            }

            RijndaelManaged algorithm = null;
            string result;

            try
            {
                Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, salt);

                algorithm = new RijndaelManaged() { KeySize = 256 };
                algorithm.Key = keyBytes.GetBytes(algorithm.KeySize / 8);
                algorithm.IV = keyBytes.GetBytes(algorithm.BlockSize / 8);

                ICryptoTransform decryptor = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV);

                byte[] cipherBytes = Convert.FromBase64String(cipherText);

                using (MemoryStream memoryStream = new MemoryStream(cipherBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cryptoStream))
                        {
                            result = reader.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {

                if (algorithm != null)
                {
                    algorithm.Clear();
                }
            }

            // Replaces one fixed substring with another in the decrypted text before returning it.
            // This applies to every caller, including the stored day count.
            result = result.Replace(
                Resources.Entries.KCs6uFa1kCH(-291095571 ^ -291031795), Resources.Entries.KCs6uFa1kCH(1173774779 ^ 1173775997));
            return result;
        }

        /// <summary>
        /// Runs its checks from cheapest to most expensive and returns the first failure. The order
        /// is raw length, decryption with the user name, decrypted length, pattern checks, product
        /// code, machine code, lifetime, clock and expiry. Only the clock check and the expiry path
        /// change DaysElapsed, and the lifetime path sets IsLifetime. The machine check recomputes
        /// the hardware code each time through WMI.
        /// </summary>
        public ValidationResult ValidateKey(
            string licenseKey, string productCode)
        {
            // The key is checked at exactly 64 characters before the substitution below, which may
            // change the length before decryption.
            if (licenseKey.Length != 64)
            {
                return ValidationResult.Invalid;
            }

            licenseKey = licenseKey.Replace(
                Resources.Entries.KCs6uFa1kCH(98172753 ^ -1976914474 ^ -1879878335), Resources.Entries.KCs6uFa1kCH(762757400 + -2032714012 ^ -1270025956));
            string decrypted;

            try
            {
                // The password is the user name given to the constructor, so a key decrypts only
                // for that user.
                decrypted = SafeDecrypt(licenseKey, userName);
            }
            catch
            {
                return ValidationResult.Invalid;
            }

            if (decrypted.Length != 37)
            {
                return ValidationResult.Invalid;
            }

            // The whole text and its first 12 characters, the product code plus the day count,
            // must each match their own pattern.
            if (!Regex.IsMatch(decrypted, Resources.Entries.KCs6uFa1kCH(-(-486962741) ^ 487028947)) ||
                !Regex.IsMatch(decrypted.Substring(0, 12),
                Resources.Entries.KCs6uFa1kCH(-(1140517339) ^ -1140582111)))
            {
                return ValidationResult.Invalid;
            }

            // A wrong product code is reported separately from a wrong machine, although
            // CheckActivation shows the same message for both.
            if (productCode != decrypted.Substring(0, 7))
            {
                return ValidationResult.CodeMismatch;
            }

            if (decrypted.Substring(12) != ComputeMachineCode())
            {
                return ValidationResult.MachineMismatch;
            }

            DateTime baseDate = new DateTime(2015, 1, 1);

            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            // Characters 7 to 11 hold the valid period in days after the base date. For example,
            // "00365" gives 365, so the key expires 365 days after the base date.
            int validDays = int.Parse(decrypted.Substring(7, 5));

            // A day count of 87654 returns Valid before the clock check. DaysElapsed is therefore
            // left unchanged, and CheckActivation writes back the value it loaded.
            if (validDays == 87654)
            {
                ExpiresOn = baseDate.AddDays(validDays);
                IsLifetime = true;
                return ValidationResult.Valid;
            }

            // Whole days from the base date to now in local time; TimeSpan.Days drops the partial
            // day. A value below the stored DaysElapsed means the clock reads earlier than at a
            // previous successful check.
            int elapsed = now.Subtract(new TimeSpan(baseDate.Ticks)).Days;
            if (elapsed < 0 || elapsed < DaysElapsed)
            {
                return ValidationResult.ClockTampered;
            }

            // Raising the stored day count here lets the next run detect a clock that has been set
            // back.
            DaysElapsed = elapsed;

            ExpiresOn = baseDate.AddDays(validDays);
            // The key stays valid while the expiry time is not yet past. ExpiresOn is midnight on
            // the day after the last valid day counted from the base date, so expiry begins at the
            // start of that day.
            if (!(ExpiresOn < DateTime.Now))
            {
                return ValidationResult.Valid;
            }

            return ValidationResult.Expired;
        }

        /// <summary>
        /// Reads the license row data, loads the stored day count, validates the key and acts on
        /// the result. It returns true only when the key is valid and the new day count has been
        /// saved. The connection is opened and closed around each database step, so the activation
        /// forms receive it closed.
        /// </summary>
        public bool CheckActivation(OleDbConnection connection)
        {
            string productCode;
            string licenseKey;
            string storedDays;

            try
            {
                connection.Open();
                string query = Resources.Entries.KCs6uFa1kCH(-69747858 ^ -1772521303 ^ 1838140639);
                OleDbCommand command = new OleDbCommand(query, connection);
                OleDbDataReader reader = command.ExecuteReader();
                // The return values of Read are ignored. The product code comes from the fourth
                // row, the key from the fifth and the stored days from the sixth. With fewer rows
                // the indexer throws, and the catch reports the error and returns false.
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                ProductCode = productCode = reader[
                    Resources.Entries.KCs6uFa1kCH(2053137254 ^ 2053153212)].ToString();

                reader.Read();
                licenseKey = reader[
                    Resources.Entries.KCs6uFa1kCH(1391481991 ^ 1391498845)].ToString();

                reader.Read();
                storedDays = reader[
                    Resources.Entries.KCs6uFa1kCH(223627169 - -75518061 ^ 299129556)].ToString();
                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-291095571 ^ -291031899) + ex.Message,
                    Resources.Entries.KCs6uFa1kCH(-409148138 ^ -972229351 ^ 563119627), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            try
            {
                // The stored day count is decrypted with a fixed password. A decryption failure or
                // a non-integer result shows an error and returns false before any key check.
                storedDays = DecryptText(storedDays,
                    Resources.Entries.KCs6uFa1kCH(828779343 >> 6 ^ 12880045));
                int days;
                if (!int.TryParse(storedDays, out days))
                {
                    throw new Exception();
                }
                // Loaded before ValidateKey, so the clock check compares against the value saved
                // on the previous run.
                DaysElapsed = days;
            }
            catch
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-868305222 - -1443418062 ^ 575051420),
                    Resources.Entries.KCs6uFa1kCH(566456355 >> 4 ^ 35430662), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            // Built once and reused for the first-run case and the invalid-key cases.
            ActivationForm activationForm = new ActivationForm(
                ValdaLor.EasyLock.ActivationType.Activation, this,
                connection
                );
            // An empty product code or key is treated as not yet activated. The activation dialog
            // is shown and its OK result becomes the return value.
            if (productCode == "" || licenseKey == "")
            {
                return activationForm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
            // Reset to now so that a check failing before ValidateKey sets a date still leaves a
            // defined value.
            ExpiresOn = DateTime.Now;
            string invalidKeyMessage = Resources.Entries.KCs6uFa1kCH(1810172923 >> 2 ^ 452564640);
            string clockMessage = Resources.Entries.KCs6uFa1kCH(-1656400480 ^ -1656470176);
            string unknownMessage = Resources.Entries.KCs6uFa1kCH(-(-486962741) ^ 487024451);
            ValidationResult result;
            result = ValidateKey(licenseKey, productCode);

            switch (result)
            {
                // An invalid key shows an error and then the activation dialog. It returns false
                // whatever the dialog's result, so the caller has to check again after activation.
                case ValidationResult.Invalid:
                    MessageBoxFa.Show(invalidKeyMessage, Resources.Entries.KCs6uFa1kCH(-1226730020 ^ -1226767400),
                        MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                case ValidationResult.MachineMismatch:
                case ValidationResult.CodeMismatch:
                    MessageBoxFa.Show(invalidKeyMessage, Resources.Entries.KCs6uFa1kCH(-1029889619 - 34152951 ^ -1064080974),
                        MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    activationForm.ShowDialog();
                    return false;
                // No dialog is offered for a clock that was set back; the method just fails.
                case ValidationResult.ClockTampered:
                    MessageBoxFa.Show(clockMessage, Resources.Entries.KCs6uFa1kCH(-1029889619 - 34152951 ^ -1064080974),
                        MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
                // An expired key opens a separate form in extension mode instead of the activation
                // form created above.
                case ValidationResult.Expired:
                    ActivationForm extensionForm = new ActivationForm(
                        ValdaLor.EasyLock.ActivationType.Extension, this,
                        connection
                        );
                    MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(1074476924 ^ 1074406742),
                            Resources.Entries.KCs6uFa1kCH(-409148138 ^ -972229351 ^ 563151517), MessageBoxFaButtons.OK,
                            MessageBoxFaIcon.Information);
                    extensionForm.ShowDialog();
                    return false;

                case ValidationResult.Valid:
                    try
                    {
                        connection.Open();
                        // The saved value must be readable by the stored-days decryption earlier
                        // in this method, or the next run will fail at that step.
                        string encryptedDays = EncryptText(DaysElapsed.ToString(),
                            Resources.Entries.KCs6uFa1kCH(2010790664 ^ 2010852104));
                        string updateQuery = Resources.Entries.KCs6uFa1kCH(~126484130 ^ -126413833);
                        OleDbCommand updateCommand = new OleDbCommand(updateQuery, connection);
                        // OLE DB binds parameters by position, not by name. The order of added
                        // parameters must therefore match the placeholder order in the update
                        // query.
                        updateCommand.Parameters.AddWithValue(
                           Resources.Entries.KCs6uFa1kCH(762757400 + -2032714012 ^ -1269994676),
                           encryptedDays);

                        updateCommand.ExecuteNonQuery();
                        connection.Close();
                    }
                    catch
                    {
                        connection.Close();
                        MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-2098984210 ^ -2098914826),
                            Resources.Entries.KCs6uFa1kCH(1391481991 ^ 1391543829), MessageBoxFaButtons.OK,
                            MessageBoxFaIcon.Information);
                        return false;
                    }
                    return true;
            }

            // Reached only for a result value that no case above handles.
            MessageBoxFa.Show(unknownMessage, Resources.Entries.KCs6uFa1kCH(~590980087 ^ -590951924),
                       MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            return false;
        }

        /// <summary>
        /// A lighter static check with no instance state. It reads the key from the first row and
        /// the stored days from the second, then decrypts the key with the caller's password. It
        /// skips the length, pattern, product code and machine checks. It applies the same
        /// lifetime, clock and expiry rules as ValidateKey but never writes the day count back.
        /// </summary>
        public static bool CheckLicense(OleDbConnection connection, string password)
        {
            string licenseKey;
            string storedDays;

            try
            {
                connection.Open();
                string query = Resources.Entries.KCs6uFa1kCH(-(-1185491815) ^ 1185429739);
                OleDbCommand command = new OleDbCommand(query, connection);
                OleDbDataReader reader = command.ExecuteReader();
                reader.Read();
                licenseKey = reader[
                    Resources.Entries.KCs6uFa1kCH(-1226730020 ^ -1226746106)].ToString();

                reader.Read();
                storedDays = reader[
                    Resources.Entries.KCs6uFa1kCH(2019812530 ^ 2019763816)].ToString();
                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-69747858 ^ -1772521303 ^ 1838143453) + ex.Message,
                    Resources.Entries.KCs6uFa1kCH(~-515760808 ^ 515732643), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            int lastDays;
            try
            {
                storedDays = DecryptText(storedDays,
                    Resources.Entries.KCs6uFa1kCH(~-1983599396 ^ 1983529763));
                if (!int.TryParse(storedDays, out lastDays))
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-1881212277 ^ -1881149951),
                    Resources.Entries.KCs6uFa1kCH(1510931061 ^ 1510894705), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            // An empty key is rejected here, before decryption, with its own message.
            if (licenseKey == "")
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-803139694 << 1 ^ -1606218806),
                    Resources.Entries.KCs6uFa1kCH(-507217412 ^ -507187208), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            licenseKey = licenseKey.Replace(Resources.Entries.KCs6uFa1kCH(-397507355 ^ -397507805),
                Resources.Entries.KCs6uFa1kCH(-868305222 - -1443418062 ^ 575047784));
            string decrypted = "";
            try
            {
                decrypted = SafeDecrypt(licenseKey, password);
            }
            catch
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-121550357 ^ -1176379985 ^ 1092714856),
                    Resources.Entries.KCs6uFa1kCH(-1383845854 ^ -1383815642), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }
            DateTime baseDate = new DateTime(2015, 1, 1);
            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            int validDays = int.Parse(decrypted.Substring(7, 5));
            // A lifetime key returns true before the clock check, matching ValidateKey.
            if (validDays == 87654)
            {
                return true;
            }
            int elapsed = now.Subtract(new TimeSpan(baseDate.Ticks)).Days;
            // The stored day count is only compared here, never updated. A clock moved back after
            // the last saved count is still caught.
            if (elapsed < 0 || elapsed < lastDays)
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-964882634 << 2 ^ 435497290),
                            Resources.Entries.KCs6uFa1kCH(1460115382 ^ 1460076978), MessageBoxFaButtons.OK,
                            MessageBoxFaIcon.Error);
                return false;
            }

            // Uses the same expiry boundary as ValidateKey: the key fails once its expiry time
            // lies before now.
            if ((baseDate.AddDays(validDays) < DateTime.Now))
            {
                MessageBoxFa.Show(Resources.Entries.KCs6uFa1kCH(-(1987703342) ^ -1987634222),
                    Resources.Entries.KCs6uFa1kCH(-2079299261 ^ 619694778 ^ -1593887235), MessageBoxFaButtons.OK,
                    MessageBoxFaIcon.Error);
                return false;
            }

            return true;
        }

    }

}
