/*
 * Defines a serializable event descriptor that holds an object-type string, and a serializable
 * event that copies that string from its descriptor.
 */
using VELVIVEX.NEWAEM.Foundation;
using System;

namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Shared
{
    [Serializable]
    public class GDEventDescriptor : EventDescriptor
    {
        public GDEventDescriptor(string objType)
            : base("GD source")
        {
            _GDObjectType = objType;
        }

        private string _GDObjectType;
        public string GDObjectType { get { return _GDObjectType; } }

        /// <summary>
        /// Returns the stored object type as the name; a null type given to the constructor makes
        /// this throw NullReferenceException.
        /// </summary>
        protected override string GetName()
        {
            return _GDObjectType.ToString();
        }
    }

    [Serializable]
    public class GDEvent : BaseGALRILOREvent
    {
        public GDEvent(GDEventDescriptor eventDescriptor)
            : base(eventDescriptor.Name)
        {
            // The descriptor's object type, not a separate identifier, is stored as GDObjectID.
            GDObjectID = eventDescriptor.GDObjectType;
        }
        public string GDObjectID;
    }
}
