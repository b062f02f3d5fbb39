using System;
namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An exception thrown when attempting to measure CD, but the measurement
    /// conditions prevent it.
    /// </summary>
    [Serializable]
    public class BadCDMeasureConditionException : UnableToMeasureException
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BadCDMeasureConditionException() { }

        /// <summary>
        /// Constructor with a message.
        /// </summary>
        /// <param name="message">Message.</param>
        public BadCDMeasureConditionException( string message ) : base( message ) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public BadCDMeasureConditionException( string message, Exception inner ) : base( message, inner ) { }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Overridden so that the resource text for bad CD conditions can stand in for the base
        /// message when UnableToMeasureException reports DefaultMessage.
        /// </summary>
        public override string Message
        {
            get
            {
                // The resource is read on every access, so the text follows the UI culture current
                // when Message is read, not when the exception was thrown.
                if ( this.DefaultMessage )
                    return Properties.Resources.BadCDMeasureConditionExceptionMessage;
                // Without the flag, the base message is returned unchanged.
                return base.Message;
            }
        }
        #endregion
    }
}
