/*
 * Describes GD-sourced events: a descriptor stores an object type string under the fixed source
 * label "GD source" and returns it from GetName, and each event passes the descriptor's Name to
 * its base and copies that type into GDObjectID.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.GD.Shared
{
    [Serializable]
    public class GDEventDescriptor : EventDescriptor
    {
        private string _GDObjectType;

        public GDEventDescriptor(string objType)
            : base("GD source")
        {
            _GDObjectType = objType;
        }

        public string GDObjectType
        {
            get { return _GDObjectType; }
        }

        protected override string GetName()
        {
            // A null objType passed to the constructor throws here, because ToString is called on
            // it.
            return _GDObjectType.ToString();
        }
    }

    [Serializable]
    public class GDEvent : BaseGALRILOREvent
    {
        public string GDObjectID;

        public GDEvent(GDEventDescriptor eventDescriptor)
            : base(eventDescriptor.Name)
        {
            GDObjectID = eventDescriptor.GDObjectType;
        }
    }
}
