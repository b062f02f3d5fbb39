/*
 * Converts ReferenceCordType to and from JSON text. Read accepts an exact, defined member name or
 * number first, then lower-cased aliases, and falls back to Undetermined. Write emits the member
 * name, which the first step accepts unchanged.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Converters
{
    public class ReferenceCordTypeConverter : System.Text.Json.Serialization.JsonConverter<ReferenceCordType>
    {
        public override ReferenceCordType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            ReferenceCordType type = ReferenceCordType.Undetermined;
            string readString = (string)reader.GetString();

            // TryParse alone would also accept a number outside the enum, such as "7". IsDefined
            // sends that text to the alias switch, where it matches nothing and becomes
            // Undetermined. "1" passes both checks and gives Standard.
            if (Enum.TryParse(readString, out type) && Enum.IsDefined(typeof(ReferenceCordType), type))
            {
                return type;
            }

            // Lower-cased here, so the case labels must stay lower case; null text is Undetermined.
            switch ((readString ?? string.Empty).ToLowerInvariant().Trim())
            {
                case "standard":
                case "normal":
                case "regular":
                    type = ReferenceCordType.Standard;
                    break;

                case "referencegrade":
                // Trim only strips the ends, so the inner space in this alias must match exactly.
                case "reference grade":
                case "reference":
                case "ref":
                    type = ReferenceCordType.ReferenceGrade;
                    break;

                case "undetermined":
                case "unknown":
                case "undefined":
                case "notdefined":
                default:
                    type = ReferenceCordType.Undetermined;                
                    break;
            }

            return type;
        }

        public override void Write(Utf8JsonWriter writer, ReferenceCordType value, JsonSerializerOptions options)
        {
            string valueString = Enum.GetName(typeof(ReferenceCordType), value);
            writer.WriteStringValue(valueString);
        }
    }
}
