using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.CalvaVel.App.Models.Exceptions;

/// <summary>
/// Implementa Exception para falha do acesso à internet.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class UnavailableInternetAccessException : Exception
{
    /// <inheritdoc />
    public UnavailableInternetAccessException() : base() { }

    /// <inheritdoc />
    /// <param name="message"></param>
    public UnavailableInternetAccessException(string message) : base(message) { }

    /// <inheritdoc />
    /// <param name="message"></param>
    /// <param name="innerException"></param>
    public UnavailableInternetAccessException(string message, Exception innerException) : base(message, innerException) { }

    /// <inheritdoc />
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected UnavailableInternetAccessException(SerializationInfo info, StreamingContext context)
        : base(info, context) { }
}
