/*
 * Validation event data that starts as passing, with default handling on and an empty error
 * string, and may name a control.
 */
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class ValidateProEventArgs : EventArgs
    {
        public ValidateProEventArgs()
        {
            this.ValidateOK = true;
            this.PerformDefault = true;
            this.ErrorString = "";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the passing defaults are in place before
        /// the control is stored.
        /// </summary>
        public ValidateProEventArgs(Control control)
            : this()
        {
            this.Control = control;
        }

        public string ErrorString { get; set; }

        public bool ValidateOK { get; set; }

        public bool PerformDefault { get; set; }

        public Control Control { get; private set; }
    }
}
