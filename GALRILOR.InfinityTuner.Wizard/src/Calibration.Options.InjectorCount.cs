using GALRILOR.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Event args passed when ShouldCancelSetInjectorType is fired from cal option InjectorCount
    /// </summary>
    public class ShouldCancelSetInjectorTypeArgs : CancelEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="injectorNumber">Injector number being set</param>
        /// <param name="type">Injecor type being set to</param>
        public ShouldCancelSetInjectorTypeArgs(byte injectorNumber, InjectorTypes type)
            : base(false)
        {
            this.InjectorNumber = injectorNumber;
            this.InjectorType = type;
        }

        /// <summary>
        /// Injector number that will be set to new type
        /// </summary>
        public byte InjectorNumber { get; private set; }
        /// <summary>
        /// Injector type that will be set to
        /// </summary>
        public InjectorTypes InjectorType { get; private set; }
    }
    /// <summary>
    /// Calibration optioin class for Injector Count, number of injectors
    /// </summary>
    public class InjectorCount : CalibrationOptionBase<byte>
    {
        /// <summary>
        /// "Name" of injector count calibration option
        /// </summary>
        public const string NAME = "Number of Injectors";

        /// <summary>
        /// Property name raised when the type of any injector changes
        /// </summary>
        public const string InjectorType = "InjectorType";

        /// <summary>
        /// Number of primary injectors being set up with current number of injectors
        /// </summary>
        public byte PrimaryCount { get; private set; }
        /// <summary>
        /// Injector numbers of what are set up to be primary injectors
        /// Any other injector numbers that are absent from this list are either secondary injectors, or completely inactive.
        /// Unused injector numbers will be represented by 255 in this array.
        /// </summary>
        public byte[] PrimaryInjectorNumbers { get; private set; }
        /// <summary>
        /// Number of secondary injectors being set up with current number of injectors
        /// </summary>
        public byte SecondaryCount { get; private set; }
        /// <summary>
        /// Injector numbers of what are set up to be secondary injectors.
        /// Any other injector numbers that are absent from this list are either primary injectors, or completely inactive.
        /// Unused injector numbers will be represented by 255 in this array.
        /// </summary>
        public byte[] SecondaryInjectorNumbers { get; private set; }

        public InjectorCount(IOptionsContainer cal)
            : base(cal, NAME, (byte)1, (byte)12, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description, ELItemNames.Fuel_System },
                ValueStringConverters.ByteParser, null, 1f)
        {
            // chosen from ValueStringSelections, so pages show it as a list
            DataType = OptionDataType.ByteAsEnum;
            ValueStringSelections = CalcValueStringSelections();
            ResetPrimaryAndSecondary();
        }

        /// <summary>
        /// Factor 0 returns the value unchanged. The cast truncates the sum to a byte, so results
        /// above 255 wrap.
        /// </summary>
        public override byte CalcValueIncreasedByResolution(byte value, int factor)
        {
            if (factor == 0)
            {
                return value;
            }

            return (byte)(value + NumericConverter.ToByte(Resolution * factor));
        }

        public override int CheckValueInRange(byte testValue, out byte nearestValue)
        {
            // Only values listed in ValueStringSelections are valid. Otherwise nearestValue is the
            // first selection rather than the closest one; an empty list makes First throw.
            if (!this.ValueStringSelections.Contains(this.ValueToStringConverter(testValue)))
            {
                nearestValue = this.StringToValueConverter(ValueStringSelections.First());
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// The total comes from the first EL item, and the split and injector numbers from the
        /// second. readin is written by this first read even if a later check returns false.
        /// </summary>
        protected override bool ReadFromModelCore(ref byte readin)
        {
            // Number of injectors is top level item, and LambdaStaged (OutputInjectMap) has the injector numbers
            if (!ELGenericItem.GetByteValue(
                Tuple.Create(UsedELItemNames.ElementAt(0), ELStructFieldNames.num_injectors), ref readin))
            {
                return false;
            }

            byte primaryCount = 0;
            byte secondaryCount = 0;
            if (!ELLambdaStagedItem.GetInjectorCount(UsedELItemNames.ElementAt(1), ref primaryCount, ref secondaryCount))
            {
                return false;
            }
            // Assign readin value only when both values are validated
            if (primaryCount < 0 || primaryCount > 12
                || secondaryCount < 0 || secondaryCount > 12)
            {
                return false;
            }
            // The split must add up to the total, e.g. 4 primary and 2 secondary for 6.
            if (primaryCount + secondaryCount != readin)
            {
                // Read value conflicts with value in EL
                return false;
            }
            // Counts are stored before the number lists are read, so a later failure leaves the
            // new counts beside the previous lists.
            PrimaryCount = primaryCount;
            SecondaryCount = secondaryCount;

            // Get injector number settings
            byte[] primaryInjList = null;
            byte[] secondaryInjList = null;
            if (!ELLambdaStagedItem.GetInjectorNumbers(
                UsedELItemNames.ElementAt(1), InjectorTypes.Primary, ref primaryInjList))
            {
                return false;
            }
            if (!ELLambdaStagedItem.GetInjectorNumbers(
                UsedELItemNames.ElementAt(1), InjectorTypes.Secondary, ref secondaryInjList))
            {
                return false;
            }
            PrimaryInjectorNumbers = primaryInjList;
            SecondaryInjectorNumbers = secondaryInjList;

            return true;
        }

        /// <summary>
        /// Writes go in order: total, split, lists, then per-injector flags. The first failure
        /// returns false with earlier writes left in place.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            // Set injector count, in top level option (ECU Settings)
            if (!ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.ElementAt(0), ELStructFieldNames.num_injectors), Value))
            {
                return false;
            }
            // Set injector count, in LambdaStaged
            if (!ELLambdaStagedItem.SetInjectorCount(UsedELItemNames.ElementAt(1), PrimaryCount, SecondaryCount))
            {
                return false;
            }
            // Set injector numbers, in LambdaStaged
            if (!ELLambdaStagedItem.SetInjectorNumbers(
                UsedELItemNames.ElementAt(1), InjectorTypes.Primary, PrimaryInjectorNumbers))
            {
                return false;
            }
            if (!ELLambdaStagedItem.SetInjectorNumbers(
                UsedELItemNames.ElementAt(1), InjectorTypes.Secondary, SecondaryInjectorNumbers))
            {
                return false;
            }

            // Mark each active injector as primary (0) or secondary (1)
            foreach (var number in PrimaryInjectorNumbers)
            {
                // 255 marks an unused slot. Numbers above 11 throw in GetSecondaryELName, and
                // injectors whose InjNSecondary item is absent from the model are skipped.
                if (number != Byte.MaxValue)
                {
                    var name = GetSecondaryELName(number);
                    if (ELGenericItem.ItemExists(name))
                    {
                        if (!ELGenericItem.SetBothTestOutputAndInitialValue(name, 0))
                        {
                            return false;
                        }
                    }
                }
            }
            foreach (var number in SecondaryInjectorNumbers)
            {
                if (number != Byte.MaxValue)
                {
                    var name = GetSecondaryELName(number);
                    if (ELGenericItem.ItemExists(name))
                    {
                        if (!ELGenericItem.SetBothTestOutputAndInitialValue(name, 1))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        protected override void OnAfterChangingValue()
        {
            // If number of injectors is changed, and the corresponding injector numbers
            // are no longer valid, reset to all primary
            if (PrimaryCount + SecondaryCount != this.Value)
            {
                // Any total that no longer matches the split resets all injectors to primary,
                // which drops every secondary assignment.
                ResetPrimaryAndSecondary();
            }
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
            // Only a "Value" change of "Has Secondary Injectors" is acted on.
            var secondaryOption = ParentCalibration.GetOption("Has Secondary Injectors");
            secondaryOption.PropertyChanged += HasSecondaryInjectorsOption_PropertyChanged;
        }

        void HasSecondaryInjectorsOption_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "Value"))
            {
                var opt = ParentCalibration.GetOption<bool>("Has Secondary Injectors");
                // Only switching the option off acts; switching it on leaves the injector split
                // unchanged.
                if (!opt.Value)
                {
                    // Secondary injectors disapperared - reset injector counts to 
                    // all primary if current count of secondary injectors is not 0
                    if (SecondaryCount != 0)
                    {
                        ResetPrimaryAndSecondary();

                        // Save the changes (injector count, and injector numbers)
                        if (SetValueRequireRestartModel)
                        {
                            // Let controller handle saving to model
                            SaveToModelWithRestartPending = true;
                        }
                        else
                        {
                            SaveToModel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy Injector Count and injector types from another instance
        /// </summary>
        /// <param name="old">The instance to copy from</param>
        public void CopyFrom(InjectorCount old)
        {
            if (old == null)
            {
                return;
            }

            // Value is copied first, then the types for injectors 0 to old.Value - 1. Secondary
            // types are skipped while "Has Secondary Injectors" is off, and each type change that
            // alters the lists saves.
            this.Value = old.Value;
            for (byte i = 0; i < old.Value; i++)
            {
                this.SetInjectorType(i, old.GetInjectorType(i));
            }
        }
        /// <summary>
        /// Determine whether a given injector is enabled in any type (i.e. primary or secondary).
        /// </summary>
        /// <param name="injectorNumber">0-based injector number</param>
        /// <returns>Injector is enabled</returns>
        public bool IsInjectorUsed(byte injectorNumber)
        {
            return PrimaryInjectorNumbers.Contains(injectorNumber) || SecondaryInjectorNumbers.Contains(injectorNumber);
        }
        /// <summary>
        /// Retrieve the type of the given injector as being primary or secondary.
        /// </summary>
        /// <param name="injectorNumber">0-based injector number</param>
        /// <returns>Injector type</returns>
        public InjectorTypes GetInjectorType(byte injectorNumber)
        {
            // Any number absent from the secondary list, including an unused one, reports Primary.
            if (SecondaryInjectorNumbers.Contains(injectorNumber))
            {
                return InjectorTypes.Secondary;
            }
            return InjectorTypes.Primary;
        }
        /// <summary>
        /// Event that notifies that injector type is about to be changed, and provides a chance
        /// to cancel this operation (i.e. there can only be 24 pulses).
        /// </summary>
        public event EventHandler<ShouldCancelSetInjectorTypeArgs> ShouldCancelSetInjectorType;
        /// <summary>
        /// Set the injector with a particular 0-based injector number as primary or secondary injector.
        /// </summary>
        /// <param name="injectorNumber">Injector number</param>
        /// <param name="type">Injector type</param>
        public void SetInjectorType(byte injectorNumber, InjectorTypes type)
        {
            // No secondary injectors available, don't allow setting type to Secondary, right now this is only another safe-guard
            if (type == InjectorTypes.Secondary && !(ParentCalibration.GetOption<bool>("Has Secondary Injectors").Value))
            {
                return;
            }

            // Copied to a local so the handler cannot become null between the check and the call.
            var handler = this.ShouldCancelSetInjectorType;
            if (handler != null)
            {
                var args = new ShouldCancelSetInjectorTypeArgs(injectorNumber, type);
                handler(this, args);
                if (args.Cancel)
                {
                    return;
                }
            }
            // primaryList is the target list and secondaryList the opposite one. For a Secondary
            // request they point at the secondary and primary arrays respectively.
            var oldType = (type == InjectorTypes.Primary) ? InjectorTypes.Secondary : InjectorTypes.Primary;
            var primaryList = type == InjectorTypes.Primary ? PrimaryInjectorNumbers : SecondaryInjectorNumbers;
            var secondaryList = type == InjectorTypes.Primary ? SecondaryInjectorNumbers : PrimaryInjectorNumbers;
            bool valueChanged = false;
            if (secondaryList.Contains(injectorNumber))
            {
                // Find injector number in opposite, set it to invalid, sort numbers (sort = ascending)
                var index = Array.IndexOf(secondaryList, injectorNumber);
                secondaryList[index] = byte.MaxValue;
                Array.Sort(secondaryList);

                if (oldType == InjectorTypes.Primary)
                {
                    PrimaryCount--;
                }
                else
                {
                    SecondaryCount--;
                }

                valueChanged = true;
            }

            if (!primaryList.Contains(injectorNumber))
            {
                // Find the 255s to accomodate new valid injector number, reset value, sort again (sort = ascending)
                var index = Array.IndexOf(primaryList, byte.MaxValue);
                primaryList[index] = injectorNumber;
                Array.Sort(primaryList);

                if (type == InjectorTypes.Primary)
                {
                    PrimaryCount++;
                }
                else
                {
                    SecondaryCount++;
                }

                valueChanged = true;
            }

            // Re-selecting an injector's current type changes nothing, so nothing is saved and no
            // event is raised.
            if (valueChanged)
            {
                if (SetValueRequireRestartModel)
                {
                    // Let controller handle saving to model
                    SaveToModelWithRestartPending = true;
                }
                else
                {
                    SaveToModel();
                }

                // PrimaryCount or SecondaryCount can possibly were not raised PropertyChanged event
                // if current injector type is already the injector count that is clicked
                InvokePropertyChanged(InjectorType);
            }
        }
        /// <summary>
        /// User interface compatible string selections valid for this calibration option's AcceptableValueStringSelections,
        /// in cases this option has a fixed set of concrete values.
        /// </summary>
        /// <returns></returns>
        public List<string> CalcValueStringSelections()
        {
            // One entry per value from MinValue to MaxValue inclusive, e.g. 1 to 12 gives 12
            // strings.
            byte[] acceptableValues = new byte[MaxValue - MinValue + 1];
            for (byte i = 0; i < acceptableValues.Length; i++)
            {
                acceptableValues[i] = (byte)(MinValue + i);
            }
            return acceptableValues.Select(b => ValueToStringConverter(b)).ToList();
        }

        /// <summary>
        /// Reset count and numbers of injectors to initial values for primary and secondary injectors
        /// </summary>
        private void ResetPrimaryAndSecondary()
        {
            // Both arrays are sized MaxValue so either can hold every injector. E.g. with Value 4
            // and MaxValue 12, primary is [0, 1, 2, 3] followed by eight 255s, and secondary is
            // all 255.
            this.PrimaryCount = Value;
            PrimaryInjectorNumbers = new byte[MaxValue];
            for (int i = 0; i < PrimaryInjectorNumbers.Length; i++)
            {
                PrimaryInjectorNumbers[i] = i < PrimaryCount ? (byte)i : (byte)255;
            }
            SecondaryCount = 0;
            SecondaryInjectorNumbers = new byte[MaxValue];
            for (int i = 0; i < SecondaryInjectorNumbers.Length; i++)
            {
                SecondaryInjectorNumbers[i] = 255;
            }
        }
        /// <summary>
        /// Mapping from injector number to phasing el name for 1-based string value.
        /// Note: injectorNumber parameter is 0-based.
        /// </summary>
        /// <param name="injectorNumber"></param>
        /// <returns></returns>
        private static string GetSecondaryELName(byte injectorNumber)
        {
            // Numbers 0 to 11 map to Inj1Secondary through Inj12Secondary; any other number throws
            // NotImplementedException.
            switch (injectorNumber)
            {
                case 0:
                    return "Inj1Secondary";
                case 1:
                    return "Inj2Secondary";
                case 2:
                    return "Inj3Secondary";
                case 3:
                    return "Inj4Secondary";
                case 4:
                    return "Inj5Secondary";
                case 5:
                    return "Inj6Secondary";
                case 6:
                    return "Inj7Secondary";
                case 7:
                    return "Inj8Secondary";
                case 8:
                    return "Inj9Secondary";
                case 9:
                    return "Inj10Secondary";
                case 10:
                    return "Inj11Secondary";
                case 11:
                    return "Inj12Secondary";
                default:
                    throw new NotImplementedException(injectorNumber.ToString());
            }
        }
    }
}
