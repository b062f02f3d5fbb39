/*
 * Lets infinities and NaN, which a JSON number cannot hold, be written and read as strings. Write
 * emits finite values as numbers and the special values as invariant-culture text. Read parses
 * string tokens with the invariant culture and passes number tokens to GetDouble.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public sealed class DoubleInfinityConverter : JsonConverter<double>
    {
        public override double Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var value = reader.GetString();
                // With the invariant culture, Double.Parse reads the text Write produces
                // ("Infinity", "-Infinity", "NaN") as well as numeric text such as "1.5". Any
                // other text throws a FormatException.
                return Double.Parse(value, CultureInfo.InvariantCulture);
            }
            return reader.GetDouble();
        }

        public override void Write(Utf8JsonWriter writer, double value, JsonSerializerOptions options)
        {
            // Utf8JsonWriter rejects infinities and NaN as number values, so these values take the
            // string path.
            if (Double.IsInfinity(value) || Double.IsNaN(value))
            {
                var str = value.ToString(CultureInfo.InvariantCulture);
                writer.WriteStringValue(str);
            }
            else
            {
                writer.WriteNumberValue(value);
            }
        }
    }
}
