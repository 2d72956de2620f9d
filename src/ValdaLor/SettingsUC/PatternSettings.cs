/*
 * Edits the numbering patterns held in LauncherSettings.Patterns in a grid, one row per pattern.
 * Init rebuilds the rows in array order. The save handler walks the array by index, copies each
 * row back into the pattern at the same position, and then stores everything with a single
 * Pattern.SaveDB call. Init must run before a save, because the save reads grid row i for pattern
 * i.
 */
using System;
using System.Windows.Forms;
using Branding;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// تنظیم الگوهای شماره‌گذاری (کد اعضا و مربیان)
    /// </summary>
    public class PatternSettings : UserControl
    {
        private DataGridView gridPatterns;
        private Button btnSave;

        public PatternSettings()
        {
            // Rows can't be added or deleted, so grid row i keeps matching
            // LauncherSettings.Patterns[i] for the save loop.
            gridPatterns = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            gridPatterns.Columns.Add("Name", "عنوان");
            gridPatterns.Columns.Add("PatternCode", "الگو (YYYY, MM, DD, FYYYY, FMM, FDD, NUM)");
            DataGridViewComboBoxColumn reset = new DataGridViewComboBoxColumn { Name = "ResetCode", HeaderText = "شروع دوباره شماره" };
            // The combo offers the strings for reset IDs 0 to 7, so an item's position in the list
            // equals its ID.
            for (int i = 0; i < 8; i++)
                reset.Items.Add(Pattern.GetResetString(i));
            gridPatterns.Columns.Add(reset);
            gridPatterns.Columns.Add("Start", "شماره آغاز");
            gridPatterns.Columns[0].ReadOnly = true;
            gridPatterns.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom };
            btnSave.Click += btnSave_Click;
            Controls.Add(gridPatterns);
            Controls.Add(btnSave);
        }

        /// <summary>
        /// Clears and refills the rows in Patterns order. The reset cell shows the string for the
        /// ID that GetResetID derives from the stored ResetCode.
        /// </summary>
        public void Init()
        {
            gridPatterns.Rows.Clear();
            foreach (Pattern pat in LauncherSettings.Patterns)
                gridPatterns.Rows.Add(pat.Name, pat.PatternCode, Pattern.GetResetString(Pattern.GetResetID(pat.ResetCode)), pat.Start.ToString());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < LauncherSettings.Patterns.Length; i++)
            {
                DataGridViewCellCollection cells = gridPatterns.Rows[i].Cells;
                int start;
                LauncherSettings.Patterns[i].PatternCode = Convert.ToString(cells[1].Value);
                // The combo cell's selected text is written as ResetCode exactly as it appears.
                LauncherSettings.Patterns[i].ResetCode = Convert.ToString(cells[2].Value);
                // Start changes only if the cell text parses as an int: "0015" stores 15, while
                // "12a" or an empty cell leaves the old Start.
                if (int.TryParse(Convert.ToString(cells[3].Value), out start))
                    LauncherSettings.Patterns[i].Start = start;
            }
            // Saves once, after every pattern has been updated in memory.
            Pattern.SaveDB();
        }
    }
}
