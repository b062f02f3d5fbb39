/*
 * Carries the value before and after a change as event data; the class is abstract with a
 * protected constructor, so each change event derives from it and fixes T.
 */
namespace Ralsanex.Fip.Device
{
    using System;

    public abstract class ChangedEventArgs<T> : EventArgs
    {
        private readonly T oldValue;
        private readonly T newValue;

        protected ChangedEventArgs(T oldValue, T newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public T OldValue
        {
            get { return this.oldValue; }
        }

        public T NewValue
        {
            get { return this.newValue; }
        }
    }
}
