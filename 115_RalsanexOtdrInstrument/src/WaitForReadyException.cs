using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The exception that is thrown when an error has occured while waiting for the OTDR to become ready.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification = "Supported alternative serialization is used")]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
    public class WaitForReadyException : Exception, ISerializableInfo
    {
        #region Serialization

        /// <summary>
        /// Goes through the wrapper constructor, which hands the raw info back to the Exception
        /// base.
        /// </summary>
        protected WaitForReadyException(SerializationInfo info, StreamingContext context)
             : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call must come first, so the standard exception fields are written before
            // anything a subclass adds through the overload.
            base.GetObjectData(info, context);
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

        /// <summary>
        /// Constructs the exception.
        /// </summary>
        public WaitForReadyException()
        {
        }

        /// <summary>
        /// Constructs the exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public WaitForReadyException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs the exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The inner exception.</param>
        public WaitForReadyException(string message, Exception inner)
            : base(message, inner)
        {
        }

        // constructor for serialization
        [CLSCompliant(false)]
        protected WaitForReadyException(ISerializationInfo info, StreamingContext context)
            : base(((SerializationInfoWrapper)info).SerializationInfo, context)
        {
        }

        // method for serialization
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            // When an inner exception exists, its message is shown in place of this one, so a
            // message passed with an inner exception is hidden.
            get
            {
                if (InnerException != null)
                    return InnerException.Message;
                else
                    return base.Message;
            }
        }
    }
}
