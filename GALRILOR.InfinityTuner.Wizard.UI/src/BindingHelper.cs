using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Helpers that bind screen controls to calibration options. Every two-way binding writes back
    /// to the option as soon as the control's property changes.
    /// </summary>
    public static class BindingHelper
    {
        private static readonly MethodInfo _createControlMethod;

        static BindingHelper()
        {
            // NonPublic restricts the lookup to the non-public CreateControl overload, which takes
            // one bool. Mono's Control has no such overload, so the field stays null there.
            _createControlMethod = typeof(Control).GetMethod("CreateControl", BindingFlags.NonPublic | BindingFlags.Instance);
        }
        public static void CreateControl(Control control)
        {
            // Passing true makes creation ignore the control's Visible state, so a hidden control
            // still gets its handle. Mono, without the overload, binds controls that have no handle,
            // and a handle made there before the control has a parent never shows on screen.
            if (_createControlMethod == null) { return; }
            _createControlMethod.Invoke(control, new object[] { true });
        }


        /// <summary>
        /// The update mode of a binding whose Format turns the option's value into another type (a
        /// unit's text, a Visible or Enabled flag). Mono's Binding writes a control's property back
        /// whenever the control raises its ...Changed event, even while it pushes the option's value
        /// (.NET does not), and with formatting off it throws where it cannot parse the property
        /// back, or writes a wrong value (1 or 0 for a number): such a binding must never write.
        /// </summary>
        public const DataSourceUpdateMode DisplayOnly = DataSourceUpdateMode.Never;

        /// <summary>
        /// Under Mono a binding follows only a "...Changed" event of its source, not the source's
        /// INotifyPropertyChanged, so it reads the source again on each PropertyChanged until its
        /// control drops it; the value read is not written back meanwhile (see DisplayOnly).
        /// </summary>
        public static Binding Follow(Binding binding)
        {
            var source = (INotifyPropertyChanged)binding.DataSource;
            PropertyChangedEventHandler handler = null;
            handler = (o, e) =>
            {
                if (binding.Control != null && binding.Control.DataBindings[binding.PropertyName] != binding) { source.PropertyChanged -= handler; return; }
                var mode = binding.DataSourceUpdateMode;
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                binding.ReadValue();
                binding.DataSourceUpdateMode = mode;
            };
            source.PropertyChanged += handler;
            return binding;
        }

        /// <summary>
        /// Bindings are only removed, never disposed; controls keep their last displayed values.
        /// </summary>
        public static void RemoveDataBindings(params Control[] controls)
        {
            RemoveDataBindings((IEnumerable<Control>)controls);
        }

        public static void RemoveDataBindings(IEnumerable<Control> controls)
        {
            foreach(var c in controls)
            {
                c.DataBindings.Clear();
            }
        }

        /// <summary>
        /// No conversion handlers, so the option property must already have the control property's
        /// type.
        /// </summary>
        public static void AddBindingSameDataType(this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(control == null || option == null)
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            Follow(control.DataBindings.Add(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.OnPropertyChanged));
        }
        

        public static void AddBindingSingleDecimal(NumericUpDown control, ICalibrationOptionBase option)
        {
            if(control == null || option == null)
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            AddBindingSingleDecimal(control, "Value", option, "Value");
        }

        /// <summary>
        /// Only the names are checked here; a null control or option fails inside Binding or
        /// DataBindings instead.
        /// </summary>
        public static void AddBindingSingleDecimal( this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(optionPropertyName))
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            // Formatting is disabled, so the Format and Parse handlers below do all type
            // conversion.
            var bind = new Binding(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            // Option to control: a float becomes the decimal that NumericUpDown.Value needs, e.g.
            // 2.5f gives 2.5m. NaN or infinity makes Convert.ToDecimal throw OverflowException.
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(e.Value);
                }
            };

            // Control to option: converts back only when the target property is float; any other
            // target type keeps the decimal.
            bind.Parse += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(float))
                {
                    e.Value = NumericConverter.ToSingle((decimal)e.Value);
                }
            };
            control.DataBindings.Add(Follow(bind));
        }
        
        public static void AddOneWayBindingRangeLowerDecimal( this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(optionPropertyName))
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            var bind = new Binding(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.Never);
            // The option property must hold a Range; only its Lower bound reaches the control, and
            // no Parse handler is attached.
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(((Range)e.Value).Lower);
                }
            };
            control.DataBindings.Add(bind);
        }

        public static void AddOneWayBindingRangeUpperDecimal( this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(optionPropertyName))
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            var bind = new Binding(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.Never);
            // Same as the lower-bound binding, but shows Range.Upper.
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(((Range)e.Value).Upper);
                }
            };
            control.DataBindings.Add(bind);
        }

        public static void AddBindingInt32Decimal(NumericUpDown control, ICalibrationOptionBase option)
        {
            if(control == null || option == null)
            {
                throw new ArgumentNullException("argument cannot be null.");
            }
            
            AddBindingInt32Decimal(control, "Value", option, "Value");
        }

        public static void AddBindingInt32Decimal( this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(optionPropertyName))
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            var bind = new Binding(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(e.Value);
                }
            };

            // The control's decimal is turned back into an int only when the option property is
            // int.
            bind.Parse += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(int))
                {
                    e.Value = NumericConverter.ToInt32((decimal)e.Value);
                }
            };
            control.DataBindings.Add(bind);
        }

        public static void AddBindingByteDecimal( this NumericUpDown control, string propertyName, ICalibrationOptionBase option, string optionPropertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(optionPropertyName))
            {
                throw new ArgumentNullException("argument cannot be null.");
            }

            var bind = new Binding(propertyName, option, optionPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(e.Value);
                }
            };
            // The control's decimal is turned back into a byte only when the option property is
            // byte.
            bind.Parse += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(byte))
                {
                    e.Value = NumericConverter.ToByte((decimal)e.Value);
                }
            };
            control.DataBindings.Add(bind);
        }

        public static void AddBindingBoolean(CheckBox control, ICalibrationOptionBase option)
        {
            // Binds directly, so the option's Value must be a bool.
            Follow(control.DataBindings.Add("Checked", option, "Value", false, DataSourceUpdateMode.OnPropertyChanged));
        }

        
        public static void SetupBindingEnumerable<T>(ComboBox control, ICalibrationOptionBase option, Func<T, string> valueToString = null)
        {
            // The list holds every value of T, including the last. The data source is set before
            // SelectedValue is bound, so the bound value has items to match.
            control.SetupDataSource(EnumHelper.GetEnumArray<T>(EnumHelper.SkipLastItem.FALSE), valueToString, false);
            control.DataBindings.Add("SelectedValue", option, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        public static void AddBindingForDisplayUnitID(LinkLabel control, ICalibrationOptionBase option)
        {
            var bind = new Binding("Text", option, "DisplayUnitID", false, DataSourceUpdateMode.OnPropertyChanged);
            bind.Format += delegate(object o, ConvertEventArgs e)
            {
                if(e.DesiredType == typeof(string))
                {
                    // Unit IDs outside 0 to 65535 make Convert.ToUInt16 throw OverflowException.
                    var unitID = Convert.ToUInt16(e.Value);
                    var unit = Metric.MetricSystem.GetUnitSymbol(unitID);
                    // A null or empty symbol is shown as "none" rather than as a blank label.
                    e.Value = string.IsNullOrEmpty(unit) ? "none" :unit ;
                }
            };
            control.DataBindings.Add(bind);
        }

        public static void AddBindingAvailability(Control control, ICalibrationOptionBase option)
        {
            // The control is enabled only while the option reports Available as true.
            control.DataBindings.Add("Enabled", option, "Available", false, DataSourceUpdateMode.OnPropertyChanged);
        }

    }




}
