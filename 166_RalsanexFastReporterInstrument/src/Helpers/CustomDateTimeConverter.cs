using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.FastReporter.Instrument.Helpers
{
    /// <summary>Writes dates (as universal time) in the format given; reads any ISO 8601 date.</summary>
    internal sealed class CustomDateTimeConverter : JsonConverter<DateTime>
    {
        private readonly string format;

        public CustomDateTimeConverter(string format)
        {
            this.format = format;
        }

        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            DateTime.Parse(reader.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) =>
            writer.WriteStringValue(value.ToUniversalTime().ToString(format, CultureInfo.InvariantCulture));
    }
}
