using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    /// <summary>
    /// Maps cord-type names from older reports onto ReferenceCordType, accepting several legacy
    /// spellings.
    /// </summary>
    public class ReferenceCordTypeConverter : JsonConverter<ReferenceCordType>
    {
        /// <summary>
        /// Read and convert the JSON to ReferenceCordType.
        /// </summary>
        /// <param name="reader">Forward-only access JSON prover.</param>
        /// <param name="typeToConvert">Type to convert too.</param>
        /// <param name="options">Serializer options.</param>
        /// <returns></returns>
        public override ReferenceCordType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // we need to normalize both input and output to cover version change backwards compatibility
            ReferenceCordType parsed = ReferenceCordType.Undetermined;
            var fromReport = reader.GetString();

            // The exact enum name is tried first. Enum.TryParse here is case-sensitive, so
            // "standard" or "Reference Grade" fall through to the switch.
            if (Enum.TryParse(fromReport, out parsed) && Enum.IsDefined(typeof(ReferenceCordType), parsed))
            {
                return parsed;
            }

            // The input is lowercased and trimmed before matching, so " Reference Grade " hits the
            // "reference grade" label.
            switch ((fromReport ?? string.Empty).ToLowerInvariant().Trim())
            {
                case "standard":
                case "regular":
                case "normal":
                    parsed = ReferenceCordType.Standard; 
                    break;
                
                case "referencegrade":
                case "reference grade":
                case "reference":
                case "ref":
                    parsed = ReferenceCordType.ReferenceGrade; 
                    break;
                
                case "lowattenuation":
                case "lowattenuationgrade":
                case "low attenuation grade":
                case "lowattngrade":  
                    parsed = ReferenceCordType.LowAttenuationGrade; 
                    break;
                
                // These explicit labels share the default branch. Any unrecognized spelling
                // becomes Undetermined instead of throwing.
                case "undetermined":
                case "notdefined":
                case "not defined":
                case "undefined":
                case "unknown":
                default:
                    parsed = ReferenceCordType.Undetermined;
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
        public override void Write(Utf8JsonWriter writer, ReferenceCordType value, JsonSerializerOptions options)
        {
            // Always serialize as an enum type - do not allow string.
            var valueStr = Enum.GetName(typeof(ReferenceCordType), value);
            // Writes only the canonical name, so a load and save normalizes legacy text. For
            // example, "ref" is read and then written as "ReferenceGrade".
            writer.WriteStringValue(valueStr);
        }
    }
}
