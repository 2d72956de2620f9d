/*
 * Restores data from a backup folder picked by the user. The OK handler follows one of two paths.
 * When chbEasyRestaurant is checked, it finds a "99.bak" database, checks its version and
 * password, empties the live tables and copies every backup table's rows into
 * DataAccess.MainConnection, then writes back FacStUser values read before the wipe. Otherwise it
 * copies Data.mdb and companion files over the installed ones and writes back six tbl_lock (or
 * ACCESS_Tbl) values captured before the copy. CheckVersion runs before CheckPassword, and a
 * completed restore ends in Utils.RestartApp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using Branding;
using ZalteZo.Properties;
using ZalteZo.Tools;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Easy.EasyFile;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
	/// <summary>
	/// Dialog holding the backup folder path, a browse button and the chbEasyRestaurant choice that
	/// selects which restore path btOk_Click takes.
	/// </summary>
	public class RestoreForm : LocalForm
	{
		public RestoreForm()
		{
			this.InitializeComponent();
		}

		private void btBrowse_Click(object sender, EventArgs e)
		{
			if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				this.txtPath.Text = this.folderBrowserDialog1.SelectedPath;
				// Appends a backslash only when it is missing, so C:\ stays C:\ and D:\Backups
				// becomes D:\Backups\.
				if (this.txtPath.Text[this.txtPath.Text.Length - 1] != '\\')
				{
					this.txtPath.Text += "\\";
				}
			}
		}

		/// <summary>
		/// Opens the backup with one of three connection strings: main ConnString/Password,
		/// restaurant RestPassword plus UserToken, or RestPasswordZip plus LicenseKey when
		/// databases are compressed. It reads two passwords from the backup. Blank passwords or an
		/// accepted RestorePassForm give true; any exception shows a message and gives false.
		/// </summary>
		private bool CheckPassword(string fileName)
		{
			string text = "";
			string text2 = "";
			string connectionString = string.Concat(new string[]
			{
				Settings.Default.ConnString,
				fileName,
				Settings.Default.Password,
				LauncherSettings.UserToken
			});
			if (this.chbEasyRestaurant.Checked)
			{
				connectionString = string.Concat(new string[]
				{
					Settings.Default.RestConnString,
					fileName,
					Settings.Default.RestPassword,
					LauncherSettings.UserToken
				});
				if (LauncherSettings.CompressDatabases)
				{
					connectionString = string.Concat(new string[]
					{
						Settings.Default.RestConnString,
						fileName,
						Settings.Default.RestPasswordZip,
						LauncherSettings.LicenseKey
					});
				}
			}
			OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
			try
			{
				oleDbConnection.Open();
				// The LEFT JOIN keeps the row for user id 1 even when the current user's ID is
				// absent from the backup; u.password then comes back as DBNull, whose ToString is
				// empty. If there is no user 1, Read finds no row, the indexer throws and the
				// catch returns false.
				string cmdText = "SELECT u.password, a.password FROM USERS a LEFT JOIN USERS u ON u.id = " + User.CurrentUser.ID + " WHERE a.id = 1";
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, oleDbConnection);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				oleDbDataReader.Read();
				text = oleDbDataReader[0].ToString().Trim();
				text2 = oleDbDataReader[1].ToString().Trim();
				oleDbDataReader.Close();
				oleDbConnection.Close();
				// Both passwords blank means the backup is unprotected, so the restore continues
				// without asking.
				if (text == "" && text2 == "")
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				// The provider message is lowercased before matching, so the lock text is found in
				// any letter case anywhere in it; this case gets its own message.
				if (ex.Message.ToLower().Contains("Error Locked Database".ToLower()))
				{
					MessageBoxFa.Show("اشکال در بازیابی. پایگاهداده داده از برنامه قبلی در حال استفاده است. ابتدا نرم‌افزار‌های ایزی‌حسابداری، ایزی‌حسابداری‌پلاس، ایزی‌حسابداری‌رستوران، ایزی‌حسابداری‌صندوق، ایزی‌حسابداری‌دکترپزشک و ایزی‌حسابداری‌انبار را ببندید و سپس امتحان کنید", "خطا");
				}
				else
				{
					MessageBoxFa.Show("اشکال در بازیابی. مجددا تلاش نمایید", "خطا");
				}
				return false;
			}
			// The connection is already closed here; RestorePassForm compares input against the
			// two stored passwords and its DialogResult decides.
			RestorePassForm restorePassForm = new RestorePassForm(text, text2);
			return restorePassForm.ShowDialog() == DialogResult.OK;
		}

		/// <summary>
		/// Uses the Rest* connection settings whichever branch of btOk_Click calls it. Reads the
		/// newest Version row from the backup and the same query from the live database, and
		/// returns true only when both parse to equal versions. A failure in Open sits outside the
		/// try, so it propagates instead of returning false.
		/// </summary>
		private bool CheckVersion(string fileName)
		{
			string connectionString = string.Concat(new string[]
			{
				Settings.Default.RestConnString,
				fileName,
				Settings.Default.RestPassword,
				LauncherSettings.UserToken
			});
			if (LauncherSettings.CompressDatabases)
			{
				connectionString = string.Concat(new string[]
				{
					Settings.Default.RestConnString,
					fileName,
					Settings.Default.RestPasswordZip,
					LauncherSettings.LicenseKey
				});
			}
			OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
			oleDbConnection.Open();
			bool result;
			try
			{
				string cmdText = "SELECT TOP 1 [Version] FROM Version ORDER BY ID DESC";
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, oleDbConnection);
				string str = (string)oleDbCommand.ExecuteScalar();
				// The version strings are parsed by System.Version; "1.2.3" against "1.2.4" gives
				// CompareTo < 0 and a mismatch message. A null or unparsable value lands in the
				// catch with the invalid-backup message.
				Version version = new Version(str);
				Utils.OpenConnection();
				Version version2 = new Version(DataAccess.ExecuteScalar3(cmdText).ToString());
				DataAccess.MainConnection.Close();
				if (version2.CompareTo(version) > 0)
				{
					oleDbConnection.Close();
					MessageBoxFa.Show("نسخه نرم‌افزار " + version2 + " است و با نسخه فایل پشتیبان " + version + " همخوانی ندارد", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
					result = false;
					return result;
				}
				if (version2.CompareTo(version) < 0)
				{
					oleDbConnection.Close();
					MessageBoxFa.Show("نسخه نرم‌افزار " + version2 + " است و با نسخه فایل پشتیبان " + version + " همخوانی ندارد", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
					result = false;
					return result;
				}
			}
			catch
			{
				oleDbConnection.Close();
				MessageBoxFa.Show("فایل پشتیبان داده شده معتبر نمی‌باشد", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
				result = false;
				return result;
			}
			finally
			{
				// Close on an already closed OleDbConnection does not throw, so the earlier Close
				// calls and this one can coexist.
				oleDbConnection.Close();
			}
			result = true;
			return result;
		}

		private void btOk_Click(object sender, EventArgs e)
		{
			string text = "";
			if (this.chbEasyRestaurant.Checked)
			{
				// The backup file name is UserEmail + "99.bak", or RegistrationKey + "99.bak" when
				// databases are compressed; a key "abc" and folder D:\B\ give D:\B\abc99.bak.
				text = Path.Combine(this.txtPath.Text, LauncherSettings.UserEmail + "99.bak");
				if (LauncherSettings.CompressDatabases)
				{
					text = Path.Combine(this.txtPath.Text, LauncherSettings.RegistrationKey + "99.bak");
				}
				if (!File.Exists(text))
				{
					MessageBoxFa.Show("مسیر داده شده معتبر نمی‌باشد", "خطا");
					return;
				}
				bool flag = this.CheckVersion(text);
				if (!flag)
				{
					return;
				}
				bool flag2 = this.CheckPassword(text);
				if (!flag2)
				{
					return;
				}
				ProgressForm progressForm = new ProgressForm();
				// The path returned here is only used by the failure handler, which copies that
				// file to ExecutableDirectory\ButtonText + "99.bak".
				string text2 = DataAccess.BuildBackupPathInRoot(DataAccess.BackupKind.Database, EasyLinks.RestaurantDatabase);
				try
				{
					Utils.OpenConnection();
					// Reads the live Facastuser row before any table is emptied; columns 0 to 5
					// are kept and written back after the copy.
					string cmdText = "SELECT FacName,FacAdd,FacTel,FacUserName,FacPass,LastStartFixBackUp,EndDateFixBackUp from Facastuser";
					OleDbCommand oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
					oleDbDataReader.Read();
					string value = oleDbDataReader[0].ToString();
					string value2 = oleDbDataReader[1].ToString();
					string value3 = oleDbDataReader[2].ToString();
					string value4 = oleDbDataReader[3].ToString();
					string value5 = oleDbDataReader[4].ToString();
					string value6 = oleDbDataReader[5].ToString();
					oleDbDataReader.Close();
					DataAccess.MainConnection.Close();
					// The backup is opened with the main ConnString and Password (or PasswordZip
					// and LicenseKey), not the Rest* settings that CheckVersion and CheckPassword
					// used for this file.
					string connectionString = string.Concat(new string[]
					{
						Settings.Default.ConnString,
						text,
						Settings.Default.Password,
						LauncherSettings.UserToken
					});
					if (LauncherSettings.CompressDatabases)
					{
						connectionString = string.Concat(new string[]
						{
							Settings.Default.ConnString,
							text,
							Settings.Default.PasswordZip,
							LauncherSettings.LicenseKey
						});
					}
					OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
					// Table names come from the backup, not the live database. ProgressMax allows
					// one step after the delete pass, one per copied table and one after FacStUser
					// is restored; 10 tables give 12.
					List<string> tablesName = DataAccess.GetTableNames(oleDbConnection);
					progressForm.ProgressMax = tablesName.Count + 2;
					progressForm.Show();
					Utils.OpenConnection();
					foreach (string text3 in tablesName)
					{
						// Every live table named in the backup is emptied except FacStUser. The
						// comparison is an exact, case-sensitive string match.
						if (!(text3 == "FacStUser"))
						{
							DataAccess.ExecuteNonQuery3("DELETE FROM [" + text3 + "]");
						}
					}
					DataAccess.MainConnection.Close();
					progressForm.IncreaseProgress();
					OleDbCommand oleDbCommand2 = new OleDbCommand();
					oleDbCommand2.Connection = oleDbConnection;
					OleDbCommand oleDbCommand3 = new OleDbCommand();
					oleDbCommand3.Connection = DataAccess.MainConnection;
					oleDbConnection.Open();
					Utils.OpenConnection();
					for (int i = 0; i < tablesName.Count; i++)
					{
						// "Deleting" is emptied above but gets no rows copied back, and it takes
						// no progress step.
						if (!(tablesName[i] == "Deleting"))
						{
							DataSet dataSet = new DataSet();
							string value8 = "SELECT * FROM [" + tablesName[i] + "]";
							oleDbCommand2.CommandText = value8;
							OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand2);
							oleDbDataAdapter.Fill(dataSet);
							oleDbDataAdapter.Dispose();
							oleDbCommand3.CommandText = value8;
							OleDbDataAdapter oleDbDataAdapter2 = new OleDbDataAdapter(oleDbCommand3);
							// The command builder on the live adapter derives INSERT (and UPDATE
							// when it can) from the SELECT. A failure to build the UPDATE command,
							// such as for a table without a key, is ignored because only inserts
							// are needed.
							OleDbCommandBuilder oleDbCommandBuilder = new OleDbCommandBuilder(oleDbDataAdapter2);
							try
							{
								oleDbDataAdapter2.UpdateCommand = oleDbCommandBuilder.GetUpdateCommand(true);
							}
							catch
							{
							}
							foreach (object obj in dataSet.Tables[0].Rows)
							{
								DataRow dataRow = (DataRow)obj;
								// Fill leaves rows Unchanged, and Update would send nothing for
								// them; marking each row Added makes Update issue one INSERT per
								// backup row.
								dataRow.SetAdded();
							}
							oleDbDataAdapter2.Update(dataSet.Tables[0]);
							oleDbDataAdapter2.Dispose();
							progressForm.IncreaseProgress();
						}
					}
					oleDbConnection.Close();
					DataAccess.MainConnection.Close();
					Utils.OpenConnection();
					// These UPDATEs have no WHERE clause, so every FacStUser row, including any
					// inserted from the backup, gets the values saved before the restore.
					cmdText = "Update FacStUser SET FacName=?";
					oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand.Parameters.AddWithValue("FacName", value);
					oleDbCommand.ExecuteNonQuery();
					cmdText = "Update FacStUser SET FacAdd=?";
					oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand.Parameters.AddWithValue("FacAdd", value2);
					oleDbCommand.ExecuteNonQuery();
					cmdText = "Update FacStUser SET FacTel=?";
					oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand.Parameters.AddWithValue("FacTel", value3);
					oleDbCommand.ExecuteNonQuery();
					cmdText = "Update FacStUser SET FacUserName=?,FacPass=?";
					oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand.Parameters.AddWithValue("FacUserName", value4);
					oleDbCommand.Parameters.AddWithValue("FacPass", value5);
					oleDbCommand.ExecuteNonQuery();
					cmdText = "Update FacStUser SET LastStartFixBackUp=?";
					oleDbCommand = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand.Parameters.AddWithValue("LastStartFixBackUp", value6);
					oleDbCommand.ExecuteNonQuery();
					DataAccess.MainConnection.Close();
					progressForm.IncreaseProgress();
					progressForm.Close();
					MessageBoxFa.Show("بازیابی داده‌ها با موفقیت انجام شد", "هشدار");
					try
					{
						// Failures in RunProcessStatus are swallowed so the application still
						// restarts after a completed restore.
						DataAccess.RunProcessStatus();
					}
					catch
					{
					}
					Utils.RestartApp();
				}
				catch
				{
					progressForm.IncreaseProgress();
					progressForm.Close();
					DataAccess.MainConnection.Close();
					File.Copy(text2, Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.ButtonText + "99.bak"), true);
					MessageBoxFa.Show("بازیابی داده‌ها موفقیت آمیز نبود and مجددا نرم‌افزار اجرا شد", "هشدار");
				}
				return;
			}
			// Without the checkbox, the backup folder must contain ButtonText\Data.mdb; D:\B\ with
			// ButtonText "X" gives D:\B\X\Data.mdb.
			string text4 = Path.Combine(this.txtPath.Text, LauncherSettings.ButtonText + @"\Data.mdb");
			if (!File.Exists(text4))
			{
				MessageBoxFa.Show("مسیر داده شده معتبر نمی‌باشد", "هشدار");
				return;
			}
			if (!this.CheckVersion(text4)) return;
			bool flag3 = this.CheckPassword(text4);
			if (!flag3)
			{
				return;
			}
			try
			{
				Utils.OpenConnection();
				// The six-way self join of tbl_lock filtered to IDs 1–6 returns one row holding
				// the six values in ID order. If any of those IDs is missing, no row comes back,
				// the indexer throws and the outer catch shows the failure message.
				string cmdText = "SELECT a.[Value], b.[Value], c.[Value], d.[Value], e.[Value], f.[Value] FROM tbl_lock a, tbl_lock b, tbl_lock c, tbl_lock d, tbl_lock e, tbl_lock f WHERE a.ID = 1 AND b.ID = 2 AND c.ID = 3 AND d.ID = 4 AND e.ID = 5 AND f.ID = 6";
				OleDbCommand oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
				OleDbDataReader oleDbDataReader2 = oleDbCommand4.ExecuteReader();
				oleDbDataReader2.Read();
				string value9 = oleDbDataReader2[0].ToString();
				string value10 = oleDbDataReader2[1].ToString();
				string value11 = oleDbDataReader2[2].ToString();
				string value12 = oleDbDataReader2[3].ToString();
				string value13 = oleDbDataReader2[4].ToString();
				string value14 = oleDbDataReader2[5].ToString();
				oleDbDataReader2.Close();
				DataAccess.MainConnection.Close();
				// Runs before the live Data.mdb is overwritten by the copy below.
				DataAccess.BuildBackupPath(DataAccess.BackupKind.Database);
				text = Path.Combine(this.txtPath.Text, LauncherSettings.ButtonText + @"\Data.mdb");
				string destFileName = Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.ButtonText + @"\Data.mdb");
				File.Copy(text, destFileName, true);
				// The LinkText folder is refreshed only when LinkText is non-empty and the folder
				// exists in the backup. Live files that cannot be deleted are skipped and then
				// overwritten or left by CopyDirectory.
				if (LauncherSettings.LinkText != "" && Directory.Exists(Path.Combine(this.txtPath.Text, LauncherSettings.LinkText)))
				{
					string[] files = Directory.GetFiles(Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.LinkText));
					foreach (string path in files)
					{
						try
						{
							File.Delete(path);
						}
						catch
						{
						}
					}
					Utils.CopyDirectory(Path.Combine(this.txtPath.Text, LauncherSettings.LinkText), Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.LinkText));
				}
				// Files from the backup's Accounting subfolder go to the executable directory
				// root. Each listed file is copied only if present, and a failure on one does not
				// stop the others.
				text4 = Path.Combine(this.txtPath.Text, "Accounting\\");
				if (Directory.Exists(text4))
				{
					string[] array2 = new string[]
					{
						"AccountingLogo.jpg",
						"AccountingLogoPr.jpg",
						"BackupTime.txt",
						"Easy.accdb",
						"Easy.jpg",
						"EasyFam.ini",
						"userlist.mdb"
					};
					foreach (string text6 in array2)
					{
						try
						{
							text = Path.Combine(text4, text6);
							destFileName = Path.Combine(LauncherSettings.ExecutableDirectory, text6);
							if (File.Exists(text))
							{
								File.Copy(text, destFileName, true);
							}
						}
						catch
						{
						}
					}
				}
				Utils.OpenConnection();
				bool flag4 = false;
				// For the Salary group, ACCESS_Tbl is probed by running a SELECT of
				// SalaryCompanyId. Success routes the saved values into ACCESS_Tbl; any error, or
				// any other group, routes them into tbl_lock.
				if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Salary)
				{
					cmdText = "SELECT SalaryCompanyId FROM ACCESS_Tbl";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					try
					{
						OleDbDataReader oleDbDataReader3 = oleDbCommand4.ExecuteReader();
						oleDbDataReader3.Close();
						flag4 = true;
					}
					catch
					{
						flag4 = false;
					}
				}
				if (flag4)
				{
					// The six saved values map in tbl_lock ID order to the Salary columns; these
					// UPDATEs have no WHERE clause and apply to every ACCESS_Tbl row.
					cmdText = "UPDATE ACCESS_Tbl SET SalaryCompanyId=?";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("SalaryCompanyId", value9);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE ACCESS_Tbl SET SalaryPersonalName=?";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("SalaryPersonalName", value10);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE ACCESS_Tbl SET SalaryAddress=?";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("SalaryAddress", value11);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE ACCESS_Tbl SET SalaryPersonalTel=?,SalaryFax=?";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("SalaryPersonalTel", value12);
					oleDbCommand4.Parameters.AddWithValue("SalaryFax", value13);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE ACCESS_Tbl SET SalaryEmail=?";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("SalaryEmail", value14);
					oleDbCommand4.ExecuteNonQuery();
				}
				else
				{
					cmdText = "UPDATE tbl_lock SET [Value]=? WHERE ID=1";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("CompanyId", value9);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE tbl_lock SET [Value]=? WHERE ID=2";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("PersonName", value10);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE tbl_lock SET [Value]=? WHERE ID=3";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("CompanyAddress", value11);
					oleDbCommand4.ExecuteNonQuery();
					// IIf picks the first parameter for ID 4 and the second for ID 5. OleDb binds
					// "?" parameters by position, so the AddWithValue order matters and the names
					// do not.
					cmdText = "UPDATE tbl_lock SET [Value]=IIf(ID=4,?,?) WHERE ID IN (4,5)";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("CompanyTel", value12);
					oleDbCommand4.Parameters.AddWithValue("CompanyFax", value13);
					oleDbCommand4.ExecuteNonQuery();
					cmdText = "UPDATE tbl_lock SET [Value]=? WHERE ID=6";
					oleDbCommand4 = new OleDbCommand(cmdText, DataAccess.MainConnection);
					oleDbCommand4.Parameters.AddWithValue("CompanyEmail", value14);
					oleDbCommand4.ExecuteNonQuery();
				}
				DataAccess.MainConnection.Close();
				MessageBoxFa.Show("باز گردانی داده‌ها با موفقیت انجام شد", "هشدار");
				Utils.RestartApp();
			}
			catch
			{
				// text holds the last source path assigned before the failure, empty if it came
				// before the Data.mdb path was set. Which of two messages is shown depends on
				// StringTools.IsEnglishString of that path.
				if (StringTools.IsEnglishString(text))
				{
					MessageBoxFa.Show("بازگردانی با خطا مواجه شد", "هشدار");
				}
				else
				{
					MessageBoxFa.Show("بازیابی داده‌ها موفقیت آمیز نبود", "هشدار");
				}
			}
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// The checkbox is shown only for the five listed software values, and its label changes
		/// when databases are compressed; for other software btOk_Click always takes the Data.mdb
		/// path.
		/// </summary>
		private void RestoreForm_Load(object sender, EventArgs e)
		{
			if (LauncherSettings.SelectedSoftware == Constants.Softwares.Accounting || LauncherSettings.SelectedSoftware == Constants.Softwares.AccountingPlus || LauncherSettings.SelectedSoftware == Constants.Softwares.Inventory || LauncherSettings.SelectedSoftware == Constants.Softwares.AS || LauncherSettings.SelectedSoftware == Constants.Softwares.Guard)
			{
				this.chbEasyRestaurant.Visible = true;
				if (LauncherSettings.CompressDatabases)
				{
					this.chbEasyRestaurant.Text = "بانک اطلاعاتی ایزی‌حسابداری‌رستوران";
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: txtPath starts at "C:\", chbEasyRestaurant starts hidden until
		/// RestoreForm_Load, and Enter and Esc map to btOk and btCancel.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RestoreForm));
			this.gbConfiguration = new GroupBox();
			this.chbEasyRestaurant = new CheckBox();
			this.txtPath = new TextBox();
			this.labelPath = new Label();
			this.btBrowse = new Button();
			this.btOk = new Button();
			this.btCancel = new Button();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.gbConfiguration.SuspendLayout();
			base.SuspendLayout();
			this.gbConfiguration.Controls.Add(this.chbEasyRestaurant);
			this.gbConfiguration.Controls.Add(this.txtPath);
			this.gbConfiguration.Controls.Add(this.labelPath);
			this.gbConfiguration.Controls.Add(this.btBrowse);
			this.gbConfiguration.Location = new System.Drawing.Point(12, 12);
			this.gbConfiguration.Name = "gbConfiguration";
			this.gbConfiguration.Size = new System.Drawing.Size(360, 138);
			this.gbConfiguration.TabIndex = 0;
			this.gbConfiguration.TabStop = false;
			this.gbConfiguration.Text = "انتخاب فایل پشتیبان";
			this.chbEasyRestaurant.AutoSize = true;
			this.chbEasyRestaurant.Location = new System.Drawing.Point(166, 100);
			this.chbEasyRestaurant.Name = "chbEasyRestaurant";
			this.chbEasyRestaurant.Size = new System.Drawing.Size(172, 17);
			this.chbEasyRestaurant.TabIndex = 4;
			this.chbEasyRestaurant.Text = "اطلاعات ایزی‌حسابداری‌رستوران";
			this.chbEasyRestaurant.UseVisualStyleBackColor = true;
			this.chbEasyRestaurant.Visible = false;
			this.txtPath.AccessibleName = "txtPath";
			this.txtPath.Location = new System.Drawing.Point(123, 60);
			this.txtPath.Name = "txtPath";
			this.txtPath.RightToLeft = RightToLeft.No;
			this.txtPath.Size = new System.Drawing.Size(215, 21);
			this.txtPath.TabIndex = 2;
			this.txtPath.Text = "C:\\";
			this.labelPath.AutoSize = true;
			this.labelPath.Location = new System.Drawing.Point(128, 35);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(213, 13);
			this.labelPath.TabIndex = 1;
			this.labelPath.Text = "محل ذخیره‌سازی فایل پشتیبان داده‌ها";
			this.btBrowse.Location = new System.Drawing.Point(17, 58);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(100, 23);
			this.btBrowse.TabIndex = 3;
			this.btBrowse.Text = "مـــرور...";
			this.btBrowse.UseVisualStyleBackColor = true;
			this.btBrowse.Click += new EventHandler(this.btBrowse_Click);
			this.btOk.Location = new System.Drawing.Point(166, 156);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(100, 23);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "تائیـــد ";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new EventHandler(this.btOk_Click);
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(272, 156);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(100, 23);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "انصــراف   ";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			this.AcceptButton = this.btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(384, 191);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btOk);
			base.Controls.Add(this.gbConfiguration);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 230);
			base.Name = "RestoreForm";
			this.Text = "بازیابی اطلاعات...";
			base.Load += new EventHandler(this.RestoreForm_Load);
			this.gbConfiguration.ResumeLayout(false);
			this.gbConfiguration.PerformLayout();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private GroupBox gbConfiguration;

		private Button btBrowse;

		private Button btOk;

		private Button btCancel;

		private TextBox txtPath;

		private Label labelPath;

		private FolderBrowserDialog folderBrowserDialog1;

		/// <summary>
		/// When checked, btOk_Click restores the "99.bak" database table by table instead of
		/// copying Data.mdb.
		/// </summary>
		private CheckBox chbEasyRestaurant;
	}
}
