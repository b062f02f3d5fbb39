namespace Ralsanex.TestFlow.JobManager.Client
{
    using Newtonsoft.Json;

    /// <summary>
    ///     Represents the settings for Kafka
    /// </summary>
    public class KafkaSettings
    {
        /// <summary>
        ///     Gets or sets the object data.
        /// </summary>
        [JsonProperty("data")]
        public Data Data { get; set; }
    }

    /// <summary>
    ///     Represents the Data class.
    /// </summary>
    public class Data
    {
        /// <summary>
        ///     Gets or sets the result object.
        /// </summary>
        [JsonProperty("result")]
        public Result Result { get; set; }

        /// <summary>
        ///     Gets or sets the status object.
        /// </summary>
        [JsonProperty("status")]
        public Status Status { get; set; }
    }

    /// <summary>
    ///     Represents the Status class.
    /// </summary>
    public class Status
    {
        /// <summary>
        ///     Gets or sets the status flag.
        /// </summary>
        [JsonProperty("flag")]
        public string Flag { get; set; }

        /// <summary>
        ///     Gets or sets the status code.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        ///     Gets or sets the status information.
        /// </summary>
        [JsonProperty("info")]
        public string Info { get; set; }
    }

    /// <summary>
    ///     Represents the Result class
    /// </summary>
    public class Result
    {
        /// <summary>
        ///     Gets or sets the config value.
        /// </summary>
        [JsonProperty("config")]
        public string Config { get; set; }

        /// <summary>
        ///     Gets or sets the key value.
        /// </summary>
        [JsonProperty("key")]
        public string Key { get; set; }
    }
}
