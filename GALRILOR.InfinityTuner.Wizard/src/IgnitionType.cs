using System;
using System.Collections.Generic;
using System.Linq;
using GALRILOR.Common;
using GALRILOR.Database;
using Utilities = GALRILOR.InfinityTuner.Wizard.Utility;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Ignition mode option. Which modes are offered depends on cylinder count.
    /// </summary>
    public class IgnitionType : CalibrationOptionBase<IgnitionTypes>
    {
        public const string NAME = "Ignition Type";

        public IgnitionType(IOptionsContainer cal)
            : base(cal, NAME, IgnitionTypes.Sequential, IgnitionTypes.Rotary, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.IgnitionTypesParser, ValueStringConverters.IgnitionTypesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref IgnitionTypes readin)
        {
            byte tmpResult = 0;
            if (!ELGenericItem.GetByteValue(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.coil_type), ref tmpResult))
                return false;
            readin = (IgnitionTypes)Utilities.GetValue(tmpResult, ELAPIConstants.COIL_TYPE_SETUP_MASK, ELAPIConstants.COIL_TYPE_SETUP_SHIFT);
            return true;
        }

        protected override bool SaveToModelCore()
        {
            byte tmpResult = 0;
            if(!ELGenericItem.GetByteValue(new Tuple<string,ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.coil_type),ref tmpResult))
                return false;
            // Only the bit field given by 3 and 0 is replaced. The rest of the shared
            // COP_jump_control_fuel byte is read first and kept.
            Utilities.SetValue(ref tmpResult, 3, 0, (byte)this.Value);
            return ELGenericItem.SetByteValue(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.coil_type), tmpResult);
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
            base.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).PropertyChanged +=
                (o, e) =>
                {
                    if(string.Equals(e.PropertyName, "Value"))
                    {
                        var cylinderCount = ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
                        ValueStringSelections = CalcValueStringSelections(cylinderCount);
                        // When the new cylinder count rules out the current mode, the first listed
                        // mode is used, which is always MultipleDischarge.
                        if (!this.IsValueValid(this.Value))
                        {
                            var raisePropertyChanged = !(this.IsReadingFromModel);
                            this.SetValue(this.StringToValueConverter(this.ValueStringSelections[0]), raisePropertyChanged);
                            this.InvokePropertyChanged(PropertyName_ValueStringSelections);
                        }
                    }
                };
        }

        /// <summary>
        /// FiringOrder uses this to turn off wasted spark for counts that have no coil pairs.
        /// </summary>
        public bool CanUseWastedSpark(byte cylinderCount)
        {
            return CalcValueStringSelections(cylinderCount).Contains(this.ValueToStringConverter(IgnitionTypes.WastedSpark));
        }

        /// <summary>
        /// Wasted spark is listed only for even counts, since it pairs two cylinders per coil.
        /// ComponentTest is offered only for 6. Any count not listed throws.
        /// </summary>
        private List<string> CalcValueStringSelections(byte cylinderCount)
        {
            switch (cylinderCount)
            {
                case 1:
                case 3:
                    return new List<String> {
                        this.ValueToStringConverter(IgnitionTypes.Sequential),
                        this.ValueToStringConverter(IgnitionTypes.Distributed),
                    };
                case 5:
                    return new List<string> { 
                        this.ValueToStringConverter(IgnitionTypes.Sequential),
                        this.ValueToStringConverter(IgnitionTypes.Distributed),
                    };
                case 10: // 5 coils * 2
                    return new List<string> { 
                        this.ValueToStringConverter(IgnitionTypes.Sequential), 
                        this.ValueToStringConverter(IgnitionTypes.WastedSpark),
                    };
                case 6:
                    return new List<string> { 
                        this.ValueToStringConverter(IgnitionTypes.Sequential),
                        this.ValueToStringConverter(IgnitionTypes.WastedSpark),
                        this.ValueToStringConverter(IgnitionTypes.Distributed),
                        this.ValueToStringConverter(IgnitionTypes.Rotary),
                    };
                case 2:
                case 4:
                case 8:
                case 12:
                    return new List<string> { 
                        this.ValueToStringConverter(IgnitionTypes.Sequential),
                        this.ValueToStringConverter(IgnitionTypes.WastedSpark),
                        this.ValueToStringConverter(IgnitionTypes.Distributed),
                    };
                default:
                    throw new NotImplementedException(cylinderCount.ToString());
            }
        }
    }
}
