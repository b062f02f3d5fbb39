/*
 * Converts between JSON and FipMeasurementBase, picking the shape from the Schema property. A
 * payload whose Schema is "FIP-R-2.0" is read and written in full as FipMeasurement. Any other
 * payload keeps only __type, __subType and Schema, so its other properties are dropped on read and
 * never written. Both directions pass through an intermediate JsonElement and a serialized string.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip.Converters
{
    public class FipMeasurementConverter : JsonConverter<FipMeasurementBase>
    {
        public override FipMeasurementBase Read( ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options )
        {
            // JSON null, scalars and arrays all read as null.
            if ( reader.TokenType != JsonTokenType.StartObject )
            {
                return null;
            }

            FipMeasurementBase fipMeasurement = null;
            bool isValidSchema = false;

            // deserialize 
            var jsonElement = JsonSerializer.Deserialize< JsonElement >(ref reader, options);

            // serialize the new element with the correct options
            var block = JsonSerializer.Serialize(jsonElement, options);

            // GetString needs Schema to be a string or null; a number or an object there throws
            // InvalidOperationException. The comparison is exact and case-sensitive, so
            // "fip-r-2.0" takes the generic path.
            if (jsonElement.TryGetProperty( nameof( FipMeasurementBase.Schema ),  out JsonElement schemaValue ) &&
                schemaValue.GetString() == "FIP-R-2.0")
            {
                // The whole object is deserialized again as a FipMeasurement, from the
                // re-serialized text and with the same options.
                fipMeasurement = JsonSerializer.Deserialize< FipMeasurement >( block , options);
                isValidSchema = true;
            }

            if (!isValidSchema)
            {
                // encapsulate the payload in order to be stored/deserialized in generic way.
                fipMeasurement = new FipMeasurementBase();

                // Each of the three kept properties is read only when present, and each must be a
                // string or null for GetString.
                if ( jsonElement.TryGetProperty( "__type",  out JsonElement typeValue ) )
                {
                    fipMeasurement.Type = typeValue.GetString();
                }

                if ( jsonElement.TryGetProperty( "__subType",  out JsonElement subTypeValue ) )
                {
                    fipMeasurement.SubType = subTypeValue.GetString();
                }

                if ( jsonElement.TryGetProperty( nameof( FipMeasurementBase.Schema ),  out JsonElement schemaValueObject ) )
                {
                    fipMeasurement.Schema = schemaValueObject.GetString();
                }
            }

            return fipMeasurement;
        }

        public override void Write( Utf8JsonWriter writer, FipMeasurementBase value, JsonSerializerOptions options )
        {
            string block = string.Empty;
            bool useGenericWriter = false;

            // This is the same exact schema text that Read checks, so a value is written in full
            // only when it carries that Schema.
            if (value.Schema != null && value.Schema == "FIP-R-2.0" )
            {
                // The cast needs the value to be a FipMeasurement instance whenever its Schema is
                // "FIP-R-2.0"; otherwise it throws InvalidCastException.
                block = JsonSerializer.Serialize((FipMeasurement)value, options);
                useGenericWriter = true;
            }

            if (useGenericWriter)
            {
                 // The serialized text is parsed back, and its properties are copied one by one
                 // into a new object on the caller's writer.
                 var jsonElement = JsonSerializer.Deserialize< JsonElement >( block , options);

                writer.WriteStartObject();

                foreach (var item in jsonElement.EnumerateObject())
                {
                    item.WriteTo( writer );
                }

                writer.WriteEndObject();

            }
            else
            {
                writer.WriteStartObject();

                // __type is written even when Type is empty. SubType and Schema are written only
                // when they are non-empty.
                writer.WriteString( "__type" , value.Type );

                if (!string.IsNullOrEmpty(value.SubType))
                {
                    writer.WriteString( "__subType" , value.SubType );
                }

                if (!string.IsNullOrEmpty(value.Schema))
                {
                    writer.WriteString( nameof( FipMeasurementBase.Schema ) , value.Schema );
                }

                writer.WriteEndObject();
                writer.Flush();
            }
        }
    }
}
