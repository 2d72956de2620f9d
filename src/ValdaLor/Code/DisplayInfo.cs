/*
 * Loads display, printing, backup and company settings from the Display table into public fields,
 * and writes the display flags back. Read walks the rows of one Select * query in sequence and
 * takes the first column of each row, so each row is identified only by its position. A few values
 * come from the Settings table instead, and some text is parsed only after the reader and
 * connection are closed. The ninth row holds a '#'-joined list of integer flags that Read maps by
 * index onto named fields; Save rebuilds that list from the fields, and SaveValues writes the raw
 * ShowValues array back and then rereads everything. Read also pushes the currency into
 * CurrencyLabel and the price-barcode settings into PriceBarcodes, so other code sees them there
 * only after Read has run.
 */
using AccountingData;
using ValdaLor.Classes;
using ValdaLor.Controls;
using Formatting;
using Reporting;
using System;
using System.Data.OleDb;
using System.Drawing;

namespace ValdaLor.Code
{
    /// <summary>
    /// Holds one in-memory copy of the settings. Every field starts at the default given here and
    /// keeps it until Read overwrites it.
    /// </summary>
    public class DisplayInfo
    {
        /// <summary>
        /// Raw '#'-split flag list from the ninth Display row. Positions 7, 42 and 43 feed no
        /// field. SaveValues writes this array back as it stands, so any edit here must keep the
        /// index layout that Read expects.
        /// </summary>
        public string[] ShowValues;
        public int SearchCount;
        public int SoftwareFontIndex;
        public int BackgroundIndex;
        public Color BackgroundColor;
        public int BackgroundLayoutIndex;
        public bool BackupAuto;
        public string TaxText = "";
        public string ManualBackupPath = "";
        public Font SoftwareFont = new Font("Tahoma", 9);
        public string NameText = "";
        public string TelText = "";
        public string AddressText = "";
        public string PostalCodeText = "";
        public string NationalCodeText = "";
        public string ShShText = "";
        public string EconomicalCodeText = "";
        public string SellerText = "";
        public string CompanyType = "";
        public string YektaTax = "";
        public string PrivateKey = "";
        /// <summary>
        /// Five slots that Read fills from the nineteenth row, one slot per SepRows part; slots
        /// beyond the parts present stay null.
        /// </summary>
        public SignDesc[] SignDescList = new SignDesc[5];
        public int PaperSize = PaperSizes.Large;
        public string FontText = "";
        /// <summary>
        /// Fifteen fonts parsed from the first fifteen '#' parts of FontText; parts 15 to 18 of the
        /// same text supply the logo sizes and FishWidth below.
        /// </summary>
        public Font[] Fonts = new Font[15];
        /// <summary>
        /// Logo sizes are kept as text, two numbers joined by an underscore, and Read replaces them
        /// with FontText parts 15, 16 and 17.
        /// </summary>
        public string LogoSizeA4 = "98_30";
        public string LogoSizeA5 = "88_22";
        public string LogoSizeFish = "58_25";
        public string FishWidth = "72";
        public string ExtraFontText = "";
        public Font[] ExtraFonts = new Font[3];
        public string RoundText = "";
        /// <summary>
        /// Both defaults are replaced by the two '#' parts of RoundText; for example, "100#10"
        /// gives FormatMoney 100 and FormatValue 10.
        /// </summary>
        public int FormatMoney = 1000;
        public int FormatValue = 1000;
        public string Currency = "";
        public string Line = "";
        public string BackColorTitle = "Silver";
        public string BackColorHeader = "LightGray";
        public string BackColorOdd = "WhiteSmoke";
        public string BackColorEven = "GhostWhite";
        public int BackupDays = 1;
        public DateTime LastBackup;
        /// <summary>
        /// Replaced during Read by the third '#' part of the fifth Display row.
        /// </summary>
        public string BackupPath = "C:\\ValdaLorBackup";
        public int BackupWebDays = 1;
        public string BackupWebFtpServer = "";
        public string BackupWebFtpUser = "";
        public string BackupWebFtpPass = "";
        public bool BackupWebAuto;
        public string BackupWebMailServer = "";
        /// <summary>
        /// Replaced during Read by part 7 of the web-backup row.
        /// </summary>
        public int BackupWebPort = 587;
        public string BackupWebMailUser = "";
        public string BackupWebMailPass = "";
        public string BackupWebMailSender = "";
        public string BackupWebMailReceiver = "";
        public int BackupWebType;
        public bool BackupWebSsl = false;
        public DateTime LastBackupWeb;
        public bool SendVersionStatus = false;
        public string SendVersionName = "";
        public int BillPattern;
        public bool BillPayEnable = false;
        public int BillPay;
        public int BillType = 1;
        public int BillNo;
        public DateTime LastCheckUpdate;
        /// <summary>
        /// This and the int flags that follow default to 2 and take their values from fixed
        /// positions of ShowValues; Save writes them back at the same positions.
        /// </summary>
        public int Logo = 2;
        public int Name = 2;
        public int Tel = 2;
        public int Address = 2;
        public int PrintDate = 2;
        public int AutoUpdate = 2;
        public int FactorNumber = 2;
        public int FactorDate = 2;
        public int FactorTel = 2;
        public int FactorMobile = 2;
        public int FactorAddress = 2;
        public int FactorRow = 2;
        public int FactorProductCode = 2;
        public int FactorUnit = 2;
        public int FactorCount = 2;
        public int FactorAmountFi = 2;
        public int FactorGroup = 2;
        public int FactorSubGroup = 2;
        public int FactorSerial = 2;
        public int FactorAmountLetter = 2;
        public int FactorDebtor = 2;
        public int FactorDebtorLetter = 2;
        public int FactorDesc = 2;
        public int FactorDeliveryLoc = 2;
        public int FactorEarnest = 2;
        public int FactorEarnestLetter = 2;
        public int FactorUserFullName = 2;
        public int FactorTableName = 2;
        public int FactorTableNo = 2;
        public int FactorStartTime = 2;
        public int FactorEndTime = 2;
        public int FactorDuration = 2;
        public int FactorSelectGroup = 2;
        public int FactorSelectSub = 2;
        public int DocCode = 2;
        public int DocDate = 2;
        public int DocTel = 2;
        public int DocAddress = 2;
        public int DocAccountName = 2;
        public int DocDesc = 2;
        public int DocAmountLetter = 2;
        public int DocSign = 2;
        public int FactorServiceName = 2;
        public int FactorServiceCount = 2;
        public int FactorServiceFi = 2;
        public int PersonCode = 2;
        public int PersonFatherName = 2;
        public int PersonMelliCode = 2;
        public int PersonShSh = 2;
        public int PersonJob = 2;
        public int PersonPic = 2;
        public int PersonAccount = 2;
        public int PersonCard = 2;
        public int PersonBank = 2;
        public int WorkInc = 2;
        public int WorkDec = 2;
        public int WorkHoliday = 2;
        public int WorkAbsence = 2;
        public int WorkMission = 2;
        public int WorkVacation = 2;
        public int WorkVacationYear = 2;
        public int WorkVacationRemained = 2;
        public int LoanRemained = 2;
        public int NumberLanguage = 2;
        public int DateLanguage = 2;
        public int EnterDateLanguage = 2;
        /// <summary>
        /// زبان نمایش: en برای ارقام لاتین، fa برای فارسی
        /// </summary>
        public string DisplayLanguageName { get { return NumberLanguage == 1 ? "en" : "fa"; } }
        /// <summary>
        /// Picks the text for the current number language. With NumberLanguage 1 it returns en;
        /// with any other value, including the default 2, it returns fa.
        /// </summary>
        public string DecodeWord(string fa, string en) { return NumberLanguage == 1 ? en : fa; }
        public int ShowMobile = 2;
        public int AutoStore = 2;
        public int ShowYourProfit = 2;
        public int DiscountUnit = 2;
        public int ShopPrice = 2;
        public int FactorA4 = 2;
        public int FactorA5 = 2;
        public int FactorRoll = 2;
        public int FactorRasmi = 2;
        public int FactorFinance = 2;
        public int FactorFinanceDebtor = 2;
        public int ProductAmountError = 2;
        public int ShowPercent = 2;
        public int PersonSeparation = 2;
        public int SimilarProduct = 2;
        public int PersonCount = 2;
        public int PreDebtor = 2;
        public int TpUID = 2;
        public int ToolbarImageSize = 2;
        public int MainToolbarImageSize = 2;
        public int PrintDateColor = 2;
        public int AutoSizeList = 2;
        public int FactorPrint = 2;
        /// <summary>
        /// Needs the Display rows to come back in the fixed order below, because each read.Read()
        /// advances one row and the value is always taken from read[0]. An extra, missing or
        /// reordered row shifts every later value. Most parses have no guard, so a malformed row
        /// throws out of Read; only the backup dates, the background row and the fonts fall back to
        /// fixed values.
        /// </summary>
        public void Read()
        {
            // seps splits the '#'-joined lists; seps2 splits the space-joined row of line and
            // colors.
            char[] seps = { '#' };
            char[] seps2 = { ' ' };
            Utils.OpenConnection();
            string select = "Select * From Display";
            OleDbCommand comm = new OleDbCommand(select, DataAccess.MainConnection);
            OleDbDataReader read = comm.ExecuteReader();

            // Rows one to three hold the company name, telephone and address.
            read.Read();
            NameText = read[0].ToString();
            read.Read();
            TelText = read[0].ToString();
            read.Read();
            AddressText = read[0].ToString();
            read.Read();
            // Row four is kept as text here and parsed into Fonts only after the reader is closed.
            FontText = read[0].ToString();
            read.Read();
            // Row five holds the auto-backup flag, the interval in days and the folder,
            // '#'-joined; for example, "True#7#D:\Backup" gives BackupAuto true, BackupDays 7 and
            // BackupPath D:\Backup.
            string[] SplitValues = read[0].ToString().Split(seps);
            BackupAuto = bool.Parse(SplitValues[0]);
            BackupDays = int.Parse(SplitValues[1]);
            BackupPath = SplitValues[2];
            // The last backup time is read from Settings row 8, not from Display. Any failure,
            // such as a null value or an unparsable date, falls back to a fixed date.
            try { LastBackup = PersianDateHelper.ParseGregorianDate(DataAccess.ExecuteScalar3("SELECT [Value] FROM Settings WHERE ID=8").ToString()); }
            catch { LastBackup = new DateTime(2017, 1, 1); }

            read.Read();
            // Row six is RoundText, which is parsed later; row seven is the currency.
            RoundText = read[0].ToString(); read.Read();
            Currency = read[0].ToString();
            // Copies the currency into the static CurrencyLabel.Currency, so it is shared through
            // that member.
            CurrencyLabel.Currency = Currency;
            read.Read();
            // Row eight is space-separated. The first three parts form Line, and parts 3 to 6
            // replace the four table colors only when at least seven parts exist, so a three-part
            // row keeps the color defaults.
            string[] SplitValues2 = read[0].ToString().Split(seps2);
            Line = SplitValues2[0] + " " + SplitValues2[1] + " " + SplitValues2[2];
            if (SplitValues2.Length >= 7)
            {
                BackColorTitle = SplitValues2[3];
                BackColorHeader = SplitValues2[4];
                BackColorOdd = SplitValues2[5];
                BackColorEven = SplitValues2[6];
            }
            read.Read();
            // Row nine is the flag list; it is mapped onto fields near the end of Read.
            string ShowValues2 = read[0].ToString();
            read.Read();
            // Row ten is split on Utils.SepRows. The first four parts are required, while seller,
            // company type and the tax value are each read only if enough parts exist. CompanyType
            // gets a fixed default when there are fewer than six parts.
            string[] SplitValues3 = read[0].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            PostalCodeText = SplitValues3[0];
            NationalCodeText = SplitValues3[1];
            ShShText = SplitValues3[2];
            EconomicalCodeText = SplitValues3[3];
            if (SplitValues3.Length > 4)
                SellerText = SplitValues3[4];
            if (SplitValues3.Length > 5)
                CompanyType = SplitValues3[5];
            else
                CompanyType = "حقیقی";
            if (SplitValues3.Length > 6)
                YektaTax = SplitValues3[6];
            // Row eleven is the background: index, red, green, blue and layout index, '#'-joined,
            // e.g. "2#0#0#128#1". Because read.Read() runs inside the try, a parse failure still
            // leaves the reader on row eleven, so later rows stay aligned.
            try
            {
                read.Read();
                string[] SplitValues4 = read[0].ToString().Split(seps);
                BackgroundIndex = int.Parse(SplitValues4[0]);
                BackgroundColor = Color.FromArgb(255, int.Parse(SplitValues4[1]), int.Parse(SplitValues4[2]), int.Parse(SplitValues4[3]));
                BackgroundLayoutIndex = int.Parse(SplitValues4[4]);
            }
            catch
            {
                // The fallback parses a fixed string, giving BackgroundIndex 0, opaque white (255,
                // 255, 255) and layout 0. In this path it also counts the Info rows and runs
                // DBCompact when the count is 0.
                string[] SplitValues4 = "0#255#255#255#0".Split(seps);
                BackgroundIndex = int.Parse(SplitValues4[0]);
                BackgroundColor = Color.FromArgb(255, int.Parse(SplitValues4[1]), int.Parse(SplitValues4[2]), int.Parse(SplitValues4[3]));
                BackgroundLayoutIndex = int.Parse(SplitValues4[4]);
                int SysCon = (int)DataAccess.ExecuteScalar3("Select count(*) From Info");
                if (SysCon == 0) DataAccess.ExecuteNonQuery3("DBCompact");
            }
            read.Read();
            // Row twelve is a Gregorian date text, parsed with no fallback.
            LastCheckUpdate = PersianDateHelper.ParseGregorianDate(read[0].ToString());
            read.Read();
            // Row thirteen is a font index, which Utils.GetSoftwareFont turns into a Font; row
            // fourteen is SearchCount.
            SoftwareFontIndex = int.Parse(read[0].ToString());
            SoftwareFont = Utils.GetSoftwareFont(SoftwareFontIndex);
            read.Read();
            SearchCount = int.Parse(read[0].ToString());
            read.Read();
            // Row fifteen; blank or whitespace-only text becomes "9".
            TaxText = read[0].ToString();
            if (TaxText.Trim() == "")
                TaxText = "9";
            read.Read();
            ExtraFontText = read[0].ToString();
            read.Read();
            ManualBackupPath = read[0].ToString();
            read.Read();
            PrivateKey = read[0].ToString();
            read.Read();
            // Rows nineteen and twenty hold the signature and price-barcode settings. They are
            // kept as text and parsed after the connection is closed.
            string tmp1 = read[0].ToString();
            read.Read();
            string tmp2 = read[0].ToString();
            read.Read();
            // Row twenty-one holds thirteen SepRows parts in a fixed order: auto flag, days, type,
            // FTP server, user, password, mail server, port, SSL flag, mail user, mail password,
            // sender and receiver. Fewer parts throw IndexOutOfRangeException.
            string[] SplitValues5 = read[0].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            BackupWebAuto = bool.Parse(SplitValues5[0]);
            BackupWebDays = int.Parse(SplitValues5[1]);
            BackupWebType = int.Parse(SplitValues5[2]);
            BackupWebFtpServer = SplitValues5[3];
            BackupWebFtpUser = SplitValues5[4];
            BackupWebFtpPass = SplitValues5[5];
            BackupWebMailServer = SplitValues5[6];
            BackupWebPort = int.Parse(SplitValues5[7]);
            BackupWebSsl = bool.Parse(SplitValues5[8]);
            BackupWebMailUser = SplitValues5[9];
            BackupWebMailPass = SplitValues5[10];
            BackupWebMailSender = SplitValues5[11];
            BackupWebMailReceiver = SplitValues5[12];
            // As with LastBackup, the last web backup time comes from Settings row 9 and uses the
            // same fixed fallback.
            try { LastBackupWeb = PersianDateHelper.ParseGregorianDate(DataAccess.ExecuteScalar3("SELECT [Value] FROM Settings WHERE ID=9").ToString()); }
            catch { LastBackupWeb = new DateTime(2017, 1, 1); }
            read.Read();
            // Row twenty-two holds the bill pattern, type, pay flag, pay value and number, split
            // on SepRows.
            string[] SplitValues6 = read[0].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            BillPattern = int.Parse(SplitValues6[0]);
            BillType = int.Parse(SplitValues6[1]);
            BillPayEnable = bool.Parse(SplitValues6[2]);
            BillPay = int.Parse(SplitValues6[3]);
            BillNo = int.Parse(SplitValues6[4]);
            read.Read();
            // Row twenty-three feeds both SendVersionName and SendVersionStatus from the same
            // cell, so that cell must parse as a Boolean for Read to finish.
            SendVersionName = read[0].ToString();
            SendVersionStatus = bool.Parse(read[0].ToString());
            // All database reads end here. The reader and MainConnection are closed before the
            // deferred parsing below, which uses only strings already copied out.
            read.Close();
            DataAccess.MainConnection.Close();
            // Each SepRows part of tmp1 is one signature block, split on SepCols into nine fields:
            // enable flag, count, four sign texts, digital-sign flag, description flag and
            // description. SignDescList has five slots, so the loop depends on tmp1 holding at
            // most five blocks.
            string[] SignValues = tmp1.Split(Utils.SepRows, StringSplitOptions.None);
            for (int i = 0; i < SignValues.Length; i++)
            {
                string[] SignValues2 = SignValues[i].Split(Utils.SepCols, StringSplitOptions.None);
                SignDescList[i] = new SignDesc()
                {
                    SignEnable = bool.Parse(SignValues2[0]),
                    SignCount = int.Parse(SignValues2[1]),
                    Sign1 = SignValues2[2],
                    Sign2 = SignValues2[3],
                    Sign3 = SignValues2[4],
                    Sign4 = SignValues2[5],
                    SignDigitalEnable = bool.Parse(SignValues2[6]),
                    DescEnable = bool.Parse(SignValues2[7]),
                    Desc = SignValues2[8]
                };
            }
            string[] SplitValues7 = FontText.Split(seps);
            for (int i = 0; i < 15; i++)
            {
                // A bad part, or a missing one (the IndexOutOfRangeException is caught too), falls
                // back to a fixed Tahoma 10 font, so all fifteen slots are filled.
                try { Fonts[i] = ReceiptLayout.ParseFont(SplitValues7[i]); }
                catch { Fonts[i] = new Font("Tahoma", 10); }
            }
            // Unlike the fonts, these four parts are read without a guard, so FontText must have
            // at least nineteen '#' parts.
            LogoSizeA4 = SplitValues7[15];
            LogoSizeA5 = SplitValues7[16];
            LogoSizeFish = SplitValues7[17];
            FishWidth = SplitValues7[18];

            string[] SplitValues8 = ExtraFontText.Split(seps);
            for (int i = 0; i < 3; i++)
            {
                // The three extra fonts use the same per-slot fallback as Fonts.
                try { ExtraFonts[i] = ReceiptLayout.ParseFont(SplitValues8[i]); }
                catch { ExtraFonts[i] = new Font("Tahomna", 10); }
            }

            string[] SplitValues9 = RoundText.Split(seps);
            FormatMoney = int.Parse(SplitValues9[0]);
            FormatValue = int.Parse(SplitValues9[1]);
            // tmp2 feeds the static PriceBarcodes settings: enable flag, product ID, amount, then
            // BarcodePreCount, BarcodeCount and BarcodePostCount, in that order.
            string[] SplitValues10 = tmp2.Split(Utils.SepRows, StringSplitOptions.None);
            PriceBarcodes.PriceBarcodeEnable = bool.Parse(SplitValues10[0]);
            PriceBarcodes.ProductID = int.Parse(SplitValues10[1]);
            PriceBarcodes.ProductAmount = double.Parse(SplitValues10[2]);
            PriceBarcodes.BarcodePreCount = int.Parse(SplitValues10[3]);
            PriceBarcodes.BarcodeCount = int.Parse(SplitValues10[4]);
            PriceBarcodes.BarcodePostCount = int.Parse(SplitValues10[5]);
            // Positions 0 to 92 of the flag list map onto fields, so the list must have at least
            // 93 parts. Positions 7, 42 and 43 are skipped here, and Save writes a literal 2 into
            // them.
            ShowValues = ShowValues2.Split(seps);
            Logo = int.Parse(ShowValues[0]);
            Name = int.Parse(ShowValues[1]);
            Tel = int.Parse(ShowValues[2]);
            Address = int.Parse(ShowValues[3]);
            FactorGroup = int.Parse(ShowValues[4]);
            FactorSubGroup = int.Parse(ShowValues[5]);
            FactorSerial = int.Parse(ShowValues[6]);
            // Index 8, not 7, because position 7 has no field.
            PrintDate = int.Parse(ShowValues[8]);
            FactorProductCode = int.Parse(ShowValues[9]);
            AutoUpdate = int.Parse(ShowValues[10]);
            FactorNumber = int.Parse(ShowValues[11]);
            FactorDate = int.Parse(ShowValues[12]);
            FactorTel = int.Parse(ShowValues[13]);
            FactorAddress = int.Parse(ShowValues[14]);
            FactorRow = int.Parse(ShowValues[15]);
            FactorUnit = int.Parse(ShowValues[16]);
            FactorCount = int.Parse(ShowValues[17]);
            FactorAmountFi = int.Parse(ShowValues[18]);
            FactorAmountLetter = int.Parse(ShowValues[19]);
            FactorDebtor = int.Parse(ShowValues[20]);
            FactorDebtorLetter = int.Parse(ShowValues[21]);
            FactorDesc = int.Parse(ShowValues[22]);
            FactorDeliveryLoc = int.Parse(ShowValues[23]);
            FactorEarnest = int.Parse(ShowValues[24]);
            FactorEarnestLetter = int.Parse(ShowValues[25]);

            FactorUserFullName = int.Parse(ShowValues[26]);
            FactorTableName = int.Parse(ShowValues[27]);
            FactorTableNo = int.Parse(ShowValues[28]);
            FactorStartTime = int.Parse(ShowValues[29]);
            FactorEndTime = int.Parse(ShowValues[30]);
            FactorDuration = int.Parse(ShowValues[31]);
            FactorSelectGroup = int.Parse(ShowValues[32]);
            FactorSelectSub = int.Parse(ShowValues[33]);

            DocCode = int.Parse(ShowValues[34]);
            DocDate = int.Parse(ShowValues[35]);
            DocTel = int.Parse(ShowValues[36]);
            DocAddress = int.Parse(ShowValues[37]);
            DocAccountName = int.Parse(ShowValues[38]);
            DocDesc = int.Parse(ShowValues[39]);
            DocAmountLetter = int.Parse(ShowValues[40]);
            DocSign = int.Parse(ShowValues[41]);

            // Jumps from 41 to 44, because positions 42 and 43 have no field.
            FactorServiceName = int.Parse(ShowValues[44]);
            FactorServiceCount = int.Parse(ShowValues[45]);
            FactorServiceFi = int.Parse(ShowValues[46]);

            PersonCode = int.Parse(ShowValues[47]);
            PersonFatherName = int.Parse(ShowValues[48]);
            PersonMelliCode = int.Parse(ShowValues[49]);
            PersonShSh = int.Parse(ShowValues[50]);
            PersonJob = int.Parse(ShowValues[51]);
            PersonPic = int.Parse(ShowValues[52]);
            PersonAccount = int.Parse(ShowValues[53]);
            PersonCard = int.Parse(ShowValues[54]);
            PersonBank = int.Parse(ShowValues[55]);

            WorkInc = int.Parse(ShowValues[56]);
            WorkDec = int.Parse(ShowValues[57]);
            WorkHoliday = int.Parse(ShowValues[58]);
            WorkAbsence = int.Parse(ShowValues[59]);
            WorkMission = int.Parse(ShowValues[60]);
            WorkVacation = int.Parse(ShowValues[61]);
            WorkVacationYear = int.Parse(ShowValues[62]);
            WorkVacationRemained = int.Parse(ShowValues[63]);
            LoanRemained = int.Parse(ShowValues[64]);
            // NumberLanguage drives DisplayLanguageName and DecodeWord.
            NumberLanguage = int.Parse(ShowValues[65]);
            DateLanguage = int.Parse(ShowValues[66]);

            PaperSize = int.Parse(ShowValues[67]);
            ShowMobile = int.Parse(ShowValues[68]);
            AutoStore = int.Parse(ShowValues[69]);
            ShowYourProfit = int.Parse(ShowValues[70]);
            DiscountUnit = int.Parse(ShowValues[71]);
            ShopPrice = int.Parse(ShowValues[72]);
            FactorA4 = int.Parse(ShowValues[73]);
            FactorA5 = int.Parse(ShowValues[74]);
            FactorRoll = int.Parse(ShowValues[75]);
            FactorRasmi = int.Parse(ShowValues[76]);
            ToolbarImageSize = int.Parse(ShowValues[77]);
            MainToolbarImageSize = int.Parse(ShowValues[78]);
            EnterDateLanguage = int.Parse(ShowValues[79]);
            FactorMobile = int.Parse(ShowValues[80]);
            FactorFinance = int.Parse(ShowValues[81]);
            FactorFinanceDebtor = int.Parse(ShowValues[82]);
            ProductAmountError = int.Parse(ShowValues[83]);
            PrintDateColor = int.Parse(ShowValues[84]);
            ShowPercent = int.Parse(ShowValues[85]);
            PersonSeparation = int.Parse(ShowValues[86]);
            SimilarProduct = int.Parse(ShowValues[87]);
            PersonCount = int.Parse(ShowValues[88]);
            PreDebtor = int.Parse(ShowValues[89]);
            AutoSizeList = int.Parse(ShowValues[90]);
            FactorPrint = int.Parse(ShowValues[91]);
            TpUID = int.Parse(ShowValues[92]);
        }
        /// <summary>
        /// Writes the ShowValues array back to Display row 9, the row Read takes as the flag list,
        /// then calls Read so every named field matches the saved text. Each item is followed by
        /// '#', so the stored text ends with a separator. Read ignores the empty trailing part,
        /// since it uses only positions up to 92.
        /// </summary>
        public void SaveValues()
        {
            Utils.OpenConnection();
            string tmp = "";
            foreach (string item in this.ShowValues)
                tmp += item + '#';
            // Single quotes are doubled because the value sits inside a quoted SQL literal.
            DataAccess.ExecuteNonQuery3("Update Display set ShowValues ='" + tmp.Replace("'", "''") + "' WHERE ID=9");
            DataAccess.MainConnection.Close();
            this.Read();
        }
        /// <summary>
        /// ذخیره یک سطر جدول Display (شماره سطر به ترتیب خواندن در Read)
        /// </summary>
        public static void SaveRow(int id, string value)
        {
            // Passes the ID and the new value as fields to DataAccess.UpdateRecord for the Display
            // table. Unlike Save and SaveValues, it neither opens nor closes MainConnection here
            // and refreshes no instance fields.
            DataAccess.UpdateRecord(new System.Collections.Generic.List<DBQueryField> { new DBQueryField("ID", id, DBDataType.Integer), new DBQueryField("ShowValues", value, DBDataType.String) }, "Display");
        }
        /// <summary>
        /// Rebuilds the flag list from the named fields, in exactly the index order Read uses, and
        /// writes it to Display row 9. It leaves the ShowValues array and all other fields
        /// unchanged, so call Read afterwards if ShowValues must reflect the new text.
        /// </summary>
        public void Save()
        {
            Utils.OpenConnection();
            // A literal "2" fills positions 7, 42 and 43, which have no field, so the list keeps
            // its 93-position layout; for example, Logo 1 and Name 2 start the text as "1#2#".
            string tmp = Logo + "#" + Name + "#" + Tel + "#" + Address + "#" + FactorGroup + "#" + FactorSubGroup + "#" + FactorSerial + "#" + "2" + "#" + PrintDate + "#" + FactorProductCode + "#" + AutoUpdate + "#" + FactorNumber + "#" + FactorDate + "#" + FactorTel + "#" + FactorAddress + "#" + FactorRow + "#" + FactorUnit + "#" + FactorCount + "#" + FactorAmountFi + "#" + FactorAmountLetter + "#" + FactorDebtor + "#" + FactorDebtorLetter + "#" + FactorDesc + "#" + FactorDeliveryLoc + "#" + FactorEarnest + "#" + FactorEarnestLetter + "#" + FactorUserFullName + "#" + FactorTableName + "#" + FactorTableNo + "#" + FactorStartTime + "#" + FactorEndTime + "#" + FactorDuration + "#" + FactorSelectGroup + "#" + FactorSelectSub + "#" + DocCode + "#" + DocDate + "#" + DocTel + "#" + DocAddress + "#" + DocAccountName + "#" + DocDesc + "#" + DocAmountLetter + "#" + DocSign + "#" + "2" + "#" + "2" + "#" + FactorServiceName + "#" + FactorServiceCount + "#" + FactorServiceFi + "#" + PersonCode + "#" + PersonFatherName + "#" + PersonMelliCode + "#" + PersonShSh + "#" + PersonJob + "#" + PersonPic + "#" + PersonAccount + "#" + PersonCard + "#" + PersonBank + "#" + WorkInc + "#" + WorkDec + "#" + WorkHoliday + "#" + WorkAbsence + "#" + WorkMission + "#" + WorkVacation + "#" + WorkVacationYear + "#" + WorkVacationRemained + "#" + LoanRemained + "#" + NumberLanguage + "#" + DateLanguage + "#" + PaperSize + "#" + ShowMobile + "#" + AutoStore + "#" + ShowYourProfit + "#" + DiscountUnit + "#" + ShopPrice + "#" + FactorA4 + "#" + FactorA5 + "#" + FactorRoll + "#" + FactorRasmi + "#" + ToolbarImageSize + "#" + MainToolbarImageSize + "#" + EnterDateLanguage + "#" + FactorMobile + "#" + FactorFinance + "#" + FactorFinanceDebtor + "#" + ProductAmountError + "#" + PrintDateColor + "#" + ShowPercent + "#" + PersonSeparation + "#" + SimilarProduct + "#" + PersonCount + "#" + PreDebtor + "#" + AutoSizeList + "#" + FactorPrint + "#" + TpUID;
            // Fifty "#0" entries are appended after TpUID, giving positions 93 to 142 the value 0.
            for (int i = 0; i < 50; i++)
                tmp += "#0";

            DataAccess.ExecuteNonQuery3("Update Display set ShowValues ='" + tmp + "' WHERE ID=9");
            DataAccess.MainConnection.Close();
        }
        /// <summary>
        /// Fourteen background bitmaps, in dark and light pairs for seven colors, shared by all
        /// instances as a static array.
        /// </summary>
        public static Bitmap[] Backgrounds = {ZalteZo.Properties.Resources.Back_BlueDark,ZalteZo.Properties.Resources.Back_BlueLight,ZalteZo.Properties.Resources.Back_RedDark,ZalteZo.Properties.Resources.Back_RedLight,ZalteZo.Properties.Resources.Back_GreenDark,ZalteZo.Properties.Resources.Back_GreenLight,ZalteZo.Properties.Resources.Back_GrayDark,
        ZalteZo.Properties.Resources.Back_GrayLight,ZalteZo.Properties.Resources.Back_PurpleDark,ZalteZo.Properties.Resources.Back_PurpleLight,ZalteZo.Properties.Resources.Back_PinkDark,ZalteZo.Properties.Resources.Back_PinkLight,ZalteZo.Properties.Resources.Back_BrownDark,ZalteZo.Properties.Resources.Back_BrownLight};
    }
}
