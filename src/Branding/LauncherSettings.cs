/*
 * Holds the launcher's branding, product selection and session values as process-wide static
 * fields, and builds one composite text block out of looked-up strings. InitializeSettings fills
 * in the paths, product and group, display texts, image, icon spacing and accent colour, and
 * clears the user fields. Until it runs, the string fields and the FooterText and BrandText
 * aliases are null, so callers must run it first. All text constants come from
 * StringResolver.StringLookup.WLwPSz9dCRr with integer keys. BuildSummary joins the Build* section
 * methods in a fixed order, and AddSettingsTab adds a pattern settings page to a caller's
 * TabControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static ValdaLor.Classes.Constants;
using ValdaLor.Code;


namespace Branding
{
    /// <summary>
    /// Static class, so there is one copy of every value per process and any code can change it.
    /// Field initializers such as SmsSections, PlaceholderLines and Patterns run once, in textual
    /// order, when the type is first touched. That happens before InitializeSettings runs, so
    /// StringLookup must already work at that point.
    /// </summary>
    static class LauncherSettings
    {
        /// <summary>
        /// Both this field and ExecutableFolder receive the same value in InitializeSettings, the
        /// directory part of Application.ExecutablePath. Either can be read, but a change to one
        /// does not update the other.
        /// </summary>
        public static String ExecutableDirectory;
        public static String ExecutableFolder;
        public static String TitleText;
        public static String SubtitleText;
        public static String HeaderText;
        public static String DescriptionText;
        public static String ButtonText;
        public static String LinkText;
        public static String StatusText;
        public static String MessageText;
        public static String DefaultName;
        public static String VersionText;
        /// <summary>
        /// Becomes true partway through InitializeSettings, after the display texts are assigned
        /// and before ProcessName, WindowTitle, CaptionText, LogoImage and the rest are set.
        /// </summary>
        public static bool IsInitialized;
        public static bool OptionEnabled;
        /// <summary>
        /// پایگاه داده در اینترنت یا در شبکه (این نرم‌افزار محلی است)
        /// </summary>
        public static bool DualMode;
        public static bool IsNetworkMode;
        /// <summary>
        /// بانک‌های اطلاعاتی فشرده (با نام و گذرواژه دیگر) ذخیره می‌شوند؛ این نرم‌افزار نه
        /// </summary>
        public static bool CompressDatabases;
        /// <summary>
        /// Full path of Logo.jpg beside the executable, built with Path.Combine from
        /// ExecutableDirectory. Only the path string is stored; nothing here opens the file or
        /// checks that it exists.
        /// </summary>
        public static string LogoPath;
        /// <summary>
        /// سطر نام نرم‌افزار زیر رسید حرارتی
        /// </summary>
        public static string FooterText => SubtitleText;
        /// <summary>
        /// نام نرم‌افزار در نمونه چاپ تنظیمات (MainSettingsForm)
        /// </summary>
        public static string BrandText => SubtitleText;
        /// <summary>
        /// Resets every branding and session value in one pass and returns DefaultName. The keys
        /// passed to WLwPSz9dCRr are constant integer expressions that the compiler folds to a
        /// single int. Changing any operand changes which string is fetched, so copy an expression
        /// whole rather than retyping part of it. Calling the method again reassigns every field,
        /// including clearing the user and licence fields to empty strings.
        /// </summary>
        public static String InitializeSettings()
        {
            // GetDirectoryName drops the file name from the executable path. Example: a launcher
            // at C:\App\Run.exe gives C:\App.
            ExecutableDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            ExecutableFolder = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            LogoPath = System.IO.Path.Combine(ExecutableDirectory, "Logo.jpg");
            // Fixes the product selection to the Club group and the Academy software. Code that
            // branches on SelectedGroup or SelectedSoftware sees these values after
            // initialization.
            SelectedGroup = SoftwareGroups.Club;
            SelectedSoftware = Softwares.Academy;
            // Each display text is a separate lookup, so each field can be keyed and changed on
            // its own without affecting the others.
            TitleText = StringResolver.StringLookup.WLwPSz9dCRr(1326841692 ^ 1326552194);
            SubtitleText = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1568840715);
            HeaderText = StringResolver.StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649686250);
            DescriptionText = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27274969);
            ButtonText = StringResolver.StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264614325);
            LinkText = StringResolver.StringLookup.WLwPSz9dCRr(1742544206 ^ 1742303690);
            StatusText = StringResolver.StringLookup.WLwPSz9dCRr(-153911825 ^ -153983003);
            MessageText = StringResolver.StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875948858);
            DefaultName = StringResolver.StringLookup.WLwPSz9dCRr(-769941800 ^ -769658300);
            VersionText = StringResolver.StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757282022);
            // Code that checks this flag sees true from here on, including while the following
            // assignments are still in progress.
            IsInitialized = true;
            ProcessName = StringResolver.StringLookup.WLwPSz9dCRr(953047377 ^ 952776075);
            WindowTitle = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698759704);
            CaptionText = StringResolver.StringLookup.WLwPSz9dCRr(-1285994703 ^ -1285739981);
            // LogoImage comes from the embedded resources, while LogoPath points at a file on
            // disk. The two are independent sources.
            LogoImage = ZalteZo.Properties.Resources.ZalteZo_64;
            IconSpacing = 20;
            AccentColor = ValdaLor.Classes.Constants.SoftwareColors.Purple;
            OptionEnabled = false;
            // Clears the user, session and key fields on every initialization, so nothing from an
            // earlier call carries over.
            UserName = "";
            UserEmail = "";
            UserToken = "";
            SessionId = "";
            RegistrationKey = "";
            LicenseKey = "";
            // The caller receives the same string that was just stored in DefaultName.
            return DefaultName;
        }
        /// <summary>
        /// Set only to empty by InitializeSettings in this class, so they hold "" after
        /// initialization and null before it.
        /// </summary>
        public static string UserName;
        public static string UserEmail;
        public static string UserToken;
        public static string SessionId;
        public static string RegistrationKey;
        public static string LicenseKey;
        public static string ProcessName;
        public static string WindowTitle;
        /// <summary>
        /// Holds a reference to the resource bitmap assigned in InitializeSettings. It stays null
        /// until that method runs.
        /// </summary>
        public static System.Drawing.Bitmap LogoImage;
        public static string CaptionText;
        /// <summary>
        /// Nine SMSSection entries, each built from an int and two looked-up strings. The ints are
        /// 1, 2, 3, 5, 6, 9, 8, 12 and 59, so an entry's position in the array is not its number.
        /// Look entries up by that value rather than by index.
        /// </summary>
        public static ValdaLor.Code.SMSSection[] SmsSections = new ValdaLor.Code.SMSSection[]
            {
                new ValdaLor.Code.SMSSection(
                    1,
                    StringResolver.StringLookup.WLwPSz9dCRr(~-1370305984 ^ 1370402395),
                    StringResolver.StringLookup.WLwPSz9dCRr(-769941800 ^ -769706316)),
                new ValdaLor.Code.SMSSection(
                    2,
                    StringResolver.StringLookup.WLwPSz9dCRr(~422757598 ^ -422644393),
                    StringResolver.StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590565958)),
                new ValdaLor.Code.SMSSection(
                    3,
                    StringResolver.StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11419822),
                    StringResolver.StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550478497)),
                new ValdaLor.Code.SMSSection(
                    5,
                    StringResolver.StringLookup.WLwPSz9dCRr(-204959646 ^ -204719964),
                    StringResolver.StringLookup.WLwPSz9dCRr(~82540543 ^ -82829088)),
                new ValdaLor.Code.SMSSection(
                    6,
                    StringResolver.StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355437505),
                    StringResolver.StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300396891)),
                new ValdaLor.Code.SMSSection(
                    9,
                    StringResolver.StringLookup.WLwPSz9dCRr(1133418309 ^ 1133133393),
                    StringResolver.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745309919)),
                new ValdaLor.Code.SMSSection(
                    8,
                    StringResolver.StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386234896),
                    StringResolver.StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299708000)),
                new ValdaLor.Code.SMSSection(
                    12,
                    StringResolver.StringLookup.WLwPSz9dCRr(-884741172 ^ -884522386),
                    StringResolver.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063546229)),
                new ValdaLor.Code.SMSSection(
                    59,
                    StringResolver.StringLookup.WLwPSz9dCRr(60345478 ^ 60581214),
                    StringResolver.StringLookup.WLwPSz9dCRr(-372062894 ^ -371823450)),
            };
        /// <summary>
        /// Builds the text in two stages. First, file collects BuildHeader's output followed by ten
        /// pairs, each a looked-up separator string plus one section method's result, in this
        /// order: Introduction, Separator, Details, Notes, Warnings, Footer, Contact, Signature,
        /// Legal, Closing. Second, file is wrapped between a leading lookup pair and two trailing
        /// lookups. Reordering the lines reorders the output sections.
        /// </summary>
        public static string BuildSummary()
        {
            string file = "";
            file += BuildHeader();
            // The looked-up string is added before the section's text, so each key here belongs to
            // the section that follows it, not the one before.
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990558881) + BuildIntroduction();
            file += StringResolver.StringLookup.WLwPSz9dCRr(-84099230 ^ -84096616) + BuildSeparator();
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300117825) + BuildDetails();
            file += StringResolver.StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4687097) + BuildNotes();
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757013168) + BuildWarnings();
            file += StringResolver.StringLookup.WLwPSz9dCRr(-928924312 ^ -928920686) + BuildFooter();
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473237056) + BuildContact();
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875857210) + BuildSignature();            
            file += StringResolver.StringLookup.WLwPSz9dCRr(-560434145 ^ -560463131) + BuildLegal();
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734857382) + BuildClosing();
            // The result starts with its own lookup. Then one more prefix lookup, the whole of
            // file and a suffix lookup are appended, and a final lookup closes it.
            string result = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473249244);
            result += StringResolver.StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875601544) + file + StringResolver.StringLookup.WLwPSz9dCRr(651850920 ^ 651833326);
            result += StringResolver.StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922893557);
            return result;
        }        

        /// <summary>
        /// Joins four looked-up pieces in order. It is public and can be called on its own as well
        /// as through BuildSummary.
        /// </summary>
        public static string BuildHeader()
        {
            string url = "";
            url += StringResolver.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063561979);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 701259621);
            url += StringResolver.StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1536130364);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-1474081986 ^ -1473829658);
            return url;
        }
        /// <summary>
        /// The only Build* section method without an access modifier, so it is private and
        /// reachable only from inside this class, here through BuildSummary. It joins twenty-one
        /// lookups in the order written.
        /// </summary>
        static string BuildIntroduction()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734596694);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264609213);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386245200);   
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063564629);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020327341);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264608617);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1106961966 ^ 1107203376);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819667047);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1292407088 ^ -1292690724);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1761746341 ^ 1762027873);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745298651);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-884741172 ^ -884498874);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1249287717 ^ -1249044537);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833853848);   
            file += StringResolver.StringLookup.WLwPSz9dCRr(2002028090 ^ 2001793460);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128663976);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355449463);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075146591);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125663947);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303843940);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020325057);            
            return file;
        }
        /// <summary>
        /// Two lookups joined. BuildSummary places this result after its own looked-up prefix.
        /// </summary>
        public static string BuildSeparator()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(-204959646 ^ -204674074);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063567145);            
            return file;
        }
        /// <summary>
        /// Concatenates nine lookups in sequence. Each call repeats every lookup, because nothing
        /// is cached.
        /// </summary>
        public static string BuildDetails()
        {
            string file = "";          
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1474081986 ^ -1473824984);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1742544206 ^ 1742299426);
            file += StringResolver.StringLookup.WLwPSz9dCRr(971577534 ^ 971859052);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-754153088 ^ -754387952);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063566023);
            file += StringResolver.StringLookup.WLwPSz9dCRr(378507587 ^ 378269497);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-204959646 ^ -204673182);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1469290837 >> 5 ^ 45671346);
            file += StringResolver.StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48757017);
            return file;
        }
        /// <summary>
        /// Eleven lookups appended in order. The blank line between the first two has no effect on
        /// the result.
        /// </summary>
        public static string BuildNotes()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4420127);

            file += StringResolver.StringLookup.WLwPSz9dCRr(567480967 ^ 567775999);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698800128);
            file += StringResolver.StringLookup.WLwPSz9dCRr(2002443517 ^ 74796574 ^ 1932202931);
            file += StringResolver.StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89342291);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -984293778);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~-819595792 ^ 819890319);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 955216667);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590573008);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -166724043);            
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766509167);
            file += StringResolver.StringLookup.WLwPSz9dCRr(323089317 ^ 323319359);
            return file;
        }

        /// <summary>
        /// Twelve lookups joined in the order written and returned for BuildSummary's Warnings
        /// slot.
        /// </summary>
        public static string BuildWarnings()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(~-687691223 ^ 687461338);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-349202390 ^ -349495736);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1106961966 ^ 1107189960);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1144799035 ^ 1144567895);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-236857424 ^ -236629944);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-884741172 ^ -884513892);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299700008);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540586743);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 955216593);
            file += StringResolver.StringLookup.WLwPSz9dCRr(957002023 ^ 957233949);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~-1370305984 ^ 1370078983);
            file += StringResolver.StringLookup.WLwPSz9dCRr(521594881 ^ 521298743);
            return file;
        }

        /// <summary>
        /// Three lookups joined. The output is independent of FooterText, which aliases
        /// SubtitleText.
        /// </summary>
        public static string BuildFooter()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1273277406);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1285994703 ^ -1285698365);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-84099230 ^ -84397294);
            return file;
        }

        /// <summary>
        /// Nine lookups appended in order. The extra parentheses around the first two keys do not
        /// change their values.
        /// </summary>
        public static string BuildContact()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr((-1490051025 >> 1 ^ -745317199));
            file += StringResolver.StringLookup.WLwPSz9dCRr((unchecked(-(1473226438)) ^ -1472932802));
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -93247773);    
            file += StringResolver.StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147132917);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1232452478 ^ 1232156114);
            file += StringResolver.StringLookup.WLwPSz9dCRr(~-819595792 ^ 819889429);                                                                                       
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885464262);            
            file += StringResolver.StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 811045840);
            file += StringResolver.StringLookup.WLwPSz9dCRr(651850920 ^ 652141776);
            return file;
        }

        /// <summary>
        /// Uses two reusable pieces. cls is looked up once, and eventCls is built from two lookups.
        /// The first appended line is eventCls, cls, a lookup, cls again and a closing lookup, so
        /// the same cls text appears twice. Nine more lookups follow.
        /// </summary>
        public static string BuildSignature()
        {
            string file = "";
            // Fetched once and reused within this method, so both uses on the line below get
            // identical text.
            string cls = StringResolver.StringLookup.WLwPSz9dCRr(1825818237 ^ -1803861312 ^ -122940349);
            string eventCls = StringResolver.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35287945);
            eventCls += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1568827003);
            file += eventCls + cls + StringResolver.StringLookup.WLwPSz9dCRr(2002443517 ^ 74796574 ^ 1932198689) + cls + StringResolver.StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1536131084);
            file += StringResolver.StringLookup.WLwPSz9dCRr(847702831 ^ 847411551);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-178647808 ^ -178348096);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757217102);
            file += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -984297536);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616605345);
            file += StringResolver.StringLookup.WLwPSz9dCRr(323089317 ^ 323315485);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-1249287717 ^ -1248987971);
            file += StringResolver.StringLookup.WLwPSz9dCRr(-716361895 ^ -716588307);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1273280102);
            return file;
        }

        /// <summary>
        /// Starts url with two lookups, then appends cls before each of the next three lookups, so
        /// that text appears three times. After that, thirty-two more lookups are added in the
        /// order written.
        /// </summary>
        public static string BuildLegal()
        {
            // Looked up once per call and inserted three times. Changing this key changes all
            // three places together.
            string cls = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(1064469112 - 706941484) ^ 357294258);
            string url = StringResolver.StringLookup.WLwPSz9dCRr(1232452478 ^ 1232153992);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550472029);
            url += cls + StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734652898);
            url += cls + StringResolver.StringLookup.WLwPSz9dCRr(-913660709 ^ -913425199);
            url += cls + StringResolver.StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11432006);
            // From here on, each line appends a single lookup with no shared prefix.
            url += StringResolver.StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1044209057);
            url += StringResolver.StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11432220);
            url += StringResolver.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35289889);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-884741172 ^ -884510154);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 701279097);
            url += StringResolver.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616606189);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-560434145 ^ -560140345);
            url += StringResolver.StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48700065);
            url += StringResolver.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020299111);
            url += StringResolver.StringLookup.WLwPSz9dCRr(406833034 ^ 406543062);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388682822);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-716361895 ^ -716590807);
            url += StringResolver.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35290237);
            url += StringResolver.StringLookup.WLwPSz9dCRr(343733064 ^ 343436516);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502159258);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021673922);
            url += StringResolver.StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26801686);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-716361895 ^ -716599639);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-769941800 ^ -769704724);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-153911825 ^ -153624705);
            url += StringResolver.StringLookup.WLwPSz9dCRr(406833034 ^ 406545546);
            url += StringResolver.StringLookup.WLwPSz9dCRr(1293402084 ^ 1293098144);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-236857424 ^ -236620794);
            url += StringResolver.StringLookup.WLwPSz9dCRr(~-1370305984 ^ 1370067365);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1568822127);
            url += StringResolver.StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563367242);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 955209215);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-884741172 ^ -884519454);
            url += StringResolver.StringLookup.WLwPSz9dCRr(~-687691223 ^ 687469396);
            url += StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698806284);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-667584404 ^ -667820276);
            url += StringResolver.StringLookup.WLwPSz9dCRr(-754153088 ^ -754448912);
            return url;
        }

        /// <summary>
        /// Two lookups joined. BuildSummary places this last inside file, before the closing
        /// wrapper.
        /// </summary>
        public static string BuildClosing()
        {
            string file = "";
            file += StringResolver.StringLookup.WLwPSz9dCRr(847702831 ^ 847400067);
            file += StringResolver.StringLookup.WLwPSz9dCRr(1370066687 ^ 1370302197);
            return file;
        }
        /// <summary>
        /// Three status flags start false through their field initializers. InitializeSettings does
        /// not touch them.
        /// </summary>
        public static bool HasUpdate = false;
        public static bool HasAlert = false;
        public static bool HasError = false;
        /// <summary>
        /// Ninety-three empty strings, so the array has a fixed length of 93 and no null entries.
        /// </summary>
        public static string[] PlaceholderLines = new string[]
        {
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "", "", ""
        };
        /// <summary>
        /// Set to Academy and Club by InitializeSettings. Before that they hold the enums' default
        /// zero value.
        /// </summary>
        public static ValdaLor.Classes.Constants.Softwares SelectedSoftware;
        public static ValdaLor.Classes.Constants.SoftwareGroups SelectedGroup;
        /// <summary>
        /// Set to 20 by InitializeSettings, and 0 before it runs.
        /// </summary>
        public static float IconSpacing;
        public static System.Drawing.Color AccentColor;



        /// <summary>
        /// Each call creates a new TabPage holding a PatternSettings control and appends it to
        /// tab.Controls. Calling it twice on the same TabControl adds two pages.
        /// </summary>
        public static void AddSettingsTab(TabControl tab)
        {
            TabPage tpShortcut = new TabPage();
            tpShortcut.Name = StringResolver.StringLookup.WLwPSz9dCRr(unchecked(-(164819796)) ^ -165060170);
            // The page has a fixed size of 925 by 478 and a TabIndex of 8. The child control is
            // docked to Fill, so it takes the whole page area.
            tpShortcut.Size = new Size(925, 478);
            tpShortcut.TabIndex = 8;
            tpShortcut.Text = StringResolver.StringLookup.WLwPSz9dCRr(-1249287717 ^ -1249047307);
            tpShortcut.UseVisualStyleBackColor = true;

            // Dock and Init are applied before the control is added to the page, so it is already
            // initialized when it joins the page.
            ValdaLor.SettingsUC.PatternSettings ps = new ValdaLor.SettingsUC.PatternSettings();
            ps.Dock = System.Windows.Forms.DockStyle.Fill;
            ps.Init();
            tpShortcut.Controls.Add(ps);

            // The page appears in the caller's TabControl only at this point. Everything above
            // only builds it.
            tab.Controls.Add(tpShortcut);
        }
        /// <summary>
        /// Two Pattern entries, each built from an int, three looked-up strings and a second int.
        /// The first uses 12 and 1001, the second 13 and 2001. Like SmsSections, this array is
        /// built when the type is first used, not in InitializeSettings.
        /// </summary>
        public static ValdaLor.Code.Pattern[] Patterns = new ValdaLor.Code.Pattern[]
        {
            new ValdaLor.Code.Pattern(
                    12,
                    StringResolver.StringLookup.WLwPSz9dCRr(-667584404 ^ -667823494),
                    StringResolver.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075419235),
                    StringResolver.StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -329195624),
                    1001),
            new ValdaLor.Code.Pattern(
                    13,
                    StringResolver.StringLookup.WLwPSz9dCRr(1199729221 ^ 1200013427),
                    StringResolver.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35569715),
                    StringResolver.StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649672906),
                    2001),
        };
    }
}
