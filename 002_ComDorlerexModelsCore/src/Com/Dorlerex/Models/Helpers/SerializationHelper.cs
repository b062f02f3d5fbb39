namespace Com.Dorlerex.Models.Helpers
{
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Unicode;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Utility class to help with serializing/deserializing results.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Create an OLTS JsonSerializerOptions instance.
        /// </summary>
        /// <param name="additionalConverters">any additional converters to be added</param>
        /// <returns>An OLTS specific JsonSerializerOptions instance </returns>
        public static JsonSerializerOptions CreateJsonSerializerOptions(params JsonConverter[] additionalConverters)
        {
            var options = new JsonSerializerOptions()
            {
                WriteIndented = true,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                PropertyNameCaseInsensitive = true,
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
            };

            options.Converters.Add(new JsonStringEnumConverter());
            // Caller converters are added after the built-in ones, so for a type both can handle,
            // the built-in one is chosen first.
            options.Converters.Add(new DoubleInfinityConverter());

            foreach (var converter in additionalConverters)
            {
                options.Converters.Add(converter);
            }

            return options;
        }
    }
}
