/*
 * Converts a Zone to and from a JSON object with System.Text.Json. Read walks one object's tokens
 * and switches on each exact property name. It hands the name, diameters, criteria and
 * PermanentDefects to JsonSerializer with the same options. Unknown properties are skipped,
 * including the formatted diameter texts that Write adds. Write emits the name, the non-null
 * criteria, each diameter followed by its micrometre text, the three flags, and PermanentDefects
 * when present. It mirrors FerruleZoneConverter, with the two diameters and PermanentDefects
 * added.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip.Converters
{
    public sealed class ZoneConverter : JsonConverter< Zone >
    {
        /// <summary>
        /// The reader must sit on StartObject, and the method returns at the matching EndObject. It
        /// throws JsonException if the input ends first, or if a token other than a name appears
        /// where a property name belongs.
        /// </summary>
        public override Zone Read( ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options )
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException("Expected StartObject token");
            }

            // A property left out of the JSON keeps its starting value. An omitted diameter reads
            // as 0, an omitted flag as false, and an omitted criterion or PermanentDefects as
            // null.
            var zone = new Zone();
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
                // Moves onto the value. The value of an unknown name is skipped whole, so the
                // next Read lands on the following property or the closing token.
                reader.Read();

                // Matching is exact and case-sensitive on the C# names, whatever
                // PropertyNameCaseInsensitive says in the options.
                switch (propertyName)
                {
                    case nameof(Zone.Name):
                        zone.Name = JsonSerializer.Deserialize< ZoneIdentification >( ref reader, options );
                        break;

                    case nameof(Zone.ExternalDiameter):
                        // Reading through JsonSerializer lets the options' number handling apply
                        // here. The flags below do not get this: they need a literal true or
                        // false.
                        zone.ExternalDiameter = JsonSerializer.Deserialize< double >(ref reader, options);
                        break;

                    case nameof(Zone.InternalDiameter):
                        zone.InternalDiameter = JsonSerializer.Deserialize< double >(ref reader, options);
                        break;

                    case nameof(Zone.IsAreaActive):
                        zone.IsAreaActive = reader.GetBoolean();
                        break;

                    case nameof(Zone.IsDefectsActive):
                        zone.IsDefectsActive = reader.GetBoolean();
                        break;

                    case nameof(Zone.IsScratchesActive):
                        zone.IsScratchesActive = reader.GetBoolean();
                        break;

                    case nameof(Zone.DefectsAreaCriterion):
                        zone.DefectsAreaCriterion = JsonSerializer.Deserialize< AreaCriterion >( ref reader ,options );
                        break;

                    case nameof(Zone.ScratchesAreaCriterion):
                        zone.ScratchesAreaCriterion = JsonSerializer.Deserialize< AreaCriterion >( ref reader, options );
                        break;

                    case nameof(Zone.DefectsCriteria):
                        zone.DefectsCriteria = JsonSerializer.Deserialize< SizeCriterion[] >(ref reader, options);
                        break;

                    case nameof(Zone.ScratchesCriteria):
                        zone.ScratchesCriteria = JsonSerializer.Deserialize< SizeCriterion[] >(ref reader, options);
                        break;

                    case nameof(Zone.PermanentDefects):
                        // Write leaves PermanentDefects out when it is null, so a round trip keeps
                        // null as null.
                        zone.PermanentDefects = JsonSerializer.Deserialize< PermanentDefects >( ref reader , options );
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            }

            throw new JsonException("Expected EndObject token");
        }

        public override void Write( Utf8JsonWriter writer, Zone value, JsonSerializerOptions options )
        {
            writer.WriteStartObject();

            // Name is always written. The criteria and PermanentDefects are left out when null.
            writer.WritePropertyName( nameof(Zone.Name) );
            JsonSerializer.Serialize( writer , value.Name , options );

            if ( value.DefectsCriteria != null )
            {
                writer.WritePropertyName( nameof(Zone.DefectsCriteria) );
                JsonSerializer.Serialize( writer ,value.DefectsCriteria, options );
            }

            if ( value.ScratchesCriteria != null )
            {
                writer.WritePropertyName( nameof(Zone.ScratchesCriteria) );
                JsonSerializer.Serialize( writer ,value.ScratchesCriteria, options );
            }

            if ( value.DefectsAreaCriterion != null )
            {
                writer.WritePropertyName( nameof(Zone.DefectsAreaCriterion) );
                JsonSerializer.Serialize( writer ,value.DefectsAreaCriterion, options );
            }

            if ( value.ScratchesAreaCriterion != null )
            {
                writer.WritePropertyName( nameof(Zone.ScratchesAreaCriterion) );
                JsonSerializer.Serialize( writer , value.ScratchesAreaCriterion, options );
            }

            writer.WritePropertyName( nameof(Zone.ExternalDiameter) );
            JsonSerializer.Serialize( writer , value.ExternalDiameter, options );
            // The formatted texts exist only in the output. Read skips them, so they never feed
            // back into the diameters.
            writer.WriteString( "FormattedExternalDiameter" , value.ExternalDiameter.FormatAsMicrometer() );

            writer.WritePropertyName( nameof(Zone.InternalDiameter) );
            JsonSerializer.Serialize( writer , value.InternalDiameter, options );
            writer.WriteString( "FormattedInternalDiameter" , value.InternalDiameter.FormatAsMicrometer() );

            // The three flags are always written, whatever their values.
            writer.WriteBoolean( nameof(Zone.IsDefectsActive) , value.IsDefectsActive );
            writer.WriteBoolean( nameof(Zone.IsScratchesActive)     , value.IsScratchesActive );
            writer.WriteBoolean( nameof(Zone.IsAreaActive)     , value.IsAreaActive );
            if (value.PermanentDefects != null)
            {
                writer.WritePropertyName( nameof(Zone.PermanentDefects) );
                JsonSerializer.Serialize( writer , value.PermanentDefects, options );
            }

            writer.WriteEndObject();
        }
    }
}
