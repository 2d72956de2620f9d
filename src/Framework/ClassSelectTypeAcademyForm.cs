/*
 * Shows a fixed-size dialog with two side-by-side buttons. Clicking either one builds a
 * ClassAddForm into the static AddForm, choosing its label string by the button's Tag, and then
 * closes with DialogResult.OK. Callers read AddForm after the dialog returns. Hover handlers shade
 * whichever button the pointer is over.
 */
using ValdaLor.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalteZo.Framework
{
    public class ClassSelectTypeAcademyForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Shared across instances and reset to null by each constructor, so a form from an earlier
        /// open is not picked up.
        /// </summary>
        public static ClassAddForm AddForm;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Button btnExit;
        private Button btnNew;

        public ClassSelectTypeAcademyForm()
        {
            this.InitializeComponent();

            AddForm = null;

            var font = ValdaLor.Code.Utils.DisplayData.SoftwareFont;
            // Runs after InitializeComponent so it overrides the designer font: a 9pt software
            // font gives 17pt. Both buttons share one Font object.
            this.btnNew.Font = this.btnExit.Font = new Font(font.FontFamily, font.Size + 8);
        }

        void Button_Click(object sender, EventArgs e)
        {
            // Tag, not Text, selects the case. A null Tag would throw here.
            string Name = ((Control)sender).Tag.ToString();


            switch (Name)
            {
                case "New":
                    AddForm = new ClassAddForm(1, "زمانی");
                    break;

                case "Rewia":
                    AddForm = new ClassAddForm(1, "جلسات");
                    break;

                default:
                    break;
            }

            // OK is returned even when no case matched and AddForm stays null, so callers must
            // check AddForm.
            DialogResult = DialogResult.OK;
            this.Close();
        }
        void Button_MouseEnter(object sender, EventArgs e)
        {
            switch (((Control)sender).Tag.ToString())
            {
                case "New":
                    // Hover uses 200 for red and green, darker than the designer's 220, which
                    // MouseLeave restores.
                    this.btnNew.BackColor = Color.FromArgb(255, 200, 200, 255);
                    break;
                case "Rewia":
                    this.btnExit.BackColor = Color.FromArgb(255, 200, 200, 255);
                    break;
                default:
                    break;
            }
        }
        void Button_MouseLeave(object sender, EventArgs e)
        {
            switch (((Control)sender).Tag.ToString())
            {
                case "New":
                    this.btnNew.BackColor = Color.FromArgb(255, 220, 220, 255);
                    break;
                case "Rewia":
                    this.btnExit.BackColor = Color.FromArgb(255, 220, 220, 255);
                    break;
                default:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassSelectTypeAcademyForm));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.btnNew = new Button();
            this.btnExit = new Button();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.btnExit, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.btnNew, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(3, 3);
            this.tableLayoutPanel.Name = StringTable.StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833607014);
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new Size(728, 255);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.TabStop = true;

            this.btnNew.BackColor = Color.FromArgb(220, 220, 255);
            this.btnNew.Dock = DockStyle.Fill;
            this.btnNew.FlatAppearance.BorderColor = Color.Gray;
            this.btnNew.FlatStyle = FlatStyle.Flat;
            this.btnNew.Font = new Font(StringTable.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734884384), 11.25F, FontStyle.Bold);
            this.btnNew.Location = new Point(367, 3);
            this.btnNew.Name = StringTable.StringLookup.WLwPSz9dCRr(~851757534 ^ -852334431);
            this.btnNew.Size = new Size(358, 249);
            this.btnNew.TabIndex = 7;
            this.btnNew.Tag = "New";
            this.btnNew.Text = StringTable.StringLookup.WLwPSz9dCRr(1144799035 ^ 1144349101);
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new EventHandler(this.Button_Click);
            this.btnNew.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.btnNew.MouseLeave += new EventHandler(this.Button_MouseLeave);

            this.btnExit.BackColor = Color.FromArgb(220, 220, 255);
            this.btnExit.Dock = DockStyle.Fill;
            this.btnExit.FlatAppearance.BorderColor = Color.Gray;
            this.btnExit.FlatStyle = FlatStyle.Flat;
            this.btnExit.Font = new Font(StringTable.StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1043974439), 11.25F, FontStyle.Bold);
            this.btnExit.Location = new Point(3, 3);
            this.btnExit.Name = StringTable.StringLookup.WLwPSz9dCRr(~851757534 ^ -852334437);
            this.btnExit.Size = new Size(358, 249);
            this.btnExit.TabIndex = 8;
            this.btnExit.Tag = "Rewia";
            this.btnExit.Text = StringTable.StringLookup.WLwPSz9dCRr(567480967 ^ 567954519);
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.Button_Click);
            this.btnExit.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.btnExit.MouseLeave += new EventHandler(this.Button_MouseLeave);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(734, 261);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(StringTable.StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303579512));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(750, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(750, 300);
            this.Name = StringTable.StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819854597);
            this.Padding = new Padding(3);
            this.Text = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(164819796)) ^ -165391460);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
