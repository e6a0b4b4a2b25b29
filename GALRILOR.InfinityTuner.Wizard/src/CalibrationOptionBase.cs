using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GALRILOR.Database;
using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Holds one typed setting with a min/max range, string and unit conversion, and change
    /// notification. Derived types supply the actual read and write through ReadFromModelCore and
    /// SaveToModelCore.
    /// </summary>
    public abstract class CalibrationOptionBase<T> :
        PropertyChangedBase,
        ICalibrationOptionBase<T>,
        ICalibrationOptionBase,
        INotifyPropertyChangedWithSuspension
    {
        protected const string PropertyName_ValueStringSelections = PropertyName.ValueStringSelections;
        protected T _value;
        protected List<string> _valueStringSelections;
        protected bool _needSaveToModel;
        protected bool _hideFromInvalidList;
        protected bool _saveToModelWithRestartPending;
        protected ushort _displayUnitID;
        protected ushort _sourceUnitID;
        protected bool _available;

        /// <summary>
        /// Parent object of the option (always an instance of ICalibration though we hate cast it)
        /// </summary>
        public IOptionsContainer ParentCalibration { get; private set; }

        /// <summary>
        /// Option name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Option wizard type (only valid for Wizard Options)
        /// </summary>
        public HashSet<InfinityTunerWizardTypes> WizardTypes { get; set; }

        /// <summary>
        /// names of the EL items used by this option
        /// </summary>
        public IEnumerable<string> UsedELItemNames { get; set; }

        /// <summary>
        /// Option comments
        /// </summary>
        public string Comments { get; set; }

        #region Constructors
        public CalibrationOptionBase(
            IOptionsContainer cal,
            string name,
            T minValue,
            T maxValue,
            IEnumerable<string> wizardTypes,
            IEnumerable<string> usedELItemNames,
            Func<string, T> stringToValueConverter,
            Func<T, string> valueToStringConverter = null,
            float resolution = 1.0f,
            string comments = null)
        {
            ParentCalibration = cal;

            Name = name;
            MinValue = minValue;
            MaxValue = maxValue;
            WizardTypes = new HashSet<InfinityTunerWizardTypes>();
            UsedELItemNames = usedELItemNames;
            // Options that use "Engine Description" are not written on each set. SetValue raises
            // SaveToModelWithRestartPending for them instead.
            SetValueRequireRestartModel = usedELItemNames.Contains("Engine Description");
            Resolution = resolution;
            Comments = comments;
            // The default starts at minValue until a caller assigns DefaultValue or
            // DefaultValueString.
            DefaultValue = minValue;

            ValueToStringConverter = valueToStringConverter ?? ValueStringConverters.DefaultConverter<T>;

            // A null parser throws here, before DataType is set. The display converter falls back
            // to the default, so it may be null.
            if (stringToValueConverter == null)
            {
                throw new ArgumentNullException(name + ": string to value converter cannot be null");
            }
            StringToValueConverter = stringToValueConverter;

            // DataType comes from an exact match on T. Any other non-enum type ends up as Unkown.
            var type = typeof(T);
            if (type == typeof(bool))
            {
                DataType = OptionDataType.Boolean;
            }
            else if (type == typeof(float))
            {
                DataType = OptionDataType.Single;
            }
            else if (type == typeof(int))
            {
                DataType = OptionDataType.Int32;
            }
            else if (type == typeof(Range))
            {
                DataType = OptionDataType.Range;
            }
            else if (type == typeof(byte))
            {
                DataType = OptionDataType.Byte;
            }
            else if (type == typeof(float[]))
            {
                DataType = OptionDataType.SingleArray1D;
            }
            else if (type == typeof(float[][]))
            {
                DataType = OptionDataType.SingleArray2D;
            }
            else if (type.IsEnum)
            {
                DataType = OptionDataType.Enum;

                List<string> valueStringSelections = new List<string>();
                // Every defined enum member becomes a selection, in the order Enum.GetValues
                // returns. CheckValueInRange accepts only members whose text is in
                // ValueStringSelections, so narrowing this list narrows the valid range.
                foreach (Enum value in Enum.GetValues(type))
                {
                    // 003's enums end with EnumCount, a bound and no value to select.
                    if (value.ToString() == "EnumCount") continue;
                    valueStringSelections.Add(ValueToStringConverter((T)(object)value));
                }
                ValueStringSelections = valueStringSelections;
            }
            else
            {
                DataType = OptionDataType.Unkown;
            }

            // The field is assigned directly, so construction runs no range check, raises no event
            // and writes nothing to the model.
            _value = MinValue;
            _needSaveToModel = false;

            _hideFromInvalidList = false;
            _saveToModelWithRestartPending = false;
            _sourceUnitID = 0;
            _displayUnitID = 0;
            UnitLocked = false;
            _available = true;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// get whether SetValeRequiredRestartModel is set, e.g. modifying this option need to restart <paramref name="ParameterEditor"/>.
        /// </summary>
        public bool SetValueRequireRestartModel { get; protected set; }

        /// <summary>
        /// get whether value of calibration option support fuzzy (contain arithmetic characters) valueString.
        /// CalibrationOptionBase<T> provides basic implementation for <typeparamref name="float"/>,
        /// <typeparamref name="int"/>, <typeparamref name="Enum"/>, <typeparamref name="string"/> and
        /// <typeparamref name="byte"/> type. We can override this property to enable more complex
        /// fuzzy value support, e.g. ranges/multiply fuzzy valueString (">0*.25").
        public virtual bool SupportFuzzyValue
        {
            get
            {
                switch (DataType)
                {
                    case OptionDataType.Int32:
                    case OptionDataType.Single:
                    case OptionDataType.Enum:
                    case OptionDataType.StringAsEnum:
                    case OptionDataType.Byte:
                        return true;
                    default:
                        break;
                }
                return false;
            }
        }
        public OptionDataType DataType { get; protected set; }
        public ushort SourceUnitID { get { return _sourceUnitID; } }
        public ushort DisplayUnitID
        {
            get
            {
                return _displayUnitID;
            }
            set
            {
                // do nothing if UnitLocked
                if (UnitLocked) return;

                if (_displayUnitID == value) return;

                // do nothing if not the same quantity
                if (!MetricSystem.IsSameQuantity(SourceUnitID, value)) return;

                _displayUnitID = value;
                InvokePropertyChanged("DisplayUnitID");
                InvokePropertyChanged("ValueInDisplayUnit");
                InvokePropertyChanged("SingleValueInDisplayUnit");
                InvokePropertyChanged("DisplayDecimalPlaces");
            }
        }
        public bool UnitLocked { get; protected set; }

        public string UnitsSysmbol
        {
            get
            {
                // A unit ID of 0 means no display unit was chosen, so the source unit's symbol is
                // shown.
                return MetricSystem.GetUnitSymbol(DisplayUnitID == 0 ? SourceUnitID : DisplayUnitID);
            }
        }
        public string UnitsSysmbolAndComments
        {
            get
            {
                // For example, the symbol "kPa" with the comment "gauge" gives "kPa gauge". With
                // no symbol the result is Comments alone, which may be null.
                return !string.IsNullOrEmpty(UnitsSysmbol) ?
                    (!string.IsNullOrEmpty(Comments) ?
                        UnitsSysmbol + " " + Comments
                        :
                        UnitsSysmbol
                        )
                    :
                    Comments;
            }
        }
        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                // This setter always writes to the model. Use SetValue(value, false) to change the
                // value without saving.
                SetValue(value, true);
            }
        }
        public T ValueInDisplayUnit
        {
            get
            {
                return UnitConverter(Value, SourceUnitID, DisplayUnitID);
            }
            set
            {
                // The value is converted back to source units first, so the range check and
                // storage always use source units.
                Value = UnitConverter(value, DisplayUnitID, SourceUnitID);
            }
        }
        public virtual Single SingleValueInDisplayUnit
        {
            get
            {
                throw new NotImplementedException("Convert value in display units to Single data type is not implmented");
            }
            set
            {
                throw new NotImplementedException("Convert value in display units to Single data type is not implmented");
            }
        }
        public string ValueString
        {
            get
            {
                return ValueToStringConverter(Value);
            }
            set
            {
                Value = StringToValueConverter(value);
            }
        }
        public virtual string ValueStringInDisplayUnit
        {
            get
            {
                return ValueToStringConverter(ValueInDisplayUnit);
            }
            set
            {
                ValueInDisplayUnit = StringToValueConverter(value);
            }
        }
        public T MinValue { get; set; }
        public T MaxValue { get; set; }
        public T DefaultValue { get; set; }
        public string DefaultValueString
        {
            get
            {
                return ValueToStringConverter(DefaultValue);
            }
            set
            {
                DefaultValue = StringToValueConverter(value);
            }
        }
        public float Resolution { get; protected set; }
        public int DisplayDecimalPlaces
        {
            get
            {
                // this code is quite specific, calculated by formulas
                if (string.Equals(Name, "Engine Displacement") && 
                    MetricSystem.GetUnitID(Metric.Quantities.Volume.CubicInch) == DisplayUnitID)
                {
                    return 0;
                }

                // Resolution is kept in source units and converted so the decimal places fit the
                // unit being shown.
                float floatResolution = UnitConverters.SingleToSingle(Resolution, SourceUnitID, DisplayUnitID);

                return NumericConverter.GetDecimalPlaces(floatResolution);
            }
        }
        public virtual T CalcValueIncreasedByResolution(T value, int factor)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// set Value to CalcValueIncreasedByResolution().
        /// </summary>
        public void IncreaseByResolution(int factor)
        {
            // Resolution is deafult 1, and can not be override
            Value = CalcValueIncreasedByResolution(Value, factor);
        }

        public void OverrideUnitsProperties(string sourceUnits, string displayUnits, bool unitsLocked)
        {
            // The IDs are assigned directly, so no property-changed events are raised. If the two
            // units are of different quantities, display falls back to the source unit.
            _sourceUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast(sourceUnits);
            _displayUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast(displayUnits);
            if (!MetricSystem.IsSameQuantity(_sourceUnitID, _displayUnitID))
            {
                _displayUnitID = _sourceUnitID;
            }
            UnitLocked = unitsLocked;
        }

        public virtual UnitConverterFunc<T> UnitConverter { get { return UnitConverters.DefaultUnitConverter<T>; } }
        /// <summary>
        /// A numeric fuzzy pattern compares the current value with each parsed number, and a string
        /// fuzzy pattern compares the displayed text. Anything else must parse to an equal value.
        /// An empty string never matches.
        /// </summary>
        public virtual bool MatchesValueString(string valueString, out bool isExactMatch)
        {
            isExactMatch = false;

            if (string.IsNullOrEmpty(valueString))
            {
                return false;
            }

            if (SupportFuzzyValue && ValueStringUtility.IsNumberTypeFuzzyValue(valueString))
            {
                T currentValue = Value;

                // The value is captured once, so every comparison within one match sees the same
                // value.
                Func<string, int> compareFunc = s=> ValueCompare(currentValue, StringToValueConverter(s));

                return ValueStringUtility.MatchesNumberTypeFuzzyValue(valueString, compareFunc, out isExactMatch);
            }
            else if (SupportFuzzyValue && ValueStringUtility.IsStringTypeFuzzyValue(valueString))
            {
                return ValueStringUtility.MatchesStringTypeFuzzyValue(valueString, ValueToStringConverter(Value), out isExactMatch);
            }
            else
            {
                bool eq = ValueEquals(Value, StringToValueConverter(valueString));
                isExactMatch = eq;
                return eq;
            }
        }

        public virtual void ApplyValueString(string valueString)
        {
            if (string.IsNullOrEmpty(valueString))
            {
                return;
            }

            // Both branches go through the Value setter, so the result is clamped to range and
            // written to the model.
            if (SupportFuzzyValue && ValueStringUtility.IsFuzzyValue(valueString))
            {
                ValueString = ValueStringUtility.GetExactValue(valueString);
            }
            else
            {
                Value = StringToValueConverter(valueString);
            }
        }

        public List<string> ValueStringSelections
        {
            get
            {
                return _valueStringSelections;
            }
            set
            {
                // No event is raised when the same list, or a list with the same items in the same
                // order, is assigned.
                if (ReferenceEquals(_valueStringSelections, value))
                {
                    return;
                }
                if (_valueStringSelections != null && value != null &&
                    _valueStringSelections.SequenceEqual(value))
                {
                    return;
                }

                _valueStringSelections = value;
                InvokePropertyChanged("ValueStringSelections");
            }
        }

        public Func<T, string> ValueToStringConverter { get; protected set; }
        public Func<string, T> StringToValueConverter { get; protected set; }

        /// <summary>
        /// Check whether the value is in the valid range of this option. If value is array, use multi-dimension range check.
        /// </summary>
        /// <param name="testValue"></param>
        /// <returns>
        /// true if the value is valid; otherwise false
        /// </returns>
        public bool IsValueValid(T testValue)
        {
            T default_nearestValue;
            return CheckValueInRange(testValue, out default_nearestValue) == 0;
        }

        /// <summary>
        /// Check whether the value is in the valid range of this option. If value is array, use multi-dimension range check.
        /// nearestValue equals tstValue if checked within the range, otherwise nearestValue is set to the nearest in-range value.
        /// </summary>
        /// <param name="testValue"></param>
        /// <param name="nearestValue"></param>
        /// <returns>
        /// 0 if the value is valid,
        /// 1 if the value > than max,
        /// -1 if the value < than min
        /// </returns>
        public virtual int CheckValueInRange(T testValue, out T nearestValue)
        {
            // The enum branch returns -1 for every rejection, whichever side the value lies on. An
            // empty selection list throws when the first selection is indexed.
            if (typeof(T).IsEnum)
            {
                if (!Enum.IsDefined(typeof(T), testValue))
                {
                    nearestValue = MinValue;
                    return -1;
                }
                if (!ValueStringSelections.Contains(ValueToStringConverter(testValue)))
                {
                    nearestValue = StringToValueConverter(ValueStringSelections[0]);
                    return -1;
                }
                nearestValue = testValue;
                return 0;

            }
            else if (typeof(T).IsArray)
            {
                throw new NotImplementedException("CheckValueInRange for array is not implemented. Please override this method in derived class.");
            }
            else
            {
                // Both bounds are inclusive. A value equal to MinValue or MaxValue is valid.
                if (ValueCompare(testValue, MinValue) < 0)
                {
                    nearestValue = MinValue;
                    return -1;
                }
                else if (0 < ValueCompare(testValue, MaxValue))
                {
                    nearestValue = MaxValue;
                    return 1;
                }
                else
                {
                    nearestValue = testValue;
                    return 0;
                }
            }
        }

        public bool ValueEquals(T from, T to)
        {
            return 0 == ValueCompare(from, to);
        }

        /// <summary>
        /// this method is left for derived class to override, use for other equal comparison for specific 
        /// value type.
        /// </summary>
        /// <param name="from">from value</param>
        /// <param name="to">the value to be compared from or equal</param>
        /// <returns></returns>
        public virtual int ValueCompare(T from, T to)
        {
            if (typeof(T).IsArray)
            {
                throw new NotImplementedException("ValueCompare for array is not implemented. Please override this method in derived class.");
            }
            // T must implement IComparable or IComparable<T>, or Comparer<T>.Default throws when
            // comparing. For bool, false sorts before true.
            return Comparer<T>.Default.Compare(from, to);
        }

        /// <summary>
        /// get or set whether this calibration option need to save to model. when a option's
        /// input value is invalid, this value is true. when all options are valid, NeedSaveToModel is
        /// used to check NeedSaveToModel.
        /// </summary>
        public virtual bool NeedSaveToModel
        {
            get
            {
                return _needSaveToModel;
            }
            protected set
            {
                if (_needSaveToModel == value)
                {
                    return;
                }
                _needSaveToModel = value;
                InvokePropertyChanged("NeedSaveToModel");
            }
        }

        public bool Available
        {
            get { return _available; }
            set
            {
                if (_available == value)
                {
                    return;
                }

                _available = value;
                InvokePropertyChanged("Available");
            }
        }

        /// <summary>
        /// get or set whether this calibration option following to NeedSaveToModel in setup wizard model.
        /// only for "special" option for temporary use. for example :engine option rev limit add 5% for
        /// rev limit test, etc.
        /// </summary>
        public bool HideFromInvalidList
        {
            get
            {
                return _hideFromInvalidList;
            }
            set
            {
                if (_hideFromInvalidList == value)
                {
                    return;
                }
                _hideFromInvalidList = value;
                InvokePropertyChanged("HideFromInvalidList");
            }
        }

        /// <summary>
        /// get or set whether the option support read and save with different values.
        /// </summary>
        public bool AllowDifferentInitOut
        {
            // This is the same flag as HideFromInvalidList. Setting either changes both and raises
            // only "HideFromInvalidList".
            get { return HideFromInvalidList; }
            set { HideFromInvalidList = value; }
        }

        /// <summary>
        /// set true if SaveToModelCore() was failed due to require restart <paramref>Parameter Editor</paramref>,
        /// for example to tip user need restart.
        /// </summary>
        public bool SaveToModelWithRestartPending
        {
            get
            {
                return _saveToModelWithRestartPending;
            }
            set
            {
                if (_saveToModelWithRestartPending == value)
                {
                    return;
                }
                _saveToModelWithRestartPending = value;
                InvokePropertyChanged("SaveToModelWithRestartPending");
            }
        }
        #endregion Public Properties

        public bool IsReadingFromModel { get; set; }
        public bool UseInitialValue { get; set; }

        /// <summary>
        /// register registerable dependency events.
        /// </summary>
        public virtual void RegisterDependencyEvents() { }

        /// <summary>
        /// read value from model, and preset it silently (without setting model modified and save to model) after read from model.
        /// </summary>
        /// <returns>true if ReadFromModel is sucessesful, otherwise false</returns>
        public bool ReadFromModel()
        {
            // An unavailable option reports success without reading and keeps its current value.
            if (!Available)
            {
                return true;
            }

            // The outer flag is remembered so that a nested read, such as one started from
            // SetValue during another read, does not clear it early. The finally block resets it
            // only if this call set it.
            bool isReadingFromModel = IsReadingFromModel;

            try
            {
                if (!isReadingFromModel)
                {
                    IsReadingFromModel = true;
                }

                // The seed is MinValue, so a core read that fails without writing readin still
                // gives an in-range value.
                T readin = MinValue;
                // call ReadFromModelCore virtual method to read from model.
                bool result = ReadFromModelCore(ref readin);

                T nearestValue;
                // Out-of-range reads are clamped to the nearest valid value and flagged for
                // saving. The clamped value then counts as unsaved.
                bool isValid = (CheckValueInRange(readin, out nearestValue) == 0);

                // set value silently
                SetValue(nearestValue, false);

                // This must follow SetValue. SetValue(..., false) sets NeedSaveToModel to true on
                // any change, and only this step clears it again.
                if (result && isValid)
                {
                    NeedSaveToModel = false;
                }
                else
                {
                    NeedSaveToModel = true;
                }

                // A pending restart flag is cleared only by a successful read. It is never raised
                // here.
                if (SaveToModelWithRestartPending)
                {
                    SaveToModelWithRestartPending = !result;
                }

                return result;
            }
            finally
            {
                if (!isReadingFromModel)
                {
                    IsReadingFromModel = false;
                }
            }
        }

        /// <summary>
        /// call SaveToMdelCore() to save value to  model
        /// </summary>
        /// <returns>true if SaveToModel is sucessesful, otherwise false</returns>
        public bool SaveToModel()
        {
            if (!Available)
            {
                return true;
            }

            // NeedSaveToModel always ends as the inverse of the save result.
            bool result = SaveToModelCore();
            NeedSaveToModel = !result;
            return result;
        }

        protected abstract bool ReadFromModelCore(ref T readin);
        protected abstract bool SaveToModelCore();

        /// <summary>
        /// Reads the item's output value; unless AllowDifferentInitOut, it must equal the initial value.
        /// </summary>
        protected bool ReadOutputValue(string itemName, ref float value)
        {
            bool isSame = false;
            if (!ELGenericItem.GetBothOutputAndInitialValue(itemName, AllowDifferentInitOut, UseInitialValue, ref value, ref isSame))
            {
                return false;
            }
            return AllowDifferentInitOut || isSame;
        }

        /// <summary>
        /// Reads an enum option that SaveToModelCore writes as the item's output and initial value.
        /// </summary>
        protected bool ReadEnumFromOutputValue(string itemName, ref T readin)
        {
            float value = 0;
            if (!ReadOutputValue(itemName, ref value))
            {
                return false;
            }
            readin = (T)Enum.ToObject(typeof(T), (int)value);
            return true;
        }

        /// <summary>
        /// set value and check whether the value is changed. this method is called
        /// by Value property setter directly.
        /// </summary>
        protected void SetValue(T value, bool saveToModel)
        {
            if (!Available)
            {
                return;
            }

            // return >0 if greater than, return <0 if less than, return 0 if equal
            if (ValueEquals(Value, value))
            {
                return;
            }

            T nearestValue;
            // Clamping example: with range 0 to 100, setting 150 stores 100. If the value is
            // already 100, nothing happens.
            if (CheckValueInRange(value, out nearestValue) != 0)
            {
                if (ValueEquals(Value, nearestValue))
                {
                    return;
                }
                // out of bounds, clamp value to the nearest valid value
                value = nearestValue;
            }

            // can cancel set value by setting e.Cancel is true via SetValueCanceled event handler
            ShouldCancelSetValueEventArgs<T> e = new ShouldCancelSetValueEventArgs<T>(value, saveToModel);
            // Handlers see the clamped value, not the requested one.
            OnShouldCancelSetValue(e);
            if (e.Cancel)
            {
                return;
            }

            T prevValue = Value;
            // set _value directly won't trig PropertyChange event
            _value = value;
            // call virtual OnAfterChangingValue() method
            OnAfterChangingValue();

            // Until the save outcome is known, the new value is only in the field.
            // OnAfterChangingValue has already seen it.
            if (saveToModel)
            {
                if (SetValueRequireRestartModel)
                {
                    // The value is kept but not written. NeedSaveToModel is left unchanged in this
                    // branch.
                    SaveToModelWithRestartPending = true;
                }
                else if (!SaveToModel())
                {
                    // On a failed save the previous value is restored and no event is raised.
                    _value = prevValue;
                    return;
                }
                else if (!ReadFromModel())
                {
                    _value = prevValue;
                    return;
                }
            }
            else
            {
                // A change that is not saved is marked as pending.
                NeedSaveToModel = true;
            }

            // Change events fire only when the new value is kept.
            InvokePropertyChanged("Value");
            InvokePropertyChanged("ValueInDisplayUnit");
            InvokePropertyChanged("SingleValueInDisplayUnit");

            OnAfterValueChanged(saveToModel);
        }

        #region Event Handlers
        /// <summary>
        /// fire when value is going to change. can set the ShouldCancelSetValueEventArgs.Cancel to cancel
        /// the value.
        /// </summary>
        public event EventHandler<ShouldCancelSetValueEventArgs<T>> ShouldCancelSetValue;

        /// <summary>
        /// call by SetValue before set value is changed. let derived class can check the new value and
        /// cancel set value to the generic calibration option.
        /// </summary>
        protected virtual void OnShouldCancelSetValue(ShouldCancelSetValueEventArgs<T> e)
        {
            var handler = ShouldCancelSetValue;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// call by SetValue after set value is changed. derived class can override this 
        /// method to do customized modification
        /// </summary>
        protected virtual void OnAfterChangingValue() { }

        // call OnAfterValueChanged() called by SetValue so derived class can override this 
        // method to customize value modified, e.g. cascade modified. this method called after 
        // _value modified. while OnAfterChangingValue() called before _value modify.
        protected virtual void OnAfterValueChanged(bool saveToModel) { }
        #endregion
    }
}
