/*
 * Reads and writes KeyOrientation in JSON. Read accepts four token kinds. A string is matched as a
 * member name or as a hyphen or underscore spelling, and anything else becomes None. A number is
 * cast directly and null gives None. A boolean is accepted as well, with true giving KeyUp and
 * false giving KeyDown. Write emits the member name, so a value read from a boolean is written
 * back as "KeyUp" or "KeyDown".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class KeyOrientationConverter : JsonConverter<KeyOrientation>
    {
        public override KeyOrientation Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive matching accepts "keyup" or "KEYDOWN". Numeric text also
                // parses, so "2" gives KeyDown.
                if (!Enum.TryParse(status, ignoreCase: true, out KeyOrientation keyOrientation))
                {
                    // The text is lower-cased but not trimmed. "Key-Up" maps to KeyUp, but "key
                    // up" with a space falls to None.
                    switch (status.ToLowerInvariant())
                    {
                        case "key-up":
                        case "key_up":
                        {
                            keyOrientation = KeyOrientation.KeyUp;
                            break;
                        }
                        case "key-down":
                        case "key_down":
                        {
                            keyOrientation = KeyOrientation.KeyDown;
                            break;
                        }
                        // Any other text, for example "up", reads as None.
                        default:
                        {
                            keyOrientation = KeyOrientation.None;
                            break;
                        }
                    }
                }
                return keyOrientation;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                var intValue = reader.GetInt32();
                // The cast is unchecked, so 3 yields a KeyOrientation that has no name.
                var keyOrientation = (KeyOrientation)intValue;
                return keyOrientation;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                return KeyOrientation.None; // Handle null tokens
            }
            else
            {
                // This is the only converter here that accepts JSON booleans. Any other token kind
                // still throws.
                if ((reader.TokenType == JsonTokenType.False) || (reader.TokenType == JsonTokenType.True))
                {
                    // GetBoolean returns the token's value. false gives KeyDown and true gives
                    // KeyUp.
                    return (!(reader.GetBoolean()) ? KeyOrientation.KeyDown : KeyOrientation.KeyUp);
                }
                else
                {
                    // Objects and arrays reach this branch and raise a JsonException.
                    throw new JsonException("Expected number, string or boolean value");
                }
            }
        }

        public override void Write(Utf8JsonWriter writer, KeyOrientation value, JsonSerializerOptions options)
        {
            var text = Enum.GetName(typeof(KeyOrientation), value);
            writer.WriteStringValue(text);
        }
    }
}
