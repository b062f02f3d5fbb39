using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.CalvaVel.App.Models.Exceptions;

/// <summary>
/// Implementa Exception para retorno de erros de API
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ResponseApiErrorException : Exception
{
    /// <summary>
    /// Null unless the MeasurementError constructor was used; the private setter keeps it fixed
    /// after construction.
    /// </summary>
    public MeasurementError? MeasurementError { get; private set; }

    /// <inheritdoc />
    public ResponseApiErrorException() : base() { }

    /// <inheritdoc />
    /// <param name="measurementError"></param>
    public ResponseApiErrorException(MeasurementError measurementError)
        : base()
    {
        // base() leaves the default message, so the error details travel only in this property.
        this.MeasurementError = measurementError;
    }

    /// <inheritdoc />
    /// <param name="message"></param>
    public ResponseApiErrorException(string message) : base(message) { }

    /// <inheritdoc />
    /// <param name="message"></param>
    /// <param name="innerException"></param>
    public ResponseApiErrorException(string message, Exception innerException) : base(message, innerException) { }

    /// <inheritdoc />
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected ResponseApiErrorException(SerializationInfo info, StreamingContext context)
        : base(info, context) { }
}
