namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    /// <summary>
    /// The register session exception.
    /// </summary>
    public class RegisterSessionException : Exception
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterSessionException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public RegisterSessionException(string message)
            : base(message)
        {
        }

        #endregion
    }
}
