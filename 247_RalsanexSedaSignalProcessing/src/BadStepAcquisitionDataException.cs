using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An exception thrown when attempting to make thickness measurements using step
    /// acquisition control, but the acquisition failed to acquire rising or falling
    /// edges. This exception signals that no alternative thickness measurement can be
    /// made in this acquisition channel.
    /// </summary>
    [Serializable]
    public class BadStepAcquisitionDataException : UnableToMeasureException
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BadStepAcquisitionDataException() { }

        /// <summary>
        /// Constructor with a message.
        /// </summary>
        /// <param name="message">Message.</param>
        public BadStepAcquisitionDataException( string message ) : base( message ) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public BadStepAcquisitionDataException( string message, Exception inner ) : base( message, inner ) { }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Overridden so that a step acquisition with no rising or falling edges reports the
        /// resource text whenever UnableToMeasureException reports DefaultMessage.
        /// </summary>
        public override string Message
        {
            get
            {
                // The resource is read on each access, so the text follows the UI culture current
                // when Message is read rather than when the exception was raised.
                if ( this.DefaultMessage )
                    return Properties.Resources.BadStepAcquisitionDataExceptionMessage;
                // Without the flag, the base message is returned unchanged.
                return base.Message;
            }
        }
        #endregion
    }
}
