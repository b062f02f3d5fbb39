using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.CalvaVel.App.Models.Exceptions;

/// <summary>
/// Implementa Exception para falha do acesso ao catálogo do servidor.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class UndefinedEndpointsCatalogException : Exception
{
    /// <inheritdoc />
    public UndefinedEndpointsCatalogException() : base() { }

    /// <inheritdoc />
    /// <param name="message"></param>
    public UndefinedEndpointsCatalogException(string message) : base(message) { }

    /// <inheritdoc />
    /// <param name="message"></param>
    /// <param name="innerException"></param>
    public UndefinedEndpointsCatalogException(string message, Exception innerException) : base(message, innerException) { }

    /// <inheritdoc />
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected UndefinedEndpointsCatalogException(SerializationInfo info, StreamingContext context)
        : base(info, context) { }
}
