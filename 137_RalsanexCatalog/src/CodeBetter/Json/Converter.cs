/*
 * Converts objects to JSON and back through streams, files or strings, using JsonWriter and
 * JsonReader together with JsonSerializer and JsonDeserializer. Each overload without a field
 * prefix passes an empty prefix to the overload that takes one. Every call opens its own writer or
 * reader in a using block, so that object is disposed when the call returns. The file also
 * declares an attribute for marking classes whose base members should be included in
 * serialization.
 */
using System;
using System.Globalization;
using System.IO;

namespace CodeBetter.Json
{
    /// <summary>
    /// Utility class used for serialization and deserialization of objects:
    ///  - to/from stream
    ///  - to/from files
    ///  - to/from strings
    /// </summary>
    public class Converter
    {
        // Serializes to Streams.

        public static void Serialize(Stream output, object instance)
        {
            Serialize(output, instance, string.Empty);
        }

        public static void Serialize(Stream output, object instance, string fieldPrefix)
        {
            // A new JsonWriter is created for each call and disposed when the block ends.
            using (JsonWriter jsonWriter = new JsonWriter(output))
            {
                JsonSerializer.Serialize(jsonWriter, instance, fieldPrefix);
            }
        }


        // Serializes to Files.

        public static void Serialize(string file, object instance)
        {
            Serialize(file, instance, string.Empty);
        }

        public static void Serialize(string file, object instance, string fieldPrefix)
        {
            using (JsonWriter jsonWriter = new JsonWriter(file))
            {
                JsonSerializer.Serialize(jsonWriter, instance, fieldPrefix);
            }
        }


        // Serializes to Strings.

        public static string Serialize(object instance)
        {
            return Serialize(instance, string.Empty);
        }

        public static string Serialize(object instance, string fieldPrefix)
        {
            // The invariant culture gives the StringWriter a format provider that does not depend
            // on the current thread culture.
            using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (JsonWriter jsonWriter = new JsonWriter(stringWriter))
                {
                    JsonSerializer.Serialize(jsonWriter, instance, fieldPrefix);
					// The text is read after Serialize returns but before the JsonWriter is
					// disposed, so it holds only what the writer has already passed to the
					// StringWriter.
					return stringWriter.ToString();
                }
            }
        }

        // Deserializes from streams.

        public static T Deserialize<T>(Stream input)
        {
            return Deserialize<T>(input, string.Empty);
        }
		
        public static T Deserialize<T>(Stream input, string fieldPrefix)
        {
            using (JsonReader jsonReader = new JsonReader(input))
            {
                return JsonDeserializer.Deserialize<T>(jsonReader, fieldPrefix);
            }
        }

        // Deserializes from files.

        public static T DeserializeFromFile<T>(string file)
        {
            return DeserializeFromFile<T>(file, string.Empty);
        }

        public static T DeserializeFromFile<T>(string file, string fieldPrefix)
        {
            // FileMode.Open with read access makes a missing file throw instead of being created.
            // The FileStream is handed straight to JsonReader and has no using block of its own.
            using (JsonReader jsonReader = new JsonReader(new FileStream(file, FileMode.Open, FileAccess.Read)))
            {
                return JsonDeserializer.Deserialize<T>(jsonReader, fieldPrefix);
            }
        }

        // Deserializes from strings.

        public static T Deserialize<T>(string json)
        {
            return Deserialize<T>(json, string.Empty);
        }

        public static T Deserialize<T>(string json, string fieldPrefix)
        {
            using (StringReader stringReader = new StringReader(json))
            {
                using (JsonReader jsonReader = new JsonReader(stringReader))
                {
                    // fieldPrefix is passed through to the deserializer.
                    return JsonDeserializer.Deserialize<T>(jsonReader, fieldPrefix);
                }
            }
        }
    }

    /// <summary>
    /// Attribute to mark a class as :
    ///  - serializable in json
    ///  - serializable with base members
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SerializeIncludingBaseAttribute : Attribute
    {
    }
}
