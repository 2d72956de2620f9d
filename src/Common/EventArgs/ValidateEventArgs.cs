/*
 * Event data holding a value under validation, fixed at construction, plus a flag handlers may
 * set, which starts false.
 */
using System;

namespace ValdaLor.Controls
{
    public class ValidateEventArgs : EventArgs
    {
        public ValidateEventArgs(object value)
        {
            this.Value = value;
            this.ExceptionSuppress = false;
        }

        public object Value { get; private set; }

        public bool ExceptionSuppress { get; set; }
    }
}
