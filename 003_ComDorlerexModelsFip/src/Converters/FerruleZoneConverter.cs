/*
 * Reads and writes a FerruleZone as a JSON object with System.Text.Json, one property at a time.
 * Read walks the tokens of one object and switches on each property name. It hands nested values
 * (the zone name, the area criteria and the size-criterion arrays) back to JsonSerializer with the
 * same options, so any converters registered there apply to them. Write emits the name, then only
 * the non-null criteria, then the three activity flags. Unlike ZoneConverter, it neither reads nor
 * writes diameters or PermanentDefects.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip.Converters
{
    public sealed class FerruleZoneConverter : JsonConverter< FerruleZone >
    {
        /// <summary>
        /// The reader must sit on the object's StartObject token, and the method returns at the
        /// matching EndObject. If the input ends first, or a token other than a property name
        /// appears where a name belongs, it throws JsonException.
        /// </summary>
        public override FerruleZone Read( ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options )
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException("Expected StartObject token");
            }

            // A property missing from the JSON keeps the value the new instance starts with.
            var zone = new FerruleZone();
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
                // Moves onto the value. Unknown names are skipped together with their whole
                // value, including any nested object or array.
                reader.Read();

                // Names are matched exactly and case-sensitively against the C# property names,
                // whatever PropertyNameCaseInsensitive says in the options. A JSON property
                // written as "name" is therefore skipped, not read.
                switch (propertyName)
                {
                    case nameof(FerruleZone.Name):
                        zone.Name = JsonSerializer.Deserialize<ZoneIdentification>( ref reader, options );
                        break;

                    case nameof(FerruleZone.IsAreaActive):
                        // GetBoolean needs a literal true or false. A string such as "true", or a
                        // number, makes it throw InvalidOperationException.
                        zone.IsAreaActive = reader.GetBoolean();
                        break;

                    case nameof(FerruleZone.IsDefectsActive):
                        zone.IsDefectsActive = reader.GetBoolean();
                        break;

                    case nameof(FerruleZone.IsScratchesActive):
                        zone.IsScratchesActive = reader.GetBoolean();
                        break;

                    case nameof(FerruleZone.DefectsAreaCriterion):
                        zone.DefectsAreaCriterion = JsonSerializer.Deserialize< AreaCriterion >( ref reader ,options );
                        break;

                    case nameof(FerruleZone.ScratchesAreaCriterion):
                        zone.ScratchesAreaCriterion = JsonSerializer.Deserialize< AreaCriterion >( ref reader, options );
                        break;

                    case nameof(FerruleZone.DefectsCriteria):
                        zone.DefectsCriteria = JsonSerializer.Deserialize< SizeCriterion[] >(ref reader, options);
                        break;

                    case nameof(FerruleZone.ScratchesCriteria):
                        zone.ScratchesCriteria = JsonSerializer.Deserialize< SizeCriterion[] >(ref reader, options);
                        break;

                    default:
                        reader.TrySkip();
                        break;
                }
            }

            // Reached only when the input runs out before the closing brace.
            throw new JsonException("Expected EndObject token");
        }

        public override void Write( Utf8JsonWriter writer, FerruleZone value, JsonSerializerOptions options )
        {
            writer.WriteStartObject();

            // Name is always written, even when it holds the default Undetermined value.
            writer.WritePropertyName( nameof(FerruleZone.Name) );
            JsonSerializer.Serialize( writer , value.Name , options );

            // A null criterion is left out instead of being written as null. Reading that output
            // back leaves the property at its initial value.
            if ( value.DefectsCriteria != null )
            {
                writer.WritePropertyName( nameof(FerruleZone.DefectsCriteria) );
                JsonSerializer.Serialize( writer ,value.DefectsCriteria, options );
            }

            if ( value.ScratchesCriteria != null )
            {
                writer.WritePropertyName( nameof(FerruleZone.ScratchesCriteria) );
                JsonSerializer.Serialize( writer ,value.ScratchesCriteria, options );
            }

            if ( value.DefectsAreaCriterion != null )
            {
                writer.WritePropertyName( nameof(FerruleZone.DefectsAreaCriterion) );
                JsonSerializer.Serialize( writer ,value.DefectsAreaCriterion, options );
            }

            if ( value.ScratchesAreaCriterion != null )
            {
                writer.WritePropertyName( nameof(FerruleZone.ScratchesAreaCriterion) );
                JsonSerializer.Serialize( writer , value.ScratchesAreaCriterion, options );
            }

            // The three flags are always written, after all criteria.
            writer.WriteBoolean( nameof(FerruleZone.IsDefectsActive) , value.IsDefectsActive );
            writer.WriteBoolean( nameof(FerruleZone.IsScratchesActive)     , value.IsScratchesActive );
            writer.WriteBoolean( nameof(FerruleZone.IsAreaActive)     , value.IsAreaActive );

            writer.WriteEndObject();
        }
    }
}
