namespace Ralsanex.TestFlow.JobManager.Client
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The tenant.
    /// </summary>
    [Serializable]
    internal class Tenant : ITenant
    {
        /// <summary>
        /// Gets or sets the account name.
        /// </summary>
        [JsonProperty("accountName")]
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the account display name.
        /// </summary>
        [JsonProperty("accountDisplayName")]
        public string AccountDisplayName { get; set; }
    }
}
