using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Catalog.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Catalog.Otdr
{
    #region Class SaveTracesFileException

    /// <summary>
    /// Defines an exception thrown when saving traces files.
    /// </summary>
    [Serializable]   
    public class SaveTracesFileException : Exception, ISerializableInfo
    {
        #region Variables membres
        /// <summary>
        /// Same default-message rule as HandledException, with the save-error text.
        /// </summary>
        private bool defaultMessage = false;
        /// <summary>
        /// Stays null unless Errors is assigned, so callers must check for null before enumerating.
        /// </summary>
        private List<SaveTracesFileErrorContent> errors;
        #endregion Variables membres

        #region Constructeurs et destructeur

        /// <summary>
        /// Instantiates an instance of the SaveTracesFileException class.
        /// </summary>
        public SaveTracesFileException()
        {
            this.defaultMessage = true;
        }

        /// <summary>
        /// Instantiates an instance of the SaveTracesFileException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public SaveTracesFileException(string message)
            : base(message)
        {
            // Only a null message selects the default; an empty one is kept.
            if (message == null)
            {
                this.defaultMessage = true;
            }
        }

        /// <summary>
        /// Instantiates an instance of the SaveTracesFileException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">Base inner exception</param>
        public SaveTracesFileException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                this.defaultMessage = true;
            }
        }
        #endregion Constructeurs et destructeur

        #region Propriétés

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

        public List<SaveTracesFileErrorContent> Errors
        {
            get
            {
                return errors;
            }
            set
            {
                errors = value;
            }
        }
        /// <summary> Public Read Only Property to hold the exception message </summary>
        public override string Message
        {
            get
            {
                if (DefaultMessage)
                {
                    // Default text shown when no message was given.
                    return Resources.MSG_ERROR_WHILE_SAVING;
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
        /// Instantiates an instance of the SaveTracesFileException class.
        /// </summary>
        /// <param name="info">the ISerializationInfo information</param>
        /// <param name="context">The StreamingContext</param>
        [CLSCompliant(false)]
        protected SaveTracesFileException(ISerializationInfo info,
                         StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }

        /// <summary> Sets the System.Runtime.Serialization.SerializationInfo with information about the exception.  Overrides the behavior of Exception. GetObjectData</summary>
        /// <param name="info"> The information</param>
        /// <param name="context"> The StreamingContext</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
                                          StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }
        #endregion ISerializable Members
    }
    #endregion Classe SaveTracesFileException
}
