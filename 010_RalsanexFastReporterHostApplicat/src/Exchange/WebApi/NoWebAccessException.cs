using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// Thrown when the cloud service cannot be reached or answers with an error.
    /// </summary>
    [Serializable]
    public sealed class NoWebAccessException : Exception
    {
        public NoWebAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
