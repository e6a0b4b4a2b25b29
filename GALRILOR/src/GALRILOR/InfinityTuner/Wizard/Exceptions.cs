/*
 * Three exception types let callers tell apart a failed item read, a failed item write and an
 * out-of-range value by catching each type; each only passes a message, and optionally an inner
 * exception, to Exception.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class CannotGetELItemException : Exception
    {
        public CannotGetELItemException(string message, Exception parentException) : base(message, parentException) { }
        public CannotGetELItemException(string message) : base(message) { }
    }
    public class CannotSetELItemException : Exception
    {
        public CannotSetELItemException(string message, Exception parentException) : base(message, parentException) { }
        public CannotSetELItemException(string message) : base(message) { }
    }
    public class SetValueOutOfRangeException : Exception
    {
        public SetValueOutOfRangeException(string message, Exception parentException) : base(message, parentException) { }
        public SetValueOutOfRangeException(string message) : base(message) { }
    }
}
