namespace Ralsanex.CalvaVel.App.Exceptions;

[Serializable]
[ExcludeFromCodeCoverage]
public class PromiseIdException : Exception
{
    public PromiseIdException() : base() { }

    public PromiseIdException(string message) : base(message) { }

    public PromiseIdException(string message, Exception innerException) : base(message, innerException) { }
}
