/*
 * Serializes objects to and from JSON text, streams, files and JToken trees with Newtonsoft.Json,
 * and embeds type names so that a member declared as a base type is read back as its concrete
 * known type. Each JsonStorage builds one settings object whose contract resolver and binder are
 * linked. Every contract the resolver resolves registers that type, and its KnownType closure,
 * with the binder. The binder binds only type names it has registered, so the types must be
 * resolved first, either by the load itself or by PrepareType. The readers and writers used by
 * JsonStorage rename property names through a PropertyNameLookup: "$type" becomes "__type", and
 * member names can be shortened to hex codes made by FillPropertyNameLookup, so a reader needs the
 * same lookup the writer used.
 */
namespace Ralsanex.Olts.Cidm
{
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;

    public class OltsStorage
    {
        ///<summary>
        /// A static (shared) class that provides methods for serialization 
        ///and deserialization of classes using JSON as a format.
        ///</summary>
        public static class Json
        {
            #region Internal Methods

            /// <summary>
            /// The type-name property the library writes and reads. The readers and writers below
            /// map it to and from the next constant, so stored JSON carries "__type" rather than
            /// "$type".
            /// </summary>
            internal const string OriginalPropertyTypeName = "$type";
            internal const string NewPropertyTypeName = "__type";

            /// <summary>
            /// Gets the JSON settings.
            /// </summary>
            private static JsonSerializerSettings GetSettings()
            {
                // Builds fresh settings with a linked resolver and binder. TypeNameHandling.Auto
                // writes a type name only where the runtime type differs from the declared type,
                // so a base-typed member holding a derived object gets a type entry.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                };

                // The flag is read from settings that were just created, so it reflects the
                // library default rather than a value chosen in this method.
                MyJsonSerializationBinder binder = new MyJsonSerializationBinder(
                    settings.TypeNameAssemblyFormatHandling == TypeNameAssemblyFormatHandling.Full);

                // The resolver holds this same binder, so every contract it resolves feeds the
                // binder's known-type cache. Setting IgnoreSerializableAttribute to true keeps
                // [Serializable] types from being serialized field by field.
                MyContractResolver resolver = new MyContractResolver(binder)
                {
                    IgnoreSerializableAttribute = true
                };

                settings.ContractResolver = resolver;
                settings.SerializationBinder = binder;
                // The TimeSpan converter and the enum converter apply to every serializer made
                // from these settings; enums are written by name rather than by number.
                settings.Converters.Add(new MyJsonConverter());
                settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
                return settings;
            }

            #endregion Internal Methods

            /// <summary>Implementation of the JSON serializer.</summary>
            public class JsonStorage
            {
                #region Private Fields
                
                /// <summary>
                /// Built once per instance and shared by every serializer this instance creates, so
                /// the resolver's contract cache and the binder's type cache last as long as the
                /// JsonStorage does.
                /// </summary>
                private JsonSerializerSettings settings;
                
                #endregion Private Fields

                #region Public Constructors
                
                public JsonStorage()
                {
                    settings = GetSettings();
                }

                #endregion Public Constructors
                #region Public Methods
                
                /// <summary>
                /// Walks the whole contract graph reachable from type only for its side effect.
                /// Each ResolveContract call during the walk registers types with the binder, so
                /// their type names can bind on a later load. The loop body is empty because the
                /// iterator does the work and must run to the end.
                /// </summary>
                public void PrepareType(Type type)
                {
                    foreach (JsonObjectContract jsonObjectContract in GetObjectContractEnumerator(type))
                    {
                    }
                }

                /// <summary>
                /// Gives each non-ignored property name found anywhere in the type's graph a short
                /// hex name. A name shared by several types gets one entry, because AddAuto keeps
                /// existing keys. The walk also registers the types with the binder, as PrepareType
                /// does. Pass the same lookup to both Save and Load.
                /// </summary>
                public void FillPropertyNameLookup(PropertyNameLookup nameLookup, Type type)
                {
                    foreach (JsonObjectContract jsonObjectContract in GetObjectContractEnumerator(type))
                    {
                        foreach (JsonProperty jsonProperty in jsonObjectContract.Properties)
                        {
                            if (!jsonProperty.Ignored)
                            {
                                nameLookup.AddAuto(jsonProperty.PropertyName);
                            }
                        }
                    }
                }

                /// <summary>Creates JSON serializer which is set with the proper settings.</summary>
                public JsonSerializer CreateSerializer()
                {
                    // Each call returns a new serializer, but all of them share this instance's
                    // settings, resolver, binder and converters.
                    var result = JsonSerializer.Create(settings);
                    return result;
                }
                
                public object Load(string json, Type objectType)
                {
                    return this.Load(json, objectType, null);
                }
                
                /// <summary>
                /// Even with a null lookup, the reader turns "__type" back into "$type", so type
                /// information written by this class is still read.
                /// </summary>
                public object Load(string json, Type objectType, PropertyNameLookup nameLookup)
                {
                    JsonSerializer serializer = this.CreateSerializer();
                    using (StringReader reader = new StringReader(json))
                    using (MyJsonTextReader jsonReader = new MyJsonTextReader(reader, nameLookup))
                    {
                        return serializer.Deserialize(jsonReader, objectType);
                    }
                }

                /// <summary>
                /// Accepts a JSON string, a JObject or a Stream. Null, an empty string, a JArray or
                /// any other object gives false and a null value. Deserialization errors are thrown
                /// rather than turned into false, and none of these paths uses a member-name
                /// lookup.
                /// </summary>
                public bool TryLoad(object json, Type objectType, out object value)
                {
                    JsonSerializer serializer = this.CreateSerializer();
                    string jsonS = json as string;
                    if (!string.IsNullOrEmpty(jsonS))
                    {
                        using (StringReader reader = new StringReader(jsonS))
                        using (MyJsonTextReader jsonReader = new MyJsonTextReader(reader))
                        {
                            value = serializer.Deserialize(jsonReader, objectType);
                            return true;
                        }
                    }
                    else
                    {
                        JObject oOpts = json as JObject;
                        if (oOpts != null)
                        {
                            using (var oReader = new MyJTokenReader(oOpts))
                            {
                                value = serializer.Deserialize(oReader, objectType);
                                return true;
                            }
                        }
                        else
                        {
                            // A stream goes through Load(Stream, Type), so only this path turns a
                            // JsonReaderException into InvalidDataFormatException.
                            Stream stream = json as Stream;
                            if (stream != null)
                            {
                                value = Load(stream, objectType);
                                return true;
                            }
                        }
                    }

                    value = null;
                    return false;
                }

                /// <summary>
                /// A null value writes nothing, so the result is an empty string rather than the
                /// JSON literal null.
                /// </summary>
                public string SaveToString(object value)
                {
                    JsonSerializer serializer = this.CreateSerializer();
                    using (StringWriter writer = new StringWriter())
                    using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(writer, serializer))
                    {
                        if (value != null)
                        {
                            serializer.Serialize(jsonWriter, value);
                            // Flush pushes any buffered text into the StringWriter before ToString
                            // reads it.
                            jsonWriter.Flush();
                        }
                        return writer.ToString();
                    }

                }
                
                public string SaveToString(object value, Type objectType)
                {
                    return this.SaveToString(value, objectType, null);
                }
                
                /// <summary>
                /// Passing objectType makes it the declared root type, so with Auto a root type
                /// entry is written when value's runtime type differs from objectType. The lookup
                /// shortens member names on the way out.
                /// </summary>
                public string SaveToString(object value, Type objectType, PropertyNameLookup propNameLookup)
                {
                    JsonSerializer serializer = this.CreateSerializer();
                    using (StringWriter writer = new StringWriter())
                    using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(writer, serializer, propNameLookup))
                    {
                        if (value != null)
                        {
                            serializer.Serialize(jsonWriter, value, objectType);
                            jsonWriter.Flush();
                        }
                        return writer.ToString();
                    }
                }
                
                public object Load(Stream stream, Type objectType)
                {
                    return this.Load(stream, objectType, null);
                }
                
                /// <summary>
                /// The StreamReader is not disposed here, so the caller's stream stays open and
                /// remains the caller's to close. Only JsonReaderException, raised for malformed
                /// text, is wrapped, with the original as the inner exception; other exceptions
                /// such as JsonSerializationException pass through unchanged.
                /// </summary>
                public object Load(Stream stream, Type objectType, PropertyNameLookup nameLookup)
                {
                    try
                    {
                        JsonSerializer jsonSerializer = this.CreateSerializer();
                        MyJsonTextReader jsonReader = new MyJsonTextReader(new StreamReader(stream), nameLookup);
                        return jsonSerializer.Deserialize(jsonReader, objectType);
                    }
                    catch (JsonReaderException ex)
                    {
                        throw new InvalidDataFormatException(null, ex);
                    }
                }
                
                /// <summary>
                /// The StreamWriter is flushed but not disposed, so the stream stays open at its
                /// new position. With a null value nothing is written or flushed.
                /// </summary>
                public void Save(Stream stream, object value)
                {
                    JsonSerializer jsonSerializer = this.CreateSerializer();
                    MyJsonTextWriter jsonWriter = new MyJsonTextWriter(new StreamWriter(stream), jsonSerializer);
                    if (value != null)
                    {
                        jsonSerializer.Serialize(jsonWriter, value);
                        jsonWriter.Flush();
                    }
                }
                
                public void Save(Stream stream, object value, Type objectType)
                {
                    Save(stream, value, objectType, null);
                }
                
                /// <summary>
                /// Like Save(Stream, object), but with objectType as the declared root type and
                /// member names shortened by the lookup. The writer sets the lookup's "$type" entry
                /// to "__type".
                /// </summary>
                public void Save(Stream stream, object value, Type objectType, PropertyNameLookup nameLookup)
                {
                    JsonSerializer jsonSerializer = this.CreateSerializer();
                    MyJsonTextWriter jsonWriter = new MyJsonTextWriter(new StreamWriter(stream), jsonSerializer, nameLookup);
                    if (value != null)
                    {
                        jsonSerializer.Serialize(jsonWriter, value, objectType);
                        jsonWriter.Flush();
                    }
                }

                /// <summary>
                /// jsonObject must be a JToken, or the cast throws InvalidCastException. Property
                /// names equal to "__type" are read back as "$type".
                /// </summary>
                public object LoadFromJsonObject(object jsonObject, Type objectType)
                {
                    JsonSerializer jsonSerializer = this.CreateSerializer();
                    MyJTokenReader jsonReader = new MyJTokenReader((JToken)jsonObject);
                    return jsonSerializer.Deserialize(jsonReader, objectType);
                }

                /// <summary>
                /// Builds a JToken tree instead of text. Flush completes the tree so that Token
                /// holds the root, with "$type" already renamed to "__type".
                /// </summary>
                public object SaveToJsonObject(object value)
                {
                    JsonSerializer jsonSerializer = this.CreateSerializer();
                    using (MyJTokenWriter writer = new MyJTokenWriter(jsonSerializer))
                    {
                        jsonSerializer.Serialize(writer, value);
                        writer.Flush();
                        return writer.Token;
                    }
                }

                public object SaveToJsonObject(object value, Type objectType)
                {
                    JsonSerializer jsonSerializer = this.CreateSerializer();
                    using (MyJTokenWriter writer = new MyJTokenWriter(jsonSerializer))
                    {
                        jsonSerializer.Serialize(writer, value, objectType);
                        writer.Flush();
                        return writer.Token;
                    }
                }
                
                /// <summary>
                /// FileShare.Read lets other readers open the file during the load, and the using
                /// block closes the file even if Load throws.
                /// </summary>
                public object LoadFromFile(string fileName, Type objectType)
                {
                    using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        return this.Load(stream, objectType);
                    }
                }
                
                /// <summary>
                /// With overwrite true an existing file is truncated. With false,
                /// FileMode.CreateNew throws IOException if the file exists. A null value leaves an
                /// empty file.
                /// </summary>
                public void SaveToFile(string fileName, object value, bool overwrite)
                {
                    using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                    {
                        this.Save(stream, value);
                    }
                }
                
                public void SaveToFile(string fileName, object value, Type objectType, bool overwrite)
                {
                    using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                    {
                        this.Save(stream, value, objectType);
                    }
                }

                #endregion Public Methods
                #region Private Methods
                
                /// <summary>
                /// Strips one array level, then tests the element type. int[] counts as native, but
                /// int[][] does not, because its element int[] is neither primitive nor one of the
                /// listed types. Enums are not primitive, so they are not native here.
                /// </summary>
                internal static bool IsNativeType(Type type)
                {
                    if (type.IsArray)
                        type = type.GetElementType();

                    if (type.IsPrimitive ||
                        type == typeof(string) ||
                        type == typeof(DateTime) ||
                        type == typeof(TimeSpan) ||
                        type == typeof(decimal) ||
                        type == typeof(Guid))
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// A breadth-first walk that yields each reachable object contract once. The list
                /// is both queue and visited set: i moves forward while new contracts are appended
                /// behind it. Only JsonObjectContract entries enter the list, so if the root
                /// resolves to a list or dictionary contract, nothing is yielded.
                /// </summary>
                internal IEnumerable<JsonObjectContract> GetObjectContractEnumerator(Type type)
                {
                    JsonContract contract = this.settings.ContractResolver.ResolveContract(type);
                    var list = new List<JsonContract>();
                    list.Add(contract);
                    for (int i = 0; i < list.Count; i++)
                    {
                        contract = list[i];
                        JsonObjectContract objectContract = contract as JsonObjectContract;
                        if (objectContract != null)
                        {
                            Type baseType2 = objectContract.UnderlyingType;

                            // The iterator resumes here after each yield. A caller that stops
                            // early leaves later types unresolved and unregistered with the
                            // binder.
                            yield return objectContract;

                            foreach (object attribute in baseType2.GetCustomAttributes(typeof(KnownTypeAttribute), true))
                            {
                                // check whether we can already find the type in the already known types
                                bool exists = true;
                                foreach (JsonContract cache in list)
                                {
                                    if (cache.UnderlyingType == ((KnownTypeAttribute)attribute).Type)
                                    {
                                        exists = false;
                                        break;
                                    }
                                }

                                // exists is true when the known type was not found in the list, so
                                // only new types are resolved and queued.
                                if (exists)
                                {
                                    // Through MyContractResolver, this call also registers the
                                    // type with the binder, whether or not the result is an object
                                    // contract.
                                    contract = this.settings.ContractResolver.ResolveContract(((KnownTypeAttribute)attribute).Type);

                                    JsonObjectContract knownContract = contract as JsonObjectContract;
                                    if (knownContract != null)
                                    {
                                        list.Add(knownContract);
                                    }
                                }
                            }

                            foreach (JsonProperty property in objectContract.Properties)
                            {
                                // Strings, primitives, DateTime, TimeSpan, decimal, Guid and
                                // one-level arrays of them are not walked.
                                if (!property.Ignored && !IsNativeType(property.PropertyType))
                                {
                                    // check whether we can already find the type in the already known types
                                    bool exists = true;
                                    foreach (JsonContract cache in list)
                                    {
                                        if (cache.UnderlyingType == property.PropertyType)
                                        {
                                            exists = false;
                                            break;
                                        }
                                    }

                                    if (exists)
                                    {
                                        // A collection property such as List<Item> resolves to an
                                        // array contract, which is not queued; its element type is
                                        // reached by the interface scan below.
                                        contract = this.settings.ContractResolver.ResolveContract(property.PropertyType);

                                        objectContract = contract as JsonObjectContract;
                                        if (objectContract != null)
                                        {
                                            list.Add(objectContract);
                                        }
                                    }

                                    // check for enumerations
                                    Type[] intfs = property.PropertyType.GetInterfaces();
                                    foreach (var intf in intfs)
                                    {
                                        // Only the first IEnumerable<T> interface found is used,
                                        // and the break ends the scan even when its element type
                                        // is native. For List<Item>, Item is resolved and queued.
                                        if (intf.IsGenericType && intf.GetGenericTypeDefinition().Equals(typeof(System.Collections.Generic.IEnumerable<>)))
                                        {
                                            Type encapsulatedType = intf.GetGenericArguments()[0];
                                            if (!IsNativeType(encapsulatedType))
                                            {
                                                exists = true;
                                                foreach (JsonContract cache in list)
                                                {
                                                    if (cache.UnderlyingType == encapsulatedType)
                                                    {
                                                        exists = false;
                                                        break;
                                                    }
                                                }
                                                if (exists)
                                                {
                                                    contract = this.settings.ContractResolver.ResolveContract(encapsulatedType);
                                                    objectContract = contract as JsonObjectContract;
                                                    if (objectContract != null)
                                                    {
                                                        list.Add(objectContract);
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    yield break;
                }
                #endregion Private Methods
            }

            /// <summary>
            /// Two-way map between full property names (keys) and the shorter names written in
            /// their place (values). Looking up by key is a dictionary hit, while looking up by
            /// short name scans every entry.
            /// </summary>
            public class PropertyNameLookup
            {
                private readonly Dictionary<string, string> lookup;
                /// <summary>
                /// Counter behind AddAuto's hex names. It only grows, so AddAuto never hands out
                /// the same name twice.
                /// </summary>
                private int nextBuildValue = 0;

                public PropertyNameLookup() : this(new Dictionary<string, string>())
                {
                }

                private PropertyNameLookup(Dictionary<string, string> lookup)
                {
                    this.lookup = lookup;
                }

                /// <summary>
                /// Sets or replaces the short name for a key without checking whether another key
                /// already uses that short name.
                /// </summary>
                public void Add(string keyName, string lookupName)
                {
                    this.lookup[keyName] = lookupName;
                }

                /// <summary>
                /// Existing keys keep their names. A new key gets the counter in lower-case hex:
                /// "0" to "9", then "a", and the seventeenth new key gets "10" for counter 16. A
                /// candidate already used as a value, for example through Add, is skipped.
                /// </summary>
                public void AddAuto(string keyName)
                {
                    if (!this.lookup.ContainsKey(keyName))
                    {
                        string lookupName;
                        do
                        {
                            lookupName = this.nextBuildValue.ToString("x", CultureInfo.InvariantCulture);
                            this.nextBuildValue++;
                        }
                        while (this.lookup.ContainsValue(lookupName));
                        this.lookup.Add(keyName, lookupName);
                    }
                }

                /// <summary>
                /// Full name to short name; writers use this direction.
                /// </summary>
                public bool TryGetLookupName(string keyName, out string lookupName)
                {
                    return this.lookup.TryGetValue(keyName, out lookupName);
                }

                /// <summary>
                /// Scans the keys for one whose short name matches. Returns false when none matches
                /// or when the key found is empty.
                /// </summary>
                public bool TryGetKeyName(string lookupName, out string keyName)
                {
                    keyName = this.lookup.Keys.FirstOrDefault(k => this.lookup[k] == lookupName);
                    return !string.IsNullOrEmpty(keyName);
                }

                /// <summary>
                /// Writes only the key-to-name map; the counter is not saved.
                /// </summary>
                public string ToJson()
                {

                    return JsonConvert.SerializeObject(this.lookup);
                }

                /// <summary>
                /// Builds the lookup from the JSON form of a plain object map produced by ToJson.
                /// The hex counter starts again at 0, and a later AddAuto skips short names that
                /// are already in use.
                /// </summary>
                public static PropertyNameLookup FromJson(string json)
                {
                    return new PropertyNameLookup(JsonConvert.DeserializeObject<Dictionary<string, string>>(json));
                }
            }

            /// <summary>
            /// Token-tree reader that replaces each property name equal to a short name in the
            /// lookup with its key before the serializer sees it.
            /// </summary>
            internal class MyJTokenReader : JTokenReader
            {
                private readonly PropertyNameLookup lookup;
                public MyJTokenReader(JToken token) : this(token, null) { }
                public MyJTokenReader(JToken token, PropertyNameLookup lookup) : base(token)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    // The constructor writes this entry into the lookup it receives, so a caller's
                    // lookup gains the "$type" entry as a side effect.
                    this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
                }
                public override bool Read()
                {
                    bool read = base.Read();
                    // Any property name equal to a short name is renamed. With a lookup filled by
                    // FillPropertyNameLookup, a member literally named "0" is read as the key
                    // mapped to "0".
                    if (read && this.TokenType == JsonToken.PropertyName && this.Value != null)
                    {
                        string keyName;
                        if (this.lookup.TryGetKeyName(this.Value.ToString(), out keyName))
                        {
                            // SetToken replaces the current token in place, so the serializer
                            // receives the full name as if it had been in the input.
                            this.SetToken(JsonToken.PropertyName, keyName);
                        }
                    }
                    return read;
                }
            }

            /// <summary>
            /// Builds a JToken tree and writes the short name in place of every property name that
            /// has a lookup entry.
            /// </summary>
            internal class MyJTokenWriter : JTokenWriter
            {
                private readonly PropertyNameLookup lookup;
                public MyJTokenWriter() { }
                public MyJTokenWriter(JsonSerializer jsonSerializer) : this(jsonSerializer, null) { }
                public MyJTokenWriter(JsonSerializer jsonSerializer, PropertyNameLookup lookup)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
                }
                public MyJTokenWriter(JContainer container) : this(container, null) { }
                public MyJTokenWriter(JContainer container, PropertyNameLookup lookup) : base(container)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
                }

                /// <summary>
                /// Names without an entry pass through unchanged; escape is passed on as given.
                /// </summary>
                public override void WritePropertyName(string name, bool escape)
                {
                    string lookupName;
                    if (this.lookup.TryGetLookupName(name, out lookupName))
                    {
                        name = lookupName;
                    }
                    base.WritePropertyName(name, escape);
                }
            }

            /// <summary>
            /// Text counterpart of MyJTokenReader, used by every text load in JsonStorage.
            /// </summary>
            internal class MyJsonTextReader : JsonTextReader
            {
                private readonly PropertyNameLookup lookup;

                public MyJsonTextReader(TextReader reader) : this(reader, null) { }
                public MyJsonTextReader(TextReader reader, PropertyNameLookup lookup) : base(reader)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
                }

                public override bool Read()
                {
                    bool read = base.Read();
                    if (read && this.TokenType == JsonToken.PropertyName && this.Value != null)
                    {
                        string keyName;
                        if (this.lookup.TryGetKeyName(this.Value.ToString(), out keyName))
                        {
                            this.SetToken(JsonToken.PropertyName, keyName);
                        }
                    }
                    return read;
                }
            }

            /// <summary>
            /// Renames property names on write, so "$type" goes out as "__type". When the lookup
            /// was filled by FillPropertyNameLookup, member names go out as their hex names.
            /// </summary>
            internal class MyJsonTextWriter : JsonTextWriter
            {
                private readonly PropertyNameLookup lookup;
                public MyJsonTextWriter(TextWriter writer, JsonSerializer jsonSerializer) : this(writer, jsonSerializer, null) { }
                public MyJsonTextWriter(TextWriter writer, JsonSerializer jsonSerializer, PropertyNameLookup lookup) : base(writer)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OriginalPropertyTypeName, NewPropertyTypeName);
                }

                public override void WritePropertyName(string name, bool escape)
                {
                    string lookupName;
                    if (this.lookup.TryGetLookupName(name, out lookupName))
                    {
                        name = lookupName;
                    }
                    base.WritePropertyName(name, escape);
                }
            }

            /// <summary>
            /// Claims TimeSpan and TimeSpan? values; every other type is left to the serializer's
            /// normal handling.
            /// </summary>
            internal class MyJsonConverter : JsonConverter
            {
                public MyJsonConverter()
                {
                }

                /// <summary>
                /// Nullable&lt;TimeSpan&gt; is unwrapped to TimeSpan first, so both forms are
                /// claimed.
                /// </summary>
                public override bool CanConvert(Type objectType)
                {
                    bool isNullable = false;
                    if (objectType != null && objectType.IsGenericType)
                    {
                        isNullable = (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
                    }
                    Type valueType = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;
                    if (valueType == typeof(TimeSpan))
                    {
                        return true;
                    }

                    return false;
                }

                public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
                {
                    object value = existingValue;

                    // A JSON null returns null before any parsing is tried.
                    if (reader.TokenType == JsonToken.Null)
                    {
                        return null;
                    }

                    bool isNullable = false;
                    if (objectType != null && objectType.IsGenericType)
                    {
                        isNullable = (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
                    }
                    Type valueType = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

                    try
                    {
                        if (valueType == typeof(TimeSpan))
                        {
                            // The token value is turned into text first, so a number is parsed
                            // from its text form: 5 becomes TimeSpan.Parse("5"), which is five
                            // days.
                            string jsonValue = reader.Value.ToString();

                            // An ISO duration starts with "P" or "-P" and is parsed with XmlConvert.
                            // Any other text, for example "01:30:00", goes through TimeSpan.Parse
                            // using the current culture.
                            if (jsonValue.StartsWith("P") || jsonValue.StartsWith("-P"))
                            {
                                // use XML
                                value = XmlConvert.ToTimeSpan(jsonValue);
                            }
                            else
                            {
                                value = TimeSpan.Parse(jsonValue);
                            }
                            return value;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any parse failure, such as FormatException or OverflowException, is
                        // rethrown as JsonSerializationException. The message names the raw value
                        // and the target type, and the original exception is kept as the inner
                        // exception.
                        throw new JsonSerializationException(
                            string.Format(CultureInfo.InvariantCulture, "Error converting value {0} to type '{1}'.", reader.Value, objectType),
                            ex);
                    }

                    // Reached only when valueType is not TimeSpan, which CanConvert does not
                    // admit; existingValue is returned unchanged.
                    return value;
                }

                /// <summary>
                /// A boxed TimeSpan? that holds a value arrives as a plain TimeSpan, so the type
                /// check below covers both forms.
                /// </summary>
                public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                {
                    if (value == null)
                    {
                        writer.WriteNull();
                        return;
                    }

                    // XmlConvert writes 90 minutes as PT1H30M and minus 90 minutes as -PT1H30M.
                    // ReadJson sends both back through XmlConvert because they start with P or -P.
                    if (value.GetType() == typeof(TimeSpan))
                    {
                        // use XML
                        writer.WriteValue(XmlConvert.ToString((TimeSpan)value));
                        return;
                    }
                }
            }

            /// <summary>
            /// Contract resolver that tells the binder about each type it resolves, gives two
            /// ThresholdValue members write defaults, and orders members base class first.
            /// </summary>
            internal class MyContractResolver : DefaultContractResolver
            {
                private MyJsonSerializationBinder binder;

                public MyContractResolver(MyJsonSerializationBinder binder)
                {
                    this.binder = binder;
                }

                /// <summary>
                /// The binder is told on every call, including calls that base answers from its
                /// contract cache. AddBaseType skips types it already holds as values.
                /// </summary>
                public override JsonContract ResolveContract(Type type)
                {
                    binder.AddBaseType(type);
                    return base.ResolveContract(type);
                }

                /// <summary>
                /// base.CreateProperties runs first, so these members already carry their names,
                /// Order values and declaring types.
                /// </summary>
                protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
                {
                    IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);

                    if (type == typeof(ThresholdValue))
                    {
                        // we need to serialize Warning NaN, but during deserialization default values are lost
                        for (int i = 0; i < properties.Count; i++)
                        {
                            JsonProperty property = properties[i];
                            if (string.Equals(property.PropertyName, "Warning", StringComparison.Ordinal))
                            {
                                // With DefaultValueHandling.Ignore, the serializer compares
                                // Warning with this default when writing and leaves the member out
                                // when they match. On read, a missing Warning is not set, so the
                                // object keeps whatever its constructor gave it.
                                property.DefaultValue = double.NaN;
                                property.DefaultValueHandling = DefaultValueHandling.Ignore;
                            }
                            else if (string.Equals(property.PropertyName, "ID", StringComparison.Ordinal))
                            {
                                // ID follows the same rule with the empty string as its default,
                                // so an empty ID is not written.
                                properties[i].DefaultValue = string.Empty;
                                properties[i].DefaultValueHandling = DefaultValueHandling.Ignore;
                            }
                        }
                    }

                    // sort properties by props from latest ancestor down (newest)
                    List<JsonProperty> sortedProperties = new List<JsonProperty>();
                    List<JsonProperty> temp = new List<JsonProperty>();
                    // Walks from the type up through its base types and stops before object or
                    // ValueType, so a struct contributes only its own level. Only properties whose
                    // DeclaringType lies on this chain are returned.
                    for (Type current = type; current != null && current != typeof(object) && current != typeof(System.ValueType); current = current.BaseType)
                    {
                        temp.Clear();

                        foreach (JsonProperty property in properties)
                        {
                            if (current == property.DeclaringType)
                            {
                                temp.Add(property);
                            }
                        }

                        // for properties with the same declaring type use the an Order tag if it exists (mimics default serializer behaviour)
                        temp.Sort((x, y) => {
                            // If both have an Order, the lower Order comes first, with ties broken
                            // by ordinal name. If only one has an Order, it sorts after, so
                            // unordered members lead. If neither has one, ordinal name decides:
                            // "Id" precedes "Z", and "Z" precedes "a".
                            if (x.Order != null && y.Order != null)
                            {
                                int i = x.Order.Value.CompareTo(y.Order.Value);
                                if (i == 0)
                                {
                                    i = string.CompareOrdinal(x.PropertyName, y.PropertyName);
                                }

                                return i;
                            }
                            else if (x.Order != null)
                            {
                                return 1;
                            }
                            else if (y.Order != null)
                            {
                                return -1;
                            }
                            else
                            {
                                return string.CompareOrdinal(x.PropertyName, y.PropertyName);
                            }
                        });

                        // Inserting each level at the front puts base-class members first. For
                        // example, if A declares Z and Id, and B : A declares Name with Order 1
                        // and Age, B gets Id, Z, Age, Name.
                        sortedProperties.InsertRange(0, temp);
                    }

                    return sortedProperties;
                }
            }

            /// <summary>
            /// Maps types to data contract names on write and back on read, and binds only types it
            /// has registered. It is assigned as the settings' ISerializationBinder.
            /// </summary>
            internal class MyJsonSerializationBinder : SerializationBinder, ISerializationBinder
            {
                private bool useFullAssemblyName;
                /// <summary>
                /// Guards the dictionary, which resolving contracts and binding names can reach
                /// from several serializers built on the same settings.
                /// </summary>
                private readonly object syncRoot = new object();

                /// <summary>
                /// Keyed by contract name, so two registered types with the same name, such as Item
                /// in two namespaces, share one entry and the later registration wins.
                /// </summary>
                private readonly Dictionary<string, Type> dataContractNameToType = new Dictionary<string, Type>();

                public MyJsonSerializationBinder(bool useFullAssemblyName)
                {
                    this.useFullAssemblyName = useFullAssemblyName;
                }

                /// <summary>
                /// Registers baseType and every type reachable from it through KnownTypeAttribute
                /// under their data contract names. Abstract types, arrays and object are walked
                /// for their known types but not stored. Because the early check looks at stored
                /// values, an abstract type is walked again on each call.
                /// </summary>
                public void AddBaseType(Type baseType)
                {
                    // do not deconstruct primitives, string, and other oddball types that aren't being found by reflection
                    // for each meaningful type, add all the known types to our cache
                    if (baseType.IsPrimitive || baseType.IsArray ||
                        (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Nullable<>)) ||
                        baseType == typeof(string) ||
                        baseType == typeof(decimal) ||
                        baseType == typeof(DateTime) ||
                        baseType == typeof(TimeSpan))
                    {
                        return;
                    }

                    lock (syncRoot)
                    {
                        // cache for faster lookup
                        if (!dataContractNameToType.ContainsValue(baseType))
                        {
                            // find all known types
                            List<KnownTypeAttribute> knownTypes = new List<KnownTypeAttribute>();
                            // baseType goes first so that it is stored itself. Its KnownType
                            // attributes are read with inherit true; those of later types are read
                            // with inherit false.
                            knownTypes.Add(new KnownTypeAttribute(baseType));
                            foreach (object attribute in baseType.GetCustomAttributes(typeof(KnownTypeAttribute), true))
                            {
                                knownTypes.Add((KnownTypeAttribute)attribute);
                            }

                            // The list grows while it is being walked, so known types of known
                            // types are also added. A type already in the list is not added
                            // again, so a KnownType cycle between types ends.
                            for (int i = 0; i < knownTypes.Count; i++)
                            {
                                Type type = knownTypes[i].Type;
                                if (!type.IsAbstract && !type.IsArray && type != typeof(object))
                                {
                                    string contractName = GetDataContractName(type);
                                    // Indexer assignment, so a name already present is overwritten
                                    // rather than throwing.
                                    dataContractNameToType[contractName] = type;
                                }

                                // see if we have any new known types
                                foreach (object attribute in type.GetCustomAttributes(typeof(KnownTypeAttribute), false))
                                {
                                    if (!knownTypes.Any(k => k.Type == ((KnownTypeAttribute)attribute).Type))
                                    {
                                        knownTypes.Add((KnownTypeAttribute)attribute);
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Receives the type name from the JSON, split into assembly and type parts. With
                /// no assembly part, the name is looked up as a contract name. Otherwise, or if
                /// that lookup fails, Type.GetType loads the full name, and the result is accepted
                /// only if it is already a registered value. Anything else returns null.
                /// </summary>
                public override Type BindToType(string assemblyName, string typeName)
                {
                    Type type = null;

                    // DataContract name handling. If the assemblyName is empty then the typeName will be a datacontract name which we need to resolve.
                    if (string.IsNullOrEmpty(assemblyName) == true)
                    {
                        lock (syncRoot)
                        {
                            this.dataContractNameToType.TryGetValue(typeName, out type);
                        }
                    }

                    if (type == null)
                    {
                        // only resolve types that belong to the known types of the contracts in use
                        Type candidate = Type.GetType(typeName + ", " + assemblyName);
                        if (candidate != null)
                        {
                            lock (syncRoot)
                            {
                                if (this.dataContractNameToType.ContainsValue(candidate))
                                {
                                    type = candidate;
                                }
                            }
                        }
                    }
                    return type;
                }

                /// <summary>
                /// The data contract name is never empty because it falls back to type.Name, so the
                /// branch below is always taken. The assembly becomes null and the type name
                /// becomes the contract name, which matches BindToType's empty-assembly lookup and
                /// replaces the assembly format chosen above.
                /// </summary>
                public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
                {
                    if (this.useFullAssemblyName)
                    {
                        assemblyName = serializedType.Assembly.FullName;
                    }
                    else
                    {
                        assemblyName = serializedType.Assembly.GetName().Name;
                    }

                    typeName = serializedType.FullName;

                    // DataContract serialization handling
                    string dataContractName = GetDataContractName(serializedType);
                    if (!string.IsNullOrEmpty(dataContractName) == true)
                    {
                        assemblyName = null;
                        typeName = dataContractName;
                    }
                }

                /// <summary>
                /// Uses the Name of a DataContract attribute declared on the type itself (inherit
                /// false), else that of a CollectionDataContract attribute, else type.Name. A
                /// DataContract with an empty Name falls back to type.Name without checking
                /// CollectionDataContract. A generic List&lt;Item&gt; yields "List`1".
                /// </summary>
                internal static string GetDataContractName(Type type)
                {
                    string name = type.Name;

                    object[] contractAttributes = type.GetCustomAttributes(typeof(DataContractAttribute), false);

                    if (contractAttributes.Length > 0)
                    {
                        DataContractAttribute contractAttribute = (DataContractAttribute)contractAttributes[0];

                        if (!string.IsNullOrEmpty(contractAttribute.Name))
                        {
                            name = contractAttribute.Name;
                        }
                    }
                    else
                    {
                        contractAttributes = type.GetCustomAttributes(typeof(CollectionDataContractAttribute), false);

                        if (contractAttributes.Length > 0)
                        {
                            CollectionDataContractAttribute contractAttribute = (CollectionDataContractAttribute)contractAttributes[0];

                            if (!string.IsNullOrEmpty(contractAttribute.Name))
                            {
                                name = contractAttribute.Name;
                            }
                        }
                    }

                    return name;
                }
            }
        }
    }
}
