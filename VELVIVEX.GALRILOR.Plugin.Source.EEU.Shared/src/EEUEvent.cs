/*
 * Builds a serializable event from an EEU event descriptor. It copies the descriptor's name, kind
 * and ID, and adds an extra ID that the caller supplies.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared
{
    [Serializable]
    public class EEUEvent : BaseGALRILOREvent
    {
        public EventType EventType;
        public int EventID;
        public int ExtraID;
        
        /// <summary>
        /// eventDescriptor must not be null, because its Name is read for the base call before the
        /// body runs.
        /// </summary>
        public EEUEvent(EEUEventDescriptor eventDescriptor, int extraID):
            base(eventDescriptor.Name)
        {
            this.EventType = eventDescriptor.EventType;
            this.EventID = eventDescriptor.EventID;
            this.ExtraID = extraID;
        }
    }
}
