/*
 * Converts a DbMsOhStatisticRx object to and from a text form made of named sections read and
 * written through AttributeReader and AttributeWriter. Serialize writes a "Parent" section for the
 * base object data, then the OverheadByteValues dictionary, then one section per enum-valued
 * field, and finally S1Bits. Each section is wrapped in a header that carries its name and the
 * nested formatter's Version, followed by a footer. Deserialize looks up the same section names
 * and fills the members of an existing container in place, leaving a member as it was when its
 * section is absent. All nested formatters are built per call from the one injected primitive
 * formatter factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// Text formatter for <see cref="DbMsOhStatisticRx"/> object
	/// </summary>
	public class DbMsOhStatisticRxTextFormatter : IDbObjectTextFormatter<DbMsOhStatisticRx>
	{
		/// <summary>
		/// Source of every primitive, enum and byte formatter used by Serialize and Deserialize;
		/// assigned once in the constructor and never replaced.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Constructor with a primitive formatter factory
		///
		/// Creates a class with the specified factory object
		///
		/// </summary>
		/// <param name="primitiveFormatterFactory">Primitive formatter factory</param>
		public DbMsOhStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// Checked before assignment because every nested formatter built later is created from
			// this factory.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}


		/// <summary>
		/// Non-generic form of CreateDbObject; like the generic form below, each call returns a new
		/// instance, so no object is shared between callers.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbMsOhStatisticRx();
		}

		/// <summary>
		/// Create a new DB object
		///
		/// This function create a object of the proper type
		///
		/// </summary>
		/// <returns>New DB object</returns>
		DbMsOhStatisticRx IDbObjectFormatter<DbMsOhStatisticRx>.CreateDbObject()
		{
			return new DbMsOhStatisticRx();
		}

		/// <summary>
		/// The reader and serializerInfo are not consulted here; the object comes back with default
		/// contents, and Deserialize is the method that fills it from the reader.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbMsOhStatisticRx();
		}

		/// <summary>
		/// Serializes/Deserializes the D variables into TL1 format and back to D variables.
		/// </summary>
		/// <param name="obj">DB object</param>
		/// <param name="reader">Attribute Reader object</param>
		/// <param name="serializerInfo">Serializer attribute information</param>
		/// <param name="serializationConfiguration">Configuration</param>
		/// <param name="polymorphicFormatter">Polymorphic formatter</param>
		void IDbTextFormatter.Deserialize(
			object obj,
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// The "as" cast yields null for any other type, which is turned into an
			// InvalidCastException that names the actual runtime type.
			var container = obj as DbMsOhStatisticRx;

			if (container == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhStatisticRx", obj.GetType())));
			}

			// Reused as the out target of every FindSerializer lookup below; each lookup
			// overwrites it, so it only describes the section found most recently.
			AttributeReader.SerializerInfo childSerializerInfo;

			// The base part is handled by a DbObjectTextFormatter that is given the whole obj, not
			// a member, so the base fields are read straight into this same instance.
			IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Every section lookup follows this pattern: when the name is not found, nothing is
			// read. For example, text without a "Parent" section leaves the base fields with the
			// values they already had.
			if( reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
			{
			    formatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			} 

			var byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// Kept in its own variable because it is used twice: as the value formatter inside the
			// dictionary formatter, and again on its own for S1Bits at the end.
			IDbTextFormatter dataFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

			var overheadByteFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MsOverheadByteId>();
			// Keys are written as MsOverheadByteId enum text, and values as DbData<byte> through
			// the byte data formatter built above.
			formatter = new DictionaryContainerTextFormatter<MsOverheadByteId, DbData<byte>>(
				m_primitiveFormatterFactory, overheadByteFormatter, dataFormatter);

			if (reader.FindSerializer("OverheadByteValues", serializerInfo, out childSerializerInfo))
			{
				// Reads into the dictionary the container already holds rather than replacing it,
				// so the container must expose a non-null OverheadByteValues before this call.
				formatter.Deserialize(container.OverheadByteValues, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// From here on each enum field follows the same recipe: an enum text formatter from
			// the factory wrapped in a DbDataTextFormatter<T>, assigned to the shared formatter
			// variable and then used for that one section.
			var syncStatusMessageFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<SyncStatusMessage>();

			formatter = new DbDataTextFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageFormatter);

			if (reader.FindSerializer("SyncStatusMessage", serializerInfo, out childSerializerInfo))
			{
				// As with the dictionary, the existing DbData member is filled in place; the
				// container's reference to it is not reassigned.
				formatter.Deserialize(container.SyncStatusMessage, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var ssBitsdFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<SsBits>();

			formatter = new DbDataTextFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsdFormatter);

			if (reader.FindSerializer("SsBits", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.SsBits, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var apsLinearRequestFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearRequest>();

			// No blank line separates construction from lookup here, but the steps are the same as
			// for the other enum fields.
			formatter = new DbDataTextFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestFormatter);
			if (reader.FindSerializer("ApsLinearRequest", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsLinearRequest, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var apsRingRequestFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingRequest>();

			formatter = new DbDataTextFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestFormatter);

			if (reader.FindSerializer("ApsRingRequest", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsRingRequest, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var linearChannelFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearChannelId>();

			formatter = new DbDataTextFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, linearChannelFormatter);

			// The section name must match the string Serialize writes in its header; if one side
			// is renamed, this lookup fails and the field silently keeps its prior value.
			if (reader.FindSerializer("ApsLinearChannelId", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsLinearChannelId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var linearProtectedChannelFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearProtectedChannelId>();

			formatter = new DbDataTextFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, linearProtectedChannelFormatter);

			if (reader.FindSerializer("ApsLinearProtectedChannelId", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsLinearProtectedChannelId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var ringSourceNodeIdFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingSourceNodeId>();

			formatter = new DbDataTextFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, ringSourceNodeIdFormatter);

			if (reader.FindSerializer("ApsRingSourceNodeId", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsRingSourceNodeId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var ringDestinationNodeIdFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingDestinationNodeId>();

			formatter = new DbDataTextFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, ringDestinationNodeIdFormatter);

			if (reader.FindSerializer("ApsRingDestinationNodeId", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsRingDestinationNodeId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var linearArchitectureFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearArchitecture>();

			formatter = new DbDataTextFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, linearArchitectureFormatter);
			// Enum text for ApsLinearArchitecture is handled entirely by the factory's enum
			// formatter; this class adds no value mapping of its own.
			if (reader.FindSerializer("ApsLinearArchitecture", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsLinearArchitecture, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var apsRingBridgeFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingBridgeRequest>();

			formatter = new DbDataTextFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeFormatter);

			if (reader.FindSerializer("ApsRingBridgeRequest", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsRingBridgeRequest, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var apsLinearOperationModeFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearOperationMode>();

			formatter = new DbDataTextFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeFormatter);

			if (reader.FindSerializer("ApsLinearOperationMode", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsLinearOperationMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			var apsRingOperationModeFormatter =
				 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingOperationMode>();

			formatter = new DbDataTextFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeFormatter);

			if (reader.FindSerializer("ApsRingOperationMode", serializerInfo, out childSerializerInfo))
			{
				formatter.Deserialize(container.ApsRingOperationMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// S1Bits reuses the byte data formatter created for the dictionary values, so no new
			// formatter is built for this last section.
			if (reader.FindSerializer("S1Bits", serializerInfo, out childSerializerInfo))
			{
				dataFormatter.Deserialize(container.S1Bits, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Serializes/Deserializes the D variables into TL1 format and back to D variables.
		/// </summary>
		/// <param name="obj">DB object</param>
		/// <param name="writer">Attribute Writer object</param>
		/// <param name="serializationConfiguration">Configuration</param>
		/// <param name="polymorphicFormatter">Polymorphic formatter</param>
		void IDbTextFormatter.Serialize(
			object obj,
			AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// Same type check as in Deserialize: a wrong object type ends in an
			// InvalidCastException and nothing is written.
			var container = obj as DbMsOhStatisticRx;

			if (container == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhStatisticRx", obj.GetType())));
			}

			// Mirrors the Deserialize path: the base part is written from obj itself through
			// DbObjectTextFormatter under the name "Parent".
			IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

		    // Each section is bracketed by AddSerializerHeader and AddSerializerFooter; the header
		    // records the section name that Deserialize searches for and the nested formatter's
		    // Version, so the header call must come before that formatter's Serialize and the
		    // footer after it.
		    writer.AddSerializerHeader("Parent", formatter.Version);
		    formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    // Built once and shared, as in Deserialize, by the dictionary values and by S1Bits.
		    var byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter dataFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

		    var overheadByteFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MsOverheadByteId>();
		    formatter = new DictionaryContainerTextFormatter<MsOverheadByteId, DbData<byte>>(
                    m_primitiveFormatterFactory, overheadByteFormatter, dataFormatter);

		    // Every section is written whatever the contents, so output from this method always
		    // contains all fourteen section names that Deserialize looks for.
		    writer.AddSerializerHeader("OverheadByteValues", formatter.Version);
		    // The dictionary formatter writes the entries of the container's existing
		    // OverheadByteValues; its Version goes into the header just written.
		    formatter.Serialize(container.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var syncStatusMessageFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<SyncStatusMessage>();

		    // Each enum field gets a new DbDataTextFormatter, and its Version is read from that
		    // new instance for the header, so the version written belongs to the formatter that
		    // writes the body.
		    formatter = new DbDataTextFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageFormatter);
		    writer.AddSerializerHeader("SyncStatusMessage", formatter.Version);
		    formatter.Serialize(container.SyncStatusMessage, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var ssBitsdFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<SsBits>();

		    formatter = new DbDataTextFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsdFormatter);

		    writer.AddSerializerHeader("SsBits", formatter.Version);
		    formatter.Serialize(container.SsBits, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var apsLinearRequestFormatter =
		         m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearRequest>();

            // Section order matches the lookup order in Deserialize; keeping both lists in step
            // makes it easier to add or remove a field on both sides.
            formatter = new DbDataTextFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestFormatter);
		    writer.AddSerializerHeader("ApsLinearRequest", formatter.Version);
		    formatter.Serialize(container.ApsLinearRequest, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var apsRingRequestFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingRequest>();

		    formatter = new DbDataTextFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestFormatter);

		    writer.AddSerializerHeader("ApsRingRequest", formatter.Version);
		    formatter.Serialize(container.ApsRingRequest, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var linearChannelFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearChannelId>();

		    formatter = new DbDataTextFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, linearChannelFormatter);

		    writer.AddSerializerHeader("ApsLinearChannelId", formatter.Version);
		    formatter.Serialize(container.ApsLinearChannelId, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var linearProtectedChannelFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearProtectedChannelId>();

		    // The formatter is rebuilt for every field because each one is typed to its own enum,
		    // so one instance cannot be reused across sections.
		    formatter = new DbDataTextFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, linearProtectedChannelFormatter);

		    writer.AddSerializerHeader("ApsLinearProtectedChannelId", formatter.Version);
		    formatter.Serialize(container.ApsLinearProtectedChannelId, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var ringSourceNodeIdFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingSourceNodeId>();

		    formatter = new DbDataTextFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, ringSourceNodeIdFormatter);

		    writer.AddSerializerHeader("ApsRingSourceNodeId", formatter.Version);
		    formatter.Serialize(container.ApsRingSourceNodeId, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var ringDestinationNodeIdFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingDestinationNodeId>();

		    formatter = new DbDataTextFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, ringDestinationNodeIdFormatter);

		    // The name written here must stay identical to the string used in Deserialize's
		    // lookup.
		    writer.AddSerializerHeader("ApsRingDestinationNodeId", formatter.Version);
		    formatter.Serialize(container.ApsRingDestinationNodeId, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var linearArchitectureFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearArchitecture>();

            formatter = new DbDataTextFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, linearArchitectureFormatter);
		    writer.AddSerializerHeader("ApsLinearArchitecture", formatter.Version);
		    formatter.Serialize(container.ApsLinearArchitecture, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var apsRingBridgeFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingBridgeRequest>();

		    // The field is ApsRingBridgeRequest while the local variable is named
		    // apsRingBridgeFormatter; the enum type argument is what sets the text form.
		    formatter = new DbDataTextFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeFormatter);

		    writer.AddSerializerHeader("ApsRingBridgeRequest", formatter.Version);
		    formatter.Serialize(container.ApsRingBridgeRequest, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var apsLinearOperationModeFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearOperationMode>();

		    formatter = new DbDataTextFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeFormatter);

		    writer.AddSerializerHeader("ApsLinearOperationMode", formatter.Version);
		    formatter.Serialize(container.ApsLinearOperationMode, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    var apsRingOperationModeFormatter =
                 m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingOperationMode>();

		    // Last enum section; after it only S1Bits remains, which needs no enum formatter.
		    formatter = new DbDataTextFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeFormatter);

		    writer.AddSerializerHeader("ApsRingOperationMode", formatter.Version);
		    formatter.Serialize(container.ApsRingOperationMode, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();

		    // The header version comes from dataFormatter, the byte formatter that then writes
		    // S1Bits, matching the reuse of the same formatter in Deserialize.
		    writer.AddSerializerHeader("S1Bits", dataFormatter.Version);
		    dataFormatter.Serialize(container.S1Bits, writer, serializationConfiguration, polymorphicFormatter);
		    writer.AddSerializerFooter();
		}

		/// <summary>
		/// Version of object's text presentation.
		/// </summary>
		public uint Version
		{
			// Constant 1, the same kind of value this class writes into each section header from
			// the nested formatters' Version property.
			get { return 1; }
		}
	}
}
