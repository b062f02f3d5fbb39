/*
 * Converts ReferenceOrigin to and from JSON text. Read returns an exact, defined member name or
 * number directly; otherwise it matches lower-cased, trimmed aliases and falls back to Unknown.
 * Write emits the member name, which Read accepts in its first step.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Text;
using System.Text.Json;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Converters
{
    public class ReferenceOriginConverter : System.Text.Json.Serialization.JsonConverter<ReferenceOrigin>
    {
        public override ReferenceOrigin Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            ReferenceOrigin origin = ReferenceOrigin.Unknown;
            string readString = (string)reader.GetString();

            // TryParse is case-sensitive, so "Measured" returns here but "measured" reaches the
            // switch. A number outside the enum fails IsDefined and ends as Unknown.
            if (Enum.TryParse(readString, out origin) && Enum.IsDefined(typeof(ReferenceOrigin), origin))
            {
                return origin;
            }

            // Case labels must stay lower case to match; null text is Unknown.
            switch ((readString ?? string.Empty).ToLowerInvariant().Trim())
            {
                // "user-defined" keeps its hyphen, because only the ends of the text are trimmed.
                case "manual":
                case "user-defined":
                case "userdefined":
                case "manualentry":
                    origin = ReferenceOrigin.Manual;
                    break;

                case "measurement":
                case "measured":
                case "automatic":
                    origin = ReferenceOrigin.Measured;
                    break;

                case "remote":
                case "source":
                case "transceiver":
                case "fromsource":
                    origin = ReferenceOrigin.Remote;
                    break;

                // Unrecognised text, including an empty string, gives Unknown.
                default:
                    origin = ReferenceOrigin.Unknown;
                    break;
            }

            return origin;
        }

        public override void Write(Utf8JsonWriter writer, ReferenceOrigin value, JsonSerializerOptions options)
        {
            string originString = Enum.GetName(typeof(ReferenceOrigin), value);
            writer.WriteStringValue(originString);
        }
    }
}
