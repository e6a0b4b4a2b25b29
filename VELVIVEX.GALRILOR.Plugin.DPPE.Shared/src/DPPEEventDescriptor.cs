/*
 * Describes a DPPE Source event filter by event type and power-setting GUID, and derives its name
 * in the same "DPPE:" form that DPPEEvent gives the events it wraps.
 */
using System;

using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.DPPE.Shared
{
    [Serializable()]
    public sealed class DPPEEventDescriptor : EventDescriptor
    {

        private Guid PowerSetting_ = Guid.Empty;
        private DPPEEventType EventType_;

        public Guid PowerSetting { get { return PowerSetting_; } }

        public DPPEEventType EventType { get { return EventType_; } }
        /// <summary>
        /// Filters the events triggered by the DPPE Source
        /// </summary>
        public DPPEEventDescriptor(DPPEEventType eventType, Guid powerSetting)
            : base("DPPE Source")
        {           
                PowerSetting_ = powerSetting;
                EventType_ = eventType;

        }

        protected override string GetName()
        {
            // Only power-setting changes are told apart by GUID; every other event type, whatever
            // its value, falls through to the fixed APM power-status name.
            if (EventType_ == DPPEEventType.PBT_POWERSETTINGCHANGE)
                return "DPPE:" + PowerSetting_.ToString();
            return "DPPE:" + Enum.GetName(typeof(DPPEEventType),DPPEEventType.PBT_APMPOWERSTATUSCHANGE);
        }
    }
}
