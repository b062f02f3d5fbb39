namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    /// <summary>
    /// The invalid username or password exception.
    /// </summary>
    public class InvalidUsernameOrPasswordException : Exception
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidUsernameOrPasswordException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public InvalidUsernameOrPasswordException(string message)
            : base(message)
        {
        }

        #endregion
    }
}
