using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// A convenience class for working with <see cref="IDbDataState"/> and
    /// data models in a more streamline manner.
    /// </summary>
    public static class DataStateUtil
    {
        /// <summary>
        /// Is the state ReadOnly or Editable?
        /// </summary>
        /// <param name="state">Any kind of state</param>
        /// <returns>True if it's read</returns>
        public static bool IsReadable(DataState state)
        {
            // Pending, Unavailable and Unsupported are not readable.
            return state == DataState.Editable || state == DataState.Readonly;
        }

        /// <summary>
        /// Is the state ReadOnly or Editable?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's read</returns>
        public static bool IsReadable(IDbDataState dbData)
        {
            return IsReadable(dbData.State);
        }

        /// <summary>
        /// Is the state Editable?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's writable</returns>
        public static bool IsEditable(IDbDataState dbData)
        {
            return dbData.State == DataState.Editable;
        }

        /// <summary>
        /// Is the state ReadOnly?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's read only state</returns>
        public static bool IsReadOnly(IDbDataState dbData)
        {
            return dbData.State == DataState.Readonly;
        }

        /// <summary>
        /// Is the state Pending?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's pending state</returns>
        public static bool IsPending(IDbDataState dbData)
        {
            return dbData.State == DataState.Pending;
        }

        /// <summary>
        /// Is the state Unavailable?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's unavailable state</returns>
        public static bool IsUnavailable(IDbDataState dbData)
        {
            return dbData.State == DataState.Unavailable;
        }

        /// <summary>
        /// Is the state Unsupported?
        /// </summary>
        /// <param name="dbData">The state container</param>
        /// <returns>True if it's unsupported state</returns>
        public static bool IsSupported(IDbDataState dbData)
        {
            // Returns true when the state is Unsupported, despite the method's name.
            return dbData.State == DataState.Unsupported;
        }
    }
}
