using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZalteZo.Tests
{
    /// <summary>What the tests use to drive the program's forms through their own fields and handlers.</summary>
    static class FormDriver
    {
        /// <summary>
        /// Non-public members are included so the designer's private fields and the private event
        /// handlers can be reached.
        /// </summary>
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A field of the form (or of one of its base classes).</summary>
        public static T F<T>(object o, string name)
        {
            // GetField with these flags does not return private fields declared on a base class,
            // so each type up the chain is asked in turn; the most derived match wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs an event handler of the form (or of one of its base classes), as a click does.</summary>
        public static void Click(object o, string name)
        {
            // Same walk as F, for handlers declared on a base form.
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetMethod(name, Any) != null) { t.GetMethod(name, Any).Invoke(o, new object[] { o, EventArgs.Empty }); return; }
        }

        /// <summary>Runs `act` on the next modal form named `type` once it is open (the caller's handler blocks in ShowDialog).</summary>
        public static void WhenOpen(string type, Action<Form> act)
        {
            // A Windows Forms timer ticks on the thread's message loop, and ShowDialog runs a
            // nested loop, so ticks keep coming while the caller is blocked.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == type && x.Visible);
                if (f == null) return;
                // Stopped before act runs, because act may itself block in a dialog and the ticks
                // during it would run act again.
                timer.Stop();
                act(f);
            };
            timer.Start();
        }

        /// <summary>The next MessageBoxFa is answered with the button `text`.</summary>
        public static void Answer(string text) => WhenOpen("MessageBoxFa", m => m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == text).PerformClick());

        /// <summary>
        /// Pre-order: each control, then all its descendants. c itself is not in the result.
        /// </summary>
        public static IEnumerable<Control> Flatten(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flatten(x)));
    }
}
