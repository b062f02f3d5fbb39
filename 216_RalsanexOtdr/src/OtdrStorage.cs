/*
 * Serializes objects to and from JSON text, streams, files and JToken trees with Newtonsoft.Json,
 * through a JsonStorage whose settings are built once per instance and shared by a new serializer
 * on every call. The settings join a contract resolver, a binder and a TimeSpan converter. The
 * resolver orders properties base class first and renames some of them. It also hands every type
 * it resolves to the binder, which records data-contract names and later binds only the types it
 * has recorded. The custom readers and writers swap property names through a PropertyNameLookup,
 * and they always map "$type" to "__type", so a type must have been resolved, directly or as a
 * known type, before its name can be read back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Serves only as a container for the nested JSON types and declares no members of its own.
    /// </summary>
    public class OtdrStorage
    {
        #region JSON

        /// <summary>
        /// Groups the settings factory, the storage front end, and the resolver, binder, name
        /// lookup, readers, writers and converter that the settings wire together.
        /// </summary>
        public static class Json
        {
            /// <summary>
            /// Builds a fresh settings object with a new binder and resolver on each call, so type
            /// registrations never cross from one settings object to another.
            /// </summary>
            static JsonSerializerSettings GetSettings()
            {
                // Auto mode writes a type name only where an object's runtime type differs from
                // its declared type, which lets polymorphic members round-trip through the binder.
                var settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                };
                // The full-name flag is read from the settings before anything changes them, so it
                // follows the library's default assembly format.
                var binder = new MyJsonSerializationBinder(settings.TypeNameAssemblyFormatHandling == TypeNameAssemblyFormatHandling.Full);
                // The resolver gets this same binder so each contract it resolves registers names
                // where BindToType looks them up. Ignoring the Serializable attribute keeps such
                // types contracted from their members rather than their fields.
                var resolver = new MyContractResolver(binder)
                {
                    IgnoreSerializableAttribute = true,
                };
                settings.ContractResolver = resolver;
                settings.SerializationBinder = binder;
                // The TimeSpan converter and the enum-as-name converter match different types,
                // TimeSpan and enums, so their order does not decide which one runs.
                settings.Converters.Add(new MyJsonConverter());
                settings.Converters.Add(new StringEnumConverter());
                return settings;
            }

            /// <summary>
            /// Loads and saves through a new serializer for each call, built from this instance's
            /// settings, so all calls share one resolver cache and one binder whose registrations
            /// grow as types are met.
            /// </summary>
            public class JsonStorage
            {
                JsonSerializerSettings settings;
                bool indented;
                
                public JsonStorage()
                : this(false)
                {
                }

                public JsonStorage(bool indented)
                {
                    // Settings belong to each instance, so two JsonStorage objects keep separate
                    // binders, and a type seen by one stays unknown to the other's BindToType.
                    this.settings = GetSettings();
                    this.indented = indented;
                    // Indentation is set on the settings here and again on each text writer the
                    // save methods create.
                    if (indented)
                        this.settings.Formatting = Newtonsoft.Json.Formatting.Indented;
                }

                /// <summary>
                /// Enumerating is the whole effect: each step resolves contracts, and each
                /// resolution registers names with the binder, so calling this ahead of a load
                /// fills the binder and contract cache for the reachable type graph.
                /// </summary>
                public void PrepareType(Type type)
                {
                    foreach (var contract in GetObjectContractEnumerator(type))
                    {
                        // nothing
                    }
                }

                /// <summary>
                /// Gives every non-ignored property of every reachable object contract a short hex
                /// alias; a name met in several types keeps its first alias, because AddAuto skips
                /// keys it already holds.
                /// </summary>
                public void FillPropertyNameLookup(PropertyNameLookup nameLookup, Type type)
                {
                    foreach (var contract in GetObjectContractEnumerator(type))
                    {
                        foreach (var prop in contract.Properties)
                        {
                            if (!prop.Ignored)
                                nameLookup.AddAuto(prop.PropertyName);
                        }
                    }
                }

                /// <summary>
                /// Serializers are cheap wrappers; each one made here shares the instance's
                /// resolver, binder and converters.
                /// </summary>
                public JsonSerializer CreateSerializer()
                {
                    var serializer = JsonSerializer.Create(this.settings);
                    return serializer;
                }

                public object Load(string json, Type objectType)
                {
                    return Load(json, objectType, null);
                }

                /// <summary>
                /// The lookup turns aliases back into property names while reading; with a null
                /// lookup, only "__type" is turned back into "$type".
                /// </summary>
                public object Load(string json, Type objectType, PropertyNameLookup nameLookup)
                {
                    var serializer = this.CreateSerializer();

                    using (var sr = new StringReader(json))
                    using (var jr = new MyJsonTextReader(sr, nameLookup))
                    {
                        return serializer.Deserialize(jr, objectType);
                    }
                }

                /// <summary>
                /// Returns false only when the input is not a non-empty string, a JObject or a
                /// Stream, for example null or a JArray; malformed JSON in a supported input still
                /// throws.
                /// </summary>
                public bool TryLoad(object json, Type objectType, out object value)
                {
                    var serializer = this.CreateSerializer();

                    // An empty string falls through, and since it is neither a JObject nor a
                    // Stream, the result is false.
                    var s = json as string;
                    if (!string.IsNullOrEmpty(s))
                    {
                        using (var sr = new StringReader(s))
                        using (var jr = new MyJsonTextReader(sr))
                        {
                            value = serializer.Deserialize(jr, objectType);
                            return true;
                        }
                    }

                    var jo = json as JObject;
                    if (jo != null)
                    {
                        using (var jr = new MyJTokenReader(jo))
                        {
                            value = serializer.Deserialize(jr, objectType);
                            return true;
                        }
                    }

                    // Only this branch goes through Load(Stream), so only stream input turns
                    // reader errors into InvalidDataFormatException.
                    var stream = json as Stream;
                    if (stream != null)
                    {
                        value = this.Load(stream, objectType);
                        return true;
                    }

                    value = null;
                    return false;
                }

                /// <summary>
                /// Writes with no alias lookup, so only "$type" is renamed to "__type".
                /// </summary>
                public string SaveToString(object value)
                {
                    var serializer = this.CreateSerializer();

                    using (var sw = new StringWriter())
                    using (var jw = new MyJsonTextWriter(sw, serializer))
                    {
                        if (this.indented)
                            jw.Formatting = Newtonsoft.Json.Formatting.Indented;

                        // A null value writes nothing, so the result is an empty string rather
                        // than the JSON literal null.
                        if (value != null)
                        {
                            serializer.Serialize(jw, value);
                            jw.Flush();
                        }
                        return sw.ToString();
                    }
                }

                public string SaveToString(object value, Type objectType)
                {
                    return this.SaveToString(value, objectType, null);
                }
                
                /// <summary>
                /// With a lookup filled by FillPropertyNameLookup, property names are written as
                /// aliases; reading the text back needs the same lookup passed to Load.
                /// </summary>
                public string SaveToString(object value, Type objectType, PropertyNameLookup propNameLookup)
                {
                    var serializer = this.CreateSerializer();

                    using (var sw = new StringWriter())
                    using (var jw = new MyJsonTextWriter(sw, serializer, propNameLookup))
                    {
                        if (this.indented)
                            jw.Formatting = Newtonsoft.Json.Formatting.Indented;

                        if (value != null)
                        {
                            // Passing objectType as the declared root type lets Auto mode record
                            // the root's type name when the value is of a derived type.
                            serializer.Serialize(jw, value, objectType);
                            jw.Flush();
                        }
                        return sw.ToString();
                    }
                }

                public object Load(Stream stream, Type objectType)
                {
                    return this.Load(stream, objectType, null);
                }
                
                /// <summary>
                /// The readers are not disposed, so the caller's stream stays open and belongs to
                /// the caller; only JsonReaderException is wrapped, and other serialization errors
                /// pass through unchanged.
                /// </summary>
                public object Load(Stream stream, Type objectType, PropertyNameLookup nameLookup)
                {
                    try
                    {
                        var serializer = this.CreateSerializer();
                        var sr = new StreamReader(stream);
                        var jr = new MyJsonTextReader(sr, nameLookup);
                        return serializer.Deserialize(jr, objectType);
                    }
                    catch (JsonReaderException ex)
                    {
                        // The original reader exception is kept as the inner exception, with no
                        // message of its own.
                        throw new InvalidDataFormatException(null, ex);
                    }
                }

                /// <summary>
                /// The StreamWriter is not disposed, so the stream stays open; Flush pushes the
                /// buffered text into the stream, and a null value writes nothing at all.
                /// </summary>
                public void Save(Stream stream, object value)
                {
                    var serializer = this.CreateSerializer();
                    var sw = new StreamWriter(stream);
                    var jw = new MyJsonTextWriter(sw, serializer);

                    if (this.indented)
                        jw.Formatting = Newtonsoft.Json.Formatting.Indented;

                    if (value != null)
                    {
                        serializer.Serialize(jw, value);
                        jw.Flush();
                    }
                }

                public void Save(Stream stream, object value, Type objectType)
                {
                    this.Save(stream, value, objectType, null);
                }
                
                /// <summary>
                /// Same as Save(Stream, object) but with a declared root type and an optional alias
                /// lookup for property names.
                /// </summary>
                public void Save(Stream stream, object value, Type objectType, PropertyNameLookup nameLookup)
                {
                    var serializer = this.CreateSerializer();
                    var sw = new StreamWriter(stream);
                    var jw = new MyJsonTextWriter(sw, serializer, nameLookup);

                    if (this.indented)
                        jw.Formatting = Newtonsoft.Json.Formatting.Indented;

                    if (value != null)
                    {
                        serializer.Serialize(jw, value, objectType);
                        jw.Flush();
                    }
                }

                /// <summary>
                /// The argument must be a JToken, or the cast throws; no alias lookup is used, so
                /// only "__type" is mapped back to "$type".
                /// </summary>
                public object LoadFromJsonObject(object jsonObject, Type objectType)
                {
                    var serializer = this.CreateSerializer();
                    var jr = new MyJTokenReader((JToken)jsonObject);
                    return serializer.Deserialize(jr, objectType);
                }

                /// <summary>
                /// Builds a JToken tree instead of text, renaming "$type" to "__type" just as the
                /// text writers do, and returns the writer's root token.
                /// </summary>
                public object SaveToJsonObject(object value)
                {
                    var serializer = this.CreateSerializer();
                    using (var jw = new MyJTokenWriter(serializer))
                    {
                        serializer.Serialize(jw, value);
                        jw.Flush();
                        return jw.Token;
                    }
                }

                /// <summary>
                /// The declared root type lets Auto mode record the type name of a derived root
                /// value.
                /// </summary>
                public object SaveToJsonObject(object value, Type objectType)
                {
                    var serializer = this.CreateSerializer();
                    using (var jw = new MyJTokenWriter(serializer))
                    {
                        serializer.Serialize(jw, value, objectType);
                        jw.Flush();
                        return jw.Token;
                    }
                }

				/// <summary>
				/// Opens the file read-only while allowing other readers; a missing file throws
				/// before any JSON is read.
				/// </summary>
				public object LoadFromFile(string fileName, Type objectType)
				{
					using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						return this.Load(stream, objectType);
					}
				}

				/// <summary>
				/// With overwrite false, CreateNew throws if the file exists; with true, an
				/// existing file is truncated. No other process may open the file while it is
				/// written.
				/// </summary>
				public void SaveToFile(string fileName, object value, bool overwrite)
				{
					using (var stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
					{
						this.Save(stream, value);
					}
				}

                /// <summary>
                /// Same as the overload above, with the declared root type passed on to Save.
                /// </summary>
                public void SaveToFile(string fileName, object value, Type objectType, bool overwrite)
				{
					using (var stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
					{
						this.Save(stream, value, objectType);
					}
				}

                /// <summary>
                /// Arrays are judged by their element type: int[] gives int and so true, int[][]
                /// gives int[] and so false. Enums, Nullable types and other structs count as
                /// non-native.
                /// </summary>
                internal static bool IsNativeType(Type type)
                {
                    if (type.IsArray)
                        type = type.GetElementType();
                    if (type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(Guid))
                        return true;
                    return false;
                }

                /// <summary>
                /// Walks breadth first, using the list as both queue and visited set, and yields
                /// lazily. A root that resolves to a non-object contract, such as a list, yields
                /// nothing.
                /// </summary>
                internal IEnumerable<JsonObjectContract> GetObjectContractEnumerator(Type type)
                {
                    var contract = this.settings.ContractResolver.ResolveContract(type);
                    var contracts = new List<JsonContract> { contract };

                    // Count is re-read on each pass because the loop body appends newly found
                    // contracts.
                    for (int i = 0; i < contracts.Count; i++)
                    {
                        var c = contracts[i] as JsonObjectContract;
                        if (c == null)
                            continue;

                        // The contract is yielded before its known types and properties are
                        // queued, so a caller that stops early leaves the rest unresolved.
                        yield return c;

                        // Known types are read with inheritance, so a subclass also reaches the
                        // known types declared on its base classes.
                        foreach (KnownTypeAttribute kt in c.UnderlyingType.GetCustomAttributes(typeof(KnownTypeAttribute), true))
                        {
                            bool fine = true;
                            // Duplicates are found by a linear scan of the underlying types, so
                            // each type is queued at most once.
                            foreach (var test in contracts)
                            {
                                if (test.UnderlyingType == kt.Type)
                                {
                                    fine = false;
                                    break;
                                }
                            }
                            if (fine)
                            {
                                var kc = this.settings.ContractResolver.ResolveContract(kt.Type) as JsonObjectContract;
                                if (kc != null)
                                {
                                    contracts.Add(kc);
                                }
                            }
                        }

                        // Ignored properties are skipped, matching FillPropertyNameLookup, which
                        // gives them no alias.
                        foreach (JsonProperty p in c.Properties)
                        {
                            if (p.Ignored)
                                continue;

                            // A non-native property type is queued if it resolves to an object
                            // contract; a collection type such as List<T> does not, but its
                            // element type is picked up below.
                            if (!IsNativeType(p.PropertyType))
                            {
                                {
                                    bool fine = true;
                                    foreach (var test in contracts)
                                    {
                                        if (test.UnderlyingType == p.PropertyType)
                                        {
                                            fine = false;
                                            break;
                                        }
                                    }
                                    if (fine)
                                    {
                                        var subc = this.settings.ContractResolver.ResolveContract(p.PropertyType) as JsonObjectContract;
                                        if (subc != null)
                                            contracts.Add(subc);
                                    }

                                    // The interfaces are scanned for an IEnumerable<T> so that,
                                    // for a List<T> property, the contract of T is queued.
                                    foreach (var interfaceType in p.PropertyType.GetInterfaces())
                                    {
                                        if (interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>)))
                                        {
                                            var elementType = interfaceType.GetGenericArguments()[0];

                                            // A collection of native elements needs no contract,
                                            // and this break also ends the interface scan.
                                            if (IsNativeType(elementType))
                                                break;

                                            fine = true;
                                            foreach (var test in contracts)
                                            {
                                                if (test.UnderlyingType == elementType)
                                                {
                                                    fine = false;
                                                    break;
                                                }
                                            }
                                            if (!fine)
                                                break;
                                            var subc = this.settings.ContractResolver.ResolveContract(elementType) as JsonObjectContract;
                                            if (subc == null)
                                                break;
                                            contracts.Add(subc);
                                            // Only the first IEnumerable<T> found is considered,
                                            // whether or not it added anything.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Extends the default resolver by registering types with the binder, adjusting certain
            /// properties and fixing property order.
            /// </summary>
            internal class MyContractResolver : DefaultContractResolver
            {
                MyJsonSerializationBinder binder;

                public MyContractResolver(MyJsonSerializationBinder binder)
                {
                    this.binder = binder;
                }

                /// <summary>
                /// Each type the serializer asks a contract for is handed to the binder first, so
                /// its data-contract name and known types become bindable; the base call caches the
                /// contract itself.
                /// </summary>
                public override JsonContract ResolveContract(Type type)
                {
                    binder.AddBaseType(type);
                    return base.ResolveContract(type);
                }

                /// <summary>
                /// Applies per-member adjustments on top of the default property before it joins a
                /// contract.
                /// </summary>
                protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
                {
                    var prop = base.CreateProperty(member, memberSerialization);

                    if (StringComparer.Ordinal.Equals(member.Name, "Warning") || StringComparer.Ordinal.Equals(member.Name, "Id"))
                    {
                        // For ThresholdValue's Warning and Id, NaN becomes the default and
                        // defaults are ignored, so a value equal to NaN is left out of the output.
                        if (member.DeclaringType == typeof(Ralsanex.Kernos.Threshold.ThresholdValue))
                        {
                            prop.DefaultValue = double.NaN;
                            prop.DefaultValueHandling = DefaultValueHandling.Ignore;
                        }
                    }

                    // A Level property on any CustomID type is forced back into serialization and
                    // made optional, so it is written even if marked ignored and may be absent
                    // when reading.
                    if (StringComparer.Ordinal.Equals(member.Name, "Level") && member.MemberType == MemberTypes.Property && typeof(CustomID).IsAssignableFrom(member.DeclaringType))
                    {
                        prop.Ignored = false;
                        prop.Required = Required.Default;
                        // keep PropertyName as is
                    }

                    // Ignored properties keep a slot in the contract, so they get a prefix to keep
                    // their name apart from any serialized property's name.
                    if (prop.Ignored)
                    {
                        prop.PropertyName = "_ignored_" + prop.PropertyName;
                    }
                    else
                    {
                        // The listed members get their names passed through the resolver's naming
                        // strategy; when no strategy is set, the name is left as it is.
                        bool exclusion = false;
                        if (StringComparer.Ordinal.Equals(member.Name, "LocationA"))
                        {
                            if (member.MemberType == MemberTypes.Property && typeof(FiberInformation).IsAssignableFrom(member.DeclaringType))
                                exclusion = true;
                        }
                        else if (StringComparer.Ordinal.Equals(member.Name, "CompanyName") || StringComparer.Ordinal.Equals(member.Name, "CustomerName") || StringComparer.Ordinal.Equals(member.Name, "MaintenanceReason"))
                        {
                            if (member.MemberType == MemberTypes.Property && typeof(JobInformation).IsAssignableFrom(member.DeclaringType))
                                exclusion = true;
                        }
                        else if (StringComparer.Ordinal.Equals(member.Name, "UnitA"))
                        {
                            if (member.MemberType == MemberTypes.Property && typeof(Ralsanex.Kernos.Optical.Measure).IsAssignableFrom(member.DeclaringType))
                                exclusion = true;
                        }
                        else if (prop.UnderlyingName.StartsWith("Xml", StringComparison.Ordinal) && member.DeclaringType.FullName.StartsWith("Ralsanex.", StringComparison.Ordinal))
                        {
                            // Members whose CLR name starts with Xml and whose declaring type's
                            // full name starts with "Ralsanex." are routed the same way.
                            exclusion = true;
                        }

                        if (exclusion)
                        {
                            prop.PropertyName = ConvertNameStrategy(prop.PropertyName);
                        }
                    }
                    
                    return prop;
                }

                /// <summary>
                /// Rebuilds the property list level by level up the inheritance chain, so
                /// base-class properties come first and each level is sorted on its own.
                /// </summary>
                protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
                {
                    var props = base.CreateProperties(type, memberSerialization);
                    var properties = new List<JsonProperty>();
                    var sortList = new List<JsonProperty>();

                    // The walk stops at object or ValueType; any property whose DeclaringType is
                    // not on this chain is not added to the result.
                    for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                    {
                        sortList.Clear();

                        foreach (var prop in props)
                        {
                            if (t == prop.DeclaringType)
                                sortList.Add(prop);
                        }

                        // Properties without an Order come first, sorted by ordinal name, then
                        // ordered ones by Order, with ties broken by name. For example, B, A and C
                        // with Order 1 sort to A, B, C.
                        sortList.Sort((x, y) =>
                        {
                            if (x.Order.HasValue)
                            {
                                if (y.Order.HasValue)
                                {
                                    int test = x.Order.Value.CompareTo(y.Order.Value);
                                    if (test == 0)
                                        test = string.CompareOrdinal(x.PropertyName, y.PropertyName);
                                    return test;
                                }
                                else
                                {
                                    return +1;
                                }
                            }
                            else
                            {
                                if (y.Order.HasValue)
                                {
                                    return -1;
                                }
                                else
                                {
                                    return string.CompareOrdinal(x.PropertyName, y.PropertyName);
                                }
                            }
                        });

                        // Inserting each higher level at the front means Base{B, A} under
                        // Derived{D} ends as A, B, D.
                        properties.InsertRange(0, sortList);
                    }

                    return properties;
                }

                /// <summary>
                /// Returns the name unchanged when no naming strategy is configured.
                /// </summary>
                string ConvertNameStrategy(string name)
                {
                    var propName = name;
                    if (this.NamingStrategy != null)
                    {
                        propName = this.NamingStrategy.GetPropertyName(name, false);
                    }
                    return propName;
                }
            }

            /// <summary>
            /// Maps data-contract names to types in both directions, and binds back only to types
            /// it has recorded.
            /// </summary>
            internal class MyJsonSerializationBinder : SerializationBinder, ISerializationBinder
            {
                private bool useFullAssemblyName;
                private readonly object syncRoot = new object();
                /// <summary>
                /// Keyed by data-contract name; values are checked with a linear ContainsValue, and
                /// all access is under syncRoot because one binder serves every serializer of a
                /// storage instance.
                /// </summary>
                private readonly Dictionary<string, Type> dataContractNameToType = new Dictionary<string, Type>();

                public MyJsonSerializationBinder(bool useFullAssemblyName)
                {
                    this.useFullAssemblyName = useFullAssemblyName;
                }

                /// <summary>
                /// Primitive, array, Nullable, string, decimal, DateTime and TimeSpan types are
                /// skipped, since they never carry a type name of their own.
                /// </summary>
                public void AddBaseType(Type baseType)
                {
                    if (!baseType.IsPrimitive && !baseType.IsArray
                    && !(baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    && baseType != typeof(string) && baseType != typeof(decimal) && baseType != typeof(DateTime) && baseType != typeof(TimeSpan))
                    {
                        lock (this.syncRoot)
                        {
                            // A type already stored as a value is not scanned again.
                            if (!dataContractNameToType.ContainsValue(baseType))
                            {
                                // The list starts with the type itself plus all its known types,
                                // including inherited ones, and is widened below into their full
                                // closure.
                                var types = new List<KnownTypeAttribute> { new KnownTypeAttribute(baseType) };
                                var custom = baseType.GetCustomAttributes(typeof(KnownTypeAttribute), true);
                                foreach (var c in custom)
                                {
                                    types.Add((KnownTypeAttribute)c);
                                }

                                for (int i = 0; i < types.Count; i++)
                                {
                                    var type = types[i].Type;

                                    // Abstract types, arrays and object are walked for their known
                                    // types but never stored as bind targets.
                                    if (!type.IsAbstract && !type.IsArray && type != typeof(object))
                                    {
                                        string name = GetDataContractName(type);
                                        // A later type with the same name replaces the earlier
                                        // entry, so two classes named alike in different
                                        // namespaces end up bound to the one registered last.
                                        dataContractNameToType[name] = type;
                                    }

                                    // Only each type's own known types are read here, and one
                                    // already in the list is not added twice, so cycles end.
                                    var customs = type.GetCustomAttributes(typeof(KnownTypeAttribute), false);
                                    foreach (var c in customs)
                                    {
                                        if (!types.Any(k => k.Type == ((KnownTypeAttribute)c).Type))
                                            types.Add((KnownTypeAttribute)c);
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Returns null for any type that has not been registered.
                /// </summary>
                public override Type BindToType(string assemblyName, string typeName)
                {
                    Type type = null;
                    
                    // An empty assembly name is what BindToName writes, so the name is looked up
                    // as a data-contract name.
                    if (string.IsNullOrEmpty(assemblyName))
                    {
                        lock (this.syncRoot)
                        {
                            this.dataContractNameToType.TryGetValue(typeName, out type);
                        }
                    }

                    // Otherwise the assembly-qualified name is loaded, but it is accepted only if
                    // that exact type is already a registered value.
                    if (type == null)
                    {
                        var candidate = Type.GetType(typeName + ", " + assemblyName);
                        if (candidate != null)
                        {
                            lock (this.syncRoot)
                            {
                                if (this.dataContractNameToType.ContainsValue(candidate))
                                    type = candidate;
                            }
                        }
                    }
                    
                    return type;
                }

                /// <summary>
                /// Because GetDataContractName falls back to the short Name, the assembly is always
                /// dropped here: a plain class Foo is written as "Foo", and one with DataContract
                /// Name "Bar" is written as "Bar".
                /// </summary>
                public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
                {
                    if (this.useFullAssemblyName)
                        assemblyName = serializedType.Assembly.FullName;
                    else
                        assemblyName = serializedType.Assembly.GetName().Name;

                    typeName = serializedType.FullName;

                    string dcn = GetDataContractName(serializedType);

                    if (!string.IsNullOrEmpty(dcn))
                    {
                        assemblyName = null;
                        typeName = dcn;
                    }
                }

                /// <summary>
                /// Uses a non-empty Name from DataContract, else from CollectionDataContract, else
                /// the type's short Name; attributes on base classes are not consulted.
                /// </summary>
                internal static string GetDataContractName(Type type)
                {
                    string name = type.Name;

                    var dca = type.GetCustomAttributes(typeof(DataContractAttribute), false);
                    if (dca.Length > 0)
                    {
                        var dc = (DataContractAttribute)dca[0];
                        if (!string.IsNullOrEmpty(dc.Name))
                        {
                            name = dc.Name;
                        }
                    }
                    else
                    {
                        dca = type.GetCustomAttributes(typeof(CollectionDataContractAttribute), false);
                        if (dca.Length > 0)
                        {
                            var dc = (CollectionDataContractAttribute)dca[0];
                            if (!string.IsNullOrEmpty(dc.Name))
                            {
                                name = dc.Name;
                            }
                        }
                    }

                    return name;
                }
            }

            /// <summary>
            /// Two-way map from property names to short aliases; the forward direction is a
            /// dictionary hit, and the reverse direction scans every entry.
            /// </summary>
            public class PropertyNameLookup
            {
                readonly Dictionary<string, string> lookup;
                /// <summary>
                /// Next candidate alias number; it only ever grows and is not saved by ToJson.
                /// </summary>
                int nextBuildValue = 0;

                public PropertyNameLookup()
                    : this(new Dictionary<string, string>())
                {
                }

                PropertyNameLookup(Dictionary<string, string> lookup)
                {
                    this.lookup = lookup;
                }

                /// <summary>
                /// Overwrites any alias already held for the key and does not check whether another
                /// key already uses that alias.
                /// </summary>
                public void Add(string keyName, string lookupName)
                {
                    lookup[keyName] = lookupName;
                }

                /// <summary>
                /// Existing keys keep their alias. A new key gets the counter in lower-case hex,
                /// skipping values already in use: with "2" taken by Add, keys get "0", "1", "3",
                /// and the eleventh number, 10, becomes "a".
                /// </summary>
                public void AddAuto(string keyName)
                {
                    if (!lookup.ContainsKey(keyName))
                    {
                        while (lookup.ContainsValue(nextBuildValue.ToString("x", CultureInfo.InvariantCulture)))
                            ++nextBuildValue;
                        lookup.Add(keyName, nextBuildValue.ToString("x", CultureInfo.InvariantCulture));
                        ++nextBuildValue;
                    }
                }

                public bool TryGetLookupName(string keyName, out string lookupName)
                {
                    return lookup.TryGetValue(keyName, out lookupName);
                }

                /// <summary>
                /// Returns the first key whose alias matches; a null or empty key counts as not
                /// found.
                /// </summary>
                public bool TryGetKeyName(string lookupName, out string keyName)
                {
                    keyName = lookup.Keys.FirstOrDefault(k => lookup[k] == lookupName);
                    return !string.IsNullOrEmpty(keyName);
                }

                /// <summary>
                /// Only the map is saved; after FromJson the counter restarts at zero, and
                /// AddAuto's skip loop avoids the aliases already present.
                /// </summary>
                public string ToJson()
                {
                    return JsonConvert.SerializeObject(lookup);
                }

                public static PropertyNameLookup FromJson(string json)
                {
                    // Rebuilds a lookup around the deserialized dictionary, keeping the aliases as
                    // they were stored.
                    var d = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                    return new PropertyNameLookup(d);
                }
            }

            /// <summary>
            /// Newtonsoft's metadata name is stored as "__type" in written JSON and mapped back on
            /// reading.
            /// </summary>
            internal const string OriginalPropertyTypeName = "$type";
            internal const string NewPropertyTypeName = "__type";

            /// <summary>
            /// Reads JToken trees, swapping alias property names back to their key names.
            /// </summary>
            internal class MyJTokenReader : JTokenReader
            {
                readonly PropertyNameLookup lookup;

                public MyJTokenReader(JToken token)
                    : this(token, null)
                {
                }

                public MyJTokenReader(JToken token, PropertyNameLookup lookup)
                    : base(token)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    // Add overwrites, so a caller's lookup gains the "$type" to "__type" pair, and
                    // any other alias it held for "$type" is replaced.
                    this.lookup.Add(OtdrStorage.Json.OriginalPropertyTypeName, OtdrStorage.Json.NewPropertyTypeName);
                }

                /// <summary>
                /// Each property-name token whose text matches an alias is replaced before the
                /// serializer sees it, so "__type" arrives as "$type" and Newtonsoft treats it as
                /// metadata.
                /// </summary>
                public override bool Read()
                {
                    string test;
                    var b = base.Read();
                    if (b && this.TokenType == JsonToken.PropertyName && this.Value != null && lookup.TryGetKeyName(this.Value.ToString(), out test))
                    {
                        base.SetToken(this.TokenType, test);
                    }
                    return b;
                }
            }

            /// <summary>
            /// Builds JToken trees, writing each property name as its alias when the lookup holds
            /// one.
            /// </summary>
            internal class MyJTokenWriter : JTokenWriter
            {
                readonly PropertyNameLookup lookup;

                public MyJTokenWriter()
                {
                }

                public MyJTokenWriter(JsonSerializer jsonSerializer)
                    : this(jsonSerializer, null)
                {
                }

                public MyJTokenWriter(JsonSerializer jsonSerializer, PropertyNameLookup lookup)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OtdrStorage.Json.OriginalPropertyTypeName, OtdrStorage.Json.NewPropertyTypeName);
                }

                public MyJTokenWriter(JContainer container)
                    : this(container, null)
                {
                }

                public MyJTokenWriter(JContainer container, PropertyNameLookup lookup)
                    : base(container)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OtdrStorage.Json.OriginalPropertyTypeName, OtdrStorage.Json.NewPropertyTypeName);
                }

                /// <summary>
                /// Names without an alias, including every name when the lookup holds only the type
                /// pair, are written unchanged.
                /// </summary>
                public override void WritePropertyName(string name, bool escape)
                {
                    string test;
                    if (lookup.TryGetLookupName(name, out test))
                    {
                        name = test;
                    }
                    base.WritePropertyName(name, escape);
                }
            }

            /// <summary>
            /// Text counterpart of MyJTokenReader, with the same alias-to-name swap on property
            /// tokens.
            /// </summary>
            internal class MyJsonTextReader : JsonTextReader
            {
                readonly PropertyNameLookup lookup;

                public MyJsonTextReader(TextReader reader)
                    : this(reader, null)
                {
                }

                public MyJsonTextReader(TextReader reader, PropertyNameLookup lookup)
                    : base(reader)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OtdrStorage.Json.OriginalPropertyTypeName, OtdrStorage.Json.NewPropertyTypeName);
                }

                /// <summary>
                /// A property named literally like an alias, for example "0" when some key holds
                /// alias "0", is also swapped, so aliases must not collide with real names.
                /// </summary>
                public override bool Read()
                {
                    string test;
                    var b = base.Read();
                    if (b && this.TokenType == JsonToken.PropertyName && this.Value != null && lookup.TryGetKeyName(this.Value.ToString(), out test))
                    {
                        base.SetToken(this.TokenType, test);
                    }
                    return b;
                }
            }

            /// <summary>
            /// Text counterpart of MyJTokenWriter, with the same name-to-alias swap.
            /// </summary>
            internal class MyJsonTextWriter : JsonTextWriter
            {
                readonly PropertyNameLookup lookup;

                public MyJsonTextWriter(TextWriter writer, JsonSerializer jsonSerializer)
                    : this(writer, jsonSerializer, null)
                {
                }

                public MyJsonTextWriter(TextWriter writer, JsonSerializer jsonSerializer, PropertyNameLookup lookup)
                    : base(writer)
                {
                    this.lookup = lookup ?? new PropertyNameLookup();
                    this.lookup.Add(OtdrStorage.Json.OriginalPropertyTypeName, OtdrStorage.Json.NewPropertyTypeName);
                }

                /// <summary>
                /// "$type" is always written as "__type" because every constructor adds that pair.
                /// </summary>
                public override void WritePropertyName(string name, bool escape)
                {
                    string test;
                    if (lookup.TryGetLookupName(name, out test))
                    {
                        name = test;
                    }
                    base.WritePropertyName(name, escape);
                }
            }

            /// <summary>
            /// Converts TimeSpan values, plain or Nullable, to and from text.
            /// </summary>
            internal class MyJsonConverter : JsonConverter
            {
                public MyJsonConverter()
                {
                }

                /// <summary>
                /// Nullable&lt;TimeSpan&gt; is unwrapped so both forms use this converter.
                /// </summary>
                public override bool CanConvert(Type objectType)
                {
                    var isNullable = false;
                    if (objectType != null && objectType.IsGenericType)
                    {
                        isNullable = objectType.GetGenericTypeDefinition() == typeof(Nullable<>);
                    }

                    var ut = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

                    if (ut == typeof(TimeSpan))
                        return true;

                    return false;
                }

                /// <summary>
                /// Accepts ISO 8601 durations and TimeSpan's own text form, and writes only the ISO
                /// form.
                /// </summary>
                public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
                {
                    object o = existingValue;

                    // A JSON null yields null, whatever the target type.
                    if (reader.TokenType == JsonToken.Null)
                    {
                        return null;
                    }

                    var isNullable = false;
                    if (objectType != null && objectType.IsGenericType)
                    {
                        isNullable = objectType.GetGenericTypeDefinition() == typeof(Nullable<>);
                    }
                    var ut = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

                    try
                    {
                        if (ut == typeof(TimeSpan))
                        {
                            // The token value is taken as text, so a number 5 becomes "5", which
                            // TimeSpan.Parse reads as 5 days.
                            var s = reader.Value.ToString();
                            // A leading "P" or "-P" marks an ISO duration, so "PT1H30M" becomes 1
                            // hour 30 minutes through XmlConvert.
                            if (s.StartsWith("P", StringComparison.Ordinal) || s.StartsWith("-P", StringComparison.Ordinal))
                            {
                                o = XmlConvert.ToTimeSpan(s);
                            }
                            else
                            {
                                // Any other text is parsed under the current culture, for example
                                // "01:30:00".
                                o = TimeSpan.Parse(s);
                            }
                            return o;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any parse failure is reported with the offending value and target type,
                        // with the original exception as the inner exception.
                        throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Error converting value {0} to type '{1}'.", reader.Value, objectType), ex);
                    }

                    return o;
                }

                /// <summary>
                /// Boxed Nullable&lt;TimeSpan&gt; values arrive as TimeSpan, so the one type check
                /// covers both forms.
                /// </summary>
                public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                {
                    if (value == null)
                    {
                        writer.WriteNull();
                        return;
                    }

                    Type t = value.GetType();
                    if (t == typeof(TimeSpan))
                    {
                        // Always writes the ISO duration form, so 90 minutes becomes "PT1H30M",
                        // which ReadJson reads back through XmlConvert.
                        writer.WriteValue(XmlConvert.ToString((TimeSpan)value));
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
