/*
 * Dialog that sends an entered amount to the default card reader and shows the reader's reply.
 * Load fetches the default Pos and leaves the send button disabled when none is defined. Each send
 * validates the amount, disables the button, and hands the amount to a fresh copy of that Pos. The
 * ResultReceived event on that copy writes the reply into lblResult and re-enables the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FormHelpers;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Tools
{
    /// <summary>
    /// ارسال یک مبلغ به کارتخوان پیش فرض و نمایش پاسخ دستگاه
    /// </summary>
    public class PosPriceForm : LocalForm
    {
        /// <summary>
        /// Null when no default reader exists; btnPos then stays disabled, so the button does not
        /// reach the click handler with this null.
        /// </summary>
        private Pos defaultPos;
        private IContainer components;
        private ValidatorExtender valSend;
        private NumericTextBox txtPrice;
        private Label lblPos, lblResult;
        private Button btnPos, btnClose;

        public PosPriceForm()
        {
            InitComponent();
        }

        private void PosPriceForm_Load(object sender, EventArgs e)
        {
            defaultPos = Pos.GetDefault();
            lblPos.Text = defaultPos == null ? "کارتخوان پیش فرض تعریف نشده است." : "کارتخوان: " + defaultPos.Name;
            btnPos.Enabled = defaultPos != null;
        }

        private void btnPos_Click(object sender, EventArgs e)
        {
            if (!valSend.Validate()) return;
            // Disabled until a reply arrives, so this button cannot start a second send while one
            // is pending; Pos_ResultReceived turns it back on.
            btnPos.Enabled = false;
            lblResult.Text = Localization.Get("Please enter your Credit Card in POS.", Utils.DisplayData.DisplayLanguageName);
            // Each click works on a new copy, so this click's handler is the only one subscribed
            // to it and defaultPos gains no subscriptions.
            Pos pos = Pos.CreateCopy(defaultPos);
            pos.ResultReceived += Pos_ResultReceived;
            // The box allows no negatives and no decimals, so a whole, non-negative amount is
            // sent.
            pos.PosSend(txtPrice.GetValue());
        }

        /// <summary>
        /// Receives the reply text from the Pos copy and updates the label and button through
        /// ControlHelper, not through the controls' properties directly.
        /// </summary>
        private void Pos_ResultReceived(string msg)
        {
            ControlHelper.SetText(lblResult, msg);
            ControlHelper.EnabledButtonAndObserveToolTip(btnPos, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitComponent()
        {
            components = new Container();
            valSend = new ValidatorExtender(components);
            // Whole, non-negative amounts only, at most 17 characters long.
            txtPrice = new NumericTextBox { AcceptNegative = false, HasDecimal = false, Location = new Point(80, 45), MaxLength = 17, Size = new Size(160, 21),
                RightToLeft = RightToLeft.No, Name = "txtPrice", TabIndex = 0 };
            valSend.SetRequiredErrorMessage(txtPrice, ValdaLor.Data.Resources.EmptyError);
            lblPos = new Label { AutoSize = true, Location = new Point(80, 15), Name = "lblPos" };
            lblResult = new Label { Location = new Point(12, 80), Size = new Size(310, 40), ForeColor = Color.DarkRed, Name = "lblResult" };
            btnPos = new Button { Location = new Point(12, 130), Size = new Size(150, 23), Text = "پرداخت با کارتخوان", Name = "btnPos", TabIndex = 1, UseVisualStyleBackColor = true };
            btnPos.Click += btnPos_Click;
            btnClose = new Button { Location = new Point(247, 130), Size = new Size(75, 23), Text = "بستن", DialogResult = DialogResult.Cancel, Name = "btnClose", UseVisualStyleBackColor = true };
            // Enter triggers btnPos; Escape closes the form through btnClose's Cancel result.
            AcceptButton = btnPos;
            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(334, 165);
            Controls.AddRange(new Control[] { lblPos, txtPrice, new Label { AutoSize = true, Location = new Point(250, 48), Text = "مبلغ" },
                new CurrencyLabel { AutoSize = true, Location = new Point(40, 48) }, lblResult, btnPos, btnClose });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "PosPriceForm";
            Text = "دریافت مبلغ با کارتخوان";
            Load += PosPriceForm_Load;
        }
    }
}
