/*
 * A custom exception type with no added state or behaviour; its three constructors pass their
 * arguments unchanged to the matching Exception constructors.
 */
using System;

namespace Ralsanex.Mpc.Measurements.Services
{
    public class InvalidLiveMeasurementException : Exception
    {
        public InvalidLiveMeasurementException()
            : base()
        {
        }
        public InvalidLiveMeasurementException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Wrapping keeps the original failure reachable through InnerException.
        /// </summary>
        public InvalidLiveMeasurementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
