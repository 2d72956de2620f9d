/*
 * Drives the settings form and its tab controls by setting their controls and invoking their
 * btnSave_Click handlers through reflection. It then checks the results by reopening the form and
 * by reading Utils.DisplayData. Each test edits and saves its tabs and closes the form before
 * asserting, so the assertions see what the save path stored rather than the live controls. The
 * first test follows the saved paper choice into the receive list's print path. It catches the
 * print form with a timer that is started before the print handler is called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using Xunit;
using static ZalteZo.Tests.FormDriver;
using ZalteZo.Evidence;

namespace ZalteZo.Tests
{
    /// <summary>The settings form: its tabs save through DisplayInfo into the Display table, and the program reads them back.</summary>
    public class MainSettingsTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Walks from the control's runtime type up through its base types until GetMethod with the
        /// Any flags finds btnSave_Click. It then calls that handler with the control as sender and
        /// returns, so a tab whose handler sits in a base class is saved the same way. The loop
        /// only ends by finding the handler: past System.Object, t is null and the next GetMethod
        /// call throws.
        /// </summary>
        static void Save(object uc)
        {
            for (Type t = uc.GetType(); ; t = t.BaseType)
                if (t.GetMethod("btnSave_Click", Any) != null) { t.GetMethod("btnSave_Click", Any).Invoke(uc, new object[] { uc, EventArgs.Empty }); return; }
        }

        /// <summary>
        /// Selects the first item whose ToString equals text exactly. With no match, FindIndex
        /// gives -1, which clears the selection instead of throwing.
        /// </summary>
        static void Pick(ComboBox c, string text) => c.SelectedIndex = c.Items.Cast<object>().ToList().FindIndex(x => x.ToString() == text);

        /// <summary>
        /// Builds the form for the given start value, shows it, and pumps pending messages with
        /// DoEvents so the form is fully up before a test reads its child controls.
        /// </summary>
        static MainSettingsForm Open(MainSettingsForm.MotabarTypes start)
        {
            MainSettingsForm form = new MainSettingsForm(start);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void PaperSizeAndBackground_AreKeptAndUsed()
        {
            MainSettingsForm form = Open(MainSettingsForm.MotabarTypes.Other);
            // Opening with MotabarTypes.Other must land on tab 0, and the reopen with Log below
            // must land on tab 1; both asserts pin that mapping.
            Assert.Equal(0, F<TabControl>(form, "tabControl1").SelectedIndex);
            object display = F<object>(form, "displaySettings1"), theme = F<object>(form, "themeSettings1");
            Pick(F<ComboBox>(display, "cmbPaper"), "فیش (کاغذ رول)");
            Save(display);
            Pick(F<ComboBox>(theme, "cmbBackground"), "سبز روشن");
            // The preview panel's colour is set directly, and saving the theme tab is expected to
            // store it as DisplayData.BackgroundColor.
            F<Panel>(theme, "pnlPreview").BackColor = Color.FromArgb(10, 20, 30);
            Save(theme);
            form.Close();

            // A fresh form instance is opened so the asserts prove the choices were stored, not
            // merely kept in the old controls.
            form = Open(MainSettingsForm.MotabarTypes.Log);
            Assert.Equal(1, F<TabControl>(form, "tabControl1").SelectedIndex);
            Assert.Equal("فیش (کاغذ رول)", F<ComboBox>(F<object>(form, "displaySettings1"), "cmbPaper").Text);
            Assert.Equal("سبز روشن", F<ComboBox>(F<object>(form, "themeSettings1"), "cmbBackground").Text);
            form.Close();
            // The comparison goes through ToArgb because Color equality also compares how the
            // colour was named, not just its channels.
            Assert.Equal(6, Utils.DisplayData.BackgroundIndex);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Branding.LauncherSettings.ExecutableDirectory, "Background.jpg")));   // the image MainForm.SetBackground shows
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Utils.DisplayData.BackgroundColor.ToArgb());

            // the receive list prints a receipt on the paper size of the settings
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 50000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            // Inserts a receipt first so the receive list has a row to select before printing.
            ReceiveListForm list = new ReceiveListForm();
            list.Show();
            Application.DoEvents();
            F<ValdaLor.Controls.ObjectListView>(list, "listView1").Items[0].Selected = true;
            object mode = null;
            // The Windows Forms timer ticks on the UI thread every 50 ms. Each tick looks for a
            // visible FinancialPrintForm; once it finds one, it stops itself, reads the form's
            // Mode and closes it. If no print form ever appears, mode stays null and the final
            // assert fails.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form print = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "FinancialPrintForm" && x.Visible);
                if (print == null) return;
                timer.Stop();
                mode = F<object>(print, "Mode");
                print.Close();
            };
            timer.Start();
            // Calls the list's print handler through reflection, as a click would, while the timer
            // above watches for the form it opens.
            list.GetType().GetMethod("btnPrint_Click", Any).Invoke(list, new object[] { list, EventArgs.Empty });
            list.Close();
            // Thermal is expected because of the paper choice saved on the display tab at the
            // start of this test.
            Assert.Equal(PrintTypes.Thermal, mode);
        }

        [Fact]
        public void SavingOneTab_KeepsWhatAnotherTabSaved()
        {
            MainSettingsForm form = Open(MainSettingsForm.MotabarTypes.Other);
            object display = F<object>(form, "displaySettings1"), profile = F<object>(form, "profileSettings1");
            // The display tab and the profile tab are saved one after the other. The asserts check
            // that the second save did not overwrite what the first one wrote.
            Pick(F<ComboBox>(display, "cmbNumber"), "لاتین");
            Save(display);
            F<TextBox>(profile, "txtName").Text = "باشگاه آفتاب";
            Save(profile);
            form.Close();
            Assert.Equal(1, Utils.DisplayData.NumberLanguage);
            Assert.Equal("باشگاه آفتاب", Utils.DisplayData.NameText);
        }

        [Fact]
        public void PrintFonts_AreReadBackAsSaved()
        {
            MainSettingsForm form = Open(MainSettingsForm.MotabarTypes.Other);
            object a5 = F<object>(form, "a5Settings1"), thermal = F<object>(form, "thermalSettings1");
            // Replaces entry 3 of the A5 tab's fonts array. The test reads it back as
            // DisplayData.Fonts[8], so the tab's positions are offset in the stored list. A
            // fractional size with combined style flags checks that both survive the round trip.
            F<Font[]>(a5, "fonts")[3] = new Font(FontFamily.GenericSansSerif, 12.5f, FontStyle.Bold | FontStyle.Italic);
            Save(a5);
            F<NumericUpDown>(thermal, "numFishWidth").Value = 80;
            Save(thermal);
            form.Close();
            Font title = Utils.DisplayData.Fonts[8];
            Assert.Equal(12.5f, title.SizeInPoints);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, title.Style);
            // FishWidth comes back as the string "80" even though it was entered through a numeric
            // control.
            Assert.Equal("80", Utils.DisplayData.FishWidth);
        }

        [Fact]
        public void Signatures_KeepEachSheetsEditsWhenSwitching()
        {
            MainSettingsForm form = Open(MainSettingsForm.MotabarTypes.Other);
            object print = F<object>(form, "printSettings1");
            ComboBox kind = F<ComboBox>(print, "cmbKind");
            F<TextBox>(print, "txtDesc").Text = "رسید بدون مهر معتبر نیست";
            F<CheckBox>(print, "chkDesc").Checked = true;
            // The description is set while cmbKind is still at its starting entry, then cmbKind
            // switches to index 2 before the signature is typed. The asserts show the first edit
            // landed in SignDescList[0] and the second in SignDescList[4]. Switching kept the
            // earlier sheet's edits, and enabling one sheet's signature left SignDescList[1]
            // disabled.
            kind.SelectedIndex = 2;
            F<TextBox[]>(print, "txtSigns")[0].Text = "مدیر باشگاه";
            F<CheckBox>(print, "chkSign").Checked = true;
            Save(print);
            form.Close();
            Assert.Equal("رسید بدون مهر معتبر نیست", Utils.DisplayData.SignDescList[0].Desc);
            Assert.True(Utils.DisplayData.SignDescList[0].DescEnable);
            Assert.Equal("مدیر باشگاه", Utils.DisplayData.SignDescList[4].Sign1);
            Assert.True(Utils.DisplayData.SignDescList[4].SignEnable);
            Assert.False(Utils.DisplayData.SignDescList[1].SignEnable);
        }
    }
}
