using System;

using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// Provides a whiteboard key for sharing the external timing transmit configuration between test applications.
    /// </summary>
    internal class ExternalTimingTxWhiteboardKey: IWhiteboardKey, IEquatable<IWhiteboardKey>
    {
        #region Implementation of IEquatable<IWhiteboardKey>

        /// <summary>
        /// Inidicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IWhiteboardKey other)
        {
            // Every instance of this key equals every other, whatever its state, so any new
            // ExternalTimingTxWhiteboardKey finds the same whiteboard entry. A key of any other
            // type, or null, is never equal.
            return other is ExternalTimingTxWhiteboardKey;
        }

        #endregion

        #region Overrides of object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(Object obj)
        {
            // A non-key object becomes null here, and Equals(IWhiteboardKey) returns false for
            // null.
            IWhiteboardKey other = obj as IWhiteboardKey;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // All instances share the type's hash code, which keeps hashing consistent with Equals
            // treating every instance as equal. Adding fields that change equality would require
            // changing both methods together.
            return typeof(ExternalTimingTxWhiteboardKey).GetHashCode();
        }

        #endregion
    }
}
