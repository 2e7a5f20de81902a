using System;

namespace TCApi
{
    /// <summary>
    /// Event data carrying one value: the ThinClient found, or the log line.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
