/*
 * An UnableToMeasureException subtype for the CD measure condition case, carrying its own resource
 * text that is shown whenever the inherited DefaultMessage flag is set.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
    [Serializable]
    public class BadCDMeasureConditionException : UnableToMeasureException
    {
        public BadCDMeasureConditionException()
        {
        }

        public BadCDMeasureConditionException(string message) : base(message)
        {
        }

        public BadCDMeasureConditionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public override string Message
        {
            get
            {
                // When DefaultMessage is false, the getter falls back to base.Message.
                if (DefaultMessage)
                    return Properties.Resources.BadCDMeasureConditionExceptionMessage;
                
                return base.Message;
            }
        }

        #region Serialization

        [CLSCompliant(false)]
        protected BadCDMeasureConditionException(ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The runtime deserializer calls this constructor; it wraps the raw SerializationInfo in
        /// SerializationInfoWrapper and chains to the ISerializationInfo constructor, which hands
        /// it to the base class.
        /// </summary>
        protected BadCDMeasureConditionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        #endregion Serialization
    }
}
