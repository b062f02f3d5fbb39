/*
 * Reads and writes JobSource in JSON. A string is matched case-insensitively against member names,
 * and anything else becomes Unknown. A number is cast directly and null gives Unknown. Write emits
 * the member name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class JobSourceConverter : JsonConverter<JobSource>
    {
        public override JobSource Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Names such as "testunitadhoc" or numeric text such as "2" match. Any other text,
                // including "test-unit", falls back to Unknown.
                if (!Enum.TryParse(status, ignoreCase: true, out JobSource jobSource))
                {
                    jobSource = JobSource.Unknown;
                }
                return jobSource;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The number is cast without a range check against the implicit values 0 to 4, so
                // 5 gives an unnamed JobSource.
                var intValue = reader.GetInt32();
                var jobSource = (JobSource)intValue;
                return jobSource;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null gives Unknown, the enum's zero value.
                return JobSource.Unknown; // Handle null tokens
            }
            else
            {
                // Tokens other than string, number or null throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, JobSource value, JsonSerializerOptions options)
        {
            // The member name is written, for example "Mobile" for 2.
            var text = Enum.GetName(typeof(JobSource), value);
            writer.WriteStringValue(text);
        }
    }
}
