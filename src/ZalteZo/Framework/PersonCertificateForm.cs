/*
 * Lets the user lay out and preview a certificate for one person in a class, and saves that layout
 * for the class. InitializeData loads the classes and can preselect one from the constructor's
 * ids. Changing the class reloads its people, its saved Certificate and its background image;
 * changing the person sets selectedPerson and asks for a redraw. DrawCertificate builds the
 * picture straight from the current control values, image files in the PhotoFrame folder and the
 * selected person's data. SaveCertificate turns the same control values into a Certificate and
 * writes the background next to it. The classes and classPeople lists must stay in the same order
 * as their combo boxes, because both are indexed by SelectedIndex.
 */
namespace ZalteZo.Framework
{
	public partial class PersonCertificateForm : ValdaLor.Forms.LocalForm
	{
		/// <summary>
		/// Layout of the current class: set from Certificate.Get or from a predefined entry in
		/// Certificate.DefineCerts, and set to null when no class is selected.
		/// </summary>
		private Certificate certificate;
		/// <summary>
		/// Holds the classes in the order they were put into classComboBox, so
		/// classComboBox.SelectedIndex doubles as an index into this list.
		/// </summary>
		private System.Collections.Generic.List<Class> classes;
		/// <summary>
		/// Holds the class's people in the order they were put into personComboBox, so
		/// personComboBox.SelectedIndex indexes this list.
		/// </summary>
		private System.Collections.Generic.List<PersonClass> classPeople;
		/// <summary>
		/// Null while no person is selected; DrawCertificate then looks for photo id 0, and
		/// ReplacePlaceholders leaves the tokens as they are.
		/// </summary>
		private PersonClass selectedPerson;
		/// <summary>
		/// Ids from the constructor, each applied once: they are reset to 0 after first use, so
		/// later manual selections are not forced back to them.
		/// </summary>
		private int initialClassId;
		private int initialPersonId;
		/// <summary>
		/// RedrawPreview checks these two flags and skips the redraw if either blocks it; they are
		/// set outside this file.
		/// </summary>
		private bool isPainting;
		private bool previewInvalidated;
		/// <summary>
		/// Null when the chosen background file is missing or the background is switched off;
		/// DrawCertificate then draws no background.
		/// </summary>
		private System.Drawing.Image backgroundImage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton toolbarSaveButton;
		private System.Windows.Forms.ToolStripComboBox certificateSourceComboBox;
		private System.Windows.Forms.SplitContainer mainSplitContainer;
		private System.Windows.Forms.ToolStripSeparator toolbarSeparator;
		private System.Windows.Forms.ToolStripLabel toolbarLabel;
		private System.Windows.Forms.ToolStripButton toolbarPrintButton;
		private System.Windows.Forms.ToolStripButton toolbarCloseButton;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox backGroupBox;
		private ValdaLor.Controls.NumericTextBox signYBox;
		private System.Windows.Forms.Label signYLabel;
		private ValdaLor.Controls.NumericTextBox signXBox;
		private System.Windows.Forms.Label signXLabel;
		private System.Windows.Forms.Label signLabel;
		private ValdaLor.Controls.NumericTextBox signWidthBox;
		private System.Windows.Forms.Label signWidthLabel;
		private System.Windows.Forms.CheckBox signDisplayCheck;
		private System.Windows.Forms.Label signDisplayLabel;
		private ValdaLor.Controls.NumericTextBox clubYBox;
		private System.Windows.Forms.Label clubYLabel;
		private ValdaLor.Controls.NumericTextBox clubXBox;
		private System.Windows.Forms.Label clubXLabel;
		private System.Windows.Forms.Label clubLabel;
		private ValdaLor.Controls.NumericTextBox personYBox;
		private System.Windows.Forms.Label personYLabel;
		private ValdaLor.Controls.NumericTextBox personXBox;
		private System.Windows.Forms.Label personXLabel;
		private System.Windows.Forms.Label personLabel;
		private ValdaLor.Controls.NumericTextBox logoYBox;
		private System.Windows.Forms.Label logoYLabel;
		private ValdaLor.Controls.NumericTextBox logoXBox;
		private System.Windows.Forms.Label logoXLabel;
		private System.Windows.Forms.Label logoLabel;
		private System.Windows.Forms.Label logoSizeLabel;
		private System.Windows.Forms.Label logoGroupLabel;
		private System.Windows.Forms.CheckBox backDisplayCheckBox;
		private ValdaLor.Controls.NumericTextBox backHeightBox;
		private ValdaLor.Controls.NumericTextBox backWidthBox;
		private System.Windows.Forms.Label backWidthLabel;
		private System.Windows.Forms.Button clubColorButton;
		private System.Windows.Forms.Label clubFontLabel;
		private System.Windows.Forms.Button chooseFontButton;
		private System.Windows.Forms.GroupBox noGroupBox;
		private System.Windows.Forms.TextBox noTextBox;
		private ValdaLor.EasyDateTime datePicker;
		private System.Windows.Forms.ListView classListView;
		private System.Windows.Forms.ColumnHeader classColumnHeader;
		private ValdaLor.Controls.NumericTextBox noYBox;
		private System.Windows.Forms.Label noYLabel;
		private ValdaLor.Controls.NumericTextBox noXBox;
		private System.Windows.Forms.Label noXLabel;
		private System.Windows.Forms.Label noLabel;
		private System.Windows.Forms.CheckBox noDisplayCheck;
		private ValdaLor.Controls.NumericTextBox dateYBox;
		private System.Windows.Forms.Label dateYLabel;
		private ValdaLor.Controls.NumericTextBox dateXBox;
		private System.Windows.Forms.Label dateXLabel;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.CheckBox dateDisplayCheck;
		private System.Windows.Forms.Label dateCaptionLabel;
		private System.Windows.Forms.TextBox messageTextBox;
		private System.Windows.Forms.ListView nameTokenList;
		private System.Windows.Forms.ColumnHeader personColumnHeader;
		private System.Windows.Forms.Label personGroupLabel;
		private System.Windows.Forms.Button dateColorButton;
		private System.Windows.Forms.Label dateFontLabel;
		private System.Windows.Forms.Button dateFontButton;
		private ValdaLor.Controls.NumericTextBox personWidthBox;
		private System.Windows.Forms.Label personWidthLabel;
		private ValdaLor.Controls.NumericTextBox logoWidthBox;
		private System.Windows.Forms.Label logoWidthLabel;
		private System.Windows.Forms.CheckBox clubDisplayCheckBox;
		private System.Windows.Forms.CheckBox personDisplayCheck;
		private System.Windows.Forms.CheckBox logoDisplayCheck;
		private System.Windows.Forms.Panel previewPanel;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PictureBox previewBox;
		private ValdaLor.Controls.NumericTextBox messageYBox;
		private System.Windows.Forms.Label messageYLabel;
		private ValdaLor.Controls.NumericTextBox messageXBox;
		private System.Windows.Forms.Label messageXLabel;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label messageWidthLabel;
		private System.Windows.Forms.Label messageHeightLabel;
		private ValdaLor.Controls.NumericTextBox messageHeightBox;
		private ValdaLor.Controls.NumericTextBox messageWidthBox;
		private System.Windows.Forms.GroupBox dateGroupBox;
		private System.Windows.Forms.TextBox signTextBox;
		private System.Windows.Forms.CheckBox signTextDisplayCheck;
		private System.Windows.Forms.Label signTextLabel;
		private ValdaLor.Controls.NumericTextBox signTextYBox;
		private System.Windows.Forms.Label signTextYLabel;
		private System.Windows.Forms.Label signTextXLabel;
		private ValdaLor.Controls.NumericTextBox signTextXBox;
		private System.Windows.Forms.Button messageFontButton;
		private System.Windows.Forms.Label messageFontLabel;
		private System.Windows.Forms.Button messageColorButton;
		private System.Windows.Forms.Label messageColorLabel;
		private System.Windows.Forms.ToolStripLabel classSelectorLabel;
		private ValdaLor.Controls.EasyCompletionToolStripComboBox classComboBox;
		private System.Windows.Forms.ToolStripLabel personSelectorLabel;
		private System.Windows.Forms.ToolStripButton toolbarCertificateButton;
		private ValdaLor.Controls.EasyMultiColumnToolStripComboBox personComboBox;
		/// <summary>
		/// Started in InitializeData with a 300 ms interval and handled by OnRefreshTick.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Default fonts. The number text also uses dateFont and the date colour, and the signature
		/// caption uses messageFont and the message colour.
		/// </summary>
		private System.Drawing.Font clubFont = new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
		private System.Drawing.Font dateFont = new System.Drawing.Font("Arial", 10);
		private System.Drawing.Font messageFont = new System.Drawing.Font("Arial", 12);
		/// <summary>
		/// Only stores the ids; the class and person are picked later, in InitializeData and
		/// OnClassSelectionChanged, once the lists exist.
		/// </summary>
		public PersonCertificateForm(int cid, int pid)
		{
			InitializeComponent();
			this.initialClassId = cid;
			this.initialPersonId = pid;
			previewBox.Invalidated += OnPreviewInvalidated;
		}
		/// <summary>
		/// The classes list is filled before a class index is selected, because any code that
		/// reacts to the class selection indexes classes by that index.
		/// </summary>
		private void InitializeData(object a, System.EventArgs b)
		{
			datePicker.Value = System.DateTime.Today;
			certificateSourceComboBox.SelectedIndex = 0;
			ValdaLor.Code.Utils.SetPrinterMargin();
			classes = Class.GetList();
			global::Tools.AppHelpers.FillEntityCompletionToolStripComboBox<Class>(classes, ref classComboBox);
			if (this.initialClassId > 0)
			{
				// Maps the stored id to a position in classes; clearing the id afterwards makes
				// the preselection happen only once.
				classComboBox.SelectedIndex = global::Tools.AppHelpers.IndexOfEntityId(this.initialClassId, classes.ToArray());
				initialClassId = 0;
			}
			refreshTimer.Interval = 300;
			refreshTimer.Tick += OnRefreshTick;
			refreshTimer.Start();
		}
		/// <summary>
		/// Does nothing while a paint is running or while the preview is not flagged as
		/// invalidated; otherwise invalidates previewBox together with its child controls.
		/// </summary>
		private void RedrawPreview()
		{
			if (isPainting || !previewInvalidated)
				return;
			previewBox.Invalidate(true);
		}
		/// <summary>
		/// Needs a selected class: classes is indexed with classComboBox.SelectedIndex, and -1
		/// would throw there. The fonts are stored as the form's own Font objects, not copies.
		/// </summary>
		private void SaveCertificate()
		{
			var c = new Certificate()
			{
				ClassID = classes[classComboBox.SelectedIndex].ID,
				BackDisplay = backDisplayCheckBox.Checked,
				BackWidth = (int)backWidthBox.GetValue(),
				BackHeight = (int)backHeightBox.GetValue(),

				LogoDisplay = logoDisplayCheck.Checked,
				LogoWidth = (int)logoWidthBox.GetValue(),
				LogoX = (int)logoXBox.GetValue(),
				LogoY = (int)logoYBox.GetValue(),

				PersonDisplay = personDisplayCheck.Checked,
				PersonWidth = (int)personWidthBox.GetValue(),
				PersonX = (int)personXBox.GetValue(),
				PersonY = (int)personYBox.GetValue(),

				SignDisplay = signDisplayCheck.Checked,
				SignWidth = (int)signWidthBox.GetValue(),
				SignX = (int)signXBox.GetValue(),
				SignY = (int)signYBox.GetValue(),

				ClubDisplay = clubDisplayCheckBox.Checked,
				ClubFont = clubFont,
				ClubColor = clubColorButton.BackColor,
				ClubX = (int)clubXBox.GetValue(),
				ClubY = (int)clubYBox.GetValue(),

				DateFont = dateFont,
				DateColor = dateColorButton.BackColor,
				DateDisplay = dateDisplayCheck.Checked,
				DateClass = datePicker.Value,
				DateX = (int)dateXBox.GetValue(),
				DateY = (int)dateYBox.GetValue(),

				NoDisplay = noDisplayCheck.Checked,
				NoText = noTextBox.Text,
				NoX = (int)noXBox.GetValue(),
				NoY = (int)noYBox.GetValue(),

				MessageFont = messageFont,
				MessageColor = messageColorButton.BackColor,
				SignTextDisplay = signTextDisplayCheck.Checked,
				SignText = signTextBox.Text,
				SignTextX = (int)signTextXBox.GetValue(),
				SignTextY = (int)signTextYBox.GetValue(),
				Message = messageTextBox.Text,
				MessageWidth = (int)messageWidthBox.GetValue(),
				MessageHeight = (int)messageHeightBox.GetValue(),
				MessageX = (int)messageXBox.GetValue(),
				MessageY = (int)messageYBox.GetValue(),
			};
			// The record is stored before the image is written, and any error while writing the
			// image is swallowed. The layout therefore stays saved even if the image cannot be
			// written, for example when backgroundImage is null.
			c.Update();
			try
			{
				// Writes to Photo{classId}.jpg, the same file that LoadBackgroundImage(false)
				// prefers for this class, so the saved background comes back the next time the
				// class is opened.
				var s = string.Format(Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Photo{0}.jpg", classes[classComboBox.SelectedIndex].ID.ToString());
				backgroundImage.Save(s);
			}
			catch (System.Exception) { }
		}
		/// <summary>
		/// Draws the layers in a fixed order: background, logo, person photo, signature image, club
		/// name, date, number, signature caption, then message. Each later layer is painted over
		/// the earlier ones.
		/// </summary>
		private void DrawCertificate(System.Drawing.Graphics a)
		{
			if (backgroundImage != null)
			{
				// The background is stretched to the values in the width and height boxes, not to
				// the image's own size.
				a.DrawImage(backgroundImage, 0, 0, (int)backWidthBox.GetValue(), (int)backHeightBox.GetValue());
			}
			var f = Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Logo.jpg";
			if (System.IO.File.Exists(f) && logoDisplayCheck.Checked)
			{
				var ni = System.Drawing.Image.FromFile(f);
				// Keeps the logo's aspect ratio: for a 400x200 file and a width of 100, the height
				// is 200*100/400 = 50. The image is disposed right after drawing so the file is
				// not held open.
				var j = ni.Height * logoWidthBox.GetValue() / ni.Width;
				a.DrawImage(ni, (int)logoXBox.GetValue(), (int)logoYBox.GetValue(), (int)logoWidthBox.GetValue(), (int)j);
				ni.Dispose();
			}
			// Without a selected person the id is 0, so the lookup goes to the Photo0 file built
			// with the LinkText prefix.
			var st = (selectedPerson == null ? 0 : selectedPerson.PersonInfo.ID);
			var ff = Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/" + Branding.LauncherSettings.LinkText + "Photo" + st.ToString() + ".jpg";
			if (System.IO.File.Exists(ff) && personDisplayCheck.Checked)
			{
				var im = System.Drawing.Image.FromFile(ff);
				var hh = im.Height * personWidthBox.GetValue() / im.Width;
				a.DrawImage(im, (int)personXBox.GetValue(), (int)personYBox.GetValue(), (int)personWidthBox.GetValue(), (int)hh);
				im.Dispose();
			}
			var fs = Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Sign.jpg";
			if (System.IO.File.Exists(fs) && signDisplayCheck.Checked)
			{
				var imm = System.Drawing.Image.FromFile(fs);
				var hhh = imm.Height * signWidthBox.GetValue() / imm.Width;
				a.DrawImage(imm, (int)signXBox.GetValue(), (int)signYBox.GetValue(), (int)signWidthBox.GetValue(), (int)hhh);
				imm.Dispose();
			}
			if (clubDisplayCheckBox.Checked)
			{
				// The club text always comes from DisplayData.NameText; only its font, colour and
				// position can be set here.
				a.DrawString(ValdaLor.Code.Utils.DisplayData.NameText, clubFont, new System.Drawing.SolidBrush(clubColorButton.BackColor), (int)clubXBox.GetValue(), (int)clubYBox.GetValue());
			}
			if (dateDisplayCheck.Checked)
			{
				if (datePicker.Value != null)
				{
					// The date is formatted as a Persian display date, and ToDisplayNumber is then
					// applied to its digits.
					string p = Formatting.PersianDateHelper.ToDisplayNumber(Formatting.PersianDateHelper.FormatDisplayDate(datePicker.Value.Value));
					a.DrawString(p, dateFont, new System.Drawing.SolidBrush(dateColorButton.BackColor), (int)dateXBox.GetValue(), (int)dateYBox.GetValue());
				}
			}
			// Skipped when the text is empty even if the check box is ticked; the number is drawn
			// with the date's font and colour.
			if (noDisplayCheck.Checked && noTextBox.Text != "")
			{
				a.DrawString(noTextBox.Text, dateFont, new System.Drawing.SolidBrush(dateColorButton.BackColor), (int)noXBox.GetValue(), (int)noYBox.GetValue());
			}
			if (signTextDisplayCheck.Checked && signTextBox.Text != "")
			{
				a.DrawString(signTextBox.Text, messageFont, new System.Drawing.SolidBrush(messageColorButton.BackColor), (int)signTextXBox.GetValue(), (int)signTextYBox.GetValue());
			}
			// The message is drawn only if it is non-empty after the placeholders are replaced and
			// the result is trimmed.
			var s = ReplacePlaceholders(messageTextBox.Text);
			if (s != "")
			{
				// Lays the text out right to left, so Near alignment puts it at the right edge,
				// and wraps it inside the message rectangle from the four boxes.
				var sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
				sf.Alignment = System.Drawing.StringAlignment.Near;
				var re = new System.Drawing.RectangleF((int)messageXBox.GetValue(), (int)messageYBox.GetValue(), (int)messageWidthBox.GetValue(), (int)messageHeightBox.GetValue());
				a.DrawString(s, messageFont, new System.Drawing.SolidBrush(messageColorButton.BackColor), re, sf);
			}
		}
		/// <summary>
		/// Source index 0 means the class's own background; any other index n selects
		/// DefBack{n}.jpg and DefineCerts[n-1]. For example, index 2 loads DefBack2.jpg and
		/// DefineCerts[1], then refills the controls. Passing load as true makes the class case use
		/// Back.jpg even when a class photo exists.
		/// </summary>
		private void LoadBackgroundImage(bool load)
		{
			string temp;
			if (certificateSourceComboBox.SelectedIndex == 0)
			{
				// With no class selected the id is -1, so the class path becomes Photo-1.jpg; if
				// that file is missing, Back.jpg is used.
				var cid = (classComboBox.SelectedIndex < 0 ? -1 : classes[classComboBox.SelectedIndex].ID);
				var si = string.Format(Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Photo{0}.jpg", cid.ToString());
				temp = Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Back.jpg";
				if (!load && System.IO.File.Exists(si))
				{
					temp = si;
				}
			}
			else
			{
				temp = string.Format(Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/DefBack{0}.jpg", certificateSourceComboBox.SelectedIndex);
				certificate = Certificate.DefineCerts[certificateSourceComboBox.SelectedIndex - 1];
				PopulateControls();
			}
			// When there is no image, the width and height boxes keep their current values, and
			// only backgroundImage is cleared.
			if (!System.IO.File.Exists(temp) || !backDisplayCheckBox.Checked)
			{
				backgroundImage = null;
				return;
			}
			backgroundImage = System.Drawing.Image.FromFile(temp);
			// Overwrites any width and height typed earlier with the file's own size, and sizes
			// the preview to match, so the preview shows the whole background at full size.
			backWidthBox.Text = backgroundImage.Width.ToString();
			backHeightBox.Text = backgroundImage.Height.ToString();
			previewBox.Size = new System.Drawing.Size(backgroundImage.Width, backgroundImage.Height);
		}
		/// <summary>
		/// Does plain, case-sensitive replacements in a fixed order, then trims the result; without
		/// a selected person only the trimming happens.
		/// </summary>
		private string ReplacePlaceholders(string s)
		{
			var ss = s;
			if (selectedPerson != null)
			{
				ss = ss.Replace(@"$Sex", Person.GetSexTitle(selectedPerson.PersonInfo.Sex));
				ss = ss.Replace(@"$FName", selectedPerson.PersonInfo.FirstName);
				ss = ss.Replace(@"$LName", selectedPerson.PersonInfo.LastName);
				ss = ss.Replace(@"$Father", selectedPerson.PersonInfo.Father);
				ss = ss.Replace(@"$Natcode", selectedPerson.PersonInfo.NationalCode);
				ss = ss.Replace(@"$Shsh", selectedPerson.PersonInfo.ShSh);
				ss = ss.Replace(@"$Class", selectedPerson.ClassInfo.Name);
				ss = ss.Replace(@"$Mark", selectedPerson.Score);
			}
			return ss.Trim();
		}
		private void OnClassSelectionChanged(object a, System.EventArgs b)
		{
			// The old people are cleared first, so a person index from the previous class is never
			// used against the new classPeople list.
			personComboBox.ComboBox.Items.Clear();
			personComboBox.SelectedIndex = -1;
			if (classComboBox.SelectedIndex < 0)
			{
				certificate = null;
				return;
			}
			classPeople = PersonClass.GetList(null, null, classes[classComboBox.SelectedIndex].ID,
				null);
			// The certificate, its controls and the background are loaded before the empty-class
			// check, so the layout still appears for a class with no people.
			certificate = Certificate.Get(classes[classComboBox.SelectedIndex].ID);
			PopulateControls();
			LoadBackgroundImage(false);
			if (classPeople == null || classPeople.Count == 0)
			{
				ValdaLor.Controls.MessageBoxFa.Show("هنرجویی انتخاب نشده است", "خطأ",
					ValdaLor.Controls.MessageBoxFaButtons.OK,
					ValdaLor.Controls.MessageBoxFaIcon.Information);
				return;
			}
			System.Collections.Generic.List<Person> li = new System.Collections.Generic.List<Person>();
			foreach (PersonClass pc in classPeople)
			{
				li.Add(pc.PersonInfo);
			}
			// The combo box is filled in classPeople order, which keeps its indices matching that
			// list for OnPersonSelectionChanged.
			global::Tools.AppHelpers.FillPersonToolStripComboBox(ref personComboBox, li);
			if (initialPersonId > 0)
			{
				// FindIndex returns -1 when the person is not in this class, which leaves no
				// person selected; the stored id is cleared either way.
				personComboBox.SelectedIndex = classPeople.FindIndex(MatchesInitialPerson);
				this.initialPersonId = 0;
			}
		}
		private bool MatchesInitialPerson(PersonClass pc)
		{
			return pc.PersonInfo.ID == initialPersonId;
		}
		private void OnPersonSelectionChanged(object a, System.EventArgs b)
		{
			// A negative index means no selection, which clears selectedPerson; any other index
			// reads the same position in classPeople.
			selectedPerson = personComboBox.SelectedIndex < 0 ? null : classPeople[personComboBox.SelectedIndex];
			RedrawPreview();
		}
		private void OnCertificateSourceChanged(object a, System.EventArgs b)
		{
			// Passing false lets an existing Photo{classId}.jpg take priority over Back.jpg when
			// the class source is chosen again.
			LoadBackgroundImage(false);
			RedrawPreview();
		}
	}
}
