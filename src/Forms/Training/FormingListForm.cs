/*
 * Loads Forming records for a date range and an optional class into a typed list view, and offers
 * add, edit, copy, delete and print on them. FillFilters fills classes, which FillMethod indexes
 * by the combo's selected position, so it must run before FillMethod. Each dialog or delete that
 * succeeds reloads the list through FillMethod. Printing builds an HTML attendance sheet in a
 * hidden WebBrowser and opens the print dialog once the page has loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Properties;
using Formatting;
using Reporting;
using Tools;

namespace ZalteZo.PersonManage {
    public partial class FormingListForm : ListForm {
        List<Forming> formings;
        /// <summary>
        /// Kept in the same order as the combo items, since FillMethod maps cmbClass.SelectedIndex
        /// straight into this list.
        /// </summary>
        List<Class> classes;
        /// <summary>
        /// Reused for every print; a load handler is attached per print and removes itself
        /// afterwards.
        /// </summary>
        WebBrowser printBrowser = new WebBrowser();

        public FormingListForm() {
            InitializeComponent();

            var typedListView = new TypedObjectListView<Forming>(listView1);
            typedListView.GenerateAspectGetters();

            Init(this);
        }

        protected override void FillFilters() {
            classes = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(classes, ref cmbClass);
        }

        protected override void FillMethod() {
            // With no selection the index is -1, so null is passed and GetList gets no class ID.
            int? ClassID = cmbClass.SelectedIndex >=
                0 ? classes[cmbClass.SelectedIndex].ID :
              (int?)null;

            formings = Forming.GetList(faDateFrom.Value,
  faDateTo.Value,
  ClassID);
            listView1.SetObjects(formings);
            statusCount.Text = formings.Count.ToNumberString();

            listView1.DeselectAll();
        }

        /// <summary>
        /// Every button that acts on a selection is toggled together; Add is left out so it stays
        /// usable with nothing selected.
        /// </summary>
        protected override void ControlsEnable(bool en) {
            tsbCopy.Enabled =
            tsbEdit.Enabled = tsbDelete.Enabled =
            tsbPrint.Enabled = tsbSMS.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e) {
            // The handler does nothing while the matching toolbar button is disabled.
            if (!tsbAdd.Enabled) return;

            // Edit passes the selected ID where this passes 0.
            FormingAddForm addForm = new FormingAddForm(0, 0);

            if (addForm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e) {
            if (!tsbEdit.Enabled) return;

            // Only the first selected item is edited, even when several are selected.
            var id = ((Forming)listView1.SelectedObjects[0]).ID;
            FormingAddForm editForm = new FormingAddForm(id, 0);

            if (editForm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        string GetDeleteDescription(int id) {
            return "";
        }

        protected override void btnDelete_Click(object sender, EventArgs e) {
            if (!tsbDelete.Enabled) return;

            // The selected items, a description callback and Forming.Delete go to the helper, and
            // the list reloads only when it returns true.
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, GetDeleteDescription, Forming.Delete))
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e) {
            if (!tsbCopy.Enabled) return;

            // Copy passes the whole Forming object rather than its ID.
            var copyForm = new FormingAddForm((Forming)listView1.SelectedObjects[0]);

            if (copyForm.ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnPrint_Click(object sender, EventArgs e) {
            if (!tsbPrint.Enabled) return;

            var forming = (Forming)listView1.SelectedObjects[0];

            var headers = new List<string> {
              "ردیف",
              "کد پرسنلی",
              "نام",
              "نام خانوادگی",
              "حضور",
              "دلیل غیبت",
            };

            var rows = new List<string[]>();

            var title =
              "فرم حضور و غیاب افراد هنرپیشه " + forming.ClassInfo.Name +
              " در تاریخ " + PersianDateHelper.FormatDisplayDate(forming.Date);

            var presentList = FormingDetail.GetPresentList(
              forming.ID);

            // Serves as the 1-based row number and as the count of rows added.
            int rowNumber = 0;

            foreach (var item in presentList) {
                rowNumber++;

                string[] values = new string[] {
                  rowNumber.ToString(),
                  item.PersonInfo.Code,
                  item.PersonInfo.FirstName,
                  item.PersonInfo.LastName,
                  item.State,
                  "",
            };

                rows.Add(values);
            }
            // Checked after the loop, so an empty list shows a message before any handler is
            // attached or HTML is built.
            if (rowNumber == 0) {
                MessageBoxFa.Show("لیست افراد خالی است.", "",
                  MessageBoxFaButtons.OK,
                  MessageBoxFaIcon.Information);
                return;
            }

            // Subscribed just before DocumentText is set, so the handler fires for this load.
            printBrowser.DocumentCompleted +=
              PrintBrowser_DocumentCompleted;

            printBrowser.DocumentText = ReceiptLayout.CreateHtmlReport(

   title, headers, rows,
              null, true, null);
        }

        void PrintBrowser_DocumentCompleted(object sender,
          WebBrowserDocumentCompletedEventArgs e) {
            // Show Dialog
            printBrowser.ShowPrintDialog();

            // Unsubscribing stops later prints from adding handlers that would open the dialog
            // more than once.
            printBrowser.DocumentCompleted -=
              PrintBrowser_DocumentCompleted;
        }

        protected override void btnSMS_Click(object sender, EventArgs e) {
            // After the enabled check nothing else happens.
            if (!tsbSMS.Enabled) return;
        }

        void FormingListForm_KeyDown(object sender, KeyEventArgs e) {
            // Key presses are passed on to the base form's CheckKeyDown.
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
