/*
 * An exception whose Message falls back to a resource text when it is built without a message or
 * with a null one. Errors carries SaveBidirectionalTraceFileErrorContent entries that a caller
 * assigns. The serialization constructor and GetObjectData only check info for null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public class SaveBidirectionalTraceFileException : Exception, ISerializableInfo
    {
        /// <summary>
        /// Set true by the parameterless constructor, and by either message constructor when it is
        /// given null; it stays false for a non-null message.
        /// </summary>
        private bool defaultMessage;
        private List<SaveBidirectionalTraceFileErrorContent> errors;

        public SaveBidirectionalTraceFileException()
        {
            defaultMessage = true;
        }

        public SaveBidirectionalTraceFileException(string message)
            : base(message)
        {
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        public SaveBidirectionalTraceFileException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        [CLSCompliant(false)]
        protected SaveBidirectionalTraceFileException(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
        }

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

        /// <summary>
        /// Null until assigned. The getter returns the list itself, so a caller adding entries
        /// changes the exception's own list.
        /// </summary>
        public List<SaveBidirectionalTraceFileErrorContent> Errors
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

        public override string Message
        {
            get
            {
                // Example: new SaveBidirectionalTraceFileException(null) yields the resource text,
                // while new SaveBidirectionalTraceFileException("disk full") yields "disk full".
                if (DefaultMessage)
                    return Resources.MessageSaveBidirectionalException;
                return base.Message;
            }
        }
    }
}
