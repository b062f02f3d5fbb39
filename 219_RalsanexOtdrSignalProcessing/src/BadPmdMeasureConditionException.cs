/*
 * An UnableToMeasureException subtype for the Pmd measure condition case, reporting the
 * BadPmdMeasureConditionExceptionMessage resource text whenever the inherited DefaultMessage flag
 * is set.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
    [Serializable]
    public class BadPmdMeasureConditionException : UnableToMeasureException
    {
        public BadPmdMeasureConditionException()
        {
        }

        public BadPmdMeasureConditionException(string message) : base(message)
        {
        }

        public BadPmdMeasureConditionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public override string Message
        {
            get
            {
                // If DefaultMessage is false, the resource text is skipped and base.Message is
                // returned.
                if (DefaultMessage)
                    return Properties.Resources.BadPmdMeasureConditionExceptionMessage;
                
                return base.Message;
            }
        }

        #region Serialization

        [CLSCompliant(false)]
        protected BadPmdMeasureConditionException(ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The standard deserialization entry point: the SerializationInfo is wrapped in
        /// SerializationInfoWrapper, then passed through the ISerializationInfo constructor to the
        /// base class.
        /// </summary>
        protected BadPmdMeasureConditionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        #endregion Serialization
    }
}
