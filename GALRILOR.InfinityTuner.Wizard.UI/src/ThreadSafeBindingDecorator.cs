using System.ComponentModel;
using System.Reflection;
using System.Threading;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Wraps an implementation of <see cref="INotifyPropertyChanged"/> such that the 
    /// <see cref="INotifyPropertyChanged.PropertyChanged"/> event is serialized
    /// according to a <see cref="SynchronizationContext"/>.  This is primarily 
    /// used to allow forms to bind to POCO for the purpose of data binding.
    /// </summary>
    /// <typeparam name="T">The type of the property being wrapped.</typeparam>
    public class ThreadSafeBindingDecorator<T> : INotifyPropertyChanged
    {
        private readonly INotifyPropertyChanged _source;

        private readonly PropertyInfo _property;

        private readonly SynchronizationContext _sc;

        /// <summary>
        /// Creates a new instance of <see cref="ThreadSafeBindingDecorator&lt;T&gt;"/>
        /// </summary>
        /// <param name="source">The source object that implements <see cref="INotifyPropertyChanged"/>.</param>
        /// <param name="propertyName">The name of the property to wrap.</param>
        /// <param name="sc">The <see cref="SynchronizationContext"/> that should be used to 
        /// serialize and manage the events.</param>
        public ThreadSafeBindingDecorator(INotifyPropertyChanged source, string propertyName, SynchronizationContext sc)
        {
            _source = source;
            // Looked up on the runtime type. An unknown name leaves this null, and the first
            // change event then throws in the name check.
            _property = source.GetType().GetProperty(propertyName);
            _sc = sc;

            // From here on the source holds a reference to this decorator for as long as the
            // source lives.
            _source.PropertyChanged += this.OnSourcePropertyChanged;
        }




        #region Event Handlers
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to the source's other properties are not forwarded.
            if(e.PropertyName != this._property.Name)
            {
                return;
            }

            // Copied to a local so that a handler removed after the null check cannot make the
            // call below fail.
            var propertyChanged = this.PropertyChanged;
            if(propertyChanged == null)
            {
                return;
            }

            // Send blocks the raising thread until the handlers have run on the context's thread,
            // so notifications arrive in order.
            _sc.Send(delegate(object state)
            {
                // Raised as "Value", because subscribers bind to this wrapper's Value, not to the
                // source's property name.
                propertyChanged(this, CachedEventArgs);
            }, null);
        }


        #endregion

        /// <summary>
        /// Gets or sets the actual wrapped value.
        /// </summary>
        public T Value
        {
            get
            {
                // T must match the wrapped property's type, or the cast throws
                // InvalidCastException.
                return (T)this._property.GetValue(this._source, null);
            }
            set
            {
                this._property.SetValue(this._source, value, null);
            }
        }


        /// <summary>
        /// Shared event args instance, so that no new object is allocated 
        /// for each change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs CachedEventArgs = new PropertyChangedEventArgs("Value");
    }




}
