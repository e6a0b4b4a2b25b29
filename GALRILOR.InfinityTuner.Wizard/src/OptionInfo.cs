/*
 * Two structs hold the minimum and maximum of a float or an int option, with unit IDs looked up by
 * full unit name through MetricSystem and a flag saying whether the unit is locked. Each Create
 * method fills them in the same way.
 */
using System;

using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
    internal struct SingleOptionMetaInformation
    {
        public Single MinValue;
        public Single MaxValue;
        public UInt16 SourceUnitID;
        public UInt16 DisplayUnitID;
        public Boolean UnitLocked;
    
        static public SingleOptionMetaInformation Create(float minValue, float maxValue, 
                                                         string sourceUnits, string displayUnits, bool unitLocked)
        {
            SingleOptionMetaInformation info = new SingleOptionMetaInformation();
            info.MinValue = minValue;
            info.MaxValue = maxValue;
            // If the source unit is null or empty, both IDs stay 0 and any display unit passed in
            // is ignored.
            if (!String.IsNullOrEmpty(sourceUnits))
            {
                info.SourceUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast(sourceUnits);
                // An empty display unit falls back to the source unit, so both IDs end up the
                // same.
                info.DisplayUnitID = String.IsNullOrEmpty(displayUnits) ? info.SourceUnitID : MetricSystem.GetUnitIDFromUnitFullNameFast(displayUnits);
            }
            else
            {
                info.SourceUnitID = 0;
                info.DisplayUnitID = 0;

            }
            info.UnitLocked = unitLocked;
            return info;
        }
    }

    internal struct Int32OptionMetaInformation
    {
        public Int32 MinValue;
        public Int32 MaxValue;
        public UInt16 SourceUnitID;
        public UInt16 DisplayUnitID;
        public Boolean UnitLocked;

        static public Int32OptionMetaInformation Create(int minValue, int maxValue,
                                                        string sourceUnits, string displayUnits, bool unitLocked)
        {
            Int32OptionMetaInformation info = new Int32OptionMetaInformation();
            info.MinValue = minValue;
            info.MaxValue = maxValue;
            // Same unit rules as the float version: no source unit gives IDs 0, and no display
            // unit reuses the source ID.
            if (!String.IsNullOrEmpty(sourceUnits))
            {
                info.SourceUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast(sourceUnits);
                info.DisplayUnitID = String.IsNullOrEmpty(displayUnits) ? info.SourceUnitID : MetricSystem.GetUnitIDFromUnitFullNameFast(displayUnits);
            }
            else
            {
                info.SourceUnitID = 0;
                info.DisplayUnitID = 0;
            }

            info.UnitLocked = unitLocked;
            return info;
        }
    }
}
