namespace Ralsanex.Catalog.Olm
{
    using System;

    /// <summary>
    /// Provides parameterization of event arguments that let pass a single argument to an event handler.
    /// </summary>
    [CLSCompliant(true)]
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the EventArgs class.
        /// </summary>
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
