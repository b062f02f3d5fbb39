using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Ralsanex.Seda {
	public partial class SedaStorage {

	/// <summary>
	/// Provides a set of methods and properties that you can use to
	/// serialize and deserialize data using JSON.
	/// </summary>
	public static class Json {

		/// <summary>
		/// Creates the serializer settings with the custom binder, contract resolver and converters.
		/// </summary>
		public static JsonSerializerSettings GetSettings() {
			// TypeNameHandling.Auto writes a type name only where the runtime type differs from
			// the declared one. TypeNameAssemblyFormatHandling is still at its default, Simple, so
			// the binder is built for short assembly names.
			JsonSerializerSettings settings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };
			MyJsonSerializationBinder binder = new MyJsonSerializationBinder(settings.TypeNameAssemblyFormatHandling == TypeNameAssemblyFormatHandling.Full);
			MyContractResolver resolver = new MyContractResolver(binder) { IgnoreSerializableAttribute = true };
			settings.ContractResolver = resolver;
			settings.SerializationBinder = binder;
			settings.Converters.Add(new MyJsonConverter());
			settings.Converters.Add(new StringEnumConverter());
			settings.Converters.Add(new VersionConverter());
			return settings;
		}

		public static JsonSerializer CreateSerializer() {
			return JsonSerializer.Create(GetSettings());
		}

		public static string DiscriminatorPropertyName { get { return NewPropertyTypeName; } }

		/// <summary>
		/// Each static call builds a new JsonStorage with fresh settings, binder and resolver, so
		/// no contract cache or registered type carries over between calls.
		/// </summary>
		public static object Load(string json, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.Load(json, objectType);
		}

		public static bool TryLoad(object json, Type objectType, out object value) {
			JsonStorage storage = new JsonStorage();
			return storage.TryLoad(json, objectType, out value);
		}

		public static string SaveToString(object value) {
			JsonStorage storage = new JsonStorage();
			return storage.SaveToString(value);
		}

		public static string SaveToString(object value, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.SaveToString(value, objectType);
		}

		public static object Load(Stream stream, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.Load(stream, objectType);
		}

		public static void Save(Stream stream, object value) {
			JsonStorage storage = new JsonStorage();
			storage.Save(stream, value);
		}

		public static void Save(Stream stream, object value, Type objectType) {
			JsonStorage storage = new JsonStorage();
			storage.Save(stream, value, objectType);
		}

		public static object LoadFromJsonObject(object jsonObject, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.LoadFromJsonObject(jsonObject, objectType);
		}

		public static object SaveToJsonObject(object value) {
			JsonStorage storage = new JsonStorage();
			return storage.SaveToJsonObject(value);
		}

		public static object SaveToJsonObject(object value, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.SaveToJsonObject(value, objectType);
		}

		public static object LoadFromFile(string fileName, Type objectType) {
			JsonStorage storage = new JsonStorage();
			return storage.LoadFromFile(fileName, objectType);
		}

		public static void SaveToFile(string fileName, object value, bool overwrite) {
			JsonStorage storage = new JsonStorage();
			storage.SaveToFile(fileName, value, overwrite);
		}

		public static void SaveToFile(string fileName, object value, Type objectType, bool overwrite) {
			JsonStorage storage = new JsonStorage();
			storage.SaveToFile(fileName, value, objectType, overwrite);
		}

		internal static readonly string OriginalPropertyTypeName = @"$type";
		internal static readonly string NewPropertyTypeName = @"__type";













		#region MyJsonStorage stuff




		/// <summary>
		/// Serializes and deserializes objects into and from the JSON format.
		/// </summary>
		public class JsonStorage {

			internal readonly JsonSerializerSettings settings;

			public JsonStorage()
				: this(false) {
			}

			public JsonStorage(bool indented) {
				// Each JsonStorage owns its settings, so replacing the resolver on one instance,
				// as SedaStorage does, affects no other.
				settings = Json.GetSettings();
				if (indented) {
					settings.Formatting = Formatting.Indented;
				}
			}

			/// <summary>
			/// Prepares the specified type so it's serializable by Json.
			/// </summary>
			/// <param name="type">Type to be examined.</param>
			public void PrepareType(Type type) {
				// The loop has no body. Enumerating alone resolves every reachable contract, and
				// each resolution registers its type with the binder.
				foreach (JsonObjectContract jsonObjectContract in GetObjectContractEnumerator(type)) {

				}
			}

			/// <summary>
			/// Gives each distinct non-ignored property name of every reachable type a short code
			/// in visiting order. A name shared by several types gets one code.
			/// </summary>
			public void FillPropertyNameLookup(PropertyNameLookup nameLookup, Type type) {
				foreach (JsonObjectContract jsonObjectContract in GetObjectContractEnumerator(type)) {
					foreach (JsonProperty item in jsonObjectContract.Properties) {
						if (item.Ignored) { continue; }
						nameLookup.AddAuto(item.PropertyName);
					}
				}
			}


			/// <summary>
			/// Creates a <see cref="JsonSerializer" /> instance using the loaded settings, the
			/// <see cref="MyJsonSerializationBinder" />, the <see cref="MyContractResolver" />, and adds a set of JsonConverters
			/// </summary>
			/// <returns>
			/// A <see cref="JsonSerializer" /> instance that is configured with the settings on the current instance.
			/// </returns>
			public JsonSerializer CreateSerializer() {
				return JsonSerializer.Create(settings);
			}

			#region TextStream import

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="System.String" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="json">The <see cref="System.String" /> containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(string json, Type objectType) {
				return Load(json, objectType, null);
			}

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="System.String" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="json">The <see cref="System.String" /> containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <param name="nameLookup">The source-to-destination string lookup.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(string json, Type objectType, PropertyNameLookup nameLookup) {
				JsonSerializer serializer = CreateSerializer();
				using (StringReader sr = new StringReader(json))
				using (MyJsonTextReader retVal = new MyJsonTextReader(sr, nameLookup)) {
					return serializer.Deserialize(retVal, objectType);
				}
			}

			/// <summary>
			/// Attempts to deserialize a Json structure contained by the <paramref name="json"/> argument
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="json">The data to deserialize. This could be a <see cref="System.String"/>, byte[]>,
			/// <see cref="Stream"/>, or <see cref="JObject"/></param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <param name="value">Value de-serialized.</param>
			/// <returns>Returns true if the <paramref name="json"/> was successfully loaded; false otherwise.</returns>
			public bool TryLoad(object json, Type objectType, out object value) {
				// Returns false only when json is none of the supported kinds, so null or an empty
				// string falls through every branch. Parse errors are not caught and propagate.
				JsonSerializer serializer = CreateSerializer();
				string jsonAsString = json as string;
				if (!string.IsNullOrEmpty(jsonAsString)) {
					using (var sr = new StringReader(jsonAsString))
					using (var retVal = new MyJsonTextReader(sr)) {
						value = serializer.Deserialize(retVal, objectType);
						return true;
					}
				}
				JObject jsonAsJtoken = json as JObject;
				if (jsonAsJtoken != null) {
					using (var retVal = new MyJTokenReader(jsonAsJtoken)) {
						value = serializer.Deserialize(retVal, objectType);
						return true;
					}
				}
				Stream jsonAsStream = json as Stream;
				if (jsonAsStream != null) {
					value = Load(jsonAsStream, objectType);
					return true;
				}
				byte[] jsonAsBytes = json as byte[];
				if (jsonAsBytes != null) {
					using (MemoryStream ms = new MemoryStream(jsonAsBytes, false)) {
						value = Load(ms, objectType);
						return true;
					}
				}
				value = null;
				return false;
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and returns the Json structure
			/// as a <see cref="System.String" />.
			/// </summary>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <returns>
			/// A <see cref="System.String" /> containing the Json structure representing the serialized C#
			/// object.
			/// </returns>
			public string SaveToString(object value) {
				JsonSerializer serializer = CreateSerializer();
				using (StringWriter sw = new StringWriter()) {
					using (MyJsonTextWriter jw = new MyJsonTextWriter(sw)) {
						// A null value produces no text.
						if (value != null) {
							serializer.Serialize(jw, value);
							jw.Flush();
						}
						return sw.ToString();
					}
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and returns the Json structure
			/// as a <see cref="System.String" />.
			/// </summary>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being de-serialized.</param>
			/// <returns>
			/// A <see cref="System.String" /> containing the Json structure representing the serialized C#
			/// object.
			/// </returns>
			public string SaveToString(object value, Type objectType) {
				return SaveToString(value, objectType, null);
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and returns the Json structure
			/// as a <see cref="System.String" />.
			/// </summary>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being serialized.</param>
			/// <param name="propNameLookup">The source-to-destination string lookup.</param>
			/// <returns>
			/// A <see cref="System.String" /> containing the Json structure representing the serialized C#
			/// object.
			/// </returns>
			public string SaveToString(object value, Type objectType, PropertyNameLookup propNameLookup) {
				JsonSerializer serializer = CreateSerializer();
				using (StringWriter sw = new StringWriter()) {
					using (MyJsonTextWriter jw = new MyJsonTextWriter(sw, propNameLookup)) {
						if (value != null) {
							serializer.Serialize(jw, value, objectType);
							jw.Flush();
						}
						return sw.ToString();
					}
				}
			}
			#endregion

			#region Byte[], Stream import

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="Stream" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="stream">The <see cref="Stream" />containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(Stream stream, Type objectType) {
				return Load(stream, objectType, null);
			}

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="Byte[]" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="buffer">The <see cref="Byte[]" />containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(byte[] buffer, Type objectType) {
				return Load(buffer, objectType, null);
			}

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="Byte[]" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="buffer">The <see cref="Byte[]" />containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <param name="nameLookup">The source-to-destination string lookup.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(byte[] buffer, Type objectType, PropertyNameLookup nameLookup) {
				using (MemoryStream ms = new MemoryStream(buffer, false)) {
					return Load(ms, objectType, nameLookup);
				}
			}

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="Stream" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="stream">The <see cref="Stream" />containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <param name="nameLookup">The source-to-destination string lookup.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object Load(Stream stream, Type objectType, PropertyNameLookup nameLookup) {
				// The StreamReader is not disposed, so the caller's stream stays open. It detects
				// a byte-order mark and otherwise reads UTF-8. Only malformed text
				// (JsonReaderException) is wrapped; serialization errors propagate unchanged.
				try {
					JsonSerializer serializer = CreateSerializer();
					MyJsonTextReader reader = new MyJsonTextReader(new StreamReader(stream), nameLookup);
					return serializer.Deserialize(reader, objectType);
				} catch (JsonReaderException ex) {
					throw new InvalidDataFormatException(null, ex);
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and writes the Json structure
			/// to a C# <see cref="Stream" />.
			/// </summary>
			/// <param name="stream">The <see cref="Stream" /> to write the JSON output to.</param>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			public void Save(Stream stream, object value) {
				JsonSerializer serializer = CreateSerializer();
				// The StreamWriter is not disposed, leaving the stream open, so the Flush below is
				// what pushes the text out. It writes UTF-8 without a byte-order mark. A null
				// value writes nothing.
				MyJsonTextWriter jw = new MyJsonTextWriter(new StreamWriter(stream));
				if (value != null) {
					serializer.Serialize(jw, value);
					jw.Flush();
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and writes the Json structure
			/// to a C# <see cref="Stream" />.
			/// </summary>
			/// <param name="stream">The <see cref="Stream" /> to write the Json output to.</param>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being serialized.</param>
			public void Save(Stream stream, object value, Type objectType) {
				Save(stream, value, objectType, null);
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and writes the Json structure
			/// to a C# <see cref="Stream" />.
			/// </summary>
			/// <param name="stream">The <see cref="Stream" /> to write the Json output to.</param>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being serialized.</param>
			/// <param name="nameLookup">The source-to-destination string lookup.</param>
			public void Save(Stream stream, object value, Type objectType, PropertyNameLookup nameLookup) {
				JsonSerializer serializer = CreateSerializer();
				// As in the overload above, the writer isn't disposed, so only the Flush below
				// pushes the text to the stream. A null value writes nothing.
				MyJsonTextWriter jw = new MyJsonTextWriter(new StreamWriter(stream), nameLookup);
				if (value != null) {
					serializer.Serialize(jw, value, objectType);
					jw.Flush();
				}
			}
			#endregion

			#region MyJToken import

			/// <summary>
			/// Deserializes the Json structure contained by the specified <see cref="JToken" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="jsonObject">The <see cref="JToken" />containing the Json data to deserialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object LoadFromJsonObject(object jsonObject, Type objectType) {
				JsonSerializer serializer = CreateSerializer();
				MyJTokenReader reader = new MyJTokenReader((JToken)jsonObject);
				return serializer.Deserialize(reader, objectType);
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and returns the Json structure
			/// as a <see cref="JToken" />.
			/// </summary>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <returns>
			/// A <see cref="JToken" /> instance representing the serialized C# object.
			/// </returns>
			public object SaveToJsonObject(object value) {
				JsonSerializer serializer = CreateSerializer();
				using (MyJTokenWriter jw = new MyJTokenWriter()) {
					serializer.Serialize(jw, value);
					jw.Flush();
					return jw.Token;
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and returns the Json structure
			/// as a <see cref="JToken" />.
			/// </summary>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being serialized.</param>
			/// <returns>
			/// A <see cref="JToken" /> instance representing the serialized C# object.
			/// </returns>
			public object SaveToJsonObject(object value, Type objectType) {
				JsonSerializer serializer = CreateSerializer();
				using (MyJTokenWriter jw = new MyJTokenWriter()) {
					serializer.Serialize(jw, value, objectType);
					jw.Flush();
					return jw.Token;
				}
			}
			#endregion

			#region File import
			/// <summary>
			/// Deserializes the Json structure contained by the specified file <see cref="String" />
			/// into an instance of the specified C# type.
			/// </summary>
			/// <param name="fileName">The file to open for reading.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being deserialized.</param>
			/// <returns>
			/// A deserialized C# instance.
			/// </returns>
			public object LoadFromFile(string fileName, Type objectType) {
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
					return Load(fileStream, objectType);
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and writes the Json structure
			/// to a file.
			/// </summary>
			/// <param name="fileName">The file to open for writing.</param>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="overwrite">If true, an existing file may be overwritten.</param>
			public void SaveToFile(string fileName, object value, bool overwrite) {
				// With overwrite false, CreateNew throws if the file exists. Flush(true) asks the
				// OS to write its buffers to disk.
				using (FileStream fileStream = new FileStream(fileName, (overwrite) ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
					Save(fileStream, value);
					fileStream.Flush(true);
				}
			}

			/// <summary>
			/// Serializes the specified <see cref="System.Object" /> and writes the Json structure
			/// to a file.
			/// </summary>
			/// <param name="fileName">The file to open for writing.</param>
			/// <param name="value">The <see cref="System.Object" /> to serialize.</param>
			/// <param name="objectType">The <see cref="Type" /> of object being serialized.</param>
			/// <param name="overwrite">If true, an existing file may be overwritten.</param>
			public void SaveToFile(string fileName, object value, Type objectType, bool overwrite) {
				using (FileStream fileStream = new FileStream(fileName, (overwrite) ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
					Save(fileStream, value, objectType);
					fileStream.Flush(true);
				}
			}
			#endregion

			/// <summary>
			/// Native types are leaves, and no contract is walked for them. Arrays are unwrapped
			/// one level, so int[] counts as native but int[][] does not; enums and nullables don't
			/// count.
			/// </summary>
			internal static bool IsNativeType(Type type) {
				if (type.IsArray) {
					type = type.GetElementType();
				}
				if (type.IsPrimitive
					|| type == typeof(string)
					|| type == typeof(DateTime)
					|| type == typeof(TimeSpan)
					|| type == typeof(decimal)
					|| type == typeof(Guid)) {
					return true;
				}
				return false;
			}
			/// <summary>
			/// This is a breadth-first walk over the object contracts reachable from type through
			/// KnownType attributes, non-native property types and the element type of
			/// IEnumerable&lt;T&gt; properties. Each underlying type is visited once. Contracts
			/// that are not object contracts are neither yielded nor followed.
			/// </summary>
			internal IEnumerable<JsonObjectContract> GetObjectContractEnumerator(Type type) {
				JsonContract meTypeContract = settings.ContractResolver.ResolveContract(type);


				List<JsonContract> contractDone = new List<JsonContract>();
				contractDone.Add(meTypeContract);
				// contractDone grows while it is walked, which makes the walk breadth-first and
				// doubles as the visited set.
				for (int index = 0; index < contractDone.Count; index++) {
					JsonObjectContract jsonObjectContract = contractDone[index] as JsonObjectContract;
					if (jsonObjectContract != null) {
						yield return jsonObjectContract;
						foreach (KnownTypeAttribute item in jsonObjectContract.UnderlyingType.GetCustomAttributes(typeof(KnownTypeAttribute), true)) {
							bool doContract = true;
							foreach (JsonContract item2 in contractDone) {
								if (item2.UnderlyingType == item.Type) {
									doContract = false;
									break;
								}
							}
							if (doContract) {
								meTypeContract = settings.ContractResolver.ResolveContract(item.Type) as JsonObjectContract;
								if (meTypeContract != null) {
									contractDone.Add(meTypeContract);
								}
							}
						}

						foreach (JsonProperty item2 in jsonObjectContract.Properties) {
							if (item2.Ignored) { continue; }
							if (IsNativeType(item2.PropertyType)) {
								continue;
							}
							bool doContract = true;
							foreach (JsonContract item3 in contractDone) {
								if (item3.UnderlyingType == item2.PropertyType) {
									doContract = false;
									break;
								}
							}
							if (doContract) {
								meTypeContract = settings.ContractResolver.ResolveContract(item2.PropertyType) as JsonObjectContract;
								if (meTypeContract != null) {
									contractDone.Add(meTypeContract);
								}
							}
							// Only the first IEnumerable<T> interface is examined, since every
							// path below ends the loop. A collection property's own contract is
							// not an object contract and isn't added, so its element type is
							// reached here, e.g. Trace for a List<Trace>.
							foreach (Type type2 in item2.PropertyType.GetInterfaces()) {
								if (type2.IsGenericType
									&& type2.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>))) {
									Type enumType = type2.GetGenericArguments()[0];
									if (IsNativeType(enumType)) { break; }
									doContract = true;
									foreach (JsonContract jsonContract in contractDone) {
										if (jsonContract.UnderlyingType == enumType) {
											doContract = false;
											break;
										}
									}
									if (!doContract) { break; }
									meTypeContract = settings.ContractResolver.ResolveContract(enumType) as JsonObjectContract;
									if (meTypeContract == null) { break; }
									contractDone.Add(meTypeContract);
									break;
								}
							}
						}
					}
				}


			}

		}







		internal class MyJTokenReader : JTokenReader {

			public MyJTokenReader(JToken token) : base(token) {
			}

			public override bool Read() {
				bool retVal = base.Read();

				if (retVal) {
					if (this.TokenType == JsonToken.PropertyName) {
						// This path has no name lookup, and only the type-name property is swapped
						// back.
						if (this.Value?.Equals(NewPropertyTypeName) == true) {
							SetToken(JsonToken.PropertyName, OriginalPropertyTypeName);
						}

					}
				}

				return retVal;
			}
		}

		internal class MyJTokenWriter : JTokenWriter {

			public MyJTokenWriter() {
			}

			public MyJTokenWriter(JContainer container) : base(container) {
			}

			public override void WritePropertyName(string name, bool escape) {
				// Only the type-name property is renamed on this path.
				if (string.Equals(name, OriginalPropertyTypeName, StringComparison.Ordinal)) {
					name = NewPropertyTypeName;
				}
				base.WritePropertyName(name, escape);
			}
		}







		internal class MyJsonTextReader : JsonTextReader {

			#region Fields

			private readonly PropertyNameLookup lookup;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="MyJsonTextReader"/> class.
			/// </summary>
			/// <param name="reader">The reader.</param>
			public MyJsonTextReader(TextReader reader, PropertyNameLookup lookup = null)
				: base(reader) {
				this.lookup = lookup ?? new PropertyNameLookup();
				// The entry is added to whatever lookup is passed, so a caller's lookup gains
				// "$type" → "__type" as a side effect. Writing maps $type to __type, and reading
				// finds __type by reverse search and restores $type.
				this.lookup.Add(Json.OriginalPropertyTypeName, Json.NewPropertyTypeName);
			}

			#endregion

			#region Methods




			/// <summary>
			/// Reads the next JSON token from the stream.
			/// </summary>
			/// <returns>
			/// true if the next token was read successfully; false if there are no more tokens to read.
			/// </returns>
			public override bool Read() {
				bool retVal = base.Read();

				if (retVal) {
					if (this.TokenType == JsonToken.PropertyName) {
						string keyName;
						// Names with no code in the lookup pass through unchanged.
						if (lookup.TryGetKeyName((string)this.Value, out keyName)) {
							SetToken(JsonToken.PropertyName, keyName);
						}

					}
				}

				return retVal;
			}
			#endregion
		}

		internal class MyJsonTextWriter : JsonTextWriter {

			#region Variables

			private readonly PropertyNameLookup lookup;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="MyJsonTextWriter"/> class.
			/// </summary>
			/// <param name="writer">The writer.</param>
			public MyJsonTextWriter(TextWriter writer, PropertyNameLookup lookup = null)
				: base(writer) {
				this.lookup = lookup ?? new PropertyNameLookup();
				// Same entry as in MyJsonTextReader, and a caller's lookup is changed by it too.
				this.lookup.Add(Json.OriginalPropertyTypeName, Json.NewPropertyTypeName);
			}

			#endregion

			#region Methods


			/// <summary>
			/// Writes the property name of a name/value pair of a JSON object.
			/// </summary>
			/// <param name="name">The name of the property.</param>
			/// <param name="escape">A flag to indicate whether to escape the JSON string.</param>
			public override void WritePropertyName(string name, bool escape) {
				string lookupName;
				if (lookup.TryGetLookupName(name, out lookupName)) {
					name = lookupName;
				}
				base.WritePropertyName(name, escape);
			}


			#endregion



		}

		/// <summary>
		/// Handles TimeSpan and TimeSpan?, written as an ISO 8601 duration through XmlConvert; e.g.
		/// 1 h 30 min becomes "PT1H30M".
		/// </summary>
		internal class MyJsonConverter : JsonConverter {

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="MyJsonConverter"/> class.
			/// </summary>
			public MyJsonConverter() {
			}

			#endregion
			#region Methods

			/// <summary>
			/// Determines whether this instance can convert the specified object type.
			/// </summary>
			/// <param name="objectType">Type of the object.</param>
			/// <returns><c>true</c> if this instance can convert the specified object type;
			/// otherwise, <c>false</c>.</returns>
			public override bool CanConvert(Type objectType) {
				bool isNullable = false;
				if (objectType != null && objectType.IsGenericType) {
					isNullable = (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
				}
				Type t = (isNullable) ? Nullable.GetUnderlyingType(objectType) : objectType;
				if (t == typeof(TimeSpan)) {
					return true;
				}
				return false;
			}

			/// <summary>
			/// Reads the Json string and returns the converted object.
			/// </summary>
			/// <param name="reader">The reader.</param>
			/// <param name="objectType">Type of the object.</param>
			/// <param name="existingValue">The existing value.</param>
			/// <param name="serializer">The serializer.</param>
			/// <returns>An instance of objectType.  Or null if the string could not be converted.</returns>
			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
				object retVal = existingValue;
				if (reader.TokenType == JsonToken.Null) {
					return null;
				}


				bool isNullable = false;
				if (objectType != null && objectType.IsGenericType) {
					isNullable = (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
				}
				Type t = (isNullable) ? Nullable.GetUnderlyingType(objectType) : objectType;
				try {

					if (t == typeof(TimeSpan)) {
						string str = reader.Value.ToString();
						// Text starting with "P" or "-P" is read as an ISO 8601 duration. Anything
						// else goes through TimeSpan.Parse with the invariant culture, e.g. "01:30:00".
						if (str.StartsWith("P") || str.StartsWith("-P")) {
							retVal = System.Xml.XmlConvert.ToTimeSpan(str);
						} else {
							retVal = TimeSpan.Parse(str, CultureInfo.InvariantCulture);
						}
						return retVal;
					}
				} catch (Exception ex) {
					// Any parse failure comes back as JsonSerializationException naming the value
					// and the target type.
					throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Error converting value {0} to type '{1}'.", reader.Value, objectType), ex);
				}

				return retVal;
			}

			/// <summary>
			/// Writes the specified value.
			/// </summary>
			/// <param name="writer">The writer.</param>
			/// <param name="value">The value.</param>
			/// <param name="serializer">The serializer.</param>
			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
				if (value == null) {
					writer.WriteNull();
					return;
				}

				// A boxed TimeSpan? is either null or a plain TimeSpan, so this check covers both.
				if (value.GetType() == typeof(TimeSpan)) {
					writer.WriteValue(System.Xml.XmlConvert.ToString((TimeSpan)value));
					return;
				}

			}
			#endregion
		}

		internal class MyContractResolver : DefaultContractResolver {
			#region Fields
			private MyJsonSerializationBinder binder;
			#endregion

			#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="MyContractResolver"/> class.
			/// </summary>
			/// <param name="binder">The binder.</param>
			public MyContractResolver(MyJsonSerializationBinder binder) {
				this.binder = binder;
			}

			#endregion

			#region Methods

			/// <summary>
			/// Every contract resolution registers the type and its KnownType graph with the
			/// binder. This is what lets BindToType accept their names later.
			/// </summary>
			public override JsonContract ResolveContract(Type type) {
				this.binder.AddBaseType(type);
				var retVal = base.ResolveContract(type);
				return retVal;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
				JsonProperty prop = base.CreateProperty(member, memberSerialization);

				if (string.Equals("Warning", member.Name, StringComparison.Ordinal)
					|| string.Equals("Id", member.Name, StringComparison.Ordinal)) {
					if (member.DeclaringType == typeof(ThresholdValue)) {
						// NaN becomes the default value, and a value equal to it is left out of
						// the output.
						prop.DefaultValue = double.NaN;
						prop.DefaultValueHandling = DefaultValueHandling.Ignore;
					}
				}

				if (string.Equals(member.Name, @"Level", StringComparison.Ordinal)
					&& member.MemberType == MemberTypes.Property
					&& typeof(CustomID).IsAssignableFrom(member.DeclaringType)) {
					// Level on CustomID types is always serialized and never required, whatever
					// attributes it carries.
					prop.Ignored = false;
					prop.Required = Required.Default;
				}


				// Ignored members stay in the contract under a prefixed name, and
				// FillPropertyNameLookup skips them.
				if (prop.Ignored) {
					prop.PropertyName = @"_ignored_" + prop.PropertyName;
				} else {
					bool convertName = false;
					if (string.Equals(member.Name, @"LocationA", StringComparison.Ordinal)) {
						if (member.MemberType == MemberTypes.Property
							&& typeof(FiberInformation).IsAssignableFrom(member.DeclaringType)) {
							convertName = true;
						}
					} else if (string.Equals(member.Name, @"CompanyName", StringComparison.Ordinal)
						|| string.Equals(member.Name, @"CustomerName", StringComparison.Ordinal)
						|| string.Equals(member.Name, @"MaintenanceReason", StringComparison.Ordinal)) {
						if (member.MemberType == MemberTypes.Property
							&& typeof(JobInformation).IsAssignableFrom(member.DeclaringType)) {
							convertName = true;
						}
					} else if (string.Equals(member.Name, @"UnitA", StringComparison.Ordinal)) {
						if (member.MemberType == MemberTypes.Property
							&& typeof(Measure).IsAssignableFrom(member.DeclaringType)) {
							convertName = true;
						}
					} else if (prop.UnderlyingName.StartsWith(@"Xml", StringComparison.Ordinal)
						&& member.DeclaringType.FullName.StartsWith(@"Ralsanex.", StringComparison.Ordinal)) {
						convertName = true;
					}
					// Only the members matched above are renamed, and only when a NamingStrategy
					// is set. With none, ConvertNameStrategy returns the name unchanged.
					if (convertName) {
						prop.PropertyName = ConvertNameStrategy(prop.PropertyName);
					}
				}

				return prop;
			}

			/// <summary>
			/// Rebuilds the property order so base-class members come first, then each derived
			/// level. Within a level, members without an Order come first in ordinal name order,
			/// then those with an Order by value, with ties broken by name. Base { B, A } with
			/// Derived : Base { D, C with Order 0 } gives A, B, D, C. Members declared on a type
			/// outside the chain up to object or ValueType are dropped.
			/// </summary>
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization) {
				IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);
				List<JsonProperty> retVal = new List<JsonProperty>();
				List<JsonProperty> properiesToCompare = new List<JsonProperty>();

				for (Type t = type;
						t != null && t != typeof(object) && t != typeof(ValueType);
						t = t.BaseType) {
					properiesToCompare.Clear();
					foreach (JsonProperty jsonProperty in properties) {
						if (t == jsonProperty.DeclaringType) {
							properiesToCompare.Add(jsonProperty);
						}
					}

					properiesToCompare.Sort((x, y) => {
						if (x.Order != null) {
							if (y.Order != null) {
								int retVal2 = x.Order.Value.CompareTo(y.Order.Value);
								if (retVal2 == 0) {
									retVal2 = string.CompareOrdinal(x.PropertyName, y.PropertyName);
								}
								return retVal2;
							}
						}
						if (x.Order != null) {
							return 1;
						} else if (y.Order != null) {
							return -1;
						}
						return string.CompareOrdinal(x.PropertyName, y.PropertyName);
					});
					// Inserting each level at the front is what puts base-class members ahead of
					// derived ones.
					retVal.InsertRange(0, properiesToCompare);
				}
				return retVal;
			}

			private string ConvertNameStrategy(string name) {
				string retVal = name;
				if (this.NamingStrategy != null) {
					// Passing false for hasSpecifiedName makes the strategy rename even names that
					// came from an attribute.
					retVal = this.NamingStrategy.GetPropertyName(name, false);
				}
				return retVal;
			}

			#endregion
		}

		internal class MyJsonSerializationBinder : SerializationBinder, ISerializationBinder {

			private bool useFullAssemblyName;
			private readonly Dictionary<string, Type> dataContractNameToType = new Dictionary<string, Type>();

			public MyJsonSerializationBinder(bool useFullAssemblyName) {
				this.useFullAssemblyName = useFullAssemblyName;
			}
			public void AddBaseType(Type baseType) {
				if (baseType.IsPrimitive) { return; }
				if (baseType.IsArray) { return; }
				if (baseType.IsGenericType
					&& baseType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
					return;
				}
				if (baseType == typeof(string)) { return; }
				if (baseType == typeof(decimal)) { return; }
				if (baseType == typeof(DateTime)) { return; }
				if (baseType == typeof(TimeSpan)) { return; }
				lock (dataContractNameToType) {
					// A concrete type already registered is skipped. An abstract one is never
					// stored as a value, so its graph is walked again on each call.
					if (dataContractNameToType.ContainsValue(baseType)) {
						return;
					}
					// The type itself is the first entry, so it is registered alongside the known
					// types it lists.
					var listOfKnownTypeAttributes = new List<KnownTypeAttribute>{ new KnownTypeAttribute(baseType) };
					foreach (object item in baseType.GetCustomAttributes(typeof(KnownTypeAttribute), true)) {
						listOfKnownTypeAttributes.Add((KnownTypeAttribute)item);
					}

					for (int index = 0; index < listOfKnownTypeAttributes.Count; index++) {
						var knownType = listOfKnownTypeAttributes[index].Type;
						// Abstract types, arrays and object get no name of their own, but the
						// KnownType attributes they carry are still followed.
						if (!knownType.IsAbstract 
							&& !knownType.IsArray 
							&& knownType != typeof(object)) {
							string dataContractName = GetDataContractName(knownType);
							// Two known types with the same contract name collide, and the one
							// registered last wins.
							dataContractNameToType[dataContractName] = knownType;
						}
						// The list grows while it is walked, so known types of known types are
						// added too. Below the first level, attributes are read without
						// inheritance.
						foreach (object item in knownType.GetCustomAttributes(typeof(KnownTypeAttribute), false)) {
							var knownTypeAttribute = (KnownTypeAttribute)item;
							if (!listOfKnownTypeAttributes.Any(a => a.Type == knownTypeAttribute.Type)) {
								listOfKnownTypeAttributes.Add(knownTypeAttribute);
							}
						}
					}
				}
			}

			/// <summary>
			/// When overridden in a derived class, controls the binding of a serialized object to a type.
			/// </summary>
			/// <param name="assemblyName">Specifies the <see cref="T:System.Reflection.Assembly"/> name of the serialized object.</param>
			/// <param name="typeName">Specifies the <see cref="T:System.Type"/> name of the serialized object.</param>
			/// <returns>
			/// The type of the object the formatter creates a new instance of.
			/// </returns>
			public override Type BindToType(string assemblyName, string typeName) {
				Type resolvedType = null;
				// Names written without an assembly resolve only through the dictionary. The type
				// must already have been registered by AddBaseType, which ResolveContract calls
				// for each resolved type and its known types. Names with an assembly go through
				// Type.GetType, and a type found that way is still refused unless it is
				// registered.
				if (string.IsNullOrEmpty(assemblyName)) {
					lock (dataContractNameToType) {
						dataContractNameToType.TryGetValue(typeName, out resolvedType);
					}
				}
				if (resolvedType == null) {
					resolvedType = Type.GetType(typeName + ", " + assemblyName);
					if (resolvedType != null && !IsRegisteredType(resolvedType)) {
						throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not a known type.", resolvedType.FullName));
					}
				}
				return resolvedType;
			}

			/// <summary>
			/// When overridden in a derived class, controls the binding of a serialized object to a type.
			/// </summary>
			/// <param name="serializedType">Specifies the <see cref="T:System.Type"/> of the object to serialize.</param>
			/// <param name="assemblyName">Specifies the name of the serialized object's assembly.</param>
			/// <param name="typeName">Specifies the <see cref="T:System.Type"/> name of the serialized object.</param>
			public override void BindToName(Type serializedType, out string assemblyName, out string typeName) {

				if (useFullAssemblyName) {
					assemblyName = serializedType.Assembly.FullName;
				} else {
					assemblyName = serializedType.Assembly.GetName().Name;
				}
				typeName = serializedType.FullName;

				// GetDataContractName falls back to type.Name, which is never empty, so this
				// branch always runs. The type name is written as the data-contract name, or the
				// bare class name, with no assembly. For a class marked [DataContract(Name =
				// "Foo")] the output reads "__type": "Foo".
				string dataContractName = GetDataContractName(serializedType);
				if (!string.IsNullOrEmpty(dataContractName)) {
					assemblyName = null;
					typeName = dataContractName;
				}


			}

			private bool IsRegisteredType(Type type) {
				lock (dataContractNameToType) {
					return dataContractNameToType.ContainsValue(type);
				}
			}

			internal static string GetDataContractName(Type type) {
				string retVal = type.Name;

				object[] attributes = type.GetCustomAttributes(typeof(DataContractAttribute), false);
				if (attributes.Length > 0) {
					var dataContractAttribute = (DataContractAttribute)attributes[0];
					if (!string.IsNullOrEmpty(dataContractAttribute.Name)) {
						retVal = dataContractAttribute.Name;
					}
				} else {
					attributes = type.GetCustomAttributes(typeof(CollectionDataContractAttribute), false);
					if (attributes.Length > 0) {
						var dataContractAttribute = (CollectionDataContractAttribute)attributes[0];
						if (!string.IsNullOrEmpty(dataContractAttribute.Name)) {
							retVal = dataContractAttribute.Name;
						}
					}
				}
				return retVal;
			}
		}



		/// <summary>
		/// Used by JsonStorage, MyJsonTextReader, and MyJsonTextWriter
		/// to translate between source key and lookup name.
		/// </summary>
		public class PropertyNameLookup {

			private readonly Dictionary<string, string> lookup;
			private int nextBuildValue;

			public PropertyNameLookup()
				: this(new Dictionary<string, string>()) {
			}

			public PropertyNameLookup(Dictionary<string, string> lookup) {
				this.lookup = lookup;
			}

			public Dictionary<string, string> Lookup { get { return this.lookup; } }

			public void Add(string keyName, string lookupName) {
				lookup[keyName] = lookupName;
			}

			/// <summary>
			/// Codes are consecutive hexadecimal numbers: the 1st new name gets "0", the 11th "a",
			/// the 17th "10". Adding a name that is already present consumes no code.
			/// </summary>
			public void AddAuto(string keyName) {
				if (!lookup.ContainsKey(keyName)) {
					lookup.Add(keyName, nextBuildValue.ToString("x", CultureInfo.InvariantCulture));
					++nextBuildValue;
				}
			}

			public bool TryGetLookupName(string keyName, out string lookupName) {
				if (lookup.TryGetValue(keyName, out lookupName)) {
					return true;
				}
				return false;
			}

			/// <summary>
			/// This is a reverse lookup by linear scan of the keys, so each property name read
			/// costs O(n). If several keys share a code, whichever the dictionary enumerates first
			/// is returned.
			/// </summary>
			public bool TryGetKeyName(string lookupName, out string keyName) {
				keyName = lookup
					.Keys
					.FirstOrDefault(k => lookup[k] == lookupName);
				return (!string.IsNullOrEmpty(keyName));
			}

			public string ToJson() {
				return JsonConvert.SerializeObject(this.lookup);
			}

			public static PropertyNameLookup FromJson(string json) {
				var lookup = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
				return new PropertyNameLookup(lookup);
			}
		}

		#endregion
	}
	}
}
