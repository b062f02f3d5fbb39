/*
 * Converts a SizeCriterion to and from a JSON object. Read takes only Index, MaximumSize,
 * MinimumSize and AllowedCount and skips everything else. Write emits those four, plus a
 * micrometre text from FormatAsMicrometer placed after each size. The formatted texts are output
 * only, so writing and then reading gives back just the four numbers.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip.Converters
{
    public sealed class SizeCriterionConverter : JsonConverter< SizeCriterion >
    {
        public override SizeCriterion Read( ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options )
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException("Expected StartObject token");
            }

            // A field absent from the JSON keeps the value the new instance starts with.
            var zone = new SizeCriterion();
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                {
                    return zone;
                }

                if (reader.TokenType != JsonTokenType.PropertyName)
                {
                    throw new JsonException("Expected PropertyName token");
                }

                var propertyName = reader.GetString();
                reader.Read();

                switch (propertyName)
                {
                    // Unlisted names, the formatted texts included, are ignored; their values
                    // are skipped whole, nested objects and arrays included.
                    case nameof(SizeCriterion.MaximumSize):
                        // Sizes go through JsonSerializer with the caller's options, so
                        // number-handling settings apply to them. Index and AllowedCount are read
                        // straight from the token, so those settings do not apply there.
                        zone.MaximumSize = JsonSerializer.Deserialize< double >( ref reader, options );
                        break;

                     case nameof(SizeCriterion.MinimumSize):
                        zone.MinimumSize = JsonSerializer.Deserialize< double >( ref reader, options );
                        break;

                     case nameof(SizeCriterion.Index):
                        // GetUInt32 throws FormatException for a negative, fractional or too-large
                        // number, and InvalidOperationException for a token that is not a number.
                        zone.Index = reader.GetUInt32();
                        break;

                    case nameof(SizeCriterion.AllowedCount):
                        zone.AllowedCount = reader.GetInt32();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            }

            throw new JsonException("Expected EndObject token");
        }

        public override void Write( Utf8JsonWriter writer, SizeCriterion value, JsonSerializerOptions options )
        {
            writer.WriteStartObject();

            // Index comes first and AllowedCount last, and each size is followed at once by its
            // text. For example, MaximumSize is followed by FormattedMaxSize.
            writer.WriteNumber( nameof(SizeCriterion.Index) , value.Index );

            writer.WritePropertyName( nameof(SizeCriterion.MaximumSize) );
            JsonSerializer.Serialize( writer , value.MaximumSize, options );
            writer.WriteString( nameof(SizeCriterion.FormattedMaxSize) , value.MaximumSize.FormatAsMicrometer() );

            writer.WritePropertyName( nameof(SizeCriterion.MinimumSize) );
            JsonSerializer.Serialize( writer , value.MinimumSize, options );
            writer.WriteString( nameof(SizeCriterion.FormattedMinSize) , value.MinimumSize.FormatAsMicrometer() );

            writer.WriteNumber( nameof(SizeCriterion.AllowedCount) , value.AllowedCount );

            writer.WriteEndObject();
        }
    }
}
