/*
 * Progress dialog with no control box. With Step at 1, the caller sets ProgressMax to the total
 * number of steps and calls IncreaseProgress once for each step.
 */
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// نوار پیشرفت بازیابی اطلاعات: یک گام برای هر جدول
    /// </summary>
    public class ProgressForm : LocalForm
    {
        public ProgressForm()
        {
            InitializeComponent();
        }

        public int ProgressMax
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public void IncreaseProgress()
        {
            progressBar.PerformStep();
            // Pumps pending messages so the bar repaints while the caller's loop keeps the UI
            // thread busy.
            Application.DoEvents();
        }

        #region Windows Form Designer generated code
        private ProgressBar progressBar;

        private void InitializeComponent()
        {
            progressBar = new ProgressBar { Dock = DockStyle.Fill, Step = 1, Name = "progressBar" };
            ClientSize = new Size(384, 41);
            ControlBox = false;
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "ProgressForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "در حال بازیابی اطلاعات...";
        }
        #endregion
    }
}
