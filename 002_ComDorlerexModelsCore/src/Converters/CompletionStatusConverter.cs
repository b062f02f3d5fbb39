/*
 * Reads and writes CompletionStatus in JSON through System.Text.Json. Read accepts three token
 * kinds. A string is first tried as a member name, then looked up in a table of synonyms, and
 * anything still unrecognised becomes NotDone. A number is cast straight to the enum. A null gives
 * NotDone. Write emits the member name as a JSON string, so a status read from a number is written
 * back out as text.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class CompletionStatusConverter : JsonConverter<CompletionStatus>
    {
        public override CompletionStatus Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // With ignoreCase, Enum.TryParse matches member names in any casing, such as
                // "completed" or "LIVEFIBER". It also accepts numeric text such as "2", which then
                // never reaches the switch.
                if (!Enum.TryParse(status, ignoreCase: true, out CompletionStatus completionStatus))
                {
                    // This point is reached only for text that is not a member name. Lower-casing
                    // makes the synonyms case-insensitive, but the text is not trimmed, so " done"
                    // with a leading space falls through to the default.
                    switch (status.ToLowerInvariant())
                    {
                        case "done":
                        case "completed":
                        case "finished":
                        {
                            completionStatus = CompletionStatus.Completed;
                            break;
                        }
                        case "livefiber":
                        case "lightondetector":
                        {
                            completionStatus = CompletionStatus.LiveFiber;
                            break;
                        }
                        case "hardwareerror":
                        case "hardwareissue":
                        case "error":
                        {
                            completionStatus = CompletionStatus.HardwareError;
                            break;
                        }
                        case "none":
                        case "notdone":
                        case "unknown":
                        case "notcompleted":
                        {
                            completionStatus = CompletionStatus.NotDone;
                            break;
                        }
                        // Unrecognised text becomes NotDone instead of raising an error. For
                        // example, "pending" reads the same as an explicit "notdone".
                        default:
                        {
                            completionStatus = CompletionStatus.NotDone;
                            break;
                        }
                    }
                }
                return completionStatus;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // GetInt32 throws if the number has a fraction or lies outside the Int32 range. An
                // in-range integer is cast without checking that it names a member, so 7 produces
                // a CompletionStatus with no name.
                var intValue = reader.GetInt32();
                var completionStatus = (CompletionStatus)intValue;
                return completionStatus;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                return CompletionStatus.NotDone; // Handle null tokens
            }
            else
            {
                // Booleans, objects and arrays stop deserialisation here with a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, CompletionStatus value, JsonSerializerOptions options)
        {
            // Enum.GetName returns the declared name, for example "LiveFiber" for 3. For a value
            // with no member it returns null.
            var text = Enum.GetName(typeof(CompletionStatus), value);
            writer.WriteStringValue(text);
        }
    }
}
