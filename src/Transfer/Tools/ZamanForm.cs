/*
 * Shows a date-and-time dialog with an analog clock, a digital time label and today's date in
 * three forms: through PersianDateHelper, through ToLongDateString, and through the Qamari helpers
 * in Zaman. The constructor builds the controls, runs the base Init, sets the fonts and starts the
 * timer. The Load handler fills the date labels once, so they are not refreshed while the form
 * stays open. Each timer tick rewrites only the time label.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.AnalogClock;
using System.Drawing;

namespace ZalteZo.Tools
{
    /// <summary>
    /// Summary description for Zaman.
    /// </summary>
    public class ZamanForm : ValdaLor.Forms.LocalProForm
    {
        private System.Windows.Forms.Button btnOk;
        private ValdaLor.AnalogClock.Clock clock;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblMiladiDate;
        private System.Windows.Forms.Label lblQamariDate;
        private System.Windows.Forms.Label lblClockMelali;
        private System.Windows.Forms.Timer clockTimer;
        private System.ComponentModel.IContainer components;

        public ZamanForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Init runs after InitializeComponent, so the designer controls already exist. The
            // font assignments follow it, so these three labels end with the small software font,
            // while lblMiladiDate keeps its designer font.
            this.Init();
            this.lblDate.Font = ControlTools.GetSoftwareFontSmall();
            this.lblQamariDate.Font = ControlTools.GetSoftwareFontSmall();
            this.lblClockMelali.Font = ControlTools.GetSoftwareFontSmall();
            // Until the first tick, the time label shows its designer placeholder text.
            this.clockTimer.Start();
        }
        //------------------------------------------------------------
        private void frmZaman_Load(System.Object a, System.EventArgs b) 
        {
            // The offset is taken for DateTime.Now at load, so a daylight-saving change while the
            // form is open is not picked up.
            this.clock.UtcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            this.lblDate.Text = Formatting.PersianDateHelper.PersianWeekdayName(DateTime.Today) + StringTable.StringLookup.WLwPSz9dCRr(60345478 ^ 59886848) + Formatting.PersianDateHelper.FormatPersianDateLong(DateTime.Today);
            this.lblMiladiDate.Text = DateTime.Today.ToLongDateString();
            this.lblQamariDate.Text = ValdaLor.Classes.Zaman.GetQamariDay(DateTime.Today) + StringTable.StringLookup.WLwPSz9dCRr(-1544009532 << 3 ^ 533415846) + ValdaLor.Classes.Zaman.GetLongQamariDate(DateTime.Today);
        }
        //------------------------------------------------------------
        private void btnOk_Click(System.Object a, System.EventArgs b) 
        {
            this.Close();
        }
        //-------------------------------------------------------------
        private void ClockTimerFunction(System.Object a, System.EventArgs b) 
        {			
            // The pattern is looked up again on every tick.
            this.lblClockMelali.Text = DateTime.Now.ToString(StringTable.StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1904646351));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    // clockTimer was created with this container, so disposing the container also
                    // disposes the timer.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.clock = new ValdaLor.AnalogClock.Clock();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblMiladiDate = new System.Windows.Forms.Label();
            this.lblQamariDate = new System.Windows.Forms.Label();
            this.lblClockMelali = new System.Windows.Forms.Label();
            this.clockTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.lblFormName.BackColor = System.Drawing.SystemColors.Control;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(313, 235);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "بستن";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // clock
            // 
            this.clock.AccessibleDescription = "";
            this.clock.AccessibleName = "";
            this.clock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
            this.clock.BackColor = System.Drawing.Color.White;
            this.clock.BigMarkers = new ValdaLor.AnalogClock.Marker[] {
            new ValdaLor.AnalogClock.Marker("", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null)};
            this.clock.BorderStyle = ValdaLor.AnalogClock.BorderStyles.Circle;
            this.clock.CenterPoint.Color = System.Drawing.Color.White;
            this.clock.CenterPoint.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock.CenterPoint.RelativeRadius = 0.03F;
            this.clock.CenterPoint.Tag = null;
            this.clock.HourHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock.HourHand.RelativeRadius = 0.6F;
            this.clock.HourHand.Tag = null;
            this.clock.HourHand.Width = 4F;
            this.clock.Location = new System.Drawing.Point(21, 72);
            this.clock.MinuteHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock.MinuteHand.RelativeRadius = 0.8F;
            this.clock.MinuteHand.Tag = null;
            this.clock.MinuteHand.Width = 3F;
            this.clock.Name = "clock";
            this.clock.SecondHand.Color = System.Drawing.Color.Red;
            this.clock.SecondHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock.SecondHand.RelativeRadius = 0.9F;
            this.clock.SecondHand.Tag = null;
            this.clock.SecondHand.Width = 2F;
            this.clock.Size = new System.Drawing.Size(130, 130);
            this.clock.SmallMarkers = new ValdaLor.AnalogClock.Marker[] {
            new ValdaLor.AnalogClock.Marker("", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 84F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 78F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 72F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 66F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 54F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 48F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 42F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 36F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 24F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 18F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 12F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 6F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 354F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 348F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 342F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 336F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 324F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 318F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 312F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 306F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 294F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 288F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 282F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 276F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 264F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 258F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 252F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 246F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 234F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 228F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 222F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 216F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 204F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 198F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 192F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 186F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 174F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 168F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 162F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 156F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 144F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 138F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 132F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 126F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 114F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 108F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 102F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null),
            new ValdaLor.AnalogClock.Marker("", 96F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Ellipse, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.Anti_Alias, null)};
            this.clock.Symbols = new ValdaLor.AnalogClock.Symbol[] {
            new ValdaLor.AnalogClock.Symbol("", 90F, "12", new System.Drawing.Font("B Lotus", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 0, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 60F, "1", new System.Drawing.Font("HelveticaCE35", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 1, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 30F, "2", new System.Drawing.Font("Like SchoolTime", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 2, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 0F, "3", new System.Drawing.Font("Whitney Black", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 3, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 330F, "4", new System.Drawing.Font("Scada", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 4, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 300F, "5", new System.Drawing.Font("Sakkal Majalla", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 5, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 270F, "6", new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 6, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 240F, "7", new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 7, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 210F, "8", new System.Drawing.Font("New Century Scholl", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 8, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 180F, "9", new System.Drawing.Font("Book Antiqua", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 9, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 150F, "10", new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 10, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
            new ValdaLor.AnalogClock.Symbol("", 120F, "11", new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 11, true, true, ValdaLor.AnalogClock.SymbolStyle.Graphical, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null)};
            this.clock.TabIndex = 16;
            this.clock.TabStop = false;
            this.clock.Tag = "";
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(168, 65);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(220, 30);
            this.lblDate.TabIndex = 17;
            this.lblDate.Text = "شنبه ۱۰ خرداد ۱۳۸۲";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMiladiDate
            // 
            this.lblMiladiDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMiladiDate.Location = new System.Drawing.Point(168, 106);
            this.lblMiladiDate.Name = "lblMiladiDate";
            this.lblMiladiDate.Size = new System.Drawing.Size(220, 30);
            this.lblMiladiDate.TabIndex = 17;
            this.lblMiladiDate.Text = "Wednesday, January 15, 2014";
            this.lblMiladiDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQamariDate
            // 
            this.lblQamariDate.Location = new System.Drawing.Point(168, 147);
            this.lblQamariDate.Name = "lblQamariDate";
            this.lblQamariDate.Size = new System.Drawing.Size(220, 30);
            this.lblQamariDate.TabIndex = 17;
            this.lblQamariDate.Text = "شنبه ۱۰ جمادی الثانی ۱۴۲۰";
            this.lblQamariDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClockMelali
            // 
            this.lblClockMelali.Location = new System.Drawing.Point(168, 188);
            this.lblClockMelali.Name = "lblClockMelali";
            this.lblClockMelali.Size = new System.Drawing.Size(220, 30);
            this.lblClockMelali.TabIndex = 17;
            this.lblClockMelali.Text = "۰۹:۵۹:۱۶";
            this.lblClockMelali.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clockTimer
            // 
            this.clockTimer.Tick += new System.EventHandler(this.ClockTimerFunction);
            // 
            // ZamanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(400, 270);
            this.Controls.Add(this.lblClockMelali);
            this.Controls.Add(this.lblQamariDate);
            this.Controls.Add(this.lblMiladiDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.clock);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZamanForm";
            this.Text = "Date & Time - تاریخ و زمان";
            this.Load += new System.EventHandler(this.frmZaman_Load);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.lblFormName, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblSep, 0);
            this.Controls.SetChildIndex(this.clock, 0);
            this.Controls.SetChildIndex(this.lblDate, 0);
            this.Controls.SetChildIndex(this.lblMiladiDate, 0);
            this.Controls.SetChildIndex(this.lblQamariDate, 0);
            this.Controls.SetChildIndex(this.lblClockMelali, 0);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
