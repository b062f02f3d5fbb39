/*
 * Converts ReferenceMethod to and from JSON text. Read matches upper-cased, trimmed text against
 * word and digit spellings and uses Unknown for anything else. Write emits the member name.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Text;
using System.Text.Json;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Converters
{
    public class ReferenceMethodConverter : System.Text.Json.Serialization.JsonConverter<ReferenceMethod>
    {
        /// <summary>
        /// Unlike the other reference converters, Read has no Enum.TryParse step, so member names
        /// are recognised only through the switch. The names Write produces upper-case to ONECORD,
        /// TWOCORDS, THREECORDS and ADAPTERCORD, which all have labels, and UNKNOWN falls to
        /// default. Each value read back is therefore the one that was written.
        /// </summary>
        public override ReferenceMethod Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string readString = (string)reader.GetString();
            ReferenceMethod method = ReferenceMethod.Unknown;

            switch (readString.ToUpperInvariant().Trim())
            {
                case "ONECORD":
                case "1-CORD":
                case "1CORD":
                    method = ReferenceMethod.OneCord;
                    break;

                case "TWOCORDS":
                case "2-CORDS":
                case "2CORDS":
                    method = ReferenceMethod.TwoCords;
                    break;

                case "THREECORDS":
                case "3-CORDS":
                case "3CORDS":
                    method = ReferenceMethod.ThreeCords;
                    break;

                case "ADAPTER":
                case "ADAPTERCORD":
                case "ADAPTERCORDS":
                case "ADAPTER CORD":
                    method = ReferenceMethod.AdapterCord;
                    break;

                // This label gives the same result as default.
                case "UNDETERMINED":
                default:
                    method = ReferenceMethod.Unknown;
                    break;
                    
            }

            return method;
        }

        public override void Write(Utf8JsonWriter writer, ReferenceMethod value, JsonSerializerOptions options)
        {
            string type = Enum.GetName(typeof(ReferenceMethod), value);
            writer.WriteStringValue(type);
        }
    }
}
