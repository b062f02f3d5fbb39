#region Using Directives

using System;
using System.Globalization;
using Ralsanex.Kernos.Signals.XPoints;
using Ralsanex.Seda.SignalProcessing.Properties;

#endregion

namespace Ralsanex.Seda.SignalProcessing;

/// <summary>
///   Represents a PMFiberInvalidMeasurementException exception.
/// </summary>
[Serializable]
public class PMFiberInvalidMeasurementException : UnableToMeasureException
{
    /// <summary>
    ///   Initializes a new instance of this exception.
    /// </summary>
    public PMFiberInvalidMeasurementException() { }

    /// <summary>
    ///   Initializes a new instance of this exception with the specified message.
    /// </summary>
    /// <param name="message">
    ///   The message that identifies the error that caused the exception.
    /// </param>
    public PMFiberInvalidMeasurementException(string message)
        : base(message) { }

    /// <summary>
    ///   Initializes a new instance of this exception with the
    ///   specified message and inner exception.
    /// </summary>
    /// <param name="message">
    ///   The message that identifies the error that caused the exception.
    /// </param>
    /// <param name="inner">
    ///   The exception thas is the cause of the current exception. If the
    ///   value is not <c>null</c>, the current exception is raised in a
    ///   catch block that handles the inner exception.
    /// </param>
    public PMFiberInvalidMeasurementException(string message, Exception inner)
        : base(message, inner) { }

    /// <summary>
    ///   Gets a message that describes the current exception.
    /// </summary>
    public override string Message =>
        DefaultMessage
            ? string.Format(
                CultureInfo.CurrentCulture,
                Resources.PMFiberInvalidMeasurementExceptionMessage
            )
            : base.Message;
}
