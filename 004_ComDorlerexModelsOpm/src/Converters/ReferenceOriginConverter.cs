using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    /// <summary>
    /// Maps reference-origin spellings from older reports onto ReferenceOrigin.
    /// </summary>
    public class ReferenceOriginConverter : JsonConverter<ReferenceOrigin>
    {
        /// <summary>
        /// Read and convert the JSON to ReferenceOrigin.
        /// </summary>
        /// <param name="reader">Forward-only access JSON prover.</param>
        /// <param name="typeToConvert">Type to convert too.</param>
        /// <param name="options">Serializer options.</param>
        /// <returns></returns>
        public override ReferenceOrigin Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var parsed = ReferenceOrigin.Unknown;
            var fromReport = reader.GetString();

            // Canonical names such as "Manual" return here. This match is case-sensitive, so other
            // casings go on to the switch.
            if(Enum.TryParse(fromReport, out parsed) && Enum.IsDefined(typeof(ReferenceOrigin), parsed))
            {
                return parsed;
            }

            // Lowercased and trimmed, so "User-Defined" matches "user-defined".
            switch((fromReport ?? string.Empty).ToLowerInvariant().Trim())
            {
                case "manual":
                case "user-defined":
                case "manualentry":
                case "userdefined":
                    parsed = ReferenceOrigin.Manual;
                    break;

                case "remote":
                case "source":
                case "transceiver":
                case "fromsource":
                    parsed = ReferenceOrigin.Remote;
                    break; 
                
                case "measurement":
                case "measured":
                case "automatic":
                    parsed = ReferenceOrigin.Measured;
                    break;

                // Unlisted spellings become Unknown instead of failing deserialization.
                default:
                    parsed = ReferenceOrigin.Unknown;
                    break;
            }
            return parsed;
        }

        /// <summary>
        /// Serialize the item.
        /// </summary>
        /// <param name="writer">JSON writer.</param>
        /// <param name="value">Value to serialize.</param>
        /// <param name="options">Serializer options.</param>
        public override void Write(Utf8JsonWriter writer, ReferenceOrigin value, JsonSerializerOptions options)
        {
            // Always serialize as an enum type - do not allow string.
            var valueStr = Enum.GetName(typeof(ReferenceOrigin), value);
            // Output is the canonical name, so "fromsource" is written back as "Remote".
            writer.WriteStringValue(valueStr);
        }
    }
}
