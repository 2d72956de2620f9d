/*
 * Imports rows from an .xlsx file. It first shows the ExcelData sample table and a checklist of
 * fields. Opening a file reads each worksheet row into an ExcelRow, passes the list to the
 * caller's Save delegate and replaces the grid with a per-row result table. The checklist decides
 * which columns are read and which take their default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Formatting;
using OfficeOpenXml;

namespace ValdaLor.Forms
{
    /// <summary>
    /// ورود اطلاعات از فایل اکسل: نمونه جدول، انتخاب فایل و ستون‌ها، ذخیره و نمایش نتیجه هر ردیف
    /// </summary>
    public class ExcelImportWizardForm : LocalForm
    {
        private readonly ExcelData data;
        private DataGridView gridRows;
        private CheckedListBox listFields;
        private CheckBox chkOverwrite;
        private Button btnOpen;

        public ExcelImportWizardForm(ExcelData data) : this(data, true)
        {
        }

        /// <param name="canOverwrite">امکان بازنویسی ردیف‌های موجود</param>
        public ExcelImportWizardForm(ExcelData data, bool canOverwrite)
        {
            this.data = data;
            InitializeComponent();
            chkOverwrite.Visible = canOverwrite;
            foreach (ExcelField field in data.Fields)
                listFields.Items.Add(field.Title, true);
            // Sample row 0 supplies the column headers, and the remaining rows become sample grid
            // rows.
            for (int j = 0; j < data.Sample.GetLength(1); j++)
                gridRows.Columns.Add("c" + j, data.Sample[0, j]);
            for (int i = 1; i < data.Sample.GetLength(0); i++)
            {
                object[] cells = new object[data.Sample.GetLength(1)];
                for (int j = 0; j < cells.Length; j++)
                    cells[j] = data.Sample[i, j];
                gridRows.Rows.Add(cells);
            }
        }

        private void listFields_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // List items were added in the same order as data.Fields, so e.Index picks the
            // matching field; a field that cannot be ignored is forced back to checked.
            if (!data.Fields[e.Index].CanIgnore)
                e.NewValue = CheckState.Checked;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel (*.xlsx)|*.xlsx" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                List<ExcelRow> rows = ReadRows(dialog.FileName);
                // Overwrite is passed only when the checkbox is visible and checked, so a form
                // built with canOverwrite false never requests it.
                data.Save(rows, chkOverwrite.Visible && chkOverwrite.Checked);
                ShowResults(rows);
            }
        }

        /// <summary>
        /// خواندن ردیف‌های برگه نخست (ردیف اول عنوان ستون‌هاست)
        /// </summary>
        public List<ExcelRow> ReadRows(string fileName)
        {
            for (int j = 0; j < data.Fields.Count; j++)
                data.Fields[j].Ignored = !listFields.GetItemChecked(j);
            List<ExcelRow> rows = new List<ExcelRow>();
            using (ExcelPackage package = new ExcelPackage(new FileInfo(fileName)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                // Sheet row 1 holds the headers, and field j is read from column j+1, so file
                // columns must follow the Fields order. An empty sheet has no Dimension and yields
                // no rows.
                for (int r = 2; sheet.Dimension != null && r <= sheet.Dimension.End.Row; r++)
                {
                    ExcelRow row = new ExcelRow { Values = new object[data.Fields.Count], IsValid = true, Desc = "" };
                    for (int j = 0; j < data.Fields.Count; j++)
                    {
                        ExcelField field = data.Fields[j];
                        // Convert.ToString turns an empty cell's null into an empty string before
                        // trimming.
                        string text = Convert.ToString(sheet.Cells[r, j + 1].Value).Trim();
                        try
                        {
                            // Ignored fields and blank cells take the field's Default without
                            // conversion; a conversion exception marks the row invalid.
                            row.Values[j] = field.Ignored || text == "" ? field.Default : ConvertValue(field, sheet.Cells[r, j + 1].Value, text);
                        }
                        catch (Exception)
                        {
                            row.IsValid = false;
                            row.Desc = "مقدار نادرست در ستون " + field.Title;
                        }
                        // This check runs after conversion, so for a blank required cell its
                        // message replaces any earlier one; Desc keeps only the last problem found
                        // in the row.
                        if (!field.CanIgnore && text == "")
                        {
                            row.IsValid = false;
                            row.Desc = "ستون " + field.Title + " خالی است";
                        }
                    }
                    // AddResult starts at Fail, the first enum value, and invalid rows are set to
                    // it explicitly before Save.
                    if (!row.IsValid)
                        row.AddResult = AddDBResult.Fail;
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static object ConvertValue(ExcelField field, object cell, string text)
        {
            object value;
            // Date cells arrive as a DateTime or as an OLE Automation serial double; other text is
            // parsed as a Persian date after digit conversion. Parse errors propagate to the catch
            // in ReadRows.
            if (field.Type == ExcelDataType.Date)
                value = cell is DateTime ? cell : cell is double ? DateTime.FromOADate((double)cell) : PersianDateHelper.ParsePersianDate(PersianDateHelper.ToLatinDigits(text));
            else if (field.Type == ExcelDataType.Double)
                value = double.Parse(Classes.StringTools.GetExcellNumber(text), System.Globalization.CultureInfo.InvariantCulture);
            else
                value = text;
            return field.Converter == null ? value : field.Converter(value);
        }

        private void ShowResults(List<ExcelRow> rows)
        {
            // The captions follow AddDBResult order (Fail, Insert, Update, Ignored), so the enum
            // value indexes them.
            string[] results = { "ناموفق", "افزوده شد", "ویرایش شد", "نادیده" };
            gridRows.Rows.Clear();
            gridRows.Columns.Clear();
            gridRows.Columns.Add("Row", "ردیف");
            gridRows.Columns.Add("Result", "نتیجه");
            gridRows.Columns.Add("Desc", "توضیحات");
            for (int i = 0; i < rows.Count; i++)
                gridRows.Rows.Add(i + 1, results[(int)rows[i].AddResult], rows[i].Desc);
            btnOpen.Enabled = false;
        }

        private void InitializeComponent()
        {
            gridRows = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            listFields = new CheckedListBox { Dock = DockStyle.Right, Width = 180, CheckOnClick = true };
            listFields.ItemCheck += listFields_ItemCheck;
            chkOverwrite = new CheckBox { Text = "بازنویسی اطلاعات موجود", Dock = DockStyle.Bottom };
            btnOpen = new Button { Text = "انتخاب فایل اکسل و ورود اطلاعات", Dock = DockStyle.Bottom, Height = 32 };
            btnOpen.Click += btnOpen_Click;
            Controls.Add(gridRows);
            Controls.Add(listFields);
            Controls.Add(chkOverwrite);
            Controls.Add(btnOpen);
            Text = "ورود اطلاعات از اکسل";
            ClientSize = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
