using System;

namespace Ralsanex.Mpc.Instruments.Exceptions
{
    /// <summary>
    /// A reply from the instrument that can't be read as a response.
    /// </summary>
    public class ResponseException : Exception
    {
    }

    /// <summary>The bytes received can never form a valid response.</summary>
    public class InvalidResponseException : ResponseException
    {
    }

    /// <summary>The bytes received are the start of a response; more are to come.</summary>
    public class IncompleteResponseException : ResponseException
    {
    }

    /// <summary>A valid response of a kind that no request expects.</summary>
    public class UnexpectedResponseException : ResponseException
    {
    }
}
