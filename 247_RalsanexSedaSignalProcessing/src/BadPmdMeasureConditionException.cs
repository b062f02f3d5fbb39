using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An exception thrown when attempting to measure PMD, but the measurement
    /// conditions prevent it.
    /// </summary>
    [Serializable]
    public class BadPmdMeasureConditionException : UnableToMeasureException
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BadPmdMeasureConditionException() { }

        /// <summary>
        /// Constructor with a message.
        /// </summary>
        /// <param name="message">Message.</param>
        public BadPmdMeasureConditionException( string message ) : base( message ) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public BadPmdMeasureConditionException( string message, Exception inner ) : base( message, inner ) { }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Overridden so that the resource text for bad PMD conditions can stand in for the base
        /// message when UnableToMeasureException reports DefaultMessage.
        /// </summary>
        public override string Message
        {
            get
            {
                // The flag outranks any text held by the base; the resource is read on each
                // access, so it follows the current UI culture.
                if ( this.DefaultMessage )
                    return Properties.Resources.BadPmdMeasureConditionExceptionMessage;
                // Without the flag, the base message is returned unchanged.
                return base.Message;
            }
        }
        #endregion
    }
}
