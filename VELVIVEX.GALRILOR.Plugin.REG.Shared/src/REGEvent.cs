/*
 * Builds a serializable event from a registry event descriptor, keeping the descriptor's
 * lower-cased subkey as the object ID.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.REG.Shared
{
    [Serializable]
    public class REGEvent : BaseGALRILOREvent
    {
        public string REGObjectID;

        public REGEvent(REGEventDescriptor eventDescriptor) : base(eventDescriptor.Name)
        {
            REGObjectID = eventDescriptor.regSubKey;
        }
    }
}
