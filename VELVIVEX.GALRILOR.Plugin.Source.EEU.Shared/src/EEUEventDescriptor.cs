/*
 * Describes one EEU event by its kind and numeric ID, both fixed at construction, and builds its
 * name by joining the two with a colon.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared
{
    [Serializable]
    public class EEUEventDescriptor : EventDescriptor
    {
        private EventType _EventType;
        private int _EventID;

        public EEUEventDescriptor(EventType eventType, int eventID) :
            base("EEU source")
        {
            _EventType = eventType;
            _EventID = eventID;
        }
        public EventType EventType
        {
            get { return this._EventType; }
        }
        public int EventID
        {
            get { return this._EventID; }
        }
        /// <summary>
        /// For example, ERecord with ID 7 gives "ERecord:7", and EEU with ID -1 gives "EEU:-1".
        /// </summary>
        protected override string GetName()
        {
            return this.EventType.ToString() + ":" + this.EventID.ToString();
        }
    }
}
