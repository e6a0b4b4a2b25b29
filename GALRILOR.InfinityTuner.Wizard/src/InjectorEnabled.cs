/*
 * Treats an injector as enabled or disabled by inspecting its 1D fuel trim table rather than a
 * separate flag. Reading reports disabled when every entry is zero, and otherwise remembers the
 * table. Saving writes the remembered table back when enabled, or a table of zeros when disabled.
 * As a result, switching off and on again within the same instance restores the earlier trims.
 * Every table this class builds has TableWidth entries, which the constructor sets to 10.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    // ReSharper disable once InconsistentNaming
    public class InjectorEnabled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME_INJECTOR_1 = "Injector 1 Enabled";
        public const string NAME_INJECTOR_2 = "Injector 2 Enabled";
        public const string NAME_INJECTOR_3 = "Injector 3 Enabled";
        public const string NAME_INJECTOR_4 = "Injector 4 Enabled";
        public const string NAME_INJECTOR_5 = "Injector 5 Enabled";
        public const string NAME_INJECTOR_6 = "Injector 6 Enabled";
        public const string NAME_INJECTOR_7 = "Injector 7 Enabled";
        public const string NAME_INJECTOR_8 = "Injector 8 Enabled";
        public const string NAME_INJECTOR_9 = "Injector 9 Enabled";
        public const string NAME_INJECTOR_10 = "Injector 10 Enabled";
        public const string NAME_INJECTOR_11 = "Injector 11 Enabled";
        public const string NAME_INJECTOR_12 = "Injector 12 Enabled";

        /// <summary>
        /// GetName runs in the base call, so an injectorNumber above 11 throws
        /// NotImplementedException before the constructor body runs.
        /// </summary>
        public InjectorEnabled(byte injectorNumber, IOptionsContainer cal)
            : base(cal, GetName(injectorNumber), new[] { "Injector Setup" }, GetRequiredELName(injectorNumber))
        {
            InjectorNumber = injectorNumber;
            // Sets the length of every table this class creates, both the read buffer and the
            // tables written on save.
            TableWidth = 10;
        }

        public static string GetName(byte injectorNumber)
        {
            switch(injectorNumber)
            {
                case 0:
                    return NAME_INJECTOR_1;
                case 1:
                    return NAME_INJECTOR_2;
                case 2:
                    return NAME_INJECTOR_3;
                case 3:
                    return NAME_INJECTOR_4;
                case 4:
                    return NAME_INJECTOR_5;
                case 5:
                    return NAME_INJECTOR_6;
                case 6:
                    return NAME_INJECTOR_7;
                case 7:
                    return NAME_INJECTOR_8;
                case 8:
                    return NAME_INJECTOR_9;
                case 9:
                    return NAME_INJECTOR_10;
                case 10:
                    return NAME_INJECTOR_11;
                case 11:
                    return NAME_INJECTOR_12;
                default:
                    throw new NotImplementedException(injectorNumber.ToString());
            }
        }

        // Injector number is 0-based
        public byte InjectorNumber { get; private set; }

        /// <summary>
        /// Holds the last non-zero table seen by a read, and is null until such a read occurs. Save
        /// uses it to restore trims when the option is turned back on.
        /// </summary>
        public float[] PreviousTableValue { get; set; }
        public int TableWidth { get; set; }

        protected override bool ReadFromModelCore(ref bool readin)
        {
            // readin is set to true up front. If GetArray fails, the method returns false with
            // readin still true.
            readin = true;

            // A pre-sized buffer of TableWidth zeros, handed to GetArray by reference.
            var table = TableUtility.Create1DTable(TableWidth, 0f);

            if (false == ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.value_1D), ref table))
                return false;

            // We want to identify this as Disabled if all of the values are zero
            readin = false == TableUtility.IsAllZero(table);

            // An all-zero table is never stored. Reading a disabled injector therefore keeps the
            // previous non-zero table available for re-enabling.
            if (readin == true)
            {
                PreviousTableValue = table;
            }

            return true;
        }

        protected override bool SaveToModelCore()
        {
            float[] table;
            if (Value == true)
            {
                // If the option is enabled with no remembered table, TableWidth entries of 1.0 are
                // written. At the default width, that is ten 1.0 values.
                table = PreviousTableValue ?? TableUtility.Create1DTable(TableWidth, 1.0f);
            }
            else
            {
                // Disabled is written as a table of zeros, which is exactly what ReadFromModelCore
                // treats as disabled.
                table = TableUtility.Create1DTable(TableWidth, 0f);
            }

            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.value_1D), table);
        }

        private static string GetRequiredELName(byte injectorNumber)
        {
            // The item name uses 1-based numbering, so injectorNumber 0 gives "Inj1FuelTrimTable
            // [%]".
            return $"Inj{injectorNumber + 1}FuelTrimTable [%]";
        }
    }
}
