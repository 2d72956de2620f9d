/*
 * Lists every row of the Version table in ID order, numbered from 1, under a label showing the
 * running assembly's version. The constructor fills the label, and the Load handler opens the
 * shared DataAccess.MainConnection, reads the rows into the list and closes the connection again.
 */
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Forms;

namespace ZalteZo.About
{
    /// <summary>
    /// تاریخچه نسخه‌ها: نسخه‌هایی که بانک اطلاعات از سر گذرانده (جدول Version) و نسخه کنونی برنامه؛
    /// پس از به‌روزرسانی برنامه هم باز می‌شود
    /// </summary>
    public class HistoryForm : LocalForm
    {
        private Label lblVersion;
        private ListView listVersions;

        public HistoryForm()
        {
            InitializeComponent();
            lblVersion.Text = "نسخه کنونی برنامه: " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void HistoryForm_Load(object sender, System.EventArgs e)
        {
            ValdaLor.Code.Utils.OpenConnection();
            OleDbCommand comm = new OleDbCommand("SELECT ID, [Version] FROM Version ORDER BY ID", DataAccess.MainConnection);
            using (OleDbDataReader read = comm.ExecuteReader())
            {
                // The counter numbers the list from 1 whatever the IDs are, so IDs 3, 7 and 9 show
                // as rows 1, 2 and 3.
                int row = 0;
                while (read.Read())
                    listVersions.Items.Add(new ListViewItem(new[] { (++row).ToString(), read[1].ToString() }));
            }
            DataAccess.MainConnection.Close();
        }

        private void InitializeComponent()
        {
            lblVersion = new Label { Name = "lblVersion", Dock = DockStyle.Top, Height = 30, Padding = new Padding(6), Font = new Font(Font, FontStyle.Bold) };
            listVersions = new ListView { Name = "listVersions", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            listVersions.Columns.Add("ردیف", 60);
            listVersions.Columns.Add("نسخه", 200);
            SuspendLayout();
            // 
            // HistoryForm
            // 
            ClientSize = new Size(420, 300);
            Controls.Add(listVersions);
            Controls.Add(lblVersion);
            Name = "HistoryForm";
            Text = "تاریخچه نسخه ها";
            Load += new System.EventHandler(HistoryForm_Load);
            ResumeLayout(false);
        }
    }
}
