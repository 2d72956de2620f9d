/*
 * Holds a notice's text, its CellAlignment kind, a level and a priority, and derives a label and a
 * rank from the kind when it is built. The constructor stores its inputs, picks a label and rank
 * for the kind, then appends the suffix and ".txt" to the label when the suffix is not blank.
 * Plain get and set methods expose every value, so later calls can overwrite what the constructor
 * derived.
 */
namespace Notifications {
	internal class Notice {
		private string content;
		private CellAlignment type;
		private int level;
		private int priority;
		public string Text {
			get { return content; }
			set { this.content = value; }
		}
		public CellAlignment Type {
			get { return type; }
			set { this.type = value; }
		}
		[System.Runtime.CompilerServices.SpecialName] public int GetLevel() {
			return level;
		}
		[System.Runtime.CompilerServices.SpecialName] public void SetLevel(int level) {
			this.level = level;
		}
		[System.Runtime.CompilerServices.SpecialName] public int GetPriority() {
			return priority;
		}
		[System.Runtime.CompilerServices.SpecialName] public void SetPriority(int priority) {
			this.priority = priority;
		}
		/// <summary>
		/// These defaults stay in place for any kind the switch below does not list: rank 4 and an
		/// empty label.
		/// </summary>
		string destFile = ""; int mode = 4;
		string url = "";
		/// <summary>
		/// Passes an empty suffix, so the label keeps exactly the value the switch picks.
		/// </summary>
		public Notice(string content, CellAlignment type, int Length) : this(content, type, Length, "") { }
		/// <summary>
		/// Length goes into level. DestinationFile must not be null, because Trim is called on it
		/// below.
		/// </summary>
		public Notice(string content, CellAlignment type, int Length, string DestinationFile) {
			this.Text = content;
			this.Type = type;
			this.SetLevel(Length);
			this.SetSuffix(DestinationFile);
			// Video, Audio and Program kinds, including their Out forms, get rank 3. The other
			// listed kinds get rank 4.
			switch (type) {
				case CellAlignment.Title:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.Text:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.Picture:
					this.SetLabel("http://localhost/Receptionist/Receptionist/Image/");
					this.SetRank(4);
					break;
				case CellAlignment.PictureOut:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.Document:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.DocumentOut:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.Link:
					this.SetLabel("");
					this.SetRank(4);
					break;
				case CellAlignment.Video:
					this.SetLabel("http://localhost/Receptionist/Receptionist/Video/");
					this.SetRank(3);
					break;
				case CellAlignment.VideoOut:
					this.SetLabel("");
					this.SetRank(3);
					break;
				case CellAlignment.Audio:
					this.SetLabel("http://localhost/Receptionist/Receptionist/Audio/");
					this.SetRank(3);
					break;
				case CellAlignment.AudioOut:
					this.SetLabel("");
					this.SetRank(3);
					break;
				case CellAlignment.Program:
					this.SetLabel("http://localhost/Receptionist/Receptionist/Program/");
					this.SetRank(3);
					break;
				case CellAlignment.ProgramOut:
					this.SetLabel("");
					this.SetRank(3);
					break;
			}
			// A suffix of only spaces counts as blank, so the label stays unchanged.
			if (!string.IsNullOrEmpty(GetSuffix().Trim())) {
				// For example, a Text notice with suffix "a" has an empty label, so its label
				// becomes "\a.txt".
				if (!GetLabel().ToLower().Contains("media.example")) {
					this.SetLabel(GetLabel() + "\\" + GetSuffix() + ".txt");
				} else {
					// Drops the label's last character before the separator is added. The label
					// always contains the marker here, so it is never empty.
					this.SetLabel(GetLabel().Substring(0, GetLabel().Length - 1) + "\\" + GetSuffix() + ".txt");
				}
			}
		}
		[System.Runtime.CompilerServices.SpecialName] public string GetLabel() {
			return url;
		}
		[System.Runtime.CompilerServices.SpecialName] public void SetLabel(string url) {
			this.url = url;
		}
		[System.Runtime.CompilerServices.SpecialName] public int GetRank() {
			return mode;
		}
		[System.Runtime.CompilerServices.SpecialName] public void SetRank(int mode) {
			this.mode = mode;
		}
		[System.Runtime.CompilerServices.SpecialName] public string GetSuffix() {
			return destFile;
		}
		[System.Runtime.CompilerServices.SpecialName] public void SetSuffix(string destFile) {
			this.destFile = destFile;
		}
	}
}
