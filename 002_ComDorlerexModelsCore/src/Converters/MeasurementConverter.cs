/*
 * Serialises MeasurementBase polymorphically, using MeasurementRegistry.RegisteredTypes, which
 * maps RegistryEntry keys (TypeID, SubTypeID) to concrete types. Read buffers the object as a
 * JsonElement and takes the "__type" and "__subType" properties from it. It picks a registry key
 * with GetEntry and deserialises the buffered text as the registered type. Write picks the key
 * from the value's Type and SubType, serialises the value as that type, and copies the resulting
 * properties into the output object. When no key matches, both directions go through
 * WithoutThisConverter so that serialisation does not re-enter this converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class MeasurementConverter : JsonConverter<MeasurementBase>
    {
        public override MeasurementBase Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Any token other than the start of an object, such as a string or number, reads as a
            // null measurement.
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                return null;
            }

            // Read the JSON object so we can do multiple checks on it:
            var jsonObject = JsonSerializer.Deserialize<JsonElement>(ref reader, options: options);

            // Request datatypes
            string reqType = string.Empty;
            string reqSubType = string.Empty;
            // If "__type" or "__subType" is absent, the value stays an empty string. GetEntry then
            // looks for keys whose TypeID is empty.
            if (jsonObject.TryGetProperty("__type", out JsonElement reqTypeElement))
            {
                reqType = reqTypeElement.GetString();
            }
            if (jsonObject.TryGetProperty("__subType", out JsonElement reqSubTypeElement))
            {
                reqSubType = reqSubTypeElement.GetString();
            }
            // The element is turned back into text so it can be deserialised a second time with a
            // target type chosen at run time. The reader has already moved past the object.
            var json = jsonObject.ToString();
            var entry = GetEntry(reqType, reqSubType);
            if (entry != null)
            {
                // GetEntry returns a key taken from this dictionary's own enumeration. If the
                // lookup still fails, Read falls through and returns null.
                var found = MeasurementRegistry.RegisteredTypes.TryGetValue(entry, out Type type);
                if (found)
                {
                    // This converter is registered for MeasurementBase itself, and
                    // JsonConverter<T> by default claims only that exact type. Deserialising as
                    // the concrete registered type therefore does not call back into Read.
                    return (MeasurementBase)JsonSerializer.Deserialize(json, type, options);
                }
            }
            else
            {
                // With no matching entry, deserialising as MeasurementBase again lets the other
                // options decide the class.
                return JsonSerializer.Deserialize<MeasurementBase>(json, WithoutThisConverter(options));
            }            

            // This is reached only when a key was chosen but the dictionary lookup for it failed.
            return null;
        }

        public override void Write(Utf8JsonWriter writer, MeasurementBase value, JsonSerializerOptions options)
        {
            var jsonToReturn = string.Empty;
            // When writing, the discriminators come from the value's own Type and SubType
            // properties, not from any JSON.
            RegistryEntry entry = GetEntry(value.Type, value.SubType);
            if (entry != null)
            {
                var found = MeasurementRegistry.RegisteredTypes.TryGetValue(entry, out Type type);
                if (found)
                {
                    // Serialising with the registered runtime type writes that class's full
                    // contract instead of only the members declared on MeasurementBase.
                    jsonToReturn = JsonSerializer.Serialize(value, type, options);
                }
                else
                {
                    // An entry that GetEntry chose but that cannot be looked up is treated as a
                    // registration error while writing. Read, by contrast, returns null in that
                    // case.
                    throw new ArgumentException($"Entry for '__type' = '{value.Type}' and '__subType' = '{value.SubType}' was not properly registered.");
                }

            }
            else
            {
                // With no registry key for the value's Type, the value goes through the serializer
                // without this converter, so the call cannot come back into Write.
                jsonToReturn = JsonSerializer.Serialize(value, WithoutThisConverter(options));
            }
            // The text is parsed back into a JsonElement so that its properties can be replayed
            // one by one into the caller's writer, inside an object this method opens and closes.
            var jsonObject = JsonSerializer.Deserialize<JsonElement>(jsonToReturn, options: options);

            writer.WriteStartObject();
            foreach (JsonProperty prop in jsonObject.EnumerateObject())
            {
                prop.WriteTo(writer);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns the options unchanged when they contain no MeasurementConverter. Otherwise it
        /// returns a copy with every MeasurementConverter instance removed. The copy keeps all
        /// other settings and converters, and the caller's options object is left as it was.
        /// </summary>
        private static JsonSerializerOptions WithoutThisConverter(JsonSerializerOptions options)
        {
            if (!options.Converters.OfType<MeasurementConverter>().Any())
            {
                return options;
            }

            var copy = new JsonSerializerOptions(options);
            // ToList takes a snapshot first, so removing converters does not modify the collection
            // while it is being enumerated.
            foreach (var converter in copy.Converters.OfType<MeasurementConverter>().ToList())
            {
                copy.Converters.Remove(converter);
            }
            return copy;
        }

        /// <summary>
        /// Collects every registered key whose TypeID equals typeID (ordinal and case-sensitive)
        /// and returns null if there are none. When more than one key matches and subTypeID is not
        /// empty, it prefers the first key whose SubTypeID equals subTypeID. Otherwise the first
        /// key collected wins. Example: with keys (M,x) and (M,y), subTypeID "y" gives (M,y), while
        /// "z" or "" gives whichever key the dictionary enumerated first. With a single key (M,x),
        /// the subtype is never compared, so (M,x) is returned even for "y".
        /// </summary>
        private RegistryEntry GetEntry(string typeID, string subTypeID)
        {
            List<RegistryEntry> _measurementJsonEntries = new List<RegistryEntry>();
            foreach (KeyValuePair<RegistryEntry, Type> item in MeasurementRegistry.RegisteredTypes)
            {
                if (item.Key.TypeID == typeID)
                {
                    _measurementJsonEntries.Add(item.Key);
                }
            }
            if (_measurementJsonEntries.Count == 0)
            {
                return null;
            }
            RegistryEntry result = _measurementJsonEntries[0];
            if (_measurementJsonEntries.Count > 1 && !string.IsNullOrEmpty(subTypeID))
            {
                IEnumerable<RegistryEntry> _subTypeResult = _measurementJsonEntries.Where(item => item.SubTypeID == subTypeID);
                int _count = _subTypeResult.Count();
                if (_count != 0)
                {
                    result = _subTypeResult.First();
                }
            }
            return result;
        }
    }
}
