using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo
{
    /// <summary>
    /// راهنمای PDF همراه برنامه: فایل از منابع برنامه در پوشه موقت نوشته و به نمایشگر PDF رایانه سپرده می‌شود
    /// </summary>
    public class PdfForm : LocalForm
    {
        private readonly string fileName;
        private Label lblFile;
        private Button btnOpen;

        /// <param name="manifestResourceName">نام منبع PDF در برنامه</param>
        /// <param name="title">عنوان راهنما، نام فایل نوشته شده هم هست</param>
        public PdfForm(string manifestResourceName, string title)
        {
            InitializeComponent();
            Text = title;
            // The title becomes the file name, so it must hold only characters allowed in file
            // names. Opening the same title again overwrites the same temp file.
            fileName = Path.Combine(Path.GetTempPath(), title + ".pdf");
            try
            {
                // The resource name must match an embedded resource exactly. Otherwise the stream
                // is null, and CopyTo then fails outside the IOException catch.
                using (Stream pdf = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName))
                using (FileStream file = File.Create(fileName))
                    pdf.CopyTo(file);
            }
            catch (IOException)
            {
                // فایل از باز شدن پیشین هنوز در نمایشگر باز است؛ همان فایل نوشته شده به کار می‌رود
            }
            lblFile.Text = "فایل راهنما: " + fileName;
        }

        private void PdfForm_Load(object sender, EventArgs e)
        {
            OpenPdf();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenPdf();
        }

        // همانند خروجی اکسل، فایل با برنامه پیش‌فرض رایانه باز می‌شود
        private void OpenPdf()
        {
            try
            {
                // Passing a document path starts the program associated with .pdf. Any failure,
                // such as no associated viewer, ends in the message below.
                Process.Start(fileName);
            }
            catch
            {
                MessageBoxFa.Show("خطا در باز کردن فایل راهنما. برای دیدن آن یک نرم افزار نمایش PDF نصب کنید.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            lblFile = new Label { Name = "lblFile", Location = new Point(12, 12), Size = new Size(456, 40) };
            btnOpen = new Button { Name = "btnOpen", Text = "باز کردن راهنما", Location = new Point(12, 60), Size = new Size(120, 27) };
            btnOpen.Click += new EventHandler(btnOpen_Click);
            SuspendLayout();
            // 
            // PdfForm
            // 
            ClientSize = new Size(480, 100);
            Controls.AddRange(new Control[] { lblFile, btnOpen });
            Name = "PdfForm";
            Load += new EventHandler(PdfForm_Load);
            ResumeLayout(false);
        }
    }
}
