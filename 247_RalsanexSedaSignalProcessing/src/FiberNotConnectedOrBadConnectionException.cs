using Ralsanex.Seda.SignalProcessing.Properties;

namespace Ralsanex.Seda.SignalProcessing
{
    using System;

    /// <summary>
    /// Indicates there is no fiber connected, or there's a very bad connection to the fiber.
    /// </summary>
    [Serializable()]
    public class FiberNotConnectedOrBadConnectionException : UnableToMeasureException
    {
        public FiberNotConnectedOrBadConnectionException() { }

        public FiberNotConnectedOrBadConnectionException(string message) : base(message) { }

        public FiberNotConnectedOrBadConnectionException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// When DefaultMessage is true, the localized resource text replaces the base message, so
        /// callers see the current culture's wording; otherwise the base message is returned
        /// unchanged.
        /// </summary>
        public override string Message
        {
            get
            {
                if (this.DefaultMessage)
                {
                    return Resources.FiberNotConnectedOrBadConnectionExceptionMessage;
                }
                return base.Message;
            }
        }
    }
}
