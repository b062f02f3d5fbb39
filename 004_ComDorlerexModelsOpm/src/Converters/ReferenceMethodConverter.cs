/*
 * Converts ReferenceMethod values to and from JSON strings for System.Text.Json. Reading accepts
 * several spellings for each method, matched without regard to case after trimming outer
 * whitespace, and maps anything else to Unknown. Writing emits the enum member name, which the
 * reader accepts again, so each written value reads back as the same member.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    public class ReferenceMethodConverter : JsonConverter<ReferenceMethod>
    {
        /// <summary>
        /// Read and convert the JSON to ReferenceMethod.
        /// </summary>
        /// <param name="reader">Forward-only access JSON prover.</param>
        /// <param name="typeToConvert">Type to convert too.</param>
        /// <param name="options">Serializer options.</param>
        /// <returns></returns>
        public override ReferenceMethod Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var parseValue = reader.GetString();
            ReferenceMethod refMethod = ReferenceMethod.Unknown;

            // Uppercasing makes the match case-insensitive, and Trim drops only outer whitespace,
            // so " 2-cords " becomes "2-CORDS" and maps to TwoCord, while any inner spacing must
            // match a listed form such as "ADAPTER CORD".
            switch(parseValue.ToUpperInvariant().Trim())
            {
                case "ONECORD":
                case "1-CORD":
                case "1CORD":
                    refMethod = ReferenceMethod.OneCord;
                    break;
                
                case "TWOCORD":
                case "2-CORDS":
                case "2-CORD":
                case "2CORDS":
                case "TWOCORDS":
                    refMethod = ReferenceMethod.TwoCord;
                    break;
                
                case "3-CORDS":
                case "3-CORD":
                case "3CORDS":
                case "THREECORDS":
                case "THREECORD":
                    refMethod = ReferenceMethod.ThreeCord;
                    break;
                
                case "ADAPTER":
                case "ADAPTERCORD":
                case "ADAPTERCORDS":
                case "ADAPTER CORD":
                    refMethod = ReferenceMethod.AdapterCord;
                    break;
                
                case "EQUIPMENT":
                case "EQUIPMENTCORD":
                case "EQUIPMENTCORDS":
                case "EQUIPMENT CORD":
                case "EQUIPMENT CORDS":
                    refMethod = ReferenceMethod.EquipmentCord;
                    break;

                // Any spelling not listed above, including an empty string, yields Unknown instead
                // of failing deserialization.
                default:
                    refMethod = ReferenceMethod.Unknown;
                    break;
            }

            return refMethod;
        }

        /// <summary>
        /// Serialize the item.
        /// </summary>
        /// <param name="writer">JSON writer.</param>
        /// <param name="value">Value to serialize.</param>
        /// <param name="options">Serializer options.</param>
        public override void Write(Utf8JsonWriter writer, ReferenceMethod value, JsonSerializerOptions options)
        {
            // Always serialize as an enum type - do not allow string.
            var valueStr = Enum.GetName(typeof(ReferenceMethod), value);
            // GetName yields names such as "ThreeCord", which uppercase to "THREECORD" and match a
            // case above, so each named member reads back as itself.
            writer.WriteStringValue(valueStr);
        }
    }
}
