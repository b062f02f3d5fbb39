using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Kernos;
using Ralsanex.Catalog.Otdr;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Catalog.Otdr
{
    #region Class HandledException

    /// <summary>
    /// Defines exception thrown by the Otdr layers whose scripts is not supposed
    /// to handle.
    /// </summary>
    [Serializable]
    public class HandledException : Exception, ISerializableInfo
    {
        #region Variables membres
        /// <summary>
        /// True means Message returns the localized default text instead of the text given to the
        /// constructor.
        /// </summary>
        private bool defaultMessage = false;
        #endregion Variables membres

        #region Constructeurs et destructeur

        /// <summary>
        /// Instantiates an instance of the HandledException class.
        /// </summary>
        public HandledException()
        {
            // With no message given, the default text applies.
            defaultMessage = true;
        }

        /// <summary>
        /// Instantiates an instance of the HandledException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public HandledException(string message)
            : base(message)
        {
            // Only a null message switches to the default; an empty string is kept as it is.
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        /// <summary>
        /// Instantiates an instance of the HandledException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">Base inner exception</param>
        public HandledException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        #endregion Constructeurs et destructeur

        #region Propriétés

        /// <summary>
        /// Protected so derived exceptions can switch between the default and the given text.
        /// </summary>
        protected bool DefaultMessage
        {
            get
            {
                return defaultMessage;
            }
            set
            {
                defaultMessage = value;
            }
        }

        /// <summary> Public Read Only Property to hold the exception message </summary>
        public override string Message
        {
            get
            {
                if (DefaultMessage)
                {
                    // This text replaces base.Message, which would otherwise be the framework's
                    // generic text.
                    return Resources.MSG_EXCEPTION_SHOULD_BE_MANAGED_BY_APPLICATION;
                }
                else
                {
                    return base.Message;
                }
            }
        }
        #endregion Propriétés

        #region ISerializableInfo Members
        /// <summary>
        /// Instantiates an instance of the HandledException class.
        /// </summary>
        /// <param name="info">the ISerializationInfo information</param>
        /// <param name="context">The StreamingContext</param>
        [CLSCompliant(false)]
        protected HandledException(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Needs the "defaultMessage" entry that GetObjectData writes; the two keys must stay
            // the same.
            defaultMessage = info.GetBoolean("defaultMessage");
        }

        /// <summary> Sets the System.Runtime.Serialization.SerializationInfo with information about the exception.  Overrides the behavior of Exception. GetObjectData</summary>
        /// <param name="info"> The information</param>
        /// <param name="context"> The StreamingContext</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("defaultMessage", defaultMessage);
        }
        #endregion ISerializable Members
    }
    #endregion Classe HandledException
}
