/*
 * An Exception subclass that adds no state; each constructor forwards its arguments unchanged to
 * the base.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    public class ImageRegistrationException : Exception
    {
        public ImageRegistrationException() : base () {}

        public ImageRegistrationException(string message) : base (message) {}

        /// <summary>
        /// The inner exception stays reachable through InnerException.
        /// </summary>
        public ImageRegistrationException (string message, Exception inner) : base (message, inner) {}
    }
}
