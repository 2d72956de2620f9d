-- licence tables
-- tbl_lock: the licence rows, one text column [Value] read row by row (string key 50046 = "Value").
--   LicenseManager.CheckActivation: "SELECT * FROM tbl_lock" (key 69770), rows 4, 5, 6;
--   ReadStartDate (69428) / StoreElapsedDays and CheckActivation's update (69530): row 6;
--   IsTrialValid (70780): rows 5, 6; SystemHash.CheckHash (671122): rows 4, 5, 3 and Active of row 3,
--   SystemHash writes row 3 (305888) and sets its Active (305780).
-- Rows: 1 registered user name (config.userpass), 2 config.txtname, 3 system hashes ('#'-list) with
--   Active = registered on the vendor's server, 4 customer/contract code (tbl_ex.dt, config.txtcode),
--   5 licence key (tbl_key.key), 6 days since 2015-01-01 of the last start, AES-encrypted.
-- A fresh database has NO licence: empty customer code and key, so the start ends in the activation wizard.
-- Row 6 must decrypt before that test: 'q1rokYcMB8cEEhfnxUagag==' is Licensing.LicenseManager.EncryptText("0",
--   passphrase = text of key 69510 "EasyDays") with Salt = ASCII of key 72250 "ValdaLor EasyLock Salt"
--   (Rfc2898DeriveBytes, RijndaelManaged 256-bit), i.e. 0 days elapsed.
CREATE TABLE tbl_lock (ID INTEGER PRIMARY KEY, [Value] TEXT NOT NULL DEFAULT '', Active BIT NOT NULL DEFAULT 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (1, '', 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (2, '', 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (3, '', 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (4, '', 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (5, '', 0);
INSERT INTO tbl_lock (ID, [Value], Active) VALUES (6, 'q1rokYcMB8cEEhfnxUagag==', 0);
-- The names LicenseActivation.ActivationForm uses (SaveLicense: UPDATE tbl_ex set dt / UPDATE tbl_key set [key];
-- Load: SELECT txtcode FROM config; RegisterOnServer: UPDATE config set userpass, txtname) are views over
-- tbl_lock, written through INSTEAD OF triggers, so that the saved code and key are the rows the check reads.
CREATE VIEW tbl_ex AS SELECT [Value] AS dt FROM tbl_lock WHERE ID = 4;
CREATE TRIGGER tbl_ex_update INSTEAD OF UPDATE ON tbl_ex
BEGIN
    UPDATE tbl_lock SET [Value] = NEW.dt WHERE ID = 4;
END;
CREATE VIEW tbl_key AS SELECT [Value] AS [key] FROM tbl_lock WHERE ID = 5;
CREATE TRIGGER tbl_key_update INSTEAD OF UPDATE ON tbl_key
BEGIN
    UPDATE tbl_lock SET [Value] = NEW.[key] WHERE ID = 5;
END;
CREATE VIEW config AS SELECT
    (SELECT [Value] FROM tbl_lock WHERE ID = 4) AS txtcode,
    (SELECT [Value] FROM tbl_lock WHERE ID = 1) AS userpass,
    (SELECT [Value] FROM tbl_lock WHERE ID = 2) AS txtname;
CREATE TRIGGER config_update INSTEAD OF UPDATE ON config
BEGIN
    UPDATE tbl_lock SET [Value] = NEW.userpass WHERE ID = 1;
    UPDATE tbl_lock SET [Value] = NEW.txtname WHERE ID = 2;
    UPDATE tbl_lock SET [Value] = NEW.txtcode WHERE ID = 4;
END;

-- academy: sports, classes, enrolments, attendance sessions, certificates
-- now = (datetime('now','localtime')). Class keys: Sport.SportID, Class.ClassID (majority spellings in src).
CREATE TABLE Sport (SportID INTEGER PRIMARY KEY, Name TEXT, Status BIT DEFAULT 1, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserId INTEGER DEFAULT 1);
-- Sport 1 is the default one (Sport.CanDelete refuses it).
INSERT INTO Sport (SportID, Name) VALUES (1, 'عمومی');
-- Certificate: the class's certificate design (Certificate.Get/Update, one text of |*#-separated values).
CREATE TABLE Class (ClassID INTEGER PRIMARY KEY, Name TEXT, SportID INTEGER, CoachID INTEGER, Headquarter TEXT, Schedule TEXT,
    FixedFee DOUBLE DEFAULT 0, CreditType TEXT, Sessions DOUBLE DEFAULT 0, Sex TEXT, StartDate DATETIME, FinishDate DATETIME,
    Description TEXT, FullTime BIT DEFAULT 0, ClassType INTEGER DEFAULT 1, MaxCapacity INTEGER DEFAULT 0, Status BIT DEFAULT 1,
    Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')), RegUserID INTEGER DEFAULT 1,
    EditTime DATETIME DEFAULT (datetime('now','localtime')), Certificate TEXT DEFAULT '');
-- PersonClass: one enrolment of a person in a class; Status 0 = forming (waiting), > 0 = member; FatherID = family head's enrolment.
CREATE TABLE PersonClass (ID INTEGER PRIMARY KEY, PersonID INTEGER, ClassID INTEGER, FatherID INTEGER DEFAULT 0, Status INTEGER DEFAULT 1,
    ValidateType INTEGER DEFAULT 3, FirstStartDate DATETIME, LastStartDate DATETIME, LastFinishDate DATETIME,
    SumSessions DOUBLE DEFAULT 0, SumUsedSessions DOUBLE DEFAULT 0, SumRemainSessions DOUBLE DEFAULT 0, SumPrice DOUBLE DEFAULT 0,
    SumTaxPrice DOUBLE DEFAULT 0, SumDiscountPrice DOUBLE DEFAULT 0, SumMainPrice DOUBLE DEFAULT 0, Score TEXT DEFAULT '',
    DisplayOrder INTEGER DEFAULT 0, Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1);
-- PersonClassDetail: one registration (period) of an enrolment; ReceiveID -> Receive.ID (-1: none), BankID -> TBL_BANK.ID (-1: none).
CREATE TABLE PersonClassDetail (ID INTEGER PRIMARY KEY, PersonClassID INTEGER, CoachID INTEGER, Sessions DOUBLE DEFAULT 0,
    StartDate DATETIME, FinishDate DATETIME, Price DOUBLE DEFAULT 0, TaxPrice DOUBLE DEFAULT 0, DiscountPrice DOUBLE DEFAULT 0,
    ItemPrice DOUBLE DEFAULT 0, [Desc] TEXT, ReceiveID INTEGER DEFAULT -1, ReceiveType INTEGER DEFAULT 0, BankID INTEGER DEFAULT -1,
    Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')), EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INTEGER DEFAULT 1);
-- vwPersonClassDetail (alias PDC in PersonClassDetail.SortItems): what PersonClassDetail.GetList/Get/GetLast read.
CREATE VIEW vwPersonClassDetail AS SELECT D.*, PC.PersonID, P.FirstName AS PName, P.LastName AS PFamily, P.Code AS PIDCard,
    CP.FirstName AS CFName, CP.LastName AS CFamily, PC.ClassID, C.Name AS CName, C.ClassType, C.CreditType, C.Sex AS CSex,
    C.MaxCapacity AS CMaxCapacity, R.[Desc] AS ReceiveDesc, B.NAME AS BankName
    FROM (((((PersonClassDetail AS D INNER JOIN PersonClass AS PC ON D.PersonClassID = PC.ID) INNER JOIN Person AS P ON PC.PersonID = P.ID)
    INNER JOIN Class AS C ON PC.ClassID = C.ClassID) LEFT JOIN Person AS CP ON D.CoachID = CP.ID)
    LEFT JOIN Receive AS R ON D.ReceiveID = R.ID) LEFT JOIN TBL_BANK AS B ON D.BankID = B.ID;
-- Tables that the enrolment and class deletes clear (PersonClass.DeleteCascade, Class.DeleteCascade, PersonClass.ListByClassId).
CREATE TABLE PersonInvoice (ID INTEGER PRIMARY KEY, PersonClassID INTEGER, PersonID INTEGER, ClassID INTEGER, Price DOUBLE DEFAULT 0);
CREATE TABLE PersonClassActivity (ID INTEGER PRIMARY KEY, PersonClassID INTEGER, PersonClass2ID INTEGER, Deleted BIT DEFAULT 0);
CREATE TABLE ClassSessions (ID INTEGER PRIMARY KEY, ClassID INTEGER, SessionDate DATETIME, SessionPrice DOUBLE DEFAULT 0, Deleted BIT DEFAULT 0);
CREATE TABLE Fund (ID INTEGER PRIMARY KEY, ClassID INTEGER, PersonID INTEGER);
CREATE TABLE hm_Payment (ID INTEGER PRIMARY KEY, ClassID INTEGER, Type TEXT);
CREATE TABLE hm_Attendance (ID INTEGER PRIMARY KEY, PersonID INTEGER, AttendanceType TEXT);
-- Expired: written by PersonClassDetail.Delete as "insert into Expired values (?, ?, ?)".
CREATE TABLE Expired (PersonID INTEGER, Type TEXT, [Date] DATETIME);
-- Forming: an attendance session of a class; FormingDetail: who was present in it.
CREATE TABLE Forming (Forming_id INTEGER PRIMARY KEY, Title TEXT DEFAULT '', Class_id INTEGER, [Date] DATETIME, [Desc] TEXT,
    Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')), EditTime DATETIME DEFAULT (datetime('now','localtime')),
    User_id INTEGER DEFAULT 1);
CREATE TABLE FormingDetail (ID INTEGER PRIMARY KEY, FormingID INTEGER, PersonID INTEGER, IsPresent BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')), EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1);
-- startup and settings tables (AcademyDataService)
-- Read at start by DataAccess.CheckDatabaseFile, AcademyDataService.RunStartupChecks and Utils.InitValues.
CREATE TABLE DocReports (ID INTEGER, DocDate DATETIME);
CREATE TABLE Items_Group (ID INTEGER, Type0 INTEGER, Type1 INTEGER, Type2 INTEGER, Type3 INTEGER);
-- ID=1: version of the database (MigrateSettings, CreateMissingObjects, the upgrade steps)
CREATE TABLE Version (ID INTEGER PRIMARY KEY, Version TEXT);
INSERT INTO Version (ID, Version) VALUES (1, '1.8.1.0');
-- DisplayInfo.Read takes column 0 of the 23 rows in ID order
CREATE TABLE Display (ShowValues TEXT, ID INTEGER PRIMARY KEY);
INSERT INTO Display (ID, ShowValues) VALUES (1, ''); -- نام باشگاه یا آموزشگاه
INSERT INTO Display (ID, ShowValues) VALUES (2, ''); -- تلفن
INSERT INTO Display (ID, ShowValues) VALUES (3, ''); -- نشانی
INSERT INTO Display (ID, ShowValues) VALUES (4, 'Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt#98_30#88_22#58_25#72'); -- 15 قلم چاپ و اندازه های آرم
INSERT INTO Display (ID, ShowValues) VALUES (5, 'False#1#C:\ValdaLorBackup'); -- پشتیبان خودکار: فعال#هر چند روز#پوشه
INSERT INTO Display (ID, ShowValues) VALUES (6, '0#0'); -- گرد کردن مبلغ#گرد کردن مقدار
INSERT INTO Display (ID, ShowValues) VALUES (7, 'ریال'); -- واحد پول
INSERT INTO Display (ID, ShowValues) VALUES (8, '1px solid Black Silver LightGray WhiteSmoke GhostWhite'); -- خط جدول و رنگ های سطرها
INSERT INTO Display (ID, ShowValues) VALUES (9, '2#1#1#1#2#2#2#2#1#2#1#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0#0'); -- گزینه های نمایش (ShowValues)
INSERT INTO Display (ID, ShowValues) VALUES (10, '|*#|*#|*#|*#|*#حقیقی|*#'); -- کد پستی، ملی، ثبت، اقتصادی، فروشنده، نوع شخص، یکتا
INSERT INTO Display (ID, ShowValues) VALUES (11, '0#255#255#255#0'); -- تصویر زمینه#رنگ#چیدمان
INSERT INTO Display (ID, ShowValues) VALUES (12, '01/01/2024'); -- آخرین بررسی به روز رسانی
INSERT INTO Display (ID, ShowValues) VALUES (13, '0'); -- قلم نرم افزار
INSERT INTO Display (ID, ShowValues) VALUES (14, '100'); -- تعداد نتایج جستجو
INSERT INTO Display (ID, ShowValues) VALUES (15, '9'); -- درصد مالیات
INSERT INTO Display (ID, ShowValues) VALUES (16, 'Tahoma, 10pt#Tahoma, 10pt#Tahoma, 10pt'); -- قلم های دیگر
INSERT INTO Display (ID, ShowValues) VALUES (17, ''); -- پوشه پشتیبان دستی
INSERT INTO Display (ID, ShowValues) VALUES (18, ''); -- کلید خصوصی
INSERT INTO Display (ID, ShowValues) VALUES (19, 'False%$&1%$&%$&%$&%$&%$&False%$&False%$&|*#False%$&1%$&%$&%$&%$&%$&False%$&False%$&|*#False%$&1%$&%$&%$&%$&%$&False%$&False%$&|*#False%$&1%$&%$&%$&%$&%$&False%$&False%$&|*#False%$&1%$&%$&%$&%$&%$&False%$&False%$&'); -- امضاها
INSERT INTO Display (ID, ShowValues) VALUES (20, 'False|*#1|*#1|*#2|*#5|*#5'); -- بارکد قیمت
INSERT INTO Display (ID, ShowValues) VALUES (21, 'False|*#1|*#0|*#|*#|*#|*#|*#587|*#True|*#|*#|*#|*#'); -- پشتیبان اینترنتی
INSERT INTO Display (ID, ShowValues) VALUES (22, '0|*#1|*#False|*#0|*#0'); -- قبض
INSERT INTO Display (ID, ShowValues) VALUES (23, 'False'); -- ارسال نسخه
CREATE TABLE Info (InfoItems TEXT);
INSERT INTO Info (InfoItems) VALUES ('2-1#4#50#2#0#0#0#2#3#2#خ#ا#0-0#0-0#0-0');
CREATE TABLE Reports_Items (items_id INTEGER, text1 TEXT, text2 TEXT, num INTEGER);
-- item 6 marks the old print flags as moved to Display; without it CorrectItemValues moves them with
-- DisplayInfo.Save, which rewrites every Display row. Utils.CorrectItemValues adds the other items.
INSERT INTO Reports_Items (items_id, text1, text2, num) VALUES (6, '1', '', 0);
CREATE TABLE Reports_Pattern (items_id INTEGER, text1 TEXT, text2 TEXT, num INTEGER);
-- SMS.ReadDB: O=1 panels, O=2 panel settings (Field = enabled), O=3 count, O=4 sections
CREATE TABLE adms_sms (O INTEGER PRIMARY KEY, Description TEXT, Field TEXT);
-- adms_sms 1: the SMS panels (ID, Provider, RegisterLink, LogoLink, Separator, Type, SendPattern, ResultFunction); the one
-- panel is the stand-in stubs/SmsProvider on this machine (its answer: message id > 0, or -1 = refused)
INSERT INTO adms_sms (O, Description, Field) VALUES (1, '1%$&سامانه پیامک محلی%$&%$&%$&%$&1%$&http://127.0.0.1:8025/send?from={0}&to={1}&text={2}&user={3}&pass={4}&key={5}%$&public static class DynamicFunctions { public static string MessageResult(string s) { long id; if (long.TryParse(s.Trim(), out id) && id > 0) return "1:ارسال شد"; return "0:ارسال نشد، کد " + s.Trim(); } }', '');
INSERT INTO adms_sms (O, Description, Field) VALUES (2, '-1%$&%$&%$&%$&', 'False');
INSERT INTO adms_sms (O, Description, Field) VALUES (3, '0%$&1/1/2024', '');
INSERT INTO adms_sms (O, Description, Field) VALUES (4, '', '');
-- Pattern.ReadDB: an empty Data keeps the patterns of LauncherSettings
CREATE TABLE Patterns (Data TEXT);
INSERT INTO Patterns (Data) VALUES ('');
-- Settings: values by key, the newest row of a key wins. DataAccess.GetBackupStatus reads 'CheckLimit' ('false' = no
-- reminder to back up; AutoBackupForm writes it); RunAutoBackup/RunAutoWebBackup write their dates into rows 8 and 9.
CREATE TABLE Settings (ID INTEGER PRIMARY KEY, Path TEXT, Shared TEXT, SettingKey TEXT, [Value] TEXT);
INSERT INTO Settings (ID, [Value]) VALUES (8, ''), (9, '');
INSERT INTO Settings (ID, SettingKey, [Value]) VALUES (11, 'CheckLimit', 'True');

-- people: persons, person groups, users, phone book, reminders, custom show/sort
-- Person: plain column names (Person.cs ReadPerson/BuildQueryFields). Status, Deleted, RegTime are read, never written.
-- Person 1 is the centre itself (Person.CanDelete refuses id 1: SelfPerson); group 1 the default group (PersonGroupDeleteState.Default).
CREATE TABLE Person (ID INTEGER PRIMARY KEY, GroupID INTEGER NOT NULL DEFAULT 1, FirstName TEXT, LastName TEXT, Father TEXT,
  Sex TEXT, Mobile TEXT, Tel TEXT, Fax TEXT, Email TEXT, PostalCode TEXT, Address TEXT, NationalCode TEXT, ShSh TEXT,
  Marital TEXT, Birthday DATETIME, Type TEXT, FileNo TEXT, PreDebt DOUBLE NOT NULL DEFAULT 0, Insurance TEXT, Blood TEXT,
  [Desc] TEXT, Code TEXT, RFID TEXT, ClubRegDate DATETIME, Validate DATETIME, Status BIT NOT NULL DEFAULT 1,
  Deleted BIT NOT NULL DEFAULT 0, RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), UserID INTEGER NOT NULL DEFAULT 1);
INSERT INTO Person (ID, GroupID, FirstName, LastName, Sex, Type, Code) VALUES (1, 1, 'مدیریت', 'مرکز', 'M', '', '');
-- personsgroup: PersonGroup.cs (9 lines) against PersonGroup (4) / PersonGroups (1) elsewhere.
CREATE TABLE personsgroup (id INTEGER PRIMARY KEY, name TEXT NOT NULL DEFAULT '', status BIT NOT NULL DEFAULT 1,
  reg_time DATETIME NOT NULL DEFAULT (datetime('now','localtime')), edit_time DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  reg_by INTEGER NOT NULL DEFAULT 1);
INSERT INTO personsgroup (id, name) VALUES (1, 'عمومی');
-- USERS: User.cs; USERS_PAGE_ACCESS: the pages a user may open (page_type).
-- password holds salt:PBKDF2-SHA256 (User.HashPassword); the admin's first password is admin.
CREATE TABLE USERS (id INTEGER PRIMARY KEY, name TEXT NOT NULL DEFAULT '', password TEXT NOT NULL DEFAULT '',
  first_name TEXT NOT NULL DEFAULT '', last_name TEXT NOT NULL DEFAULT '', [default] INTEGER NOT NULL DEFAULT 0,
  save_name BIT NOT NULL DEFAULT 0, save_pass BIT NOT NULL DEFAULT 0, reg_time DATETIME NOT NULL DEFAULT (datetime('now','localtime')));
INSERT INTO USERS (id, name, password, first_name, last_name, [default]) VALUES (1, 'admin', 'VkO76YFXMD2Nf3nI9nUfBw==:2KZ6g+df8llQHsg4EkmUS1MWBr9ioWR7UN4CfhgL/tY=', 'مدیر', 'سیستم', 1);
CREATE TABLE USERS_PAGE_ACCESS (id INTEGER PRIMARY KEY, user_id INTEGER NOT NULL, page_type TEXT);
-- ReadPermission: the menu items a user other than the admin may not open (MainForm.ApplyUserPermissions hides each
--   item whose tag "menu,item" has a row with Value '0'); nothing in the program writes it.
CREATE TABLE ReadPermission (ID INTEGER PRIMARY KEY, userID INTEGER NOT NULL, tagMenuItem TEXT NOT NULL, [Value] TEXT NOT NULL DEFAULT '0');
CREATE TABLE Tell (ID INTEGER PRIMARY KEY, Name TEXT, Phone TEXT, Mobile TEXT, Fax TEXT, [Group] TEXT, [Desc] TEXT,
  RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  UserIDFK INTEGER NOT NULL DEFAULT 1);
-- Reminders: PersonName is read (Reminder.GetFromReader), never written.
CREATE TABLE Reminders (ID INTEGER PRIMARY KEY, Name TEXT, [Date] DATETIME, Number INTEGER NOT NULL DEFAULT 0, PersonID INTEGER,
  PersonName TEXT NOT NULL DEFAULT '', Type TEXT, RefID INTEGER, Status BIT NOT NULL DEFAULT 0, Deleted BIT NOT NULL DEFAULT 0,
  RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  UserID INTEGER NOT NULL DEFAULT 1);
CREATE TABLE tblCustomShow (ID INTEGER PRIMARY KEY, FormName TEXT, ColumnName TEXT, ColumnNameFa TEXT,
  RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  UserID INTEGER NOT NULL DEFAULT 1);
CREATE TABLE tblCustomSort (ID INTEGER PRIMARY KEY, FormName TEXT, Level1Name TEXT, Level1Asc BIT NOT NULL DEFAULT 1,
  Level2Name TEXT, Level2Asc BIT NOT NULL DEFAULT 1, UseCustomShow BIT NOT NULL DEFAULT 0,
  RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
  UserID INTEGER NOT NULL DEFAULT 1);
-- money
-- TBL_BANK: the banks (Bank.cs, the majority spelling); ID 0 = the cash box, which Bank.CanDelete refuses and the
--   documents' cash type (Type 1) points to. AMOUNT = F_AMO + receives + incomes - pays - costs +/- transfers, kept by the triggers below.
CREATE TABLE TBL_BANK (ID INTEGER PRIMARY KEY, NAME TEXT DEFAULT '', F_AMO DOUBLE DEFAULT 0, AMOUNT DOUBLE DEFAULT 0,
    NO TEXT DEFAULT '', CART TEXT DEFAULT '', SHABA TEXT DEFAULT '', DSC TEXT DEFAULT '', STATUS BIT DEFAULT 1, R_DEL BIT DEFAULT 0,
    R_TIME DATETIME DEFAULT (datetime('now','localtime')), E_TIME DATETIME DEFAULT (datetime('now','localtime')),
    USER_ID INTEGER DEFAULT 1, DEF INTEGER DEFAULT 0);
INSERT INTO TBL_BANK (ID, NAME, DEF) VALUES (0, 'صندوق', 1);
-- TBL_TRANSFER: money moved from bank I_FR_B to bank I_TO_B (Transfer.cs, TransferListForm; Bank.HasTransfer); Delete sets R_DEL.
CREATE TABLE TBL_TRANSFER (ID INTEGER PRIMARY KEY, I_FR_B INTEGER, I_TO_B INTEGER, T_DATE DATETIME, AMOUNT DOUBLE DEFAULT 0,
    DSC TEXT DEFAULT '', R_DEL BIT DEFAULT 0, R_TIME DATETIME DEFAULT (datetime('now','localtime')),
    E_TIME DATETIME DEFAULT (datetime('now','localtime')), USER_ID INTEGER DEFAULT 1);
CREATE TABLE Receive (ID INTEGER PRIMARY KEY, PersonID INTEGER, [Date] DATETIME, Price DOUBLE DEFAULT 0, [Desc] TEXT,
    Type INTEGER DEFAULT 1, BankID INTEGER DEFAULT 0, Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1);
CREATE TABLE Pay (PayID INTEGER PRIMARY KEY, PersonID INTEGER, [Date] DATETIME, Price DOUBLE DEFAULT 0, Type INTEGER DEFAULT 1,
    BankID INTEGER DEFAULT 0, [Desc] TEXT, Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1);
-- vwPay: what Pay.GetList/Get and Pay.SendSMS read.
CREATE VIEW vwPay AS SELECT Pay.*, P.GroupID AS PersonGroupID, G.name AS PersonGroupName, P.FirstName AS PersonName,
    P.FirstName || ' ' || P.LastName AS PersonFullName, P.LastName AS PersonLastName, iif(P.Sex = 'F', 'خانم', 'آقای') AS PersonPrefix,
    P.Code AS PersonCode, P.Sex AS PersonSex, P.Father AS PersonFather, P.ShSh AS PersonShSh, P.Tel AS PersonTel, P.Mobile AS PersonMobile,
    P.Fax AS PersonFax, P.Email AS PersonEmail, P.PostalCode AS PersonPostalCode, P.Address AS PersonAddress, P.[Desc] AS PersonDesc,
    B.NAME AS BankName, P.FirstName, P.LastName, P.Sex, P.Mobile
    FROM ((Pay LEFT JOIN Person AS P ON Pay.PersonID = P.ID) LEFT JOIN personsgroup AS G ON P.GroupID = G.id) LEFT JOIN TBL_BANK AS B ON Pay.BankID = B.ID;
CREATE TABLE CostTypes (ID INTEGER PRIMARY KEY, Name TEXT, Status BIT DEFAULT 1, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), RegUserID INTEGER DEFAULT 1);
INSERT INTO CostTypes (ID, Name) VALUES (1, 'متفرقه');
CREATE TABLE Cost (ID INTEGER PRIMARY KEY, CostType INTEGER, [Date] DATETIME, Price DOUBLE DEFAULT 0, Description TEXT,
    Type INTEGER DEFAULT 1, Bank INTEGER DEFAULT 0, Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), [User] INTEGER DEFAULT 1);
-- ServiceTypes 1 and 2 are the program's own (ServiceType.CanDelete refuses them; ServiceGroupAddForm treats them apart).
CREATE TABLE ServiceTypes (serviceTypeID INTEGER PRIMARY KEY, serviceTypeName TEXT, servicePrice DOUBLE DEFAULT 0, serviceTypeDesc TEXT,
    status BIT DEFAULT 1, regTime DATETIME DEFAULT (datetime('now','localtime')), editTime DATETIME DEFAULT (datetime('now','localtime')),
    userID INTEGER DEFAULT 1);
INSERT INTO ServiceTypes (serviceTypeID, serviceTypeName, serviceTypeDesc) VALUES (1, 'ثبت نام', '');
INSERT INTO ServiceTypes (serviceTypeID, serviceTypeName, serviceTypeDesc) VALUES (2, 'شهریه', '');
CREATE TABLE Service (ID INTEGER PRIMARY KEY, ServiceType INTEGER, PersonID INTEGER, [Date] DATETIME, Price DOUBLE DEFAULT 0,
    Detail TEXT, Validate DATETIME, [Desc] TEXT, ReceiveID INTEGER, ReceiveType INTEGER, Bankid INTEGER,
    RegTime DATETIME DEFAULT (datetime('now','localtime')), EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INTEGER DEFAULT 1, Deleted BIT DEFAULT 0);
-- IncomeType 1 = the bank's own income (IncomeType.CanDelete refuses it).
CREATE TABLE IncomeType (ID INTEGER PRIMARY KEY, Name TEXT, Status BIT DEFAULT 1, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1, DBOrder INTEGER DEFAULT 0);
INSERT INTO IncomeType (ID, Name) VALUES (1, 'سود بانکی');
CREATE TABLE Incomes (ID INTEGER PRIMARY KEY, IncomeTypeID INTEGER, [Date] DATETIME, Price DOUBLE DEFAULT 0, [Desc] TEXT,
    Type INTEGER DEFAULT 1, BankID INTEGER DEFAULT 0, Deleted BIT DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER DEFAULT 1);
-- Bank balance (TBL_BANK.AMOUNT): receives and incomes in, pays and costs out; a Deleted document counts for nothing.
CREATE TRIGGER TBL_BANK_Insert AFTER INSERT ON TBL_BANK BEGIN UPDATE TBL_BANK SET AMOUNT = NEW.F_AMO WHERE ID = NEW.ID; END;
CREATE TRIGGER TBL_BANK_First AFTER UPDATE OF F_AMO ON TBL_BANK BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + NEW.F_AMO - OLD.F_AMO WHERE ID = NEW.ID; END;
CREATE TRIGGER Receive_Bank_Insert AFTER INSERT ON Receive BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Receive_Bank_Update AFTER UPDATE ON Receive BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Receive_Bank_Delete AFTER DELETE ON Receive BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID; END;
CREATE TRIGGER Incomes_Bank_Insert AFTER INSERT ON Incomes BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Incomes_Bank_Update AFTER UPDATE ON Incomes BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Incomes_Bank_Delete AFTER DELETE ON Incomes BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID; END;
CREATE TRIGGER Pay_Bank_Insert AFTER INSERT ON Pay BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Pay_Bank_Update AFTER UPDATE ON Pay BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.BankID; END;
CREATE TRIGGER Pay_Bank_Delete AFTER DELETE ON Pay BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.BankID; END;
CREATE TRIGGER Cost_Bank_Insert AFTER INSERT ON Cost BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.Bank; END;
CREATE TRIGGER Cost_Bank_Update AFTER UPDATE ON Cost BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.Bank;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.Deleted, 0, NEW.Price) WHERE ID = NEW.Bank; END;
CREATE TRIGGER Cost_Bank_Delete AFTER DELETE ON Cost BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.Deleted, 0, OLD.Price) WHERE ID = OLD.Bank; END;
-- a transfer takes its AMOUNT out of I_FR_B and puts it into I_TO_B
CREATE TRIGGER TBL_TRANSFER_Bank_Insert AFTER INSERT ON TBL_TRANSFER BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.R_DEL, 0, NEW.AMOUNT) WHERE ID = NEW.I_FR_B;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.R_DEL, 0, NEW.AMOUNT) WHERE ID = NEW.I_TO_B; END;
CREATE TRIGGER TBL_TRANSFER_Bank_Update AFTER UPDATE ON TBL_TRANSFER BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.R_DEL, 0, OLD.AMOUNT) WHERE ID = OLD.I_FR_B;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.R_DEL, 0, OLD.AMOUNT) WHERE ID = OLD.I_TO_B;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(NEW.R_DEL, 0, NEW.AMOUNT) WHERE ID = NEW.I_FR_B;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(NEW.R_DEL, 0, NEW.AMOUNT) WHERE ID = NEW.I_TO_B; END;
CREATE TRIGGER TBL_TRANSFER_Bank_Delete AFTER DELETE ON TBL_TRANSFER BEGIN UPDATE TBL_BANK SET AMOUNT = AMOUNT + iif(OLD.R_DEL, 0, OLD.AMOUNT) WHERE ID = OLD.I_FR_B;
    UPDATE TBL_BANK SET AMOUNT = AMOUNT - iif(OLD.R_DEL, 0, OLD.AMOUNT) WHERE ID = OLD.I_TO_B; END;
-- debtors, creditors and the money reports
-- Debtor (Debtor.cs, names in ZalteZo.Strings): a debt document of a person; Delete sets Deleted.
CREATE TABLE Debtor (ID INTEGER PRIMARY KEY, PersonID INTEGER NOT NULL, [Date] DATETIME, Price DOUBLE NOT NULL DEFAULT 0,
  [Desc] TEXT, Deleted BIT NOT NULL DEFAULT 0, RegTime DATETIME DEFAULT (datetime('now','localtime')),
  EditTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER);
-- Creditors (ZalteZo/Creditor.cs): a credit document of a person; read through CreditorsView (the person's columns
-- under the names Creditor.FillInfo reads).
CREATE TABLE Creditors (ID INTEGER PRIMARY KEY, PersonId INTEGER NOT NULL, [Date] DATETIME, Price DOUBLE NOT NULL DEFAULT 0,
  Description TEXT, Deleted BIT NOT NULL DEFAULT 0, LogTime DATETIME DEFAULT (datetime('now','localtime')),
  LastUpdate DATETIME DEFAULT (datetime('now','localtime')), LastUpdateBy INTEGER);
CREATE VIEW CreditorsView AS SELECT c.*, p.GroupID AS PersonGroupId, g.Name AS PersonGroupName, p.FirstName AS FldName,
  p.LastName AS FldLast, p.Code, p.NationalCode, p.Father AS FldFathers, p.ShSh AS FldShSh, p.Sex, p.Tel AS Tel1,
  p.Mobile AS Tel2, p.Fax, p.Email, p.PostalCode, p.Address, p.[Desc] AS PersonDesc
  FROM (Creditors c INNER JOIN Person p ON c.PersonId = p.ID) LEFT JOIN personsgroup g ON p.GroupID = g.ID;
-- MoneyDocs: every money document of the program, one row each. Kind: 1 Receive, 2 Pay, 3 Cost, 4 Income, 5 Service,
-- 6 Debtor, 7 Creditor, 8 class fee (PersonClassDetail). PersonID is null for Cost and Income; BankID (0 = cash) is set
-- for the documents that move money (Receive, Pay, Cost, Income); PayType is their Type.
CREATE VIEW MoneyDocs AS
  SELECT 1 AS Kind, ID AS DocID, PersonID, BankID, Type AS PayType, [Date], Price, [Desc] AS Note, RegTime FROM Receive WHERE Deleted = 0
  UNION ALL SELECT 2, PayID, PersonID, BankID, Type, [Date], Price, [Desc], RegTime FROM Pay WHERE Deleted = 0
  UNION ALL SELECT 3, ID, NULL, Bank, Type, [Date], Price, Description, RegTime FROM Cost WHERE Deleted = 0
  UNION ALL SELECT 4, ID, NULL, BankID, Type, [Date], Price, [Desc], RegTime FROM Incomes WHERE Deleted = 0
  UNION ALL SELECT 5, ID, PersonID, NULL, NULL, [Date], Price, [Desc], RegTime FROM Service WHERE Deleted = 0
  UNION ALL SELECT 6, ID, PersonID, NULL, NULL, [Date], Price, [Desc], RegTime FROM Debtor WHERE Deleted = 0
  UNION ALL SELECT 7, ID, PersonId, NULL, NULL, [Date], Price, Description, LogTime FROM Creditors WHERE Deleted = 0
  UNION ALL SELECT 8, d.ID, c.PersonID, NULL, NULL, d.StartDate, d.Price, d.[Desc], d.RegTime
    FROM PersonClassDetail d INNER JOIN PersonClass c ON d.PersonClassID = c.ID WHERE d.Deleted = 0;
-- PersonDocs: the documents of persons; Debt = what the document adds to the person's debt (Receive and Creditor
-- lower it). DebtorCreditor.GetList sums them per person (its SQL is in the string table).
CREATE VIEW PersonDocs AS SELECT PersonID, [Date], Kind, DocID, Price, Note,
  CASE WHEN Kind IN (1, 7) THEN -Price ELSE Price END AS Debt FROM MoneyDocs WHERE PersonID IS NOT NULL;
-- FinancialType: the kinds of money documents, numbered as FinanceReportForm lists them (Club/Academy/Fitness: receive from
-- a member, member's due, income, cost, loan paid, loan returned, pay, creditor, debtor); Date stays null (Finance.GetList
-- keeps the rows whose _typ.Date IS NULL).
CREATE TABLE FinancialType (ID INTEGER PRIMARY KEY, Name TEXT, [Date] DATETIME);
INSERT INTO FinancialType (ID, Name) VALUES (0, 'دریافت');
INSERT INTO FinancialType (ID, Name) VALUES (1, 'خدمات و شهریه');
INSERT INTO FinancialType (ID, Name) VALUES (2, 'درآمد');
INSERT INTO FinancialType (ID, Name) VALUES (3, 'هزینه');
INSERT INTO FinancialType (ID, Name) VALUES (4, 'پرداخت وام');
INSERT INTO FinancialType (ID, Name) VALUES (5, 'بازپرداخت وام');
INSERT INTO FinancialType (ID, Name) VALUES (6, 'پرداخت');
INSERT INTO FinancialType (ID, Name) VALUES (7, 'بستانکار');
INSERT INTO FinancialType (ID, Name) VALUES (8, 'بدهکار');
-- The money reports read the documents under the names they were written for:
-- FinancialStatement/Accountants/Groups/Banks (Finance, FinanceChart): one row a document; Price is signed for the
-- documents that move money (in +, out -); FinType as in FinancialType.
CREATE VIEW FinancialStatement AS SELECT m.Kind, m.DocID AS Code, m.PersonID, m.BankID, p.GroupID,
  CASE m.Kind WHEN 1 THEN 0 WHEN 5 THEN 1 WHEN 8 THEN 1 WHEN 4 THEN 2 WHEN 3 THEN 3 WHEN 2 THEN 6 WHEN 7 THEN 7 ELSE 8 END AS FinType,
  t.Name AS OperationType, m.[Date], CASE WHEN m.Kind IN (2, 3) THEN -m.Price ELSE m.Price END AS Price, m.RegTime,
  m.Note AS Brief, COALESCE(m.PayType, 0) AS PayType
  FROM (MoneyDocs m LEFT JOIN Person p ON m.PersonID = p.ID) LEFT JOIN FinancialType t ON t.ID =
  CASE m.Kind WHEN 1 THEN 0 WHEN 5 THEN 1 WHEN 8 THEN 1 WHEN 4 THEN 2 WHEN 3 THEN 3 WHEN 2 THEN 6 WHEN 7 THEN 7 ELSE 8 END;
CREATE VIEW Accountants AS SELECT ID, FirstName || ' ' || LastName AS Name, Code AS PerCode, GroupID FROM Person;
CREATE VIEW Groups AS SELECT id AS ID, name AS Name FROM personsgroup;
CREATE VIEW Banks AS SELECT ID, NAME AS Name, F_AMO AS LastValue FROM TBL_BANK;
-- MoeenHesab/[Transaction] (MoeenHesab.GetList, the ledger of a bank or the cash box): Credit = money in, Debt = money out.
CREATE VIEW MoeenHesab AS SELECT ID AS ID_MoeenHesab, NAME AS Moein_Hesab FROM TBL_BANK WHERE R_DEL = 0;
CREATE VIEW [Transaction] AS SELECT f.BankID AS ID_MoeenHesab, f.[Date] AS Transaction_Date, f.Code AS No_Mdrk,
  f.OperationType AS Description, f.Brief AS Extra_Description, CASE WHEN f.Price < 0 THEN -f.Price ELSE 0.0 END AS Debt,
  CASE WHEN f.Price > 0 THEN f.Price ELSE 0.0 END AS Credit, f.Price AS Balance_KBF, f.Kind * 1000000 + f.Code AS ID_Transaction
  FROM FinancialStatement f WHERE f.BankID IS NOT NULL
  -- a transfer leaves one bank and enters the other
  UNION ALL SELECT t.I_FR_B, t.T_DATE, t.ID, 'انتقال به ' || b.NAME, t.DSC, t.AMOUNT, 0.0, -t.AMOUNT, 9000000 + t.ID
    FROM TBL_TRANSFER t INNER JOIN TBL_BANK b ON t.I_TO_B = b.ID WHERE t.R_DEL = 0
  UNION ALL SELECT t.I_TO_B, t.T_DATE, t.ID, 'انتقال از ' || b.NAME, t.DSC, 0.0, t.AMOUNT, t.AMOUNT, 10000000 + t.ID
    FROM TBL_TRANSFER t INNER JOIN TBL_BANK b ON t.I_FR_B = b.ID WHERE t.R_DEL = 0;
-- briv/DocumentsWithChargesView/remainview (Moeen.GetList, the ledger of a person): Owed = what the document adds to
-- the person's debt, Due = what it takes off; remain = the person's previous debt.
CREATE VIEW briv AS SELECT ID AS id, FirstName || ' ' || LastName AS name, Status AS age, GroupID AS groupid,
  RegTime AS insertdate FROM Person WHERE Deleted = 0;
CREATE VIEW DocumentsWithChargesView AS SELECT d.[Date] AS InsertDate, d.DocID AS id, t.Name AS Description, d.Note AS DocDesc,
  CASE WHEN d.Debt > 0 THEN d.Debt ELSE 0.0 END AS Owed, CASE WHEN d.Debt < 0 THEN -d.Debt ELSE 0.0 END AS Due,
  d.PersonID AS idMoeen, 10000 AS idx10000, 1000 AS idx1000
  FROM PersonDocs d LEFT JOIN FinancialType t ON t.ID = CASE d.Kind WHEN 1 THEN 0 WHEN 2 THEN 6 WHEN 6 THEN 8 WHEN 7 THEN 7 ELSE 1 END;
CREATE VIEW remainview AS SELECT ID AS id, PreDebt AS remain FROM Person;
-- tblHeader/tblPays (Brief.GetListAcademy): the payments (receives) of each person.
CREATE VIEW tblHeader AS SELECT ID AS HID, ID, FirstName || ' ' || LastName AS Name, Code AS UserName, RegTime AS [Date] FROM Person;
CREATE VIEW tblPays AS SELECT PersonID AS HID, Price, [Date] FROM Receive WHERE Deleted = 0;
-- card terminals
-- PosList: one configured card terminal (ValdaLor.Classes.Pos; table key 338622, columns 338718.. "Pos*" as the length
--   hint fits them). PosDeviceID: Pos.PosDeviceList (1 Dej .. 8 Zarinpal kiosk); PosConType 1 LAN, 2 COM, 3/4 kiosk;
--   PosIP "a.b.c.d" or "a.b.c.d:port"; PosDefault 1 = the default terminal (SetDefault); BankID -> TBL_BANK.ID.
--   Insert writes every column; Update all but PosDefault and PosStatus.
CREATE TABLE PosList (PosID INTEGER PRIMARY KEY, PosName TEXT, PosMethodID INTEGER, PSPID INTEGER, PosDeviceID INTEGER,
    PosConType INTEGER, PosCom TEXT, PosIP TEXT, BankID INTEGER, PosTerminal TEXT, PosDefault INTEGER DEFAULT 0, PosStatus BIT DEFAULT 1);
-- log: what DataAccess.CreateBackup and WebBackupLoadingForm record (ValdaLor.Classes.Log)
CREATE TABLE [Log] (ID INTEGER PRIMARY KEY, Name TEXT, Type INTEGER NOT NULL DEFAULT 0, [Desc] TEXT,
    RegTime DATETIME DEFAULT (datetime('now','localtime')), UserID INTEGER NOT NULL DEFAULT 0);
-- allDocReports: the backups made (a Log row of Type 1 each) and a row 0 without date. GetBackupStatus: the newest row
-- has no date (none made yet) -> MainForm makes one at start;
-- the last one older than a week -> MainForm shows CheckBackupForm.
CREATE VIEW allDocReports AS SELECT ID, RegTime AS DocDate FROM [Log] WHERE Type = 1 UNION ALL SELECT 0, NULL;
-- holidays
-- Holiday: a day off; MainForm.DisplayHoliday shows the Title of today's row with Enabled = true (HolidayDate is a date at 00:00).
CREATE TABLE Holiday (ID INTEGER PRIMARY KEY, Title TEXT NOT NULL DEFAULT '', HolidayDate DATETIME, Enabled BIT NOT NULL DEFAULT 1,
    RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
    UserID INTEGER NOT NULL DEFAULT 1);
-- comments
-- Comment: the users' notes (CommentListForm, "الملاحظات" under the About menu); UserID -> USERS.id.
CREATE TABLE Comment (ID INTEGER PRIMARY KEY, [Desc] TEXT NOT NULL DEFAULT '',
    RegTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')), EditTime DATETIME NOT NULL DEFAULT (datetime('now','localtime')),
    UserID INTEGER NOT NULL DEFAULT 1);
