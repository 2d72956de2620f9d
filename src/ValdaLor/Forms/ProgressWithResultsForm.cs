/*
 * Shows progress through a batch, one result row per item. The caller sets ProgressMax, calls
 * AddResult once per item and calls Done at the end. Close stays disabled until Done is called.
 */
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// پیشرفت یک عملیات گروهی با نتیجه هر مورد
    /// </summary>
    public class ProgressWithResultsForm : LocalForm
    {
        private ProgressBar progressBar;
        private ListView listResults;
        private Button btnClose;

        public ProgressWithResultsForm()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public int ProgressMax
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        /// <summary>
        /// Each call advances the bar by one step, stopping at Maximum. DoEvents lets the list and
        /// the bar repaint while the caller's loop still holds the UI thread.
        /// </summary>
        public void AddResult(int id, string message)
        {
            listResults.Items.Add(new ListViewItem(new[] { id.ToString(), message }));
            if (progressBar.Value < progressBar.Maximum)
                progressBar.Value++;
            Application.DoEvents();
        }

        public void Done()
        {
            // Fills the bar even when fewer results than ProgressMax were added.
            progressBar.Value = progressBar.Maximum;
            btnClose.Enabled = true;
        }

        private void InitializeComponent()
        {
            progressBar = new ProgressBar { Dock = DockStyle.Top };
            listResults = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listResults.Columns.Add("شناسه", 70);
            listResults.Columns.Add("نتیجه", 300);
            btnClose = new Button { Text = "بستن", Dock = DockStyle.Bottom, Enabled = false };
            btnClose.Click += (s, e) => Close();
            Controls.Add(listResults);
            Controls.Add(progressBar);
            Controls.Add(btnClose);
            ClientSize = new System.Drawing.Size(420, 320);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
