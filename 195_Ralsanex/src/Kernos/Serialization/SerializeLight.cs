/*
 * Writes an object graph to a stream as a header string, then a block of typed, length-prefixed
 * records, then a table that maps integer keys to member, assembly and type names; it also reads
 * such blocks back. Serialize writes an 18-byte block prefix, the records for a single "root"
 * value and the name table, then back-patches the prefix lengths. Deserialize reads the prefix,
 * loads the name table, indexes the records and rebuilds the root through a (ISerializationInfo,
 * StreamingContext) constructor. Nested objects and object arrays use child SerializeLight
 * instances. These share the parent's stream, name table and constructor cache, and each indexes
 * only its own slice of records. ReadTreeTags builds a browsable tree of records with decoded leaf
 * values instead of objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Text;
using Ralsanex.Platform.Management;

namespace Ralsanex.Kernos.Serialization
{
	/// <summary>
	/// Lightweight binary serializer that writes named, typed values followed by a table of tag names.
	/// Objects are written through the ISerializableInfo interface and recreated through a constructor
	/// taking (ISerializationInfo, StreamingContext).
	/// </summary>
	[ComVisible(true),
	Guid("91366F7E-9DE5-4fd5-ADDC-3C0AFFCF7BB8")]
	public class SerializeLight : ISerializationInfo
	{
		/// <summary>
		/// Written as its UTF-8 bytes before every block; ReadHeader reads back exactly that many
		/// bytes and rejects the stream if they differ.
		/// </summary>
		private const string Header = "Ralsanex.Kernos.Serialization.SerializeLight|1.0.0.0";

		/// <summary>
		/// Stream shared by this instance and any child instances it creates for nested objects and
		/// object arrays, so all records land in, or are read from, one place.
		/// </summary>
		private Stream bufferStream;
		private BinaryReader reader;
		private BinaryWriter writer;
		/// <summary>
		/// On read, the byte length of the record region this instance indexes, counted from the
		/// stream position when ReadTags runs; SaveStream resets it to zero.
		/// </summary>
		private long streamLength;
		/// <summary>
		/// Index of the records at this nesting level only, built by ReadTags and searched by
		/// FindTag.
		/// </summary>
		private SerializeLight.TagIndexList tags;
		/// <summary>
		/// Name-to-key table used on write. A child created by AddObject receives the same table,
		/// so every name in the graph gets one key and the root's SaveTags writes them all once.
		/// </summary>
		private SerializeLight.TagKeyDiconaryForAdd tagKeysForAdd;
		/// <summary>
		/// Key-to-name table used on read, filled by LoadStream and handed to children so nested
		/// records resolve their keys against the single table at the end of the block.
		/// </summary>
		private SerializeLight.TagKeyDiconaryForGet tagKeysForGet;
		/// <summary>
		/// Assembly and type name of the object being read, set by GetValueObject from the record,
		/// or by SetType on a child before its constructor runs.
		/// </summary>
		private string assemblyName;
		private string fullTypeName;

		/// <summary>
		/// Record kinds, written as Int16 ahead of each record. TimeSpanAdd, GuidAdd and VersionAdd
		/// come only from GetSaveType into the "t" markers of object arrays; the value records
		/// themselves are stored as LongAdd ticks, an ArrayAdd of the Guid bytes and a StringAdd.
		/// </summary>
		public enum TypeSave
		{
			Unknown = 0,
			ObjectAdd = 1,
			UlongAdd = 2,
			UIntAdd = 3,
			UShortAdd = 4,
			FloatAdd = 5,
			SByteAdd = 6,
			LongAdd = 7,
			IntAdd = 8,
			ShortAdd = 9,
			DoubleAdd = 10,
			DecimalAdd = 11,
			DateTimeAdd = 12,
			CharAdd = 13,
			ByteAdd = 14,
			BoolAdd = 15,
			StringAdd = 16,
			ArrayAdd = 18,
			NullAdd = 19,
			ObjectArrayAdd = 20,
			TimeSpanAdd = 21,
			GuidAdd = 22,
			VersionAdd = 23
		}

		/// <summary>
		/// Written as the Int16 that opens each block, so a reader can check it without parsing the
		/// records.
		/// </summary>
		public enum ObjectState
		{
			Valid = 0,
			Deleted = 1
		}

		/// <summary>
		/// Reads the 18-byte block prefix (Int16 state, Int64 data length, Int64 tag-table length)
		/// and turns the relative lengths into absolute stream positions.
		/// </summary>
		public class FilePositionRead
		{
			private long endData;
			private long endTags;
			private long startingPoint;
			private long blockInfo;
			private ObjectState objectState;

			public ObjectState ObjectState
			{
				get { return objectState; }
				set { objectState = value; }
			}

			public int BlockLength
			{
				// Whole block size, from the prefix to the end of the tag table; Deserialize adds
				// it to the block start to position the caller's stream after the block.
				get { return (int) (endTags - blockInfo); }
			}

			public void ReadPositions(Stream stream)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				byte[] data = new byte[8];

				// The data length written by FilePositionSave counts from the start of the prefix,
				// so both lengths are rebased on this position. Example: a block at 100 with
				// stored data length 60 and tag length 30 gives endData 160, endTags 190 and
				// StartingPoint 118, so DataLength is 42.
				blockInfo = stream.Position;
				stream.Read(data, 0, 2);
				objectState = (ObjectState) BitConverter.ToInt16(data, 0);
				stream.Read(data, 0, 8);
				endData = BitConverter.ToInt64(data, 0) + blockInfo;
				stream.Read(data, 0, 8);
				endTags = BitConverter.ToInt64(data, 0) + endData;
				startingPoint = stream.Position;
			}

			public void GotoEndOfTags(Stream stream)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				stream.Seek(endTags, SeekOrigin.Begin);
			}

			public long BlockInfo
			{
				get { return blockInfo; }
			}

			public long StartingPoint
			{
				get { return startingPoint; }
			}

			public long DataLength
			{
				get { return endData - startingPoint; }
			}

			public long TagsLength
			{
				get { return endTags - endData; }
			}
		}

		/// <summary>
		/// Writes the block prefix with placeholder lengths and back-patches them once the records
		/// and tag table are written. Calls must go StartPosition, DataPosition, TagsPosition, on
		/// the same stream.
		/// </summary>
		public class FilePositionSave
		{
			private long endData;
			private long endTags;
			private long startingPoint;
			private ObjectState objectState;

			public ObjectState ObjectState
			{
				get { return objectState; }
				set { objectState = value; }
			}

			public void StartPosition(Stream stream)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				startingPoint = stream.Position;
				// On the first call both length fields are still zero, so this only reserves the
				// 16 bytes that TagsPosition overwrites.
				WriteState(stream, objectState);
 				WriteLength(stream, endData);
				WriteLength(stream, endTags);
			}

			public void DataPosition(Stream stream)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				endData = stream.Position;
			}

			public void TagsPosition(Stream stream)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				endTags = stream.Position;
				// Skips the 2-byte state and rewrites both lengths. The data length counts from
				// the block start, including this 18-byte prefix, which FilePositionRead relies
				// on. The stream then returns to the end of the tags so further writes append.
				stream.Seek(startingPoint+2, SeekOrigin.Begin);
				WriteLength(stream, endData - startingPoint);
				WriteLength(stream, endTags - endData);
				stream.Seek(endTags, SeekOrigin.Begin);
			}

			static private void WriteLength(Stream stream, long position)
			{
				byte[] bytes = BitConverter.GetBytes(position);
				stream.Write(bytes, 0, 8);
			}

			static private void WriteState(Stream stream, ObjectState fileState)
			{
				byte[] bytes = BitConverter.GetBytes((Int16)fileState);
				stream.Write(bytes, 0, 2);
			}

			/// <summary>
			/// Writes the state at the current position, so the caller must first seek to the start
			/// of the block prefix; only the two state bytes change.
			/// </summary>
			[ComVisible(false)]
			static public void OverwriteState(Stream stream, ObjectState fileState)
			{
				if (stream == null) throw new ArgumentNullException("stream");
				byte[] bytes = BitConverter.GetBytes((Int16)fileState);
				stream.Write(bytes, 0, 2);
			}

		}

		[ComVisible(false)]
		public class TagKeyPair
		{
			public string tag;
			public int key;

			public TagKeyPair(string inputTag, int inputKey)
			{
				tag = inputTag;
				key = inputKey;
			}
		}

		/// <summary>
		/// Key-to-name lookup filled by LoadStream. It sorts itself by key on the first GetTag
		/// only, so all pairs must be added before the first lookup.
		/// </summary>
		public class TagKeyDiconaryForGet : List<TagKeyPair>, IComparer<TagKeyPair>
		{
			bool sortDone = false;
			TagKeyPair temporayPair = new TagKeyPair(string.Empty, 0);

			public TagKeyDiconaryForGet()
			{
			}

			public int Compare(TagKeyPair x, TagKeyPair y)
			{
				if (x.key > y.key) return 1;
				if (x.key < y.key) return -1;
				else return 0;
			}

			public TagKeyPair GetTag(int value)
			{
				TagKeyPair pair;

				if (!sortDone)
				{
					Sort(this);
					sortDone = true;
				}

				// TagKeyDiconaryForAdd hands out keys as 1, 2, 3 and so on, so after sorting, key
				// k usually sits at index k-1. A binary search covers any gap, and an unknown key
				// returns null.
				int index = value - 1;
				if (index >= 0 && index < Count)
				{
					pair = this[index];
					if (pair.key == value) return pair;
				}

				// Reuses one probe pair for the search; only its key matters to Compare.
				temporayPair.key = value;
				int pairKey = BinarySearch(temporayPair, this);
				if (pairKey < 0) return null;
				else return this[pairKey];
			}
		}

		/// <summary>
		/// Name-to-key table used while writing. Keys start at 1 and grow by one for each new name,
		/// and a repeated name returns its existing key.
		/// </summary>
		public class TagKeyDiconaryForAdd : Dictionary<string, TagKeyPair>
		{
			int index = 0;
			public int GetIndex(string strTag)
			{
				TagKeyPair pair;
				if (TryGetValue(strTag, out pair))
				{
					return pair.key;
				}

				index++;
				Add(strTag, new TagKeyPair(strTag, index));
				return index;
			}
		}

		/// <summary>
		/// One indexed record: where its payload starts, how many bytes it has and its kind. obj is
		/// filled only by ReadTreeTags, for display.
		/// </summary>
		public class TagIndex
		{
			public TagKeyPair tagKey;      // key + object name
			public long position;          // seek position -- where to start
			public int size;               // size -- length of data
			public TypeSave typeOfTag;     // data type
			public object obj;
		}

		public class TagIndexList : List<TagIndex>
		{
		}

		/// <summary>
		/// Record with child records of its own, a nested object or an object array, in the tree
		/// returned by ReadTreeTags.
		/// </summary>
		public class TreeTagNode : TagIndex
		{
			public TagIndexList tags;
			public string assemblyName;
			public string fullTypeName;
		}

		/// <summary>
		/// Optional hook that resolves types on read and chooses the stored names on write; child
		/// instances get the same binder.
		/// </summary>
		SerializeLightBinder binder;
		public SerializeLightBinder Binder
		{
			get { return binder; }
			set { binder = value; }
		}

		/// <summary>
		/// Constructor lookups per type, created lazily and passed to child readers so each type is
		/// reflected once per Deserialize.
		/// </summary>
		Dictionary<Type, ConstructorInfo> constructorsCache;

		/// <summary>
		/// This is a designed virtual function to allow the creation of objects implementing the
		/// ISerializableInfo interface
		/// </summary>
		protected virtual Object CreateTypeObject(SerializeLight info)
		{
			// Uses this instance's assemblyName and fullTypeName, which GetValueObject has just
			// read. The binder is tried first, and Assembly.Load is the fallback when there is no
			// binder or it returns null. If neither yields a type, GetType returns null and
			// SetType throws ArgumentNullException.
			Type type = null;
			if (null != binder)
			{
				type = binder.BindToType(assemblyName, fullTypeName);
			}

			if (null == type)
			{
				Assembly assmbly = System.Reflection.Assembly.Load(assemblyName);
				type = assmbly.GetType(fullTypeName);
			}

			// Records the resolved type on the child so its names match the type actually loaded.
			info.SetType(type);

			ConstructorInfo ctor;
			if (constructorsCache == null)
			{
				constructorsCache = new Dictionary<Type, ConstructorInfo>();
				ctor = null;
			}
			else
			{
				constructorsCache.TryGetValue(type, out ctor);
			}

			if (ctor == null)
			{
				// Looks for a public or non-public instance constructor with exactly the
				// (ISerializationInfo, StreamingContext) signature. A type without one stops the
				// whole read with SerializationException.
				ctor = type.GetConstructor(
									BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
									null, constructorTypes, null);

				if (ctor != null)
				{
					constructorsCache.Add(type, ctor);
				}
				else
				{
					throw new SerializationException("Type \"" + fullTypeName + "\" has no constructor taking (ISerializationInfo, StreamingContext).");
				}
			}

			StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
			// The child info passed here already indexes the object's own records, so the
			// constructor can call the Get methods directly.
			return ctor.Invoke(new object[] {info, context});
		}


		private SerializeLight.TagKeyDiconaryForGet TagKeysForGet
		{
			get
			{
				if (tagKeysForGet == null)
				{
					tagKeysForGet = new SerializeLight.TagKeyDiconaryForGet();
				}
				return tagKeysForGet;
			}
		}

		private SerializeLight.TagKeyDiconaryForAdd TagKeysForAdd
		{
			get
			{
				if (tagKeysForAdd == null)
				{
					tagKeysForAdd = new SerializeLight.TagKeyDiconaryForAdd();
				}
				return tagKeysForAdd;
			}
		}

		/// <summary>
		/// Walks localStreamLength bytes of records from the current position and returns them as a
		/// tree. Objects and object arrays recurse into their payload; every other kind has its
		/// value decoded into obj, or gets placeholder text for null and unrecognised kinds.
		/// </summary>
		public SerializeLight.TagIndexList ReadTreeTags(long localStreamLength)
		{
			SerializeLight.TagIndexList tags = new SerializeLight.TagIndexList();

			long position = bufferStream.Position;
			long eof = position + localStreamLength;
			while (position < eof)
			{
				TagIndex tagIndex = new TagIndex();
				// Each record header is 10 bytes: Int16 kind, Int32 name key and Int32 payload
				// size. position marks the first payload byte.
				tagIndex.typeOfTag = (TypeSave) reader.ReadInt16();
				tagIndex.tagKey = TagKeysForGet.GetTag(reader.ReadInt32());
				tagIndex.size = reader.ReadInt32();
				tagIndex.position = bufferStream.Position;

				if (tagIndex.typeOfTag == TypeSave.ObjectAdd)
				{
					TreeTagNode node = new TreeTagNode();
					node.typeOfTag = tagIndex.typeOfTag;
					node.tagKey = tagIndex.tagKey;
					node.size = tagIndex.size;
					node.position = tagIndex.position;
					node.assemblyName = TagKeysForGet.GetTag(reader.ReadInt32()).tag;
					node.fullTypeName = TagKeysForGet.GetTag(reader.ReadInt32()).tag;
					node.obj = node.fullTypeName;

					// The payload after the two 4-byte type-name keys holds the object's own
					// records; a size of 50 leaves 42 bytes to recurse over.
					long localLength = node.size - (bufferStream.Position - node.position);
					node.tags = ReadTreeTags(localLength);
					tags.Add(node);
				}
				else
				{
					tags.Add(tagIndex);
					switch (tagIndex.typeOfTag)
					{
						case TypeSave.ObjectAdd:
							tagIndex.obj = "Unknown object";
							break;
						case TypeSave.UlongAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadUInt64();
							break;
						case TypeSave.UIntAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadUInt32();
							break;
						case TypeSave.UShortAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadUInt16();
							break;
						case TypeSave.FloatAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadSingle();
							break;
						case TypeSave.SByteAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadSByte();
							break;
						case TypeSave.LongAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadInt64();
							break;                            
						case TypeSave.IntAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadInt32();
							break;
						case TypeSave.ShortAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadInt16();
							break;  
						case TypeSave.DoubleAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadDouble();
							break;
						case TypeSave.DecimalAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							// Decimal payloads are the four ints of decimal.GetBits, 16 bytes,
							// rebuilt into a decimal.
							byte[] bytes = reader.ReadBytes(tagIndex.size);
							int[] data = new int[bytes.Length / 4];
							Buffer.BlockCopy(bytes, 0, data, 0, data.Length * 4);
							tagIndex.obj = new decimal(data);
							break;
						case TypeSave.DateTimeAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							Int64 ticks = reader.ReadInt64();
							int kind = reader.ReadInt32();
							tagIndex.obj = new DateTime(ticks, (DateTimeKind) kind);
							break;
						case TypeSave.CharAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadChar();
							break;
						case TypeSave.ByteAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadByte();
							break;
						case TypeSave.BoolAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadBoolean();
							break;
						case TypeSave.StringAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadString();
							break;
						case TypeSave.ArrayAdd:
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							tagIndex.obj = reader.ReadBytes(tagIndex.size);
							break;
						case TypeSave.NullAdd:
							tagIndex.obj = "null reference";
							break;
						case TypeSave.ObjectArrayAdd:
							TreeTagNode node1 = new TreeTagNode();
							node1.typeOfTag = tagIndex.typeOfTag;
							node1.tagKey = tagIndex.tagKey;
							node1.size = tagIndex.size;
							node1.position = tagIndex.position;

							// Object-array payloads start with an Int32 element count. The rest,
							// size minus 4, is the element records, parsed as children of a node
							// that replaces the plain entry just added.
							bufferStream.Seek(tagIndex.position, SeekOrigin.Begin);
							int count = reader.ReadInt32();
							tagIndex.obj = "Array of Object Count: " + count.ToString(CultureInfo.InvariantCulture);

							node1.tags = ReadTreeTags(tagIndex.size - 4);
							node1.obj = tagIndex.obj;
							tags[tags.Count - 1] = node1;
							break;
						default:
							tagIndex.obj = "Unknown object";
							break;
					}
				}

				// Seeks past the declared payload size on every pass, so the next header is found
				// however much of the payload the case above read.
				position = tagIndex.position + tagIndex.size;
				bufferStream.Seek(position, SeekOrigin.Begin);
			}

			return tags;
		}

		/// <summary>
		/// On a read this method need to be called to read the tags after the section header is read in
		/// </summary>
		private void ReadTags()
		{
			// Indexes only the record headers in streamLength bytes from the current position,
			// skipping each payload by its size; the Get methods read values later, on demand.
			tags = new SerializeLight.TagIndexList();

			long position = bufferStream.Position;
			long eof = position + streamLength;
			while (position < eof)
			{
				TagIndex tagIndex = new TagIndex();
				tagIndex.typeOfTag = (TypeSave) reader.ReadInt16();
				tagIndex.tagKey = TagKeysForGet.GetTag(reader.ReadInt32());
				tagIndex.size = reader.ReadInt32();
				tagIndex.position = bufferStream.Position;
				tags.Add(tagIndex);

				position = tagIndex.position + tagIndex.size;
				bufferStream.Seek(position, SeekOrigin.Begin);
			}
		}

		/// <summary>
		/// Creator used to create new component based objects
		/// </summary>
		public SerializeLight()
		{
		}
		private readonly Type[] constructorTypes =
			new Type[] {typeof (ISerializationInfo), typeof(StreamingContext)};

		/// <summary>
		/// This function fills in the buffer used to record new records
		/// </summary>
		public void SaveStream(Stream stream)
		{
			// Prepares this instance to append records at the stream's current position. The UTF-8
			// writer encoding matters because AddValue(char) computes its size with UTF-8.
			if (stream == null) throw new ArgumentNullException("stream");
			streamLength = 0;
			bufferStream = stream;
			reader = new BinaryReader(stream, System.Text.Encoding.UTF8);
			writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// This function fills in the stream that is used to read back existing records
		/// </summary>
		public void LoadStream(Stream stream, long startingPoint, long dataLength, long tagLength)
		{
			// Reads the key-name table that follows the data, then returns to startingPoint so
			// ReadTags can index the records. Each table entry is an Int32 key and a
			// length-prefixed string, read until the table's byte length is used up.
			if (stream == null) throw new ArgumentNullException("stream");
			bufferStream = stream;
			reader = new BinaryReader(stream);

			// Load Tags;
			long position = startingPoint + dataLength;
			// The tags sit right after the data region, so they start at the first record position
			// plus the data length.
			bufferStream.Seek(position, SeekOrigin.Begin);

			long eof = position + tagLength;
			while (position < eof)
			{
				int key = reader.ReadInt32();
				string tag = reader.ReadString();
				TagKeysForGet.Add(new TagKeyPair(tag, key));
				position = bufferStream.Position;
			}

			// Reset Seek position
			bufferStream.Seek(startingPoint, SeekOrigin.Begin);

			// Set stream length
			streamLength = dataLength;
		}


		/// <summary>
		/// This function fills in the stream that is used to read back existing records
		/// </summary>
		private void Load(Stream stream, long length)
		{
			// Used by child instances: the stream is already at the first record of a nested
			// slice, and length bounds what ReadTags indexes for this child.
			if (stream == null) throw new ArgumentNullException("stream");
			streamLength = length;
			bufferStream = stream;
			reader = new BinaryReader(stream, System.Text.Encoding.UTF8);

			// Now Read in tag;
			ReadTags();
		}

		public string AssemblyName
		{
			get { return assemblyName; }
			set { assemblyName = value; }
		}

		public string FullTypeName
		{
			get { return fullTypeName; }
			set { fullTypeName = value; }
		}

		public void SetType(Type type)
		{
			// Stores the type's assembly full name and full type name, the pair CreateTypeObject
			// and the binder work with.
			if (type == null) throw new System.ArgumentNullException("type");
			assemblyName = type.Assembly.FullName;
			fullTypeName = type.FullName;
		}

		public void AddValue(string name, bool value)
		{
			if (name == null) throw new ArgumentNullException("name");

			// Every AddValue writes a 10-byte header (Int16 kind, Int32 name key, Int32 payload
			// size), then the payload. ReadTags skips records by that size, so it must equal the
			// bytes written; a bool is one byte.
			writer.Write((Int16) TypeSave.BoolAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(1);
			writer.Write(value);
		}

		public void AddValue(string name, byte value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.ByteAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(1);
			writer.Write(value);
		}

		public void AddValue(string name, char value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.CharAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			// The size is the UTF-8 byte count of the char, matching what the UTF-8 writer emits:
			// 'A' gives 1, 'é' gives 2.
			writer.Write(System.Text.Encoding.UTF8.GetByteCount(new char[] { value }));
			writer.Write(value);
		}

		public void AddValue(string name, DateTime value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.DateTimeAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			// Payload is 8 bytes of ticks plus 4 bytes of Kind, 12 in all, and GetDateTime reads
			// them in the same order.
			writer.Write(12);
			writer.Write(value.Ticks);
			writer.Write((Int32)value.Kind);
		}

		public void AddValue(string name, decimal value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.DecimalAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			// decimal.GetBits returns four ints, so the payload is 16 bytes copied raw in the
			// machine's byte order.
			int[] data = decimal.GetBits(value);
			byte[] bytes = new byte[data.Length * 4];
			Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
			writer.Write(bytes.Length);
			writer.Write(bytes);
		}

		public void AddValue(string name, double value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.DoubleAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(8);
			writer.Write(value);
		}

		public void AddValue(string name, Int16 value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.ShortAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(2);
			writer.Write(value);
		}

		public void AddValue(string name, int value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.IntAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(4);
			writer.Write(value);
		}

		public void AddValue(string name, Int64 value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.LongAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(8);
			writer.Write(value);
		}

		private static TypeSave GetSaveType(object value)
		{
			// Classifies a value for the "t" marker that precedes each object-array element.
			// Arrays are tested first, so any array, byte[] included, is ArrayAdd, and anything
			// unmatched is ObjectAdd.
			Type type = value.GetType();

			if (type.IsArray) return TypeSave.ArrayAdd;
			if (value is System.TimeSpan) return TypeSave.TimeSpanAdd;
			if (value is System.Guid) return TypeSave.GuidAdd;

			if (value is UInt64) return TypeSave.UlongAdd;
			if (value is UInt32) return TypeSave.UIntAdd;
			if (value is UInt16) return TypeSave.UShortAdd;
			if (value is float) return TypeSave.FloatAdd;
			if (value is SByte) return TypeSave.SByteAdd;
			if (value is Int64) return TypeSave.LongAdd;
			if (value is int) return TypeSave.IntAdd;
			if (value is Int16) return TypeSave.ShortAdd;
			if (value is double) return TypeSave.DoubleAdd;
			if (value is decimal) return TypeSave.DecimalAdd;
			if (value is DateTime) return TypeSave.DateTimeAdd;
			if (value is char) return TypeSave.CharAdd;
			if (value is byte) return TypeSave.ByteAdd;
			if (value is bool) return TypeSave.BoolAdd;
			if (value is string) return TypeSave.StringAdd;
			if (value is System.Version) return TypeSave.VersionAdd;
			return TypeSave.ObjectAdd;
		}

		private void AddArray(string name, object value, Type objType)
		{
			// Arrays of value-type elements are copied as raw bytes into one ArrayAdd record;
			// Buffer.ByteLength and BlockCopy accept only arrays of primitive types. Other arrays
			// become an ObjectArrayAdd record whose payload is a count followed by two records per
			// element.
			Array valueArray = (Array) value;
			Type elementType = objType.GetElementType();
			if (elementType.IsValueType)
			{
				byte[] bytes = new byte[Buffer.ByteLength(valueArray)];
				Buffer.BlockCopy(valueArray, 0, bytes, 0, bytes.Length);

				writer.Write((Int16) TypeSave.ArrayAdd);
				writer.Write(TagKeysForAdd.GetIndex(name));
				writer.Write(bytes.Length);
				bufferStream.Write(bytes, 0, bytes.Length);
			}
			else
			{
				int count = valueArray.Length;

				writer.Write((Int16) TypeSave.ObjectArrayAdd);
				writer.Write(TagKeysForAdd.GetIndex(name));

				long position = bufferStream.Position;
				writer.Write(0); // Reserve an int32 value
				writer.Write(count);

				for (int i = 0; i < count; ++i)
				{
					object obj = valueArray.GetValue(i);
					string itemName = i.ToString(CultureInfo.InvariantCulture);
					// Element i gets two records: "t" + i holds the TypeSave as Int16, then i
					// holds the value. Example: { 5, "a" } gives t0 = IntAdd, 0 = 5, t1 =
					// StringAdd, 1 = "a"; GetValueArrayObject reads each marker to pick the
					// getter.
					this.AddValue("t" + itemName, (Int16) GetSaveType(obj));
					this.AddValue(itemName, obj);
				}

				long position2 = bufferStream.Position;
				bufferStream.Seek(position, SeekOrigin.Begin);
				// Back-patches the size reserved above. It counts from after the size field, so it
				// covers the 4-byte count plus all element records.
				long longLength = position2 - position - 4;
				writer.Write((Int32) longLength);
				bufferStream.Seek(position2, SeekOrigin.Begin);
			}
		}

		private void AddObject(string name, object value, Type objType)
		{
			// Strings become a StringAdd record. Any other object must implement
			// ISerializableInfo, as the cast below requires, and is written as two name keys
			// followed by the records its GetObjectData adds. The size field is reserved first and
			// back-patched once the payload length is known.
			string valueAsString = value as string;
			if (valueAsString != null)
			{
				writer.Write((Int16) TypeSave.StringAdd);
			}
			else
			{
				writer.Write((Int16) TypeSave.ObjectAdd);
			}

			writer.Write(TagKeysForAdd.GetIndex(name));

			long position = bufferStream.Position;
			writer.Write(0); // Reserve an int32 value

			if (valueAsString != null)
			{
				writer.Write(valueAsString);
			}
			else
			{
				SerializeLight info = new SerializeLight();
				info.Binder = this.Binder;
				// Shares the name table so nested names get keys in the table the root writes once
				// at the end.
				info.tagKeysForAdd = this.TagKeysForAdd;

				// Typename
				string assemblyName = null;
				string typeName = null;
				if(binder!=null)
				{
					// The binder can replace the stored names; any name it leaves null falls back
					// to the type's assembly full name or full type name.
					binder.BindToName(objType, out assemblyName, out typeName);
				}

				if (assemblyName == null)
				{
					assemblyName = objType.Assembly.FullName;
				}

				if (typeName == null)
				{
					typeName = objType.FullName;
				}

				writer.Write(TagKeysForAdd.GetIndex(assemblyName));
				writer.Write(TagKeysForAdd.GetIndex(typeName));

				ISerializableInfo valueAsInfo = (ISerializableInfo) value;
				StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
				// The child appends to the same stream directly after the two name keys, so its
				// records become this record's payload.
				info.SaveStream(bufferStream);
				valueAsInfo.GetObjectData(info, context);
			}

			long position2 = bufferStream.Position;
			bufferStream.Seek(position, SeekOrigin.Begin);
			// Size is the payload length after the 4-byte size field; for the string "ab" it is 3,
			// one length-prefix byte plus two bytes.
			long longLength = position2 - position - 4;
			writer.Write((Int32) longLength);
			bufferStream.Seek(position2, SeekOrigin.Begin);
		}

		public void AddValue(string name, object value)
		{
			if (name == null) throw new ArgumentNullException("name");

			// Routes by runtime type: arrays to AddArray, TimeSpan as its Int64 ticks, Guid as its
			// 16-byte array and Version as its string. Everything else, strings included, goes to
			// AddObject. A null value becomes a NullAdd record with a 4-byte zero payload, which
			// GetString and GetValue for objects and arrays turn back into null.
			if (value != null)
			{
				Type objType = value.GetType();

				if (objType.IsArray)
				{
					AddArray(name, value, objType);
				}
				else if (value is TimeSpan)
				{
					TimeSpan valueAsTimeSpan = (TimeSpan)value;
					AddValue(name, valueAsTimeSpan.Ticks);
				}
				else if (value is Guid)
				{
					Guid valueAsGuid = (Guid)value;
					AddValue(name, valueAsGuid.ToByteArray());
				}
				else if (value is Version)
				{
					AddValue(name, value.ToString());
				}
				else
				{
					AddObject(name, value, objType);
				}
			}
			else
			{
				writer.Write((Int16) TypeSave.NullAdd);
				writer.Write(TagKeysForAdd.GetIndex(name));
				writer.Write(4);
				writer.Write(0);
			}

		}

		[CLSCompliant(false)]
		public void AddValue(string name, sbyte value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.SByteAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(1);
			writer.Write(value);
		}

		public void AddValue(string name, float value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.FloatAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(4);
			writer.Write(value);
		}

		[CLSCompliant(false)]
		public void AddValue(string name, UInt16 value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.UShortAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(2);
			writer.Write(value);
		}

		[CLSCompliant(false)] 
		public void AddValue(string name, UInt32 value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.UIntAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(4);
			writer.Write(value);
		}

		[CLSCompliant(false)]
		public void AddValue(string name, UInt64 value)
		{
			if (name == null) throw new ArgumentNullException("name");

			writer.Write((Int16) TypeSave.UlongAdd);
			writer.Write(TagKeysForAdd.GetIndex(name));
			writer.Write(8);
			writer.Write(value);
		}

		public void AddValue(string name, object value, Type type)
		{
			// The type argument is not consulted; the runtime type of value decides the encoding.
			AddValue(name, value);
		}

		public bool GetBoolean(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			// Each getter finds the record by name, checks that the kind matches exactly, with no
			// numeric widening, then seeks to the payload and reads it. Because every getter seeks
			// first, getters may be called in any order.
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.BoolAdd) throw new SerializationException("Wrong type: Should be TypeSave.doubleAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadBoolean();
		}

		public byte GetByte(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.ByteAdd) throw new SerializationException("Wrong type: Should be TypeSave.byteAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadByte();
		}

		public char GetChar(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.CharAdd) throw new SerializationException("Wrong type: Should be TypeSave.charAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadChar();
		}

		public DateTime GetDateTime(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.DateTimeAdd) throw new SerializationException("Wrong type: Should be TypeSave.intAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			Int64 ticks = reader.ReadInt64();
			int kind = reader.ReadInt32();
			return new DateTime(ticks, (DateTimeKind) kind);
		}

		public decimal GetDecimal(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.DecimalAdd) throw new SerializationException("Wrong type: Should be TypeSave.decimalAdd.");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			byte[] bytes = reader.ReadBytes(tag.size);
			int[] data = new int[bytes.Length / 4];
			Buffer.BlockCopy(bytes, 0, data, 0, data.Length * 4);
			return new decimal(data);
		}

		public double GetDouble(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.DoubleAdd) throw new SerializationException("Wrong type: Should be TypeSave.doubleAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadDouble();
		}

		public Int16 GetInt16(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.ShortAdd) throw new SerializationException("Wrong type: Should be TypeSave.shortAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadInt16();
		}

		public int GetInt32(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.IntAdd) throw new SerializationException("Wrong type: Should be TypeSave.intAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadInt32();
		}

		public Int64 GetInt64(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.LongAdd) throw new SerializationException("Wrong type: Should be TypeSave.longAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadInt64();
		}

		[CLSCompliant(false)]
		public SByte GetSByte(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.SByteAdd) throw new SerializationException("Wrong type: Should be TypeSave.sbyteAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadSByte();
		}

		public Single GetSingle(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.FloatAdd) throw new SerializationException("Wrong type: Should be TypeSave.floatAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadSingle();
		}

		public string GetString(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);

			if (tag.typeOfTag != TypeSave.StringAdd)
			{
				// A NullAdd record reads back as null, so a null string written through
				// AddValue(string, object) round-trips.
				if (tag.typeOfTag == TypeSave.NullAdd) return null;
				throw new SerializationException("Wrong type: Should be TypeSave.stringAdd ");
			}

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadString();
		}

		[CLSCompliant(false)]
		public UInt16 GetUInt16(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.UShortAdd) throw new SerializationException("Wrong type: Should be TypeSave.ushortAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadUInt16();
		}

		[CLSCompliant(false)]
		public UInt32 GetUInt32(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.UIntAdd) throw new SerializationException("Wrong type: Should be TypeSave.uintAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadUInt32();
		}

		[CLSCompliant(false)]
		public UInt64 GetUInt64(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag != TypeSave.UlongAdd) throw new SerializationException("Wrong type: Should be TypeSave.ulongAdd ");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			return reader.ReadUInt64();
		}

		private object GetValueArray(string name, Type elementType)
		{
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag == TypeSave.NullAdd) return null;
			if (tag.typeOfTag != TypeSave.ArrayAdd) throw new SerializationException("Member \"" + name + "\" not found.");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			byte[] bytes = reader.ReadBytes(tag.size);
			// A one-element array gives the element's byte width, for example 4 for int, so a
			// 12-byte payload becomes an int[3].
			Array valueArray = Array.CreateInstance(elementType, 1);
			valueArray = Array.CreateInstance(elementType, bytes.Length / Buffer.ByteLength(valueArray));
			Buffer.BlockCopy(bytes, 0, valueArray, 0, bytes.Length);
			return valueArray;
		}

		private object GetValueArrayObject(string name, Type elementType)
		{
			SerializeLight.TagIndex tag = FindTag(name);
			if (tag.typeOfTag == TypeSave.NullAdd) return null;
			if (tag.typeOfTag != TypeSave.ObjectArrayAdd) throw new SerializationException("Member \"" + name + "\" not found.");

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			// The payload begins with the element count. A child instance then indexes the
			// remaining size minus 4 bytes of element records, sharing the key table and
			// constructor cache.
			int count = reader.ReadInt32();
			Array valueArray = Array.CreateInstance(elementType, count);

			SerializeLight info = new SerializeLight();
			info.Binder = this.Binder;
			info.tagKeysForGet = this.TagKeysForGet; // use tags from the main branch

			info.binder = this.binder;
			info.constructorsCache = this.constructorsCache;

			info.Load(bufferStream, tag.size - 4);

			for (int i = 0; i < count; i++)
			{
				string itemName = i.ToString(CultureInfo.InvariantCulture);
				// Each element's kind comes from its "t" marker, written as Int16 by AddArray, and
				// selects the getter that reads the element record.
				TypeSave type = (TypeSave) info.GetInt16("t" + itemName);

				switch (type)
				{
					case TypeSave.ObjectAdd:
						valueArray.SetValue(info.GetValue(itemName, typeof (object)), i);
						break;
					case TypeSave.UlongAdd:
						valueArray.SetValue(info.GetUInt64(itemName), i);
						break;
					case TypeSave.UIntAdd:
						valueArray.SetValue(info.GetUInt32(itemName), i);
						break;
					case TypeSave.UShortAdd:
						valueArray.SetValue(info.GetUInt16(itemName), i);
						break;
					case TypeSave.FloatAdd:
						valueArray.SetValue(info.GetSingle(itemName), i);
						break;
					case TypeSave.SByteAdd:
						valueArray.SetValue(info.GetSByte(itemName), i);
						break;
					case TypeSave.LongAdd:
						valueArray.SetValue(info.GetInt64(itemName), i);
						break;
					case TypeSave.IntAdd:
						valueArray.SetValue(info.GetInt32(itemName), i);
						break;
					case TypeSave.ShortAdd:
						valueArray.SetValue(info.GetInt16(itemName), i);
						break;
					case TypeSave.DoubleAdd:
						valueArray.SetValue(info.GetDouble(itemName), i);
						break;
					case TypeSave.DecimalAdd:
						valueArray.SetValue(info.GetDecimal(itemName), i);
						break;
					case TypeSave.DateTimeAdd:
						valueArray.SetValue(info.GetDateTime(itemName), i);
						break;
					case TypeSave.CharAdd:
						valueArray.SetValue(info.GetChar(itemName), i);
						break;
					case TypeSave.ByteAdd:
						valueArray.SetValue(info.GetByte(itemName), i);
						break;
					case TypeSave.BoolAdd:
						valueArray.SetValue(info.GetBoolean(itemName), i);
						break;
					case TypeSave.StringAdd:
						valueArray.SetValue(info.GetString(itemName), i);
						break;
					case TypeSave.ArrayAdd:
						valueArray.SetValue(info.GetValue(itemName, elementType.IsArray ? elementType : typeof(object[])), i);
						break;
					case TypeSave.NullAdd:
						valueArray.SetValue(info.GetValue(itemName, typeof (object)), i);
						break;
					// These kinds exist only as markers; the records themselves are LongAdd,
					// ArrayAdd and StringAdd, and GetValue with the matching type converts them
					// back.
					case SerializeLight.TypeSave.TimeSpanAdd:
						valueArray.SetValue(info.GetValue(itemName, typeof(TimeSpan)), i);
						break;
					case SerializeLight.TypeSave.GuidAdd:
						valueArray.SetValue(info.GetValue(itemName, typeof(Guid)), i);
						break;
					case SerializeLight.TypeSave.VersionAdd:
						valueArray.SetValue(info.GetValue(itemName, typeof(Version)), i);
						break;
					default:
						throw new SerializationException("Unsupported type in array.");
				}
			}

			return valueArray;
		}

		private object GetValueObject(string name)
		{
			SerializeLight.TagIndex tag = FindTag(name);

			if (tag.typeOfTag != TypeSave.ObjectAdd)
			{
				if (tag.typeOfTag == TypeSave.NullAdd) return null;
				throw new SerializationException("Wrong type. Should be TypeSave.ObjectAdd.");
			}

			bufferStream.Seek(tag.position, SeekOrigin.Begin);
			// Sets this instance's type names from the two keys at the start of the payload, where
			// CreateTypeObject reads them. The object's own records fill the rest of the payload,
			// size minus the 8 bytes just read.
			assemblyName = this.TagKeysForGet.GetTag(reader.ReadInt32()).tag;
			fullTypeName = this.TagKeysForGet.GetTag(reader.ReadInt32()).tag;
			long localStreamLength = tag.size - (bufferStream.Position - tag.position);

			SerializeLight info = new SerializeLight();
			info.Binder = binder;
			info.tagKeysForGet = this.TagKeysForGet;

			info.binder = this.binder;
			info.constructorsCache = this.constructorsCache;
			info.Load(bufferStream, localStreamLength);

			object returnObj = this.CreateTypeObject(info);

			// Perform Deserialization
			IDeserializationCallback callback = returnObj as IDeserializationCallback;
			if (callback != null)
			{
				// OnDeserialization runs after the constructor returns, with this parent instance
				// as the sender.
				callback.OnDeserialization(this);
			}

			return returnObj;
		}

		public Object GetValue(string name, Type type)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (type == null) throw new ArgumentNullException("type");

			// Dispatches on the requested type, not on what was stored: value-type arrays, other
			// arrays, TimeSpan from Int64 ticks, Guid from a byte array and Version from a string,
			// where null or empty gives null. Anything else is read as a nested object.
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				if (elementType.IsValueType) return GetValueArray(name, elementType);
				return GetValueArrayObject(name, elementType);
			}

			if (type == typeof (System.TimeSpan))
			{
				long ticks = GetInt64(name);
				return new TimeSpan(ticks);
			}
			
			if (type == typeof (System.Guid))
			{
				byte[] valueAsBytes = (byte[])GetValue(name, typeof(byte[]));
				return new System.Guid(valueAsBytes);
			}

			if (type == typeof (System.Version))
			{
				string valueAsString = GetString(name);
				if (String.IsNullOrEmpty(valueAsString)) return null;
				return new System.Version(valueAsString);
			}

			return GetValueObject(name);
		}

		public void Serialize(System.IO.Stream serializationStream, Object graph)
		{
			// Layout is the header string, an 18-byte prefix with placeholder lengths, the "root"
			// record and the key-name table, after which the prefix is back-patched. The steps
			// must stay in this order because each position mark reads the stream's current
			// position.
			WriteHeader(serializationStream);

			SaveStream(serializationStream);
			SerializeLight.FilePositionSave pos = new SerializeLight.FilePositionSave();
			pos.StartPosition(serializationStream);

			AddValue("root", graph);
			pos.DataPosition(serializationStream);

			this.SaveTags();
			pos.TagsPosition(serializationStream);
		}

		public object Deserialize(System.IO.Stream serializationStream)
		{
			ReadHeader(serializationStream);

			long dataStart = serializationStream.Position;
			// Copies everything after the header into memory, so positions within the block start
			// at 0. The key table from any earlier call is dropped so this block's keys are used.
			byte[] bytes = new byte[serializationStream.Length - serializationStream.Position];
			serializationStream.Read(bytes, 0,bytes.Length);
			tagKeysForGet = null;

			using (MemoryStream stream = new MemoryStream(bytes))
			{
				SerializeLight.FilePositionRead pos = new SerializeLight.FilePositionRead();
				pos.ReadPositions(stream);
				LoadStream(stream, pos.StartingPoint, pos.DataLength, pos.TagsLength);
				// LoadStream left the stream at the first record, so ReadTags indexes the root
				// level's records.
				ReadTags();

				if (constructorsCache == null)
				{
					constructorsCache = new Dictionary<Type, ConstructorInfo>();
				}

				Object graph = GetValue("root", typeof(object));
				pos.GotoEndOfTags(stream);
				// The whole remainder was read into memory above, so this moves the caller's
				// stream back to just after this block; a further block written behind it can then
				// be read by another call.
				serializationStream.Seek(dataStart + pos.BlockLength, SeekOrigin.Begin);
				return graph;
			}
		}

		public SerializeLight.TagIndexList ReadTreeTags(Stream stream)
		{
			// Reads the block in place on the caller's stream, so prefix positions are absolute
			// there. A fresh instance holds the key table, leaving this instance's state
			// untouched.
			ReadHeader(stream);

			SerializeLight lightObj = new SerializeLight();
			lightObj.Binder = this.Binder;

			SerializeLight.FilePositionRead pos = new SerializeLight.FilePositionRead();
			pos.ReadPositions(stream);
			lightObj.LoadStream(stream, pos.StartingPoint, pos.DataLength, pos.TagsLength);

			return lightObj.ReadTreeTags(pos.DataLength);
		}

		private static void ReadHeader(Stream stream)
		{
			byte[] readHeader = System.Text.Encoding.UTF8.GetBytes(Header);
			// The buffer is sized by the expected header's byte count and overwritten with what
			// the stream holds, so a short or different prefix fails the string comparison.
			stream.Read(readHeader, 0, readHeader.Length);
			string headerFromBytes = System.Text.Encoding.UTF8.GetString(readHeader, 0, readHeader.Length);

			if (headerFromBytes!=Header)
			{
				throw new System.Runtime.Serialization.SerializationException("Invalid file type.");
			}
		}

		private static void WriteHeader(Stream stream)
		{
			byte[] writeHeader = System.Text.Encoding.UTF8.GetBytes(Header);
			stream.Write(writeHeader, 0, writeHeader.Length);
		}

		private TagIndex FindTag(string name)
		{
			// Ususally just incrimenting pervious index will get the correct
			// item because the order is the same as the original saved data.
			int nextIndex = indexPreviousTagFind+1;
			if (nextIndex >= 0 && nextIndex < tags.Count)
			{
				TagIndex tag = tags[nextIndex];
				if (tag.tagKey.tag.Equals(name, StringComparison.Ordinal))
				{
					indexPreviousTagFind = nextIndex;
					return tag;
				}
			}
	
			// If that fails, search the whole list
			for (int i = 0; i < tags.Count; ++i)
			{
				TagIndex tag = tags[i];
				if (tag.tagKey.tag.Equals(name, StringComparison.Ordinal))
				{
					indexPreviousTagFind = i;
					return tag;
				}
			}

			// No record at this nesting level has the name; names are compared ordinally, so case
			// matters.
			throw new SerializationException("Member \"" + name + "\" not found.");
		}

		/// <summary>
		/// writes all the tags when done 
		/// </summary>
		private void SaveTags()
		{
			// Writes each pair as an Int32 key plus a length-prefixed string, the layout
			// LoadStream reads. At the root this includes names added by all nested children,
			// since they share the table.
			foreach (KeyValuePair<string, TagKeyPair> kvp in TagKeysForAdd)
			{
				writer.Write(kvp.Value.key);
				writer.Write(kvp.Value.tag);
			}
		}

		/// <summary>
		/// Starts at -1 so the first FindTag tries index 0 first.
		/// </summary>
		private int indexPreviousTagFind = -1;
	}
}
