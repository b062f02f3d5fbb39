/*
 * Reads and writes Verdict in JSON. Strings are matched first against member names. If that fails,
 * they go through a lower-cased table of synonyms, and unrecognised text becomes None. Numbers are
 * cast directly and null gives None. Write emits the member name, so synonyms such as "ok" are
 * written back as "Pass".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class VerdictConverter : JsonConverter<Verdict>
    {
        public override Verdict Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                if (!Enum.TryParse(status, ignoreCase: true, out Verdict verdict))
                {
                    // The synonyms are compared after lower-casing only. Spaced forms such as "no
                    // status" and "not known" are listed explicitly, but leading or trailing
                    // spaces are not removed.
                    switch (status.ToLowerInvariant())
                    {
                        case "none":
                        case "nostatus":
                        case "no status":
                        case "notdefined":
                        case "not defined":
                        {
                            verdict = Verdict.None;
                            break;
                        }
                        case "pass":
                        case "ok":
                        case "success":
                        {
                            verdict = Verdict.Pass;
                            break;
                        }
                        // Note that the bare word "no" maps to Fail, as does "error".
                        case "fail":
                        case "no":
                        case "failure":
                        case "bad":
                        case "error":
                        {
                            verdict = Verdict.Fail;
                            break;
                        }
                        case "notknown":
                        case "not known":
                        case "unknown":
                        {
                            verdict = Verdict.Unknown;
                            break;
                        }
                        // Words saying a verdict could not be reached map to Undetermined, not to
                        // Unknown.
                        case "impossible":
                        case "unavailable":
                        case "undetermined":
                        {
                            verdict = Verdict.Undetermined;
                            break;
                        }
                        // Unrecognised text gives None, not Unknown. For example, "maybe" reads
                        // the same as "none".
                        default:
                        {
                            verdict = Verdict.None;
                            break;
                        }
                    }
                }
                return verdict;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The integer is cast unchecked; values above 6 give undefined members.
                var intValue = reader.GetInt32();
                var verdict = (Verdict)intValue;
                return verdict;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null gives None, the enum's zero value.
                return Verdict.None;
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, Verdict value, JsonSerializerOptions options)
        {
            // The member name is written, for example "Refer" for 7.
            var text = Enum.GetName(typeof(Verdict), value);
            writer.WriteStringValue(text);
        }
    }
}
