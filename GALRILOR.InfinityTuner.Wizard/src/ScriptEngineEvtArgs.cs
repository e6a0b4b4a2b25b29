/*
 * Generic event arguments that carry a single value, set once in the constructor and read-only to
 * subscribers.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ScriptEngineEvtArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public ScriptEngineEvtArgs(T value)
        {
            Value = value;
        }
    }
}
