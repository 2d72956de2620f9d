/*
 * Holds the layout of a printed class certificate: which elements (background, logo, person,
 * signature, club name, date, number, signature text, message) are shown, plus their sizes,
 * positions, fonts and colors. The whole layout is stored as one delimited settings string. Decode
 * splits that string into 48 ordered fields and fills the properties, and Encode writes the
 * properties back out in the same order. Get loads the settings for a class id over the main
 * database connection and decodes them, while Update encodes the current properties and saves them
 * for ClassID. DefineCerts supplies five preset layouts built from static settings strings.
 */
namespace ZalteZo
{
    /// <summary>
    /// Every property is a plain field-backed accessor with no validation. Values are only checked
    /// when Decode parses them, for example the color components it passes to Color.FromArgb.
    /// </summary>
    public class Certificate
    {
        #region Fields

        /// <summary>
        /// Taken from the constructor argument, but Decode replaces it with the first settings
        /// field. Update uses it to choose which row to write.
        /// </summary>
        private int classId;
        public int ClassID
        {
            get { return classId; }
            set { classId = value; }
        }

        /// <summary>
        /// The serialized form of every other property. Update refreshes it from Encode before
        /// saving, so edits made directly to this string are lost on Update.
        /// </summary>
        private string settings;
        public string Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// The background group has a width and height but no X/Y, unlike the logo, person and
        /// signature groups, which each have one width plus a position.
        /// </summary>
        private bool backDisplay;
        public bool BackDisplay
        {
            get { return backDisplay; }
            set { backDisplay = value; }
        }

        private int backWidth;
        public int BackWidth
        {
            get { return backWidth; }
            set { backWidth = value; }
        }

        private int backHeight;
        public int BackHeight
        {
            get { return backHeight; }
            set { backHeight = value; }
        }

        private bool logoDisplay;
        public bool LogoDisplay
        {
            get { return logoDisplay; }
            set { logoDisplay = value; }
        }

        private int logoWidth;
        public int LogoWidth
        {
            get { return logoWidth; }
            set { logoWidth = value; }
        }

        private int logoX;
        public int LogoX
        {
            get { return logoX; }
            set { logoX = value; }
        }

        private int logoY;
        public int LogoY
        {
            get { return logoY; }
            set { logoY = value; }
        }

        private bool personDisplay;
        public bool PersonDisplay
        {
            get { return personDisplay; }
            set { personDisplay = value; }
        }

        private int personWidth;
        public int PersonWidth
        {
            get { return personWidth; }
            set { personWidth = value; }
        }

        private int personX;
        public int PersonX
        {
            get { return personX; }
            set { personX = value; }
        }

        private int personY;
        public int PersonY
        {
            get { return personY; }
            set { personY = value; }
        }

        private bool signDisplay;
        public bool SignDisplay
        {
            get { return signDisplay; }
            set { signDisplay = value; }
        }

        private int signWidth;
        public int SignWidth
        {
            get { return signWidth; }
            set { signWidth = value; }
        }

        private int signX;
        public int SignX
        {
            get { return signX; }
            set { signX = value; }
        }

        private int signY;
        public int SignY
        {
            get { return signY; }
            set { signY = value; }
        }

        private bool clubDisplay;
        public bool ClubDisplay
        {
            get { return clubDisplay; }
            set { clubDisplay = value; }
        }

        private System.Drawing.Font clubFont;
        public System.Drawing.Font ClubFont
        {
            get { return clubFont; }
            set { clubFont = value; }
        }

        private System.Drawing.Color clubColor;
        public System.Drawing.Color ClubColor
        {
            get { return clubColor; }
            set { clubColor = value; }
        }

        private int clubX;
        public int ClubX
        {
            get { return clubX; }
            set { clubX = value; }
        }

        private int clubY;
        public int ClubY
        {
            get { return clubY; }
            set { clubY = value; }
        }

        private System.Drawing.Font dateFont;
        public System.Drawing.Font DateFont
        {
            get { return dateFont; }
            set { dateFont = value; }
        }

        private System.Drawing.Color dateColor;
        public System.Drawing.Color DateColor
        {
            get { return dateColor; }
            set { dateColor = value; }
        }

        private bool dateDisplay;
        public bool DateDisplay
        {
            get { return dateDisplay; }
            set { dateDisplay = value; }
        }

        /// <summary>
        /// Nullable so that a missing date can round-trip. Encode writes an empty string for null,
        /// and Decode turns an empty field back into null.
        /// </summary>
        private System.DateTime? dateClass;
        public System.DateTime? DateClass
        {
            get { return dateClass; }
            set { dateClass = value; }
        }

        private int dateX;
        public int DateX
        {
            get { return dateX; }
            set { dateX = value; }
        }

        private int dateY;
        public int DateY
        {
            get { return dateY; }
            set { dateY = value; }
        }

        private bool noDisplay;
        public bool NoDisplay
        {
            get { return noDisplay; }
            set { noDisplay = value; }
        }

        /// <summary>
        /// Stored verbatim in the settings string. Any occurrence of ValdaLor.Code.Utils.SepRows
        /// inside it would make Decode split it into extra entries and shift every later field. The
        /// same applies to SignText and Message.
        /// </summary>
        private string noText;
        public string NoText
        {
            get { return noText; }
            set { noText = value; }
        }

        private int noX;
        public int NoX
        {
            get { return noX; }
            set { noX = value; }
        }

        private int noY;
        public int NoY
        {
            get { return noY; }
            set { noY = value; }
        }

        private System.Drawing.Font messageFont;
        public System.Drawing.Font MessageFont
        {
            get { return messageFont; }
            set { messageFont = value; }
        }

        private System.Drawing.Color messageColor;
        public System.Drawing.Color MessageColor
        {
            get { return messageColor; }
            set { messageColor = value; }
        }

        private bool signTextDisplay;
        public bool SignTextDisplay
        {
            get { return signTextDisplay; }
            set { signTextDisplay = value; }
        }

        private string signText;
        public string SignText
        {
            get { return signText; }
            set { signText = value; }
        }

        private int signTextX;
        public int SignTextX
        {
            get { return signTextX; }
            set { signTextX = value; }
        }

        private int signTextY;
        public int SignTextY
        {
            get { return signTextY; }
            set { signTextY = value; }
        }

        private string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private int messageWidth;
        public int MessageWidth
        {
            get { return messageWidth; }
            set { messageWidth = value; }
        }

        private int messageHeight;
        public int MessageHeight
        {
            get { return messageHeight; }
            set { messageHeight = value; }
        }

        private int messageX;
        public int MessageX
        {
            get { return messageX; }
            set { messageX = value; }
        }

        private int messageY;
        public int MessageY
        {
            get { return messageY; }
            set { messageY = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: ints 0, bools false, strings and fonts null, colors
        /// default(Color). Decode is not run.
        /// </summary>
        public Certificate() { }

        /// <summary>
        /// Decode runs after ClassID is set, so a non-empty settings string overrides cid with its
        /// own first field. With null or empty settings, cid and the raw string are all that are
        /// kept.
        /// </summary>
        public Certificate(int cid, string certSettings)
        {
            this.ClassID = cid;
            this.Settings = certSettings;
            this.Decode(this.Settings);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when no row comes back or when the checked column is blank after trimming.
        /// Otherwise the id and settings columns of the first row are passed to the decoding
        /// constructor.
        /// </summary>
        public static Certificate Get(int cid)
        {
            Certificate model = null;

            // Get and Update both open the shared AccountingData.DataAccess.MainConnection through
            // this helper and close it themselves before returning, so neither can be called while
            // another caller still needs that connection open.
            ValdaLor.Code.Utils.OpenConnection();

            // The class id is appended as an integer, so the query text always ends with its
            // decimal digits.
            string strSql = StringTable.StringLookup.GetString(953047377 ^ 952555411) + cid.ToString();
            System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(strSql, AccountingData.DataAccess.MainConnection);
            System.Data.OleDb.OleDbDataReader reader = myCommand.ExecuteReader();
            // Only the first row is read. Any further rows that match are ignored.
            if (reader.Read() && reader[StringTable.StringLookup.GetString(-1144330031 + 996196857 ^ -148691582)].ToString().Trim() != "")
            {
                // The id column is unboxed directly to int, so it must hold a 32-bit integer value
                // for this cast to succeed.
                model = new Certificate((int)reader[StringTable.StringLookup.GetString(1689143539 ^ 1688966015)], reader[StringTable.StringLookup.GetString(179208901 >> 4 ^ 10643300)].ToString());
            }

            // The reader is closed before the connection, in that order.
            reader.Close();

            AccountingData.DataAccess.MainConnection.Close();

            return model;
        }

        /// <summary>
        /// Returns whatever ExecuteNonQuery3 reports for the single statement it runs.
        /// </summary>
        public int Update()
        {
            ValdaLor.Code.Utils.OpenConnection();

            // Encode runs before the statement is built, so the saved text always reflects the
            // current property values rather than the old Settings string.
            this.Settings = this.Encode();

            // Single quotes are doubled so the settings text stays inside its quoted literal. For
            // example, the message It's becomes It''s in the statement. ClassID is appended
            // unquoted as the row key.
            int rst = AccountingData.DataAccess.ExecuteNonQuery3(StringTable.StringLookup.GetString(1996466438 ^ 1995908712) + Settings.Replace("'", "''") + StringTable.StringLookup.GetString(775450077 >> 4 ^ 48957723) + ClassID.ToString());

            AccountingData.DataAccess.MainConnection.Close();

            return rst;
        }

        /// <summary>
        /// Reads fields strictly by position with a running index j. A string with fewer than 48
        /// entries throws IndexOutOfRangeException, and any entries beyond the 48th are ignored. A
        /// malformed number, bool or date throws FormatException partway through, leaving earlier
        /// properties already overwritten.
        /// </summary>
        public void Decode(string settings)
        {
            // A null or empty string leaves all properties unchanged rather than failing.
            if (string.IsNullOrEmpty(settings))
                return;

            // StringSplitOptions.None keeps empty entries, which the empty-date check and the text
            // fields depend on to keep their positions.
            string[] strs = settings.Split(ValdaLor.Code.Utils.SepRows, System.StringSplitOptions.None);

            int j = 0;

            // Field 0 is the class id, matching the first value Encode writes.
            this.ClassID = int.Parse(strs[j++]);

            // bool.Parse accepts "True" or "False" in any case, which matches bool.ToString as
            // used by Encode.
            this.BackDisplay = bool.Parse(strs[j++]);
            this.BackWidth = int.Parse(strs[j++]);
            this.BackHeight = int.Parse(strs[j++]);

            this.LogoDisplay = bool.Parse(strs[j++]);
            this.LogoWidth = int.Parse(strs[j++]);
            this.LogoX = int.Parse(strs[j++]);
            this.LogoY = int.Parse(strs[j++]);

            this.PersonDisplay = bool.Parse(strs[j++]);
            this.PersonWidth = int.Parse(strs[j++]);
            this.PersonX = int.Parse(strs[j++]);
            this.PersonY = int.Parse(strs[j++]);

            this.SignDisplay = bool.Parse(strs[j++]);
            this.SignWidth = int.Parse(strs[j++]);
            this.SignX = int.Parse(strs[j++]);
            this.SignY = int.Parse(strs[j++]);

            this.ClubDisplay = bool.Parse(strs[j++]);
            // The font text is parsed by ReceiptLayout.ParseFont, while Encode produces it with
            // FontConverter.ConvertToString.
            this.ClubFont = Reporting.ReceiptLayout.ParseFont(strs[j++]);
            // C# evaluates arguments left to right, so the three j++ reads consume R, G and B in
            // order. For example, entries "10","20","30" give A=255, R=10, G=20, B=30. Alpha is
            // always forced to 255, and a component outside 0 to 255 throws ArgumentException.
            this.ClubColor = System.Drawing.Color.FromArgb(255, int.Parse(strs[j++]), int.Parse(strs[j++]), int.Parse(strs[j++]));
            this.ClubX = int.Parse(strs[j++]);
            this.ClubY = int.Parse(strs[j++]);

            this.DateFont = Reporting.ReceiptLayout.ParseFont(strs[j++]);
            this.DateColor = System.Drawing.Color.FromArgb(255, int.Parse(strs[j++]), int.Parse(strs[j++]), int.Parse(strs[j++]));
            this.DateDisplay = bool.Parse(strs[j++]);
            // j advances after the assignment so that the empty case consumes its slot too.
            // DateTime.Parse follows the current culture, so a date written under another culture
            // may not parse.
            this.DateClass = strs[j] == "" ? (System.DateTime?)null : System.DateTime.Parse(strs[j]); j++;
            this.DateX = int.Parse(strs[j++]);
            this.DateY = int.Parse(strs[j++]);

            this.NoDisplay = bool.Parse(strs[j++]);
            // Text fields are copied as-is, with no trimming or unescaping.
            this.NoText = strs[j++];
            this.NoX = int.Parse(strs[j++]);
            this.NoY = int.Parse(strs[j++]);

            this.MessageFont = Reporting.ReceiptLayout.ParseFont(strs[j++]);
            this.MessageColor = System.Drawing.Color.FromArgb(255, int.Parse(strs[j++]), int.Parse(strs[j++]), int.Parse(strs[j++]));
            this.SignTextDisplay = bool.Parse(strs[j++]);
            this.SignText = strs[j++];
            this.SignTextX = int.Parse(strs[j++]);
            this.SignTextY = int.Parse(strs[j++]);
            // The message sits between the signature-text position and the message size, so the
            // message font and color (fields 35 to 38) and the message text (field 43) are not
            // adjacent.
            this.Message = strs[j++];
            this.MessageWidth = int.Parse(strs[j++]);
            this.MessageHeight = int.Parse(strs[j++]);
            this.MessageX = int.Parse(strs[j++]);
            // Field 47 is the last one read. Anything after it, such as trailing text written by
            // Encode, is skipped.
            this.MessageY = int.Parse(strs[j++]);
        }

        /// <summary>
        /// Builds the string in exactly the field order Decode reads: 48 values with a looked-up
        /// string placed before each one after the class id, plus one more at the end. Colors are
        /// written as separate R, G and B values with no alpha, matching the three components
        /// Decode expects.
        /// </summary>
        public string Encode()
        {
            // One converter instance serves all three font fields.
            System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();

            // Changing the order or the number of values here requires the same change in Decode,
            // or every later field shifts by one. Nullable DateClass.ToString() yields an empty
            // string when it has no value, which is what Decode tests for.
            string settings = this.ClassID.ToString()

                + StringTable.StringLookup.GetString(unchecked(-90010482 + 1933525012) ^ 1843520976) + this.BackDisplay.ToString()
                + StringTable.StringLookup.GetString(unchecked(1071421859 + 1337851101) ^ -1885683726) + this.BackWidth.ToString()
                + StringTable.StringLookup.GetString(830642206 << 5 ^ 810756786) + this.BackHeight.ToString()

                + StringTable.StringLookup.GetString(1492218325 ^ 161932888 ^ 1364705023) + this.LogoDisplay.ToString()
                + StringTable.StringLookup.GetString(2087946958 >> 1 ^ 1043983381) + this.LogoWidth.ToString()
                + StringTable.StringLookup.GetString(~-1370305984 ^ 1370299597) + this.LogoX.ToString()
                + StringTable.StringLookup.GetString(~-1535840799 ^ 1535851372) + this.LogoY.ToString()

                + StringTable.StringLookup.GetString(-349202390 ^ -349195944) + this.PersonDisplay.ToString()
                + StringTable.StringLookup.GetString(-2075410667 ^ -2075421081) + this.PersonWidth.ToString()
                + StringTable.StringLookup.GetString(-153911825 ^ -153922403) + this.PersonX.ToString()
                + StringTable.StringLookup.GetString(179208901 >> 4 ^ 11190622) + this.PersonY.ToString()

                + StringTable.StringLookup.GetString(unchecked(-(-1446219904)) ^ 1446230514) + this.SignDisplay.ToString()
                + StringTable.StringLookup.GetString(1173463166 ^ 1173457164) + this.SignWidth.ToString()
                + StringTable.StringLookup.GetString(1232452478 ^ 1232441868) + this.SignX.ToString()
                + StringTable.StringLookup.GetString(-349202390 ^ -349195944) + this.SignY.ToString()

                + StringTable.StringLookup.GetString(1825818237 ^ -1803861312 ^ -123163185) + this.ClubDisplay.ToString()
                + StringTable.StringLookup.GetString(-1531508853 ^ -1186294726 ^ 503167683) + fontConverter.ConvertToString(this.ClubFont)
                + StringTable.StringLookup.GetString(-2075410667 ^ -2075421081) + this.ClubColor.R.ToString()
                + StringTable.StringLookup.GetString(-1544009532 << 3 ^ 532836178) + this.ClubColor.G.ToString()
                + StringTable.StringLookup.GetString(~82540543 ^ -82534030) + this.ClubColor.B.ToString()
                + StringTable.StringLookup.GetString(-1285994703 ^ -1285984701) + this.ClubX.ToString()
                + StringTable.StringLookup.GetString(-178647808 ^ -178641806) + this.ClubY.ToString()

                + StringTable.StringLookup.GetString(179208901 >> 4 ^ 11190622) + fontConverter.ConvertToString(this.DateFont)
                + StringTable.StringLookup.GetString(-372062894 ^ -372052960) + this.DateColor.R.ToString()
                + StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984582852) + this.DateColor.G.ToString()
                + StringTable.StringLookup.GetString(~1922915738 ^ -1922921705) + this.DateColor.B.ToString()
                + StringTable.StringLookup.GetString(848858698 ^ 848865080) + this.DateDisplay.ToString()
                + StringTable.StringLookup.GetString(-716361895 ^ -716372437) + this.DateClass.ToString()
                + StringTable.StringLookup.GetString(1199729221 ^ 1199719223) + this.DateX.ToString()
                + StringTable.StringLookup.GetString(2002028090 ^ 2002038600) + this.DateY.ToString()

                + StringTable.StringLookup.GetString(-727851723 ^ -727845817) + this.NoDisplay.ToString()
                + StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292736814) + this.NoText
                + StringTable.StringLookup.GetString(775450077 >> 4 ^ 48476079) + this.NoX.ToString()
                + StringTable.StringLookup.GetString(717096943 >> 3 ^ 89647503) + this.NoY.ToString()

                + StringTable.StringLookup.GetString(60345478 ^ 60351988) + fontConverter.ConvertToString(this.MessageFont)
                + StringTable.StringLookup.GetString(1408768718 ^ 1408775100) + this.MessageColor.R.ToString()
                + StringTable.StringLookup.GetString(unchecked(-(528436732)) ^ -528442506) + this.MessageColor.G.ToString()
                + StringTable.StringLookup.GetString(-1474081986 ^ -1474076084) + this.MessageColor.B.ToString()
                + StringTable.StringLookup.GetString(-204959646 ^ -204949232) + this.SignTextDisplay.ToString()
                + StringTable.StringLookup.GetString(~82540543 ^ -82534030) + this.SignText
                + StringTable.StringLookup.GetString(unchecked(1064469112 - 706941484) ^ 357521726) + this.SignTextX.ToString()
                + StringTable.StringLookup.GetString(1991321002 ^ 121552107 ^ 1905242163) + this.SignTextY.ToString()
                + StringTable.StringLookup.GetString(unchecked(-1318064474 - -2019050307) ^ 700979355) + this.Message
                + StringTable.StringLookup.GetString(unchecked(-626710443 + -1729974206) ^ 1938289125) + this.MessageWidth.ToString()
                + StringTable.StringLookup.GetString(60345478 ^ 60351988) + this.MessageHeight.ToString()
                + StringTable.StringLookup.GetString(1293402084 ^ 1293391510) + this.MessageX.ToString()
                + StringTable.StringLookup.GetString(-667584404 ^ -667594466) + this.MessageY.ToString()

                + StringTable.StringLookup.GetString(-1766739633 ^ -1766746051);

            // Settings is not updated here; only Update stores this result back into the property.
            return settings;
        }

        #endregion

        #region Arrays

        /// <summary>
        /// Must stay declared above DefineCerts, because static field initializers run in text
        /// order and DefineCerts reads these entries.
        /// </summary>
        private static string[] defaultSettings = new string[] {
            StringTable.StringLookup.GetString(-255482580 ^ -2034715428 ^ 1987419678),
            StringTable.StringLookup.GetString(-1766739633 ^ -1766251797),
            StringTable.StringLookup.GetString(~82540543 ^ -82049042),
            StringTable.StringLookup.GetString(~1922915738 ^ -1922419223),
            StringTable.StringLookup.GetString(-1640046429 ^ -1640596509)
        };

        /// <summary>
        /// Each preset is built with id 0 and then decoded, so its ClassID ends up as the first
        /// field of its default string. The instances are shared and mutable, so changing a
        /// property on one changes it for every user of DefineCerts.
        /// </summary>
        public static Certificate[] DefineCerts = new Certificate[]{
            new Certificate(0, defaultSettings[0]),
            new Certificate(0, defaultSettings[1]),
            new Certificate(0, defaultSettings[2]),
            new Certificate(0, defaultSettings[3]),
            new Certificate(0, defaultSettings[4])
        };

        #endregion
    }
}
