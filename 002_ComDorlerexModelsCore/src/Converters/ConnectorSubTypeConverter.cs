/*
 * Reads and writes ConnectorSubType in JSON. String input is matched first against member names.
 * If that fails, it goes through a trimmed, lower-cased table of hyphen and underscore spellings,
 * and any remaining text becomes Unspecified. Numbers are cast directly and null gives
 * Unspecified. Write emits the member name as a string, so alternate spellings such as "q-odc"
 * come back out as "Qodc".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class ConnectorSubTypeConverter : JsonConverter<ConnectorSubType>
    {
        public override ConnectorSubType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive matching of member names handles inputs such as "lc", "Mpo" or
                // "optitip" here. Numeric text such as "7" also parses, in this case to LC.
                if (!Enum.TryParse(status, ignoreCase: true, out ConnectorSubType connSubType))
                {
                    // Unlike most of the other converters, this switch trims the text first, so "
                    // Q-ODC " lower-cases and trims to "q-odc" and maps to Qodc.
                    switch (status.ToLowerInvariant().Trim())
                    {
                        case "q-odc":
                        case "q_odc":
                        case "qodc":
                        {
                            connSubType = ConnectorSubType.Qodc;
                            break;
                        }
                        case "e2000":
                        case "e-2000":
                        case "e_2000":
                        {
                            connSubType = ConnectorSubType.E2000;
                            break;
                        }
                        case "optitip":
                        case "opti-tip":
                        case "opti_tip":
                        {
                            connSubType = ConnectorSubType.OptiTip;
                            break;
                        }
                        case "mt-rj":
                        case "mt_rj":
                        case "mtrj":
                        {
                            connSubType = ConnectorSubType.MTRJ;
                            break;
                        }
                        // MTP spellings map to MPO. A plain "mpo" is already matched by TryParse
                        // before the switch is reached.
                        case "mpo-mtp":
                        case "mpo_mtp":
                        case "mtp":
                        {
                            connSubType = ConnectorSubType.MPO;
                            break;
                        }
                        // The explicit "unknown"-style words and the default branch give the same
                        // result. Any text that is not listed, for example "sc-apc", reads as
                        // Unspecified.
                        case "none":
                        case "unknown":
                        case "unspecified":
                        case "undetermined":
                        case "notdetermined":
                        case "notdefined":
                        {
                            connSubType = ConnectorSubType.Unspecified;
                            break;
                        }
                        default:
                        {
                            connSubType = ConnectorSubType.Unspecified;
                            break;
                        }
                    }
                }
                return connSubType;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The integer is cast without a range check. For example, 11 yields an unnamed
                // ConnectorSubType instead of an error.
                var intValue = reader.GetInt32();
                var connSubType = (ConnectorSubType)intValue;
                return connSubType;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null reads as Unspecified, the same as unrecognised text.
                return ConnectorSubType.Unspecified; // Handle null tokens
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException, which stops the whole
                // deserialisation.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, ConnectorSubType value, JsonSerializerOptions options)
        {
            // The member name is written, for example "OptiTip" for 10. A value outside the enum
            // has no name and GetName returns null for it.
            var text = Enum.GetName(typeof(ConnectorSubType), value);
            writer.WriteStringValue(text);
        }
    }
}
