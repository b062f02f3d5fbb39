using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An exception thrown when attempting to make a CD thickness measurement, but for some
    /// reason the standard deviation is too large to yield a measurement with high enough
    /// confidence. This exception signals that no CD measurement can be made in this
    /// acquisition channel.
    /// </summary>
    [Serializable]
    public class CDMeasureStandardDeviationTooLargeException : UnableToMeasureException
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public CDMeasureStandardDeviationTooLargeException() { }

        /// <summary>
        /// Constructor with a message.
        /// </summary>
        /// <param name="message">Message.</param>
        public CDMeasureStandardDeviationTooLargeException( string message ) : base( message ) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public CDMeasureStandardDeviationTooLargeException( string message, Exception inner ) : base( message, inner ) { }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Overridden so that a CD standard deviation too large for a confident measurement reports
        /// the resource text whenever UnableToMeasureException reports DefaultMessage.
        /// </summary>
        public override string Message
        {
            get
            {
                // The flag outranks any text held by the base, and the resource is read on every
                // access, so the text follows the UI culture current at that moment.
                if ( this.DefaultMessage )
                    return Properties.Resources.CDMeasureStandardDeviationTooLargeExceptionMessage;
                // Without the flag, the base message is returned unchanged.
                return base.Message;
            }
        }
        #endregion
    }
}
