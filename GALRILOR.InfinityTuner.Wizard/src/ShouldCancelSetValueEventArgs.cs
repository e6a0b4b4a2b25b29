/*
 * Carries a proposed value and whether it will be saved to the model. Handlers set Cancel, which
 * starts false, to reject it.
 */
using System.ComponentModel;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ShouldCancelSetValueEventArgs<T> : CancelEventArgs
    {
        public ShouldCancelSetValueEventArgs(T value, bool saveToModel)
            : base(false)
        {
            Value = value;
            SaveToModel = saveToModel;
        }

        public T Value { get; private set; }

        public bool SaveToModel { get; private set; }
    }
}
