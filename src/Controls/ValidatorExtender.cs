/*
 * Acts as a design-time extender that gives the listed control types Required and ErrorMessage
 * properties and, on demand, checks each registered control for an empty value. One dictionary
 * maps each registered control to its message, and a control counts as required exactly when it is
 * a key in it. The setters add or remove keys, and the Disposed handler drops controls that go
 * away. Validate walks the keys in TabIndex order and raises ValidatePro so handlers can override
 * or extend the check. On the first failing control it shows a balloon tooltip, raises
 * ValidateError and returns false; if none fail it returns true.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    [ProvideProperty("Required", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("RequiredErrorMessage", typeof(System.Windows.Forms.Control))]
    [DesignTimeVisible(true)]
    public class ValidatorExtender : Component, IExtenderProvider, IValidatorPro
    {
        public event EventHandler<ValidateProEventArgs> ValidatePro;

        /// <summary>
        /// The container owns the tooltip, so disposing the extender also disposes it. TipDelay
        /// starts at 2000 to match its DefaultValue attribute, so the designer does not serialize
        /// the initial value.
        /// </summary>
        public ValidatorExtender()
        {
            components = new Container();
            dictionary = new Dictionary<Control, string>();
            toolTip1 = new ToolTip(components)
            {
                IsBalloon = true,
                ToolTipIcon = ToolTipIcon.Error
            };

            TipDelay = 2000;
        }

        /// <summary>
        /// Adding itself to the container lets the form's designer-generated disposal also dispose
        /// this component.
        /// </summary>
        public ValidatorExtender(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Only on explicit disposal (disposing true) is the container, and with it the tooltip,
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((components != null) && disposing)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        /// <summary>
        /// Keys are the required controls; each value is the message shown when that control fails,
        /// empty when only Required was set.
        /// </summary>
        private Dictionary<Control, string> dictionary;
        /// <summary>
        /// Display time in milliseconds passed to every ToolTip.Show call in Validate.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(2000)]
        public int TipDelay { get; set; }

        private ToolTip toolTip1;

        /// <summary>
        /// Handlers may set PerformDefault, ValidateOK and ErrorString on the args, and Validate
        /// reads them after this returns.
        /// </summary>
        private void OnValidatePro(ValidateProEventArgs e)
        {
            if (this.ValidatePro != null)
            {
                this.ValidatePro(this, e);
            }
        }

        /// <summary>
        /// Only these types are offered the properties, and a control that itself implements
        /// IValidatorPro is excluded even when its type is listed.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            return (extendee is EasyMultiColumnComboBox ||
                    extendee is EasyMaskedTextBox.EasyTimePicker ||
                    extendee is EasyDateTime ||
                    extendee is System.Windows.Forms.TextBox ||
                    extendee is System.Windows.Forms.ComboBox ||
                    extendee is System.Windows.Forms.DataGridView ||
                    extendee is System.Windows.Forms.ListView ||
                    extendee is System.Windows.Forms.ListBox ||
                    extendee is System.Windows.Forms.TreeView ||
                    extendee is System.Windows.Forms.NumericUpDown) && !(extendee is IValidatorPro);
        }

        /// <summary>
        /// Turning Required on registers the control with an empty message only if it is not yet
        /// registered, so an existing message is kept. Turning it off unsubscribes and removes the
        /// control, which also drops its message; removing an absent handler or key does nothing.
        /// </summary>
        [DisplayName("Required")]
        [Category("Validation")]
        [Browsable(true)]
        [DefaultValue(false)]
        public void SetRequired(Control extendee, bool value)
        {
            if (value)
            {
                if (!this.dictionary.ContainsKey(extendee))
                {
                    this.dictionary.Add(extendee, "");
                    // Subscribing once per registration lets a disposed control leave the
                    // dictionary so Validate never visits it.
                    extendee.Disposed += new EventHandler(control_Disposed);
                }
            }
            else
            {
                extendee.Disposed -= new EventHandler(control_Disposed);
                this.dictionary.Remove(extendee);
            }
        }

        /// <summary>
        /// Required is read from dictionary membership, so setting a non-empty ErrorMessage alone
        /// also makes this true.
        /// </summary>
        [DisplayName("Required")]
        [Category("Validation")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool GetRequired(Control extendee)
        {
            return this.dictionary.ContainsKey(extendee);
        }

        /// <summary>
        /// An empty message unregisters the control, so clearing ErrorMessage also clears Required.
        /// A non-empty message registers the control, which makes it required, or replaces the
        /// message it already has.
        /// </summary>
        [DisplayName("ErrorMessage")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Validation")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public void SetRequiredErrorMessage(Control extendee, string value)
        {
            if (value == "")
            {
                if (this.dictionary.ContainsKey(extendee))
                {
                    extendee.Disposed -= control_Disposed;
                    this.dictionary.Remove(extendee);
                }
            }
            else
            {
                if (!this.dictionary.ContainsKey(extendee))
                {
                    this.dictionary.Add(extendee, value);
                    extendee.Disposed += control_Disposed;
                }
                else
                {
                    dictionary[extendee] = value;
                }
            }
        }

        /// <summary>
        /// The sender is the control whose Disposed fired, one this extender subscribed to when
        /// registering it.
        /// </summary>
        private void control_Disposed(object sender, EventArgs e)
        {
            this.dictionary.Remove((Control)sender);
        }

        /// <summary>
        /// Unregistered controls report an empty string, matching the DefaultValue.
        /// </summary>
        [DisplayName("ErrorMessage")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Validation")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public string GetRequiredErrorMessage(Control extendee)
        {
            if (!this.dictionary.ContainsKey(extendee))
            {
                return "";
            }
            else
            {
                return this.dictionary[extendee];
            }
        }

        /// <summary>
        /// 验证是否出错
        /// </summary>
        public event EventHandler<ValidateEventArgs> ValidateError;
        /// <summary>
        /// The failing control is passed as sender, not the extender, together with args built from
        /// null.
        /// </summary>
        private void OnValidateError(Control a, ValidateEventArgs b)
        {
            if (this.ValidateError != null)
            {
                ValidateError(a, b);
            }
        }

        /// <summary>
        /// Stops at the first control that fails and returns false; returns true when every
        /// registered control passes or is skipped.
        /// </summary>
        public bool Validate()
        {
            // index is the number of registered controls and i counts those visited so far. j
            // steps through TabIndex values from 0 upward, collecting the controls with each
            // value. Example: keys with TabIndex 3 and 5 make j run from 0 to 5, finding nothing
            // at 0–2 and 4, and the loop ends when i reaches 2. Controls sharing a TabIndex are
            // visited in dictionary order.
            int index = dictionary.Count;
            int i = 0;
            int j = -1;

            while (i < index)
            {
                j++;

                //按 TabIndex 顺序找到句柄
                foreach (KeyValuePair<Control, string> pair in this.dictionary.Where(item => item.Key.TabIndex == j))
                {
                    // Counting comes before the Enabled check, so skipped controls still count
                    // toward ending the loop.
                    i++;

                    // Disabled controls, and controls with CausesValidation false, are not checked
                    // at all.
                    if (!(pair.Key.Enabled && pair.Key.CausesValidation))
                    {
                        continue;
                    }

                    ValidateProEventArgs command = new ValidateProEventArgs(pair.Key);

                    // Handlers run before the built-in check, so a handler can set PerformDefault
                    // to false to suppress it.
                    OnValidatePro(command);

                    // The built-in check treats these as empty: a TextBox that is not read-only
                    // with empty Text, a ComboBox or ListBox with no selected index, a
                    // DataGridView or ListView with nothing selected, and a NumericUpDown at 0.
                    // Extendable types not named here get no built-in check.
                    if (command.PerformDefault)
                    {
                        if (pair.Key is System.Windows.Forms.TextBox)
                        {
                            System.Windows.Forms.TextBox o = (System.Windows.Forms.TextBox)pair.Key;
                            if (!o.ReadOnly && o.Text == "")
                            {
                                // Shows the registered message on the control for TipDelay
                                // milliseconds.
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                        else if (pair.Key is System.Windows.Forms.ComboBox)
                        {
                            System.Windows.Forms.ComboBox cmbx = (System.Windows.Forms.ComboBox)pair.Key;
                            if (cmbx.SelectedIndex == -1)
                            {
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                        else if (pair.Key is System.Windows.Forms.DataGridView)
                        {
                            System.Windows.Forms.DataGridView dataGridView1 = (System.Windows.Forms.DataGridView)pair.Key;

                            if (dataGridView1.SelectedRows.Count == 0)
                            {
                                // Location is relative to the parent, so adding half the size
                                // gives the grid's centre in parent coordinates, where the tooltip
                                // appears. Example: Location (10,20) and size 200x100 give
                                // (110,70).
                                Point point = new Point(pair.Key.Location.X + pair.Key.Width / 2, pair.Key.Location.Y + pair.Key.Height / 2);
                                toolTip1.Show(pair.Value, pair.Key.Parent, point, this.TipDelay);
                                toolTip1.Show(pair.Value, pair.Key.Parent, point, this.TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                        else if (pair.Key is System.Windows.Forms.ListView)
                        {
                            System.Windows.Forms.ListView dataGridView1 = (System.Windows.Forms.ListView)pair.Key;

                            if (dataGridView1.SelectedItems.Count == 0)
                            {
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                        else if (pair.Key is System.Windows.Forms.ListBox)
                        {
                            System.Windows.Forms.ListBox dataGridView1 = (System.Windows.Forms.ListBox)pair.Key;

                            if (dataGridView1.SelectedIndex == -1)
                            {
                                toolTip1.Show(pair.Value, pair.Key, TipDelay);
                                toolTip1.Show(pair.Value, pair.Key, TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                        else if (pair.Key is System.Windows.Forms.NumericUpDown)
                        {
                            System.Windows.Forms.NumericUpDown dataGridView1 = (System.Windows.Forms.NumericUpDown)pair.Key;

                            if (dataGridView1.Value == 0)
                            {
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                toolTip1.Show(pair.Value, pair.Key, this.TipDelay);
                                OnValidateError(pair.Key, new ValidateEventArgs(null));
                                return false;
                            }
                        }
                    }

                    // Reached when the built-in check passed or was skipped. A handler's
                    // ValidateOK of false fails the control even when it is not empty.
                    if (!command.ValidateOK)
                    {
                        Control control = pair.Key;
                        Point point;

                        // A grid's tooltip goes on its parent at the grid's centre. Any other
                        // control gets its own centre in its own coordinates.
                        if (pair.Key is System.Windows.Forms.DataGridView)
                        {
                            control = pair.Key.Parent;
                            point = new Point(pair.Key.Location.X + pair.Key.Width / 2, pair.Key.Location.Y + pair.Key.Height / 2);
                        }
                        else
                        {
                            point = new Point(pair.Key.Width / 2, pair.Key.Height / 2);
                        }

                        // A handler's ErrorString takes precedence; the registered message is used
                        // when that string is null or empty.
                        string str = string.IsNullOrEmpty(command.ErrorString) ? pair.Value : command.ErrorString;
                        toolTip1.Show(str, control, point, this.TipDelay);
                        toolTip1.Show(str, control, point, this.TipDelay);
                        OnValidateError(pair.Key, new ValidateEventArgs(null));

                        return false;
                    }
                }
            }
            return true;
        }
    }
}
