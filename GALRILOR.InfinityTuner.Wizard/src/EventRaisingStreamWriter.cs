/*
 * A StreamWriter that raises IronPythonStringWritten after each overridden Write hands its value
 * to the base writer. The event carries the same value as a string. Subscribers therefore see each
 * piece of text at write time, whether or not the underlying stream has been flushed or read. Only
 * the overloads overridden here raise the event.
 */
using System;
using System.IO;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class EventRaisingStreamWriter : StreamWriter
    {
        /// <summary>
        /// Raised once per overridden Write call, after the base write has succeeded. The event
        /// argument holds the written text.
        /// </summary>
        public event EventHandler<ScriptEngineEvtArgs<string>> IronPythonStringWritten;

        public EventRaisingStreamWriter(Stream s)
            : base(s)
        {

        }

        /// <summary>
        /// The delegate is copied to a local before the null check. A subscriber removed by another
        /// thread between the check and the call therefore cannot cause a NullReferenceException.
        /// </summary>
        private void OnIronPythonStringWrittenEvent(string txtWritten)
        {
            var handler = IronPythonStringWritten;
            if (handler != null) handler(this, new ScriptEngineEvtArgs<string>(txtWritten));
        }

        /// <summary>
        /// The base write runs first. If it throws, no event is raised for that value.
        /// </summary>
        public override void Write(string value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value);
        }
        public override void Write(bool value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(char value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        /// <summary>
        /// Raises the event with the whole array as a string. The index/count overload below sends
        /// only the written slice.
        /// </summary>
        public override void Write(char[] buffer)
        {
            base.Write(buffer);
            OnIronPythonStringWrittenEvent(new string(buffer));
        }

        public override void Write(char[] buffer, int index, int count)
        {
            base.Write(buffer, index, count);
            // Only the slice that was written is reported. For example, buffer "abcdef" with index
            // 2 and count 3 raises "cde".
            OnIronPythonStringWrittenEvent(new string(buffer, index, count));
        }

        public override void Write(decimal value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        /// <summary>
        /// The event text comes from the value's parameterless ToString, which formats with the
        /// current culture.
        /// </summary>
        public override void Write(double value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(float value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(int value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(long value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(object value)
        {
            base.Write(value);
            // A null object is forwarded as a null string through the null-conditional operator
            // instead of throwing from ToString.
            OnIronPythonStringWrittenEvent(value?.ToString());
        }

        public override void Write(uint value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }

        public override void Write(ulong value)
        {
            base.Write(value);
            OnIronPythonStringWrittenEvent(value.ToString());
        }
    }
}
