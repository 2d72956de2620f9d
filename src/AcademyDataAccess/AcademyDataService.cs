/*
 * Reads and maintains application data through the MainConnection inherited from DataAccess. It
 * maps person rows to Person objects, checks and seeds tables at startup, decides whether a date
 * is permitted, builds script and sort text, and moves a database through versioned upgrade steps.
 * Command texts and column names come from StringTable.StringLookup by computed integer keys; only
 * CompressDB passes a literal. GetPersonList, VerifyTables, RunStartupChecks, CompressDB and each
 * upgrade step open the connection with Utils.OpenConnection and close MainConnection when done.
 * MigrateSettings, CreateMissingObjects, FormatSequenceLabels and the two schema batches run on a
 * connection their caller has already opened.
 */
using ZalteZo;
using ValdaLor;
using ValdaLor.Code;
using AccountingData;
using Microsoft.Win32;
using AcademyDataAccess;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AcademyDataAccess
{
	/// <summary>
	/// Every member is static and works on MainConnection, ExecuteScalar3 and ExecuteNonQuery3 from
	/// the DataAccess base. Callers therefore share one connection, and two of these methods must
	/// not run on it at the same time.
	/// </summary>
	internal class AcademyDataService : DataAccess
	{
		/// <summary>
		/// Holds one row read by FormatSequenceLabels, so that all rows are in memory before any
		/// update command runs on the same connection.
		/// </summary>
		private class SequenceEntry
		{
			/// <summary>
			/// Row key, appended to the end of each update command in FormatSequenceLabels.
			/// </summary>
			public int Id;

			/// <summary>
			/// Filled from its own column for each row; the labelling rules never read it.
			/// </summary>
			public int GroupId;

			/// <summary>
			/// Integer the label is derived from; its decimal digits are split around a separator.
			/// </summary>
			public int Number;

			/// <summary>
			/// Stays null for numbers below 10, because those rows take a separate command and get
			/// no label.
			/// </summary>
			public string Label;
		}

		/// <summary>
		/// Opens the connection, runs one reader query and turns each row into a Person, then
		/// closes the reader and MainConnection. The result is empty, not null, when the query
		/// yields no rows.
		/// </summary>
		public static List<Person> GetPersonList()
		{
			List<Person> persons = new List<Person>();
			Utils.OpenConnection();
			// The command is bound to MainConnection, so it relies on Utils.OpenConnection having
			// just made that connection usable.
			string cmdText = StringTable.StringLookup.GetString(-880377517 ^ -880459267);
			OleDbCommand command = new OleDbCommand(cmdText, MainConnection);
			OleDbDataReader reader = command.ExecuteReader();
			while (reader.Read())
			{
				// Starts empty so that any gender value matching neither looked-up code, including
				// an empty one, leaves Sex as an empty string.
				string sex = "";
				// ToString on a DBNull column gives an empty string, so a null gender falls
				// through both comparisons without throwing.
				string gender = reader[StringTable.StringLookup.GetString(-1981126838 >> 1 ^ -990448909)].ToString();
				// The two comparisons are exact, ordinal and case-sensitive string equality, so a
				// value that differs only in case or spacing maps to the empty default.
				if (gender == StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292628276))
				{
					sex = StringTable.StringLookup.GetString(1931120630 ^ 1931038344);
				}
				else if (gender == StringTable.StringLookup.GetString(-1063306445 ^ -1063454137))
				{
					sex = StringTable.StringLookup.GetString(1293402084 ^ 1293188718);
				}
				Person item = new Person
				{
					ID = (int)reader[StringTable.StringLookup.GetString(179208901 >> 4 ^ 11086266)],
					FirstName = reader[StringTable.StringLookup.GetString(unchecked(-(164819796)) ^ -164705018)].ToString(),
					Name = (reader[StringTable.StringLookup.GetString(unchecked(-(-954986577)) ^ 954741243)]?.ToString() + StringTable.StringLookup.GetString(-1919833369 ^ -1919834905) + reader[StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984375934)]?.ToString()).Trim(),
					LastName = reader[StringTable.StringLookup.GetString(880231639 ^ 880051483)].ToString(),
					FullName = (reader[StringTable.StringLookup.GetString(100404667 ^ 100650001)]?.ToString() + StringTable.StringLookup.GetString(1173463166 ^ 1173466750) + reader[StringTable.StringLookup.GetString(1320793573 >> 5 ^ 41290851)]?.ToString()).Trim(),
					Mobile = reader[StringTable.StringLookup.GetString(-1550763025 ^ -1550648829)].ToString(),
					Sex = sex
				};
				// Rows are appended in reader order, so the list keeps whatever ordering the query
				// text defines.
				persons.Add(item);
			}
			// The reader is closed before the connection, and the list is returned only after both
			// are closed.
			reader.Close();
			MainConnection.Close();
			return persons;
		}

		/// <summary>
		/// Runs four independent check-then-act pairs on one open connection. Each pair reads a
		/// count and runs its own command only when that count is zero, so a second call does
		/// nothing once all four counts are non-zero.
		/// </summary>
		public static void VerifyTables()
		{
			Utils.OpenConnection();
			// The (int) cast requires ExecuteScalar3 to return a boxed Int32; a null or another
			// numeric type makes it throw before any command runs.
			int count = (int)ExecuteScalar3(StringTable.StringLookup.GetString(343733064 ^ 343880000));
			if (count == 0)
			{
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(164819796)) ^ -164704550));
			}
			// The count variable is reused; each pair decides only on its own fresh scalar, not on
			// an earlier result.
			count = (int)ExecuteScalar3(StringTable.StringLookup.GetString(-1264850907 ^ -1265095927));
			if (count == 0)
			{
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-84099230 ^ -83919624));
			}
			count = (int)ExecuteScalar3(StringTable.StringLookup.GetString(775450077 >> 4 ^ 48251893));
			if (count == 0)
			{
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292627402));
			}
			count = (int)ExecuteScalar3(StringTable.StringLookup.GetString(1199729221 ^ 1199680865));
			if (count == 0)
			{
				ExecuteNonQuery3(StringTable.StringLookup.GetString(413734169 ^ 413848203));
			}
			// Closing here is reached only when all four pairs finish; an exception from any of
			// them skips it.
			MainConnection.Close();
		}

		/// <summary>
		/// Opens the connection once, so that EnsureTableExists, MigrateSettings and
		/// CreateMissingObjects all run on it in this order. MigrateSettings and
		/// CreateMissingObjects build commands on MainConnection without opening it themselves, so
		/// they depend on this call.
		/// </summary>
		public static void RunStartupChecks()
		{
			Utils.OpenConnection();
			EnsureTableExists();
			MigrateSettings();
			CreateMissingObjects();
			MainConnection.Close();
		}

		/// <summary>
		/// فشرده‌سازی و بازسازی فایل بانک اطلاعاتی
		/// </summary>
		public static void CompressDB()
		{
			Utils.OpenConnection();
			// The command text is passed as a literal rather than through StringLookup, inside the
			// same open-then-close pattern the other public methods use.
			ExecuteNonQuery3("VACUUM");
			MainConnection.Close();
		}

		/// <summary>
		/// Runs only on an already open MainConnection. It reads a stored version and stops unless
		/// IsVersionOlder reports it older than a looked-up threshold. It then rebuilds settings
		/// from three rows of one query into a delimited values string, inserts that string when a
		/// count is zero, and copies files within the executable directory.
		/// </summary>
		private static void MigrateSettings()
		{
			// Acts as the fallback version when the scalar query throws or returns null; a null
			// result fails at ToString and is caught the same way.
			string version = StringTable.StringLookup.GetString(unchecked(-(-1569126387)) ^ 1569013557);
			OleDbCommand command = new OleDbCommand(StringTable.StringLookup.GetString(2087946958 >> 1 ^ 1043991999), MainConnection);
			try
			{
				// The empty catch swallows every failure here, so an unreadable version silently
				// becomes the default above.
				version = command.ExecuteScalar().ToString();
			}
			catch
			{
			}
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(594959641 ^ 594908197)))
			{
				// A single '#' character is the separator for splitting the options text read from
				// the second row.
				char[] separator = new char[1]
				{
					'#'
				};
				string cmdText = StringTable.StringLookup.GetString(-624332347 ^ -951307975 ^ 495356342);
				command = new OleDbCommand(cmdText, MainConnection);
				OleDbDataReader reader = command.ExecuteReader();
				// The query must yield at least three rows. The return value of Read is ignored,
				// and reading a column after Read returned false throws InvalidOperationException.
				reader.Read();
				string firstValue = reader[StringTable.StringLookup.GetString(unchecked(-90010482 + 1933525012) ^ 1843466204)].ToString();
				reader.Read();
				string options = reader[StringTable.StringLookup.GetString(~-1535840799 ^ 1535889760)].ToString();
				// The split text needs at least 44 parts, because indexes 7, 42 and 43 are read;
				// fewer parts throw IndexOutOfRangeException.
				string[] parts = options.Split(separator);
				// Each option is true only when its part equals the looked-up string exactly; any
				// other text, including empty, gives false.
				bool option7 = parts[7] == StringTable.StringLookup.GetString(-1640046429 ^ -1640044011);
				bool option42 = parts[42] == StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845773664);
				bool option43 = parts[43] == StringTable.StringLookup.GetString(~-819595792 ^ 819593401);
				reader.Read();
				// StringSplitOptions.None keeps empty entries, so positions stay fixed even when a
				// value is blank. At least nine entries are needed because indexes 0 through 8 are
				// used.
				string[] rows = reader[StringTable.StringLookup.GetString(1144799035 ^ 1144847429)].ToString().Split(Utils.SepRows, StringSplitOptions.None);
				// The first entry must parse as an integer; empty or non-numeric text throws
				// FormatException before the reader is closed.
				int firstRow = int.Parse(rows[0]);
				reader.Close();
				string fieldSep = StringTable.StringLookup.GetString(-1867941432 ^ -1867951968);
				string rowSep = StringTable.StringLookup.GetString(unchecked(-1144330031 + 996196857) ^ -148143176);
				// Builds the first group from the odd entries 1, 3, 5 and 7; the second group
				// repeats them and the third uses the even entries 2, 4, 6 and 8. For example,
				// with entries 5,a,b,c,d,e,f,g,h, the first two groups carry a,c,e,g and the third
				// b,d,f,h, each with 5 as firstRow. The booleans are formatted as True or False.
				string values = string.Format(StringTable.StringLookup.GetString(unchecked(-(528436732)) ^ -528442504), new object[]
				{
					option7,
					fieldSep,
					firstRow,
					fieldSep,
					rows[1],
					fieldSep,
					rows[3],
					fieldSep,
					rows[5],
					fieldSep,
					rows[7],
					fieldSep,
					option43,
					fieldSep,
					option42,
					fieldSep,
					firstValue
				});
				// The first argument is rowSep, so every group after the first begins with the row
				// separator. The format text decides where each argument lands.
				values += string.Format(StringTable.StringLookup.GetString(-1819384317 ^ -1819430919), new object[]
				{
					rowSep,
					option7,
					fieldSep,
					firstRow,
					fieldSep,
					rows[1],
					fieldSep,
					rows[3],
					fieldSep,
					rows[5],
					fieldSep,
					rows[7],
					fieldSep,
					option43,
					fieldSep,
					option42,
					fieldSep,
					firstValue
				});
				values += string.Format(StringTable.StringLookup.GetString(1469290837 >> 5 ^ 46093616), new object[]
				{
					rowSep,
					option7,
					fieldSep,
					firstRow,
					fieldSep,
					rows[2],
					fieldSep,
					rows[4],
					fieldSep,
					rows[6],
					fieldSep,
					rows[8],
					fieldSep,
					option43,
					fieldSep,
					option42,
					fieldSep,
					firstValue
				});
				// Appends two fixed groups, each led by rowSep. The five consecutive fieldSep
				// values produce four empty fields between the second and third looked-up values.
				values = values + rowSep + StringTable.StringLookup.GetString(unchecked(-(-1569126387)) ^ 1569013129) + fieldSep + StringTable.StringLookup.GetString(1199729221 ^ 1199726835) + fieldSep + fieldSep + fieldSep + fieldSep + fieldSep + StringTable.StringLookup.GetString(1863159295 ^ 578739221 ^ 1299225488) + fieldSep + StringTable.StringLookup.GetString(-(1473226438) ^ -1473014976) + fieldSep;
				values = values + rowSep + StringTable.StringLookup.GetString(unchecked(-1318064474 - -2019050307) ^ 701234067) + fieldSep + StringTable.StringLookup.GetString(1326841692 ^ 1326839274) + fieldSep + fieldSep + fieldSep + fieldSep + fieldSep + StringTable.StringLookup.GetString(~-687691223 ^ 687775660) + fieldSep + StringTable.StringLookup.GetString(1106961966 ^ 1106848852) + fieldSep;
				// The insert below runs only when this count is zero, so a repeated migration does
				// not add the same values again while that count stays above zero.
				int count = (int)ExecuteScalar3(StringTable.StringLookup.GetString(-936217786 ^ -936265266));
				if (count == 0)
				{
					// The values string is placed between two looked-up fragments and sent as a
					// single command.
					ExecuteNonQuery3(StringTable.StringLookup.GetString(-1285994703 ^ -1285911099) + values + StringTable.StringLookup.GetString(1838428144 << 4 ^ -650038128));
				}
				// All five copies share one try block. The first failure, such as a missing source
				// or a locked target, is swallowed and skips the copies after it, while earlier
				// copies stay in place.
				try
				{
					// Source and target are both built by plain concatenation onto
					// ExecutableDirectory, so each looked-up name must carry any path separator it
					// needs. overwrite: true replaces an existing target.
					File.Copy(Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(521594881 ^ 521479065), Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(343733064 ^ 343727032), overwrite: true);
					File.Copy(Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(unchecked(864239472 + 1412771660) ^ -2017745628), Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(~82540543 ^ -82534136), overwrite: true);
					File.Copy(Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(-1550763025 ^ -1550651273), Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(~-1590342699 ^ 1590336778), overwrite: true);
					File.Copy(Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(880231639 ^ 880054095), Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(957002023 ^ 956995615), overwrite: true);
					File.Copy(Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(unchecked(-964387980 - -229500460) ^ -734967240), Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.GetString(-543183268 ^ 1294615684 ^ -1833581688), overwrite: true);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Public, but it never opens MainConnection, so callers must open it first, as
		/// RunStartupChecks does. It creates two objects only when the stored version is older than
		/// a threshold and a probe command fails.
		/// </summary>
		public static void CreateMissingObjects()
		{
			// Acts as the fallback version when the scalar query throws or returns null.
			string version = StringTable.StringLookup.GetString(-2010869095 ^ -2010686881);
			OleDbCommand command = new OleDbCommand(StringTable.StringLookup.GetString(-204959646 ^ -204777286), MainConnection);
			try
			{
				version = command.ExecuteScalar().ToString();
			}
			catch
			{
			}
			// Returns early unless IsVersionOlder reports the stored version older than the
			// looked-up threshold, so current databases skip the probe entirely.
			if (!IsVersionOlder(version, StringTable.StringLookup.GetString(unchecked(122069316 - -178026615) ^ 299946517)))
			{
				return;
			}
			bool missing = false;
			string cmdText = StringTable.StringLookup.GetString(-444643988 ^ -444821808);
			command = new OleDbCommand(cmdText, MainConnection);
			try
			{
				// Only success or failure matters here: any exception, not just one caused by an
				// absent object, sets missing and triggers both creation commands.
				command.ExecuteScalar();
			}
			catch
			{
				missing = true;
			}
			if (missing)
			{
				ExecuteNonQuery3(StringTable.StringLookup.GetString(2002443517 ^ 74796574 ^ 1932287727));
				// The two creation commands run in this order with no handler, so a failure in the
				// first prevents the second and propagates to the caller.
				ExecuteNonQuery3(StringTable.StringLookup.GetString(775450077 >> 4 ^ 48253541));
			}
		}

		public static void ResetTimeInput(int i, ref EasyDateTime edt, ref TextBox xb)
		{
		}

		/// <summary>
		/// Returns true when the date's weekday is enabled in a stored weekday string, or else when
		/// a date-parameterised query returns any row. EnsureConnectionOpen reports whether this
		/// call opened the connection, so CloseConnectionIfOpened leaves open a connection that a
		/// caller opened before.
		/// </summary>
		public static bool CanAccessOnDate(DateTime edt)
		{
			bool result = false;
			bool opened = Tools.AppHelpers.EnsureConnectionOpen();
			string text = "";
			OleDbCommand command;
			OleDbDataReader reader;
			string weekDays = "";
			try
			{
				// Reading the weekday string is guarded: any failure closes the connection if this
				// call opened it and returns false at once.
				text = StringTable.StringLookup.GetString(-153911825 ^ -154095379);
				command = new OleDbCommand(text, MainConnection);
				reader = command.ExecuteReader();
				reader.Read();
				// The string must hold at least seven characters for every weekday to be checked.
				// The indexing below runs outside the try, so a shorter value throws
				// IndexOutOfRangeException to the caller.
				weekDays = reader[StringTable.StringLookup.GetString(unchecked(-1318064474 - -2019050307) ^ 701035159)].ToString();
				reader.Close();
			}
			catch
			{
				Tools.AppHelpers.CloseConnectionIfOpened(opened);
				return false;
			}
			// Position 0 is Saturday and positions run in order to Friday at 6. Only the character
			// '1' enables a day. For example, with 0000011 a Thursday reads index 5, finds '1' and
			// returns true, while a Wednesday reads index 4, finds '0' and goes on to the date
			// query.
			switch (edt.DayOfWeek)
			{
			case DayOfWeek.Saturday:
				if (weekDays[0] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Sunday:
				if (weekDays[1] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Monday:
				if (weekDays[2] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Tuesday:
				if (weekDays[3] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Wednesday:
				if (weekDays[4] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Thursday:
				if (weekDays[5] == '1')
				{
					result = true;
				}
				break;
			case DayOfWeek.Friday:
				if (weekDays[6] == '1')
				{
					result = true;
				}
				break;
			}
			// The second query runs only for days not enabled by the weekday string, so an enabled
			// day never needs it.
			if (!result)
			{
				try
				{
					text = StringTable.StringLookup.GetString(-1285994703 ^ -1285911959);
					command = new OleDbCommand(text, MainConnection);
					// OleDb matches parameters by position rather than by name, so this single
					// parameter fills the first placeholder in the command text.
					command.Parameters.AddWithValue(StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386014858), edt);
					reader = command.ExecuteReader();
					// Only the presence of a row matters; no column is read.
					if (reader.HasRows)
					{
						result = true;
					}
					reader.Close();
				}
				catch
				{
					// Any failure in the date query counts as not permitted, and the connection is
					// still closed below if this call opened it.
					result = false;
				}
			}
			Tools.AppHelpers.CloseConnectionIfOpened(opened);
			return result;
		}

		/// <summary>
		/// Builds text only and touches no database. It interleaves 18 looked-up fragments with 17
		/// blocks from BuildScriptBlock: a fragment first, then alternating blocks and fragments,
		/// ending with a fragment. The order of the array is the order of the output.
		/// </summary>
		public static string BuildSetupScript()
		{
			string script = string.Concat(new string[]
			{
				StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386014902),
				BuildScriptBlock(StringTable.StringLookup.GetString(-1487226512 >> 4 ^ -92904039), StringTable.StringLookup.GetString(-1063306445 ^ -1063455443)),
				StringTable.StringLookup.GetString(1011280916 - 466092536 ^ 545072180),
				BuildScriptBlock(StringTable.StringLookup.GetString(~1962595311 ^ -1962483118), StringTable.StringLookup.GetString(-716361895 ^ -716250857)),
				StringTable.StringLookup.GetString(-(1495719481) ^ -1495601169),
				BuildScriptBlock(StringTable.StringLookup.GetString(-716361895 ^ -716250877), StringTable.StringLookup.GetString(2002443517 ^ 74796574 ^ 1932265735)),
				StringTable.StringLookup.GetString(-928924312 ^ -928877760),
				BuildScriptBlock(StringTable.StringLookup.GetString(1863159295 ^ 578739221 ^ 1299226510), StringTable.StringLookup.GetString(-1355742519 ^ -1355625281)),
				StringTable.StringLookup.GetString(978109719 ^ 978258751),
				BuildScriptBlock(StringTable.StringLookup.GetString(1173463166 ^ 1173516024), StringTable.StringLookup.GetString(1144799035 ^ 1145021647)),
				StringTable.StringLookup.GetString(-1919833369 ^ -1919785777),
				BuildScriptBlock(StringTable.StringLookup.GetString(-(-1845776342) ^ 1845985604), StringTable.StringLookup.GetString(1106961966 ^ 1106847882)),
				StringTable.StringLookup.GetString(-964387980 - -229500460 ^ -734965880),
				BuildScriptBlock(StringTable.StringLookup.GetString(-1285994703 ^ -1285912189), StringTable.StringLookup.GetString(-727851723 ^ -727837709)),
				StringTable.StringLookup.GetString(-372062894 ^ -372176006),
				BuildScriptBlock(StringTable.StringLookup.GetString(1326841692 ^ 1326854588), StringTable.StringLookup.GetString(-32106298 - -1335711174 ^ 1303421026)),
				StringTable.StringLookup.GetString(75440181 >> 4 ^ 4471851),
				BuildScriptBlock(StringTable.StringLookup.GetString(567480967 ^ 567336061), StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24141423)),
				StringTable.StringLookup.GetString(847702831 ^ 847586567),
				BuildScriptBlock(StringTable.StringLookup.GetString(-472077227 + 499619472 ^ 27757995), StringTable.StringLookup.GetString(-1249287717 ^ -1249202559)),
				StringTable.StringLookup.GetString(521594881 ^ 521479721),
				BuildScriptBlock(StringTable.StringLookup.GetString(-1179029347 - 361850386 ^ -1540635137), StringTable.StringLookup.GetString(-(-1845776342) ^ 1845985360)),
				StringTable.StringLookup.GetString(-2147363801 ^ -2147345905),
				BuildScriptBlock(StringTable.StringLookup.GetString(1469290837 >> 5 ^ 46093140), StringTable.StringLookup.GetString(-1949574969 << 4 ^ -1128381496)),
				StringTable.StringLookup.GetString(532907672 ^ 532695216),
				BuildScriptBlock(StringTable.StringLookup.GetString(-1919833369 ^ -1919785687), StringTable.StringLookup.GetString(75440181 >> 4 ^ 4472289)),
				StringTable.StringLookup.GetString(830642206 << 5 ^ 810601960),
				BuildScriptBlock(StringTable.StringLookup.GetString(521594881 ^ 521480185), StringTable.StringLookup.GetString(717096943 >> 3 ^ 89395439)),
				StringTable.StringLookup.GetString(-2075410667 ^ -2075627203),
				BuildScriptBlock(StringTable.StringLookup.GetString(-1867941432 ^ -1867863570), StringTable.StringLookup.GetString(-560434145 ^ -560225237)),
				StringTable.StringLookup.GetString(~-687691223 ^ 687774718),
				BuildScriptBlock(StringTable.StringLookup.GetString(1326841692 ^ 1326853986), StringTable.StringLookup.GetString(-1490051025 >> 1 ^ -745275323)),
				StringTable.StringLookup.GetString(-1355742519 ^ -1355625247),
				BuildScriptBlock(StringTable.StringLookup.GetString(-(528436732) ^ -528260512), StringTable.StringLookup.GetString(-1949574969 << 4 ^ -1128375296)),
				StringTable.StringLookup.GetString(60345478 ^ 60496908)
			});
			return script;
		}

		/// <summary>
		/// Builds one block from 21 pieces: name appears nine times, six before text and three
		/// after, each between looked-up fragments. name and text are inserted verbatim with no
		/// escaping, so any characters they contain reach the result unchanged.
		/// </summary>
		private static string BuildScriptBlock(string name, string text)
		{
			return string.Concat(new string[]
			{
				StringTable.StringLookup.GetString(323089317 ^ 323101443),
				name,
				StringTable.StringLookup.GetString(unchecked(864239472 + 1412771660) ^ -2017739196),
				name,
				StringTable.StringLookup.GetString(-1865362481 << 6 ^ 876028664),
				name,
				StringTable.StringLookup.GetString(~-1173023717 ^ 1172912756),
				name,
				StringTable.StringLookup.GetString(-(1495719481) ^ -1495601041),
				name,
				StringTable.StringLookup.GetString(1838428144 << 4 ^ -650039664),
				name,
				StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24134445),
				text,
				StringTable.StringLookup.GetString(953047377 ^ 952994805),
				name,
				StringTable.StringLookup.GetString(-(698504954) ^ -698451016),
				name,
				StringTable.StringLookup.GetString(1825818237 ^ -1803861312 ^ -122988607),
				name,
				StringTable.StringLookup.GetString(-372062894 ^ -372173078)
			});
		}

		/// <summary>
		/// The primary key is sf.Sort1 with sf.SortAsc1 when Sort1 is set, and otherwise f with a.
		/// For example, with f as Name, a as true and Sort1 null, the result is the prefix, then
		/// Name, then the ascending suffix.
		/// </summary>
		public static string BuildSortClause(string f, bool a, SearchFilter sf)
		{
			string clause = StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845992388);
			string field = sf.Sort1 ?? f;
			bool ascending = (sf.Sort1 != null) ? sf.SortAsc1 : a;
			clause = clause + field + (ascending ? StringTable.StringLookup.GetString(880231639 ^ 880054511) : StringTable.StringLookup.GetString(unchecked(-(528436732)) ^ -528259538));
			// A second key is added only when Sort1 is set, Sort2 is non-null and Sort2 differs
			// from Sort1. When Sort1 is null, Sort2 is ignored even if it is set, and equal keys
			// are never repeated.
			if (sf.Sort1 != null && sf.Sort1 != sf.Sort2)
			{
				// Field names are concatenated verbatim, so they must already be valid at the
				// point where the clause is used.
				clause += ((sf.Sort2 == null) ? "" : (StringTable.StringLookup.GetString(~-1535840799 ^ 1535690330) + sf.Sort2 + (sf.SortAsc2 ? StringTable.StringLookup.GetString(-754153088 ^ -753967688) : StringTable.StringLookup.GetString(~82540543 ^ -82355158))));
			}
			return clause;
		}

		/// <summary>
		/// Reads the stored version once and checks it against each threshold in order. Because the
		/// value is never re-read, an old database runs every qualifying step in sequence: Step1,
		/// Step2, Step3, RebuildTables, then UpdateSchemaVersion. Each step opens and closes its
		/// own connection, and an exception from one step stops the steps after it.
		/// </summary>
		public static void UpgradeDatabase()
		{
			string version = GetSingleText();
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(-2075410667 ^ -2075628711)))
			{
				ApplyUpgradeStep1();
			}
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(~-687691223 ^ 687767948)))
			{
				ApplyUpgradeStep2();
			}
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(-667584404 ^ -667505660)))
			{
				ApplyUpgradeStep3();
			}
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(-667584404 ^ -667505638)))
			{
				RebuildTables();
			}
			if (IsVersionOlder(version, StringTable.StringLookup.GetString(2002443517 ^ 74796574 ^ 1932281447)))
			{
				UpdateSchemaVersion();
			}
		}

		/// <summary>
		/// Uses the same pattern as every upgrade step. It derives a backup name from a target
		/// version, calls BuildBackupPathInRoot before opening, then runs its commands. The finally
		/// block closes MainConnection even when nothing was opened, and Close on an already closed
		/// OleDb connection does nothing.
		/// </summary>
		public static void UpdateSchemaVersion()
		{
			string version = StringTable.StringLookup.GetString(~-1535840799 ^ 1535690380);
			// Drops the last two characters of the version text, then removes every occurrence of
			// a looked-up piece; a version text such as ABCDEF first becomes ABCD. A version
			// shorter than two characters makes Substring throw ArgumentOutOfRangeException.
			string backupName = StringTable.StringLookup.GetString(-2147363801 ^ -2147352445) + version.Substring(0, version.Length - 2).Replace(StringTable.StringLookup.GetString(~2020593034 ^ -2020536171), "");
			try
			{
				// Runs before the connection is opened; if it throws, no command runs and the
				// exception leaves after the finally block.
				BuildBackupPathInRoot(BackupKind.BeforeUpgrade, backupName);
				Utils.OpenConnection();
				// The target version is placed between two looked-up fragments to form the command
				// text.
				ExecuteNonQuery3(StringTable.StringLookup.GetString(880231639 ^ 880231219) + version + StringTable.StringLookup.GetString(-1819384317 ^ -1819430225));
			}
			finally
			{
				MainConnection.Close();
			}
		}

		/// <summary>
		/// Same pattern as UpdateSchemaVersion, with three commands and no handler. A failure stops
		/// the later commands, leaves earlier ones applied and propagates after the connection
		/// closes.
		/// </summary>
		public static void RebuildTables()
		{
			string version = StringTable.StringLookup.GetString(532907672 ^ 532697678);
			string backupName = StringTable.StringLookup.GetString(1370066687 ^ 1370118747) + version.Substring(0, version.Length - 2).Replace(StringTable.StringLookup.GetString(unchecked(-(-954986577)) ^ 954913457), "");
			try
			{
				BuildBackupPathInRoot(BackupKind.BeforeUpgrade, backupName);
				Utils.OpenConnection();
				// The first command embeds this step's version; the two after it are fixed
				// lookups.
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-255482580 ^ -2034715428 ^ 1987909140) + version + StringTable.StringLookup.GetString(1293402084 ^ 1293183816));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1318064474 - -2019050307) ^ 701228289));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-936217786 ^ -936269004));
			}
			finally
			{
				MainConnection.Close();
			}
		}

		/// <summary>
		/// After the same backup and version commands, runs two fixed commands, then inserts 47
		/// rows from a single format template. Each row passes a running index from 1 to 47, two
		/// looked-up texts, a boolean, a third lookup, another boolean, false and 1.
		/// </summary>
		private static void ApplyUpgradeStep3()
		{
			string version = StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24136339);
			string backupName = StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845992306) + version.Substring(0, version.Length - 2).Replace(StringTable.StringLookup.GetString(-1063306445 ^ -1063380525), "");
			try
			{
				BuildBackupPathInRoot(BackupKind.BeforeUpgrade, backupName);
				Utils.OpenConnection();
				ExecuteNonQuery3(StringTable.StringLookup.GetString(1133418309 ^ 1133416609) + version + StringTable.StringLookup.GetString(775450077 >> 4 ^ 48255601));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(717096943 >> 3 ^ 89398035));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1179029347 - 361850386) ^ -1540631465));
				// The template is formatted once per row with eight arguments; the booleans come
				// out as True or False.
				string cmdText = StringTable.StringLookup.GetString(-153911825 ^ -154099895);
				// Indexes run 1 to 47 with no gaps, in order. A failing row stops the rest, and
				// earlier rows stay in place.
				ExecuteNonQuery3(string.Format(cmdText, 1, StringTable.StringLookup.GetString(717096943 >> 3 ^ 89400441), StringTable.StringLookup.GetString(60345478 ^ 60311998), false, StringTable.StringLookup.GetString(343733064 ^ 343873498), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 2, StringTable.StringLookup.GetString(-204959646 ^ -204770100), StringTable.StringLookup.GetString(-1648609020 ^ 1807172435 ^ -166985873), false, StringTable.StringLookup.GetString(unchecked(-964387980 - -229500460) ^ -734960334), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 3, StringTable.StringLookup.GetString(-1867941432 ^ -1867866762), StringTable.StringLookup.GetString(1320793573 >> 5 ^ 41298297), true, StringTable.StringLookup.GetString(-1247591986 ^ -1247763162), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 4, StringTable.StringLookup.GetString(-(698504954) ^ -698462726), StringTable.StringLookup.GetString(-(-1845776342) ^ 1845807854), true, StringTable.StringLookup.GetString(2002443517 ^ 74796574 ^ 1932294129), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 5, StringTable.StringLookup.GetString(-1531508853 ^ -1186294726 ^ 503215765), StringTable.StringLookup.GetString(-1446341378 ^ -1446415928), false, StringTable.StringLookup.GetString(971577534 ^ 971701744), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 6, StringTable.StringLookup.GetString(880231639 ^ 880058807), StringTable.StringLookup.GetString(-1446341378 ^ -1446374970), true, StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24147005), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 7, StringTable.StringLookup.GetString(-444643988 ^ -444817174), StringTable.StringLookup.GetString(406833034 ^ 406799026), true, StringTable.StringLookup.GetString(1838428144 << 4 ^ -650039070), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 8, StringTable.StringLookup.GetString(-(92376904) ^ -92433122), StringTable.StringLookup.GetString(323089317 ^ 323057309), true, StringTable.StringLookup.GetString(-(92376904) ^ -92433032), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 9, StringTable.StringLookup.GetString(-667584404 ^ -667509318), StringTable.StringLookup.GetString(1761746341 ^ 1761777821), true, StringTable.StringLookup.GetString(830642206 << 5 ^ 810761744), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 10, StringTable.StringLookup.GetString(-1355742519 ^ -1355618527), StringTable.StringLookup.GetString(~-1535840799 ^ 1535702040), false, StringTable.StringLookup.GetString(-769941800 ^ -770148108), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 11, StringTable.StringLookup.GetString(1106961966 ^ 1106837614), StringTable.StringLookup.GetString(unchecked(-(-1569126387)) ^ 1569001887), false, StringTable.StringLookup.GetString(-624332347 ^ -951307975 ^ 495363792), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 12, StringTable.StringLookup.GetString(-472077227 + 499619472 ^ 27763823), StringTable.StringLookup.GetString(-1179029347 - 361850386 ^ -1540624451), false, StringTable.StringLookup.GetString(-727851723 ^ -727827687), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 13, StringTable.StringLookup.GetString(1133418309 ^ 1133343219), StringTable.StringLookup.GetString(-(528436732) ^ -528263992), false, StringTable.StringLookup.GetString(-(1473226438) ^ -1473192958), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 14, StringTable.StringLookup.GetString(1326841692 ^ 1326848390), StringTable.StringLookup.GetString(-236857424 ^ -236834436), false, StringTable.StringLookup.GetString(953047377 ^ 953080937), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 15, StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386020778), StringTable.StringLookup.GetString(-(528436732) ^ -528263992), false, StringTable.StringLookup.GetString(-(-1125924511) ^ 1125956519), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 16, StringTable.StringLookup.GetString(2087946958 >> 1 ^ 1043991491), StringTable.StringLookup.GetString(unchecked(1496740847 + -1885650349) ^ -388870002), false, StringTable.StringLookup.GetString(1931120630 ^ 1931086542), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 17, StringTable.StringLookup.GetString(-1355742519 ^ -1355618867), StringTable.StringLookup.GetString(-444643988 ^ -444816480), false, StringTable.StringLookup.GetString(~-1535840799 ^ 1535874854), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 18, StringTable.StringLookup.GetString(-727851723 ^ -727827945), StringTable.StringLookup.GetString(1996466438 ^ 1996246586), false, StringTable.StringLookup.GetString(-1756992086 ^ -1756999558), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 19, StringTable.StringLookup.GetString(-1490051025 >> 1 ^ -745261243), StringTable.StringLookup.GetString(864743698 >> 5 ^ 27242676), true, StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292619054), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 20, StringTable.StringLookup.GetString(1408768718 ^ 1409023410), StringTable.StringLookup.GetString(567480967 ^ 567342523), false, StringTable.StringLookup.GetString(957002023 ^ 956913419), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 21, StringTable.StringLookup.GetString(2002443517 ^ 74796574 ^ 1932293497), StringTable.StringLookup.GetString(-1063306445 ^ -1063461579), false, StringTable.StringLookup.GetString(-1249287717 ^ -1249212425), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 22, StringTable.StringLookup.GetString(1326841692 ^ 1326848152), StringTable.StringLookup.GetString(-1292407088 ^ -1292596250), false, StringTable.StringLookup.GetString(1838428144 << 4 ^ -650045140), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 23, StringTable.StringLookup.GetString(-964387980 - -229500460 ^ -734960048), StringTable.StringLookup.GetString(-(732825126) ^ -732815434), false, StringTable.StringLookup.GetString(~-1370305984 ^ 1370411923), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 24, StringTable.StringLookup.GetString(-415389639 ^ -415350751), StringTable.StringLookup.GetString(527889324 ^ 1055267744 ^ 563285600), false, StringTable.StringLookup.GetString(-667584404 ^ -667509184), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 25, StringTable.StringLookup.GetString(-716361895 ^ -716257517), StringTable.StringLookup.GetString(unchecked(-90010482 + 1933525012) ^ 1843538574), true, StringTable.StringLookup.GetString(323089317 ^ 323099615), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 26, StringTable.StringLookup.GetString(1199729221 ^ 1199669961), StringTable.StringLookup.GetString(-1865362481 << 6 ^ 876025100), false, StringTable.StringLookup.GetString(-1949574969 << 4 ^ -1128371380), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 27, StringTable.StringLookup.GetString(775450077 >> 4 ^ 48262771), StringTable.StringLookup.GetString(-153911825 ^ -154102521), true, StringTable.StringLookup.GetString(100404667 ^ 100656449), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 28, StringTable.StringLookup.GetString(651850920 ^ 651795898), StringTable.StringLookup.GetString(~422757598 ^ -422650285), true, StringTable.StringLookup.GetString(1199729221 ^ 1199669951), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 29, StringTable.StringLookup.GetString(~-1535840799 ^ 1535703888), StringTable.StringLookup.GetString(-936217786 ^ -936274550), false, StringTable.StringLookup.GetString(1144799035 ^ 1145034759), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 30, StringTable.StringLookup.GetString(1742544206 ^ 1742664766), StringTable.StringLookup.GetString(-1648609020 ^ 1807172435 ^ -167210305), true, StringTable.StringLookup.GetString(unchecked(864239472 + 1412771660) ^ -2017753530), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 31, StringTable.StringLookup.GetString(~-819595792 ^ 819585957), StringTable.StringLookup.GetString(-2010869095 ^ -2010679317), true, StringTable.StringLookup.GetString(-204959646 ^ -204769128), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 32, StringTable.StringLookup.GetString(-175164078 ^ -175317836), StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984368510), false, StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292621402), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 33, StringTable.StringLookup.GetString(-624332347 ^ -951307975 ^ 495364838), StringTable.StringLookup.GetString(-415389639 ^ -415340581), true, StringTable.StringLookup.GetString(unchecked(-1179029347 - 361850386) ^ -1540627855), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 34, StringTable.StringLookup.GetString(unchecked(1496740847 + -1885650349) ^ -388867044), StringTable.StringLookup.GetString(-1446341378 ^ -1446415988), true, StringTable.StringLookup.GetString(1064469112 - 706941484 ^ 357341366), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 35, StringTable.StringLookup.GetString(unchecked(-626710443 + -1729974206) ^ 1938043407), StringTable.StringLookup.GetString(-716361895 ^ -716256875), false, StringTable.StringLookup.GetString(-153911825 ^ -154101923), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 36, StringTable.StringLookup.GetString(1825818237 ^ -1803861312 ^ -122982789), StringTable.StringLookup.GetString(1451490294 << 3 ^ -1273218448), true, StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386022308), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 37, StringTable.StringLookup.GetString(532907672 ^ 532704668), StringTable.StringLookup.GetString(323089317 ^ 323099469), true, StringTable.StringLookup.GetString(unchecked(-(164819796)) ^ -164699050), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 38, StringTable.StringLookup.GetString(-84099230 ^ -83930028), StringTable.StringLookup.GetString(-1867941432 ^ -1867866950), true, StringTable.StringLookup.GetString(-1502445994 ^ -1502505300), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 39, StringTable.StringLookup.GetString(unchecked(-(1495719481)) ^ -1495610707), StringTable.StringLookup.GetString(-444643988 ^ -444816480), false, StringTable.StringLookup.GetString(-1063306445 ^ -1063461873), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 40, StringTable.StringLookup.GetString(unchecked(1071421859 + 1337851101) ^ -1885766380), StringTable.StringLookup.GetString(-(1495719481) ^ -1495685889), true, StringTable.StringLookup.GetString(1106961966 ^ 1106840980), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 41, StringTable.StringLookup.GetString(-913660709 ^ -913748205), StringTable.StringLookup.GetString(-1249287717 ^ -1249211807), true, StringTable.StringLookup.GetString(1173463166 ^ 1173506180), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 42, StringTable.StringLookup.GetString(957002023 ^ 956914379), StringTable.StringLookup.GetString(unchecked(-(1473226438)) ^ -1473006308), false, StringTable.StringLookup.GetString(1863159295 ^ 578739221 ^ 1299233026), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 43, StringTable.StringLookup.GetString(-372062894 ^ -372168344), StringTable.StringLookup.GetString(-928924312 ^ -928883804), false, StringTable.StringLookup.GetString(1469290837 >> 5 ^ 46103542), false, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 44, StringTable.StringLookup.GetString(unchecked(1496740847 + -1885650349) ^ -388864462), StringTable.StringLookup.GetString(179208901 >> 4 ^ 11169044), false, StringTable.StringLookup.GetString(1144799035 ^ 1144783595), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 45, StringTable.StringLookup.GetString(-928924312 ^ -928886476), StringTable.StringLookup.GetString(378507587 ^ 378304127), false, StringTable.StringLookup.GetString(830642206 << 5 ^ 810761744), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 46, StringTable.StringLookup.GetString(1293402084 ^ 1293177702), StringTable.StringLookup.GetString(1838428144 << 4 ^ -650046566), false, StringTable.StringLookup.GetString(~-1370305984 ^ 1370414423), true, false, 1));
				ExecuteNonQuery3(string.Format(cmdText, 47, StringTable.StringLookup.GetString(unchecked(1496740847 + -1885650349) ^ -388867334), StringTable.StringLookup.GetString(-543183268 ^ 1294615684 ^ -1833564606), false, StringTable.StringLookup.GetString(-1766739633 ^ -1766695533), false, false, 1));
			}
			finally
			{
				MainConnection.Close();
			}
		}

		/// <summary>
		/// Runs three required commands, then five commands whose failures are tolerated, then a
		/// final required command.
		/// </summary>
		private static void ApplyUpgradeStep2()
		{
			string version = StringTable.StringLookup.GetString(-1865362481 << 6 ^ 876027688);
			string backupName = StringTable.StringLookup.GetString(-1550763025 ^ -1550651573) + version.Substring(0, version.Length - 2).Replace(StringTable.StringLookup.GetString(-913660709 ^ -913603013), "");
			try
			{
				BuildBackupPathInRoot(BackupKind.BeforeUpgrade, backupName);
				Utils.OpenConnection();
				ExecuteNonQuery3(StringTable.StringLookup.GetString(1761746341 ^ 1761745473) + version + StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984381214));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-727851723 ^ -727830065));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-769941800 ^ -770149468));
				// Each tolerated command has its own try, so one failing does not stop the ones
				// after it; their outcome is never reported.
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(1320793573 >> 5 ^ 41295951));
				}
				catch (Exception)
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(-204959646 ^ -204767728));
				}
				catch
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1370305984 ^ 1370413937));
				}
				catch
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(-204959646 ^ -204767410));
				}
				catch
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(1492218325 ^ 161932888 ^ 1364490243));
				}
				catch
				{
				}
				// This final command is unguarded; its failure propagates after the finally block
				// closes the connection.
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-178647808 ^ -178658582));
			}
			finally
			{
				MainConnection.Close();
			}
			// Runs only after the connection is closed and only when nothing above threw, because
			// an exception passing through the finally block skips it.
			PersonClass.DeletePCWithoutDetail();
		}

		/// <summary>
		/// Runs the longest step on one open connection. It issues required commands, two tolerated
		/// pairs, both schema batches, more commands, and finally relabels sequence rows with a
		/// maximum prefix of 8.
		/// </summary>
		private static void ApplyUpgradeStep1()
		{
			string version = StringTable.StringLookup.GetString(-1217107763 << 5 ^ -292623992);
			string backupName = StringTable.StringLookup.GetString(1838428144 << 4 ^ -650040412) + version.Substring(0, version.Length - 2).Replace(StringTable.StringLookup.GetString(830642206 << 5 ^ 810688800), "");
			try
			{
				BuildBackupPathInRoot(BackupKind.BeforeUpgrade, backupName);
				Utils.OpenConnection();
				ExecuteNonQuery3(StringTable.StringLookup.GetString(1825818237 ^ -1803861312 ^ -123174055) + version + StringTable.StringLookup.GetString(75440181 >> 4 ^ 4466351));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(847702831 ^ 847584021));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(2072413209 + 1893622677) ^ -328788198));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1756992086 ^ -1757045596));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1867941432 ^ -1867872066));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1550763025 ^ -1550661087));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1531508853 ^ -1186294726 ^ 503210393));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1285994703 ^ -1285900881));
				// These two commands each have an empty catch, so either may fail without stopping
				// the step.
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(-236857424 ^ -236837756));
				}
				catch
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1535840799 ^ 1535697294));
				}
				catch
				{
				}
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1063306445 ^ -1063465153));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-880377517 ^ -880446155));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24143265));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(406833034 ^ 406598342));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-372062894 ^ -372166432));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1318064474 - -2019050307) ^ 701219859));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(864239472 + 1412771660) ^ -2017748770));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1569126387)) ^ 1568997689));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24143793));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(864743698 >> 5 ^ 27238654));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(2072413209 + 1893622677) ^ -328789988));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(594959641 ^ 594912519));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(343733064 ^ 343870236));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(406833034 ^ 406601528));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-716361895 ^ -716253581));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845999216));
				// Both batches run on the connection opened above, Batch1 first and then Batch2;
				// any failure inside them ends this step.
				ExecuteSchemaBatch1();
				ExecuteSchemaBatch2();
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1865362481 << 6 ^ 876022268));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-624332347 ^ -951307975 ^ 495368808));
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1981126838 >> 1 ^ -990459521));
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(847702831 ^ 847581375));
				}
				catch
				{
				}
				try
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(1144799035 ^ 1145029867));
				}
				catch
				{
				}
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-236857424 ^ -236835930));
				// Runs last, while the connection is still open, because FormatSequenceLabels
				// opens nothing itself.
				FormatSequenceLabels(8);
			}
			finally
			{
				MainConnection.Close();
			}
		}

		/// <summary>
		/// Loads every row into memory and closes the reader before sending any update, so no
		/// update runs while the reader is still open on MainConnection.
		/// </summary>
		private static void FormatSequenceLabels(int maxPrefix)
		{
			List<SequenceEntry> entries = new List<SequenceEntry>();
			string cmdText = StringTable.StringLookup.GetString(-1949574969 << 4 ^ -1128370176);
			OleDbCommand command = new OleDbCommand(cmdText, MainConnection);
			OleDbDataReader reader = command.ExecuteReader();
			while (reader.Read())
			{
				SequenceEntry entry = new SequenceEntry();
				// Each column is parsed from its ToString form, so a DBNull gives an empty string
				// and int.Parse throws FormatException.
				entry.Id = int.Parse(reader[StringTable.StringLookup.GetString(~-687691223 ^ 687778078)].ToString());
				entry.GroupId = int.Parse(reader[StringTable.StringLookup.GetString(unchecked(-472077227 + 499619472) ^ 27770425)].ToString());
				entry.Number = int.Parse(reader[StringTable.StringLookup.GetString(-1867941432 ^ -1867872988)].ToString());
				entries.Add(entry);
			}
			reader.Close();
			foreach (SequenceEntry item in entries)
			{
				// Numbers below 10, negative ones included, take a command built from a lookup and
				// the Id, get no label, and skip the rest of the loop body.
				if (item.Number < 10)
				{
					ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-964387980 - -229500460) ^ -734954332) + item.Id);
					continue;
				}
				if (item.Number < 100)
				{
					// Two-digit numbers split after the first digit; 47 becomes 4, the separator,
					// then 7.
					item.Label = item.Number.ToString().Substring(0, 1) + StringTable.StringLookup.GetString(~-819595792 ^ 819648981) + item.Number.ToString().Substring(1, 1);
				}
				else if (int.Parse(item.Number.ToString().Substring(0, 2)) > maxPrefix)
				{
					item.Label = item.Number.ToString().Substring(0, 1) + StringTable.StringLookup.GetString(-1819384317 ^ -1819363879) + item.Number.ToString().Substring(1, 2);
				}
				else
				{
					// Reached when the two-digit prefix is at most maxPrefix; with maxPrefix 20,
					// the number 153 has prefix 15 and becomes 15, the separator, then 3. Each
					// branch inserts its own looked-up separator.
					item.Label = item.Number.ToString().Substring(0, 2) + StringTable.StringLookup.GetString(unchecked(864239472 + 1412771660) ^ -2017936026) + item.Number.ToString().Substring(2, 1);
				}
				// The label sits between two lookups, and the Id is appended last, so each update
				// applies to its own row.
				ExecuteNonQuery3(StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24144919) + item.Label + StringTable.StringLookup.GetString(unchecked(-32106298 - -1335711174) ^ 1303417644) + item.Id);
			}
		}

		/// <summary>
		/// Runs 30 fixed commands in order on the connection ApplyUpgradeStep1 opened. There is no
		/// handler here, so the first failure stops the batch and ends the step.
		/// </summary>
		private static void ExecuteSchemaBatch1()
		{
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-913660709 ^ -913745647));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1355742519 ^ -1355613051));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1469290837 >> 5 ^ 46096896));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-727851723 ^ -727834011));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1590342699 ^ 1590250488));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1247591986 ^ -1247329894));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(179208901 >> 4 ^ 11462858));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-444643988 ^ -444906472));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1173023717 ^ 1173285374));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-236857424 ^ -236595944));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(2002028090 ^ 2001765660));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(1071421859 + 1337851101) ^ -1885432484));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-372062894 ^ -371801816));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1825818237 ^ -1803861312 ^ -122912327));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-2147363801 ^ -2147102291));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(567480967 ^ 567743663));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-255482580 ^ -2034715428 ^ 1987647282));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-2147363801 ^ -2147101877));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1285994703 ^ -1285734197));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984329022));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1380076831 + 395487597) ^ -984328876));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1648609020 ^ 1807172435 ^ -166759425));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(~851757534 ^ -851493785));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1490051025 >> 1 ^ -745284873));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(179208901 >> 4 ^ 11461450));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-936217786 ^ -935954258));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1819384317 ^ -1819645335));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1133418309 ^ 1133157305));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-880377517 ^ -880636883));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(1064469112 - 706941484) ^ 357268902));
		}

		/// <summary>
		/// Runs 42 fixed commands in order on the already open connection, after
		/// ExecuteSchemaBatch1. As there, the first failure stops the batch and propagates through
		/// ApplyUpgradeStep1.
		/// </summary>
		private static void ExecuteSchemaBatch2()
		{
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845510586));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24616463));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(323089317 ^ 323347391));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(122069316 - -178026615) ^ 300353877));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-880377517 ^ -880635705));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1838428144 << 4 ^ -649663154));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1996466438 ^ 1996208690));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-727851723 ^ -728118985));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386254462));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(122069316 - -178026615) ^ 300355481));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(323089317 ^ 323347623));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1052260961 ^ -444336338 ^ -616572165));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-153911825 ^ -153656021));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1446219904)) ^ 1446480170));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1819384317 ^ -1819640683));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(60345478 ^ 60610554));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1535840799 ^ 1536101936));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1838428144 << 4 ^ -649665592));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845514888));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1845776342)) ^ 1845514652));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-954986577)) ^ 955248305));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1558467492 >> 6 ^ -24612603));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1232452478 ^ 1232182098));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(2072413209 + 1893622677) ^ -329201916));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(323089317 ^ 323342983));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1144330031 + 996196857) ^ -147879048));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-716361895 ^ -716632775));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1050471244 ^ -698169366 ^ -386265524));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-255482580 ^ -2034715428 ^ 1987654316));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1446341378 ^ -1446072100));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-2010869095 ^ -2011122083));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(775450077 >> 4 ^ 48735125));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1949574969 << 4 ^ -1128683110));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-(-1446219904)) ^ 1446491678));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(527889324 ^ 1055267744 ^ 563400484));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-255482580 ^ -2034715428 ^ 1987655240));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(651850920 ^ 652106986));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(~-1590342699 ^ 1590598862));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1819384317 ^ -1819652255));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(1326841692 ^ 1326569094));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(unchecked(-1179029347 - 361850386) ^ -1540611871));
			ExecuteNonQuery3(StringTable.StringLookup.GetString(-1640046429 ^ -1640314303));
		}
	}
}
