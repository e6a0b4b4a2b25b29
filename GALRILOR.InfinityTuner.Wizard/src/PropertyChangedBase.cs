/*
 * Implements INotifyPropertyChanged with a handler list updated by compare-and-swap and a
 * suspension switch. While SuspendPropertyChanged is true, InvokePropertyChanged records property
 * names instead of raising the event. Turning suspension off raises one event for each recorded
 * name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Basic generic dependency property changed event handler
    /// </summary>
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {
        private readonly HashSet<string> _changedProperties = new HashSet<string>();

        protected PropertyChangedBase() { }

        PropertyChangedEventHandler PropertyChangedInternal;
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler, desired;
                do
                {
                    handler = PropertyChangedInternal;
                    // Builds the new delegate from a snapshot and retries if another thread
                    // replaced the field in the meantime, so concurrent subscriptions are not
                    // lost.
                    desired = (PropertyChangedEventHandler)System.Delegate.Combine(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref PropertyChangedInternal, desired, handler) != handler);
            }

            remove
            {
                PropertyChangedEventHandler handler, desired;
                do
                {
                    handler = PropertyChangedInternal;
                    desired = (PropertyChangedEventHandler)System.Delegate.Remove(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref PropertyChangedInternal, desired, handler) != handler);
            }
        }

        /// <summary>
        /// invoke the property changed event, or remember the property name while
        /// property changed notification is suspended.
        /// </summary>
        /// <param name="propertyName"></param>
        public void InvokePropertyChanged(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName)) return;

            if (SuspendPropertyChanged)
            {
                // The names are kept in a set, so a property changed several times while suspended
                // is reported once: for example, Value set three times yields one Value event on
                // resume.
                _changedProperties.Add(propertyName);
                return;
            }

            // Copied to a local so that a concurrent unsubscribe between the null check and the
            // call cannot leave a null delegate.
            var handler = PropertyChangedInternal;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));                
            }
        }

        private bool _suspended;

        public bool SuspendPropertyChanged
        {
            get
            {
                return _suspended;
            }
            set
            {
                if (_suspended == value) return;

                // Set before the replay so that the InvokePropertyChanged calls below raise events
                // instead of queuing the names again. Replay order follows HashSet enumeration,
                // not the order of the changes.
                _suspended = value;

                if (!_suspended)
                {
                    foreach (var propertyName in _changedProperties)
                    {
                        InvokePropertyChanged(propertyName);
                    }
                    _changedProperties.Clear();
                }
            }
        }
    }
}
