namespace Ralsanex.TestFlow.JobManager.Client
{
    using Newtonsoft.Json;

    /// <summary>
    /// The session registration response.
    /// </summary>
    internal class SessionRegistrationResponse
    {
        #region Properties

        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        [JsonProperty("sessionId")]
        public string SessionId { get; set; }

        #endregion
    }
}
