/*
 * Masked time box that takes hours and minutes, or hours, minutes and seconds when ShowSeconds is
 * set. Switching ShowSeconds swaps the mask between those two layouts; the other settings are
 * plain properties.
 */
using System.Windows.Forms;

namespace ValdaLor.EasyMaskedTextBox
{
    public enum ValueFixMode { None, MaxValue, MinValue }

    /// <summary>
    /// جعبه ساعت (ساعت:دقیقه، یا با ثانیه)
    /// </summary>
    public class EasyTimePicker : MaskedTextBox
    {
        private bool showSeconds;

        public bool ByDigit { get; set; }
        public bool CaretVisible { get; set; }
        public bool CaretWrapsAround { get; set; }
        public bool ChopRunningText { get; set; }
        public bool DeleteKeyShiftsTextLeft { get; set; }
        public bool EscapeKeyRevertsValue { get; set; }
        public bool ImmediateValueChange { get; set; }
        public bool KeepSelectedIncludesWhitespace { get; set; }
        public bool KeepTokenSelected { get; set; }
        public int MilliDigitsCount { get; set; }
        public bool ShowClock { get; set; }
        public bool ShowUpDown { get; set; }
        public char[] SplitChars { get; set; }
        public bool Use24Hour { get; set; } = true;
        public bool UseMaxValueIfTooLarge { get; set; }
        public bool ValuesCarryOver { get; set; }
        public bool ValuesWrapAround { get; set; }
        public bool ValuesWrapIfNoCarryRoom { get; set; }
        public ValueFixMode ValueTooLargeFixMode { get; set; }
        public ValueFixMode ValueTooSmallFixMode { get; set; }

        public EasyTimePicker()
        {
            Mask = "00:00";
            // Fixed left to right so the digits and colons keep their order under a right-to-left
            // parent.
            RightToLeft = RightToLeft.No;
        }

        public bool ShowSeconds
        {
            get { return showSeconds; }
            // True gives the six-digit mask 00:00:00; false gives the four-digit 00:00 that the
            // constructor also sets.
            set { showSeconds = value; Mask = value ? "00:00:00" : "00:00"; }
        }
    }
}
