/*
 * Converts DbMsOhStatisticRx objects to and from a binary stream. The base DbObject data goes
 * first, then a dictionary of byte values keyed by MsOverheadByteId, then twelve enum-valued
 * DbData fields, and finally S1Bits as a byte DbData. Deserialize and Serialize build the same
 * chain of sub-formatters in the same order, so the byte layout is defined only by that order, and
 * any change to one method must be mirrored in the other. The formatter keeps just the object ID
 * and primitive formatter factory passed at construction, and builds all sub-formatters afresh on
 * every call.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// Binary formatter for DbMsOhStatisticRx, exposed only through explicit interface
	/// implementations, so callers must hold it as one of the formatter interfaces to reach its
	/// members.
	/// </summary>
	public class DbMsOhStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbMsOhStatisticRx>
	{
		/// <summary>
		/// Object ID handed to the base DbObjectBinaryFormatter on each call, so the base section
		/// is read and written under this ID.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Factory for every primitive, enum and container sub-formatter used here. It is also
		/// passed on to each composite formatter built in Serialize and Deserialize.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		
		/// <summary>
		/// Both arguments are checked for null before either field is set, so a failed check leaves
		/// no partly built formatter. The objectID check runs first, so when both are null the
		/// reported parameter is objectID.
		/// </summary>
		public DbMsOhStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		
		#region IDbObjectFormatter Members

		/// <summary>
		/// Non-generic factory method. It returns a new, empty DbMsOhStatisticRx, the same as the
		/// generic overload below.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbMsOhStatisticRx();
		}

		/// <summary>
		/// Typed overload of CreateDbObject. It gives the same fresh instance without a cast.
		/// </summary>
		DbMsOhStatisticRx IDbObjectFormatter<DbMsOhStatisticRx>.CreateDbObject()
		{
			return new DbMsOhStatisticRx();
		}

		#endregion

		#region IDbBinaryFormatter Members

		/// <summary>
		/// The reader is not consulted. The instance is created empty, and Deserialize fills it in
		/// afterwards from the stream.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbMsOhStatisticRx();
		}

		/// <summary>
		/// Reads the sections in exactly the order Serialize writes them. Each sub-formatter fills
		/// a property that already exists on dbObj, because these calls return nothing. This means
		/// the object passed in must already hold its dictionary and DbData instances, as one from
		/// CreateObject is expected to.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObj = obj as DbMsOhStatisticRx;
			// A wrong object type is reported as an InvalidCastException that names the actual
			// runtime type.
			if (null == dbObj)
			{
				Guard.Throw(new System.InvalidCastException( string.Format("Could not cast {0} into DbMsOhStatisticRx", obj.GetType() ) ) );
			}
			// The base DbObject section must be consumed first. Reading the derived fields before
			// it would shift every later read and misalign the stream.
			IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
		
			var byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			// A single byte DbData formatter is built here and used twice: for the dictionary
			// values, and again for S1Bits at the end. Both sections therefore share one encoding.
			IDbBinaryFormatter commonDbDataFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
var msOverheadByteIDFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MsOverheadByteId>();
			// Reads the overhead byte dictionary. Each key goes through the MsOverheadByteId enum
			// formatter, and each value through the byte DbData formatter above.
			IDbBinaryFormatter container1BinaryFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, msOverheadByteIDFormatter, commonDbDataFormatter);
			container1BinaryFormatter.Deserialize(dbObj.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);
// From here on, each field follows the same three-step pattern: create an enum formatter from the
// factory, wrap it in a DbDataBinaryFormatter for that enum, then read into the matching property.
// There are twelve such fields, numbered 1 to 12. Inserting or reordering one shifts every later
// field.
var syncStatusMessageFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SyncStatusMessage>();
			IDbBinaryFormatter dbDataBinaryFormatter1 = new DbDataBinaryFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageFormatter);
			dbDataBinaryFormatter1.Deserialize(dbObj.SyncStatusMessage, reader, serializationConfiguration, polymorphicFormatter);
var ssBitsFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SsBits>();
			IDbBinaryFormatter dbDataBinaryFormatter2 = new DbDataBinaryFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsFormatter);
			dbDataBinaryFormatter2.Deserialize(dbObj.SsBits, reader, serializationConfiguration, polymorphicFormatter);
var apsLinearRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter3 = new DbDataBinaryFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestFormatter);
			dbDataBinaryFormatter3.Deserialize(dbObj.ApsLinearRequest, reader, serializationConfiguration, polymorphicFormatter);
var apsRingRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter4 = new DbDataBinaryFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestFormatter);
			dbDataBinaryFormatter4.Deserialize(dbObj.ApsRingRequest, reader, serializationConfiguration, polymorphicFormatter);
// Channel and node identifiers are handled as enums here too, through
// CreateEnumByteBinaryFormatter, and not as plain numbers.
var apsLinearChannelIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearChannelId>();
			IDbBinaryFormatter dbDataBinaryFormatter5 = new DbDataBinaryFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, apsLinearChannelIdFormatter);
			dbDataBinaryFormatter5.Deserialize(dbObj.ApsLinearChannelId, reader, serializationConfiguration, polymorphicFormatter);
var apsLinearProtectedChannelIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearProtectedChannelId>();
			IDbBinaryFormatter dbDataBinaryFormatter6 = new DbDataBinaryFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, apsLinearProtectedChannelIdFormatter);
			dbDataBinaryFormatter6.Deserialize(dbObj.ApsLinearProtectedChannelId, reader, serializationConfiguration, polymorphicFormatter);
var apsRingSourceNodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingSourceNodeId>();
			IDbBinaryFormatter dbDataBinaryFormatter7 = new DbDataBinaryFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, apsRingSourceNodeIdFormatter);
			dbDataBinaryFormatter7.Deserialize(dbObj.ApsRingSourceNodeId, reader, serializationConfiguration, polymorphicFormatter);
var apsRingDestinationNodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingDestinationNodeId>();
			IDbBinaryFormatter dbDataBinaryFormatter8 = new DbDataBinaryFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, apsRingDestinationNodeIdFormatter);
			dbDataBinaryFormatter8.Deserialize(dbObj.ApsRingDestinationNodeId, reader, serializationConfiguration, polymorphicFormatter);
// Architecture, bridge request and the two operation modes follow, in that order. The linear field
// always comes before the ring field of each pair.
var apsLinearArchitectureFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearArchitecture>();
			IDbBinaryFormatter dbDataBinaryFormatter9 = new DbDataBinaryFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, apsLinearArchitectureFormatter);
			dbDataBinaryFormatter9.Deserialize(dbObj.ApsLinearArchitecture, reader, serializationConfiguration, polymorphicFormatter);
var apsRingBridgeRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingBridgeRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter10 = new DbDataBinaryFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeRequestFormatter);
			dbDataBinaryFormatter10.Deserialize(dbObj.ApsRingBridgeRequest, reader, serializationConfiguration, polymorphicFormatter);
var apsLinearOperationModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearOperationMode>();
			IDbBinaryFormatter dbDataBinaryFormatter11 = new DbDataBinaryFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeFormatter);
			dbDataBinaryFormatter11.Deserialize(dbObj.ApsLinearOperationMode, reader, serializationConfiguration, polymorphicFormatter);
var apsRingOperationModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingOperationMode>();
			IDbBinaryFormatter dbDataBinaryFormatter12 = new DbDataBinaryFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeFormatter);
			dbDataBinaryFormatter12.Deserialize(dbObj.ApsRingOperationMode, reader, serializationConfiguration, polymorphicFormatter);
		// S1Bits is read last, reusing the byte formatter from the dictionary section instead of
		// building a new one.
		commonDbDataFormatter.Deserialize(dbObj.S1Bits, reader, serializationConfiguration, polymorphicFormatter);
}

		/// <summary>
		/// Writes the same layout that Deserialize reads: base section, overhead byte dictionary,
		/// the twelve enum fields, then S1Bits. A round trip only restores the object if both
		/// methods keep this order.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObj = obj as DbMsOhStatisticRx;
			// Same type check as in Deserialize. Serialization stops with an InvalidCastException
			// if the object is not a DbMsOhStatisticRx.
			if (null == dbObj)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbMsOhStatisticRx", obj.GetType())));
			}
			// The base DbObject section is written first, under m_dbObjectID, so that the reader
			// can consume it before the derived fields.
			IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

var byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			// One byte DbData formatter is shared by the dictionary values and by S1Bits, matching
			// how Deserialize reads them.
			IDbBinaryFormatter commonDbDataFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
var msOverheadByteIDFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MsOverheadByteId>();
			// Writes the dictionary with MsOverheadByteId keys and DbData<byte> values. How entry
			// count and entry order are encoded is up to DictionaryContainerBinaryFormatter.
			IDbBinaryFormatter container1BinaryFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, msOverheadByteIDFormatter, commonDbDataFormatter);
			container1BinaryFormatter.Serialize(dbObj.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
// The twelve enum fields are written in the same sequence as in Deserialize, from
// SyncStatusMessage through ApsRingOperationMode. The numbered formatters are only locals and are
// not cached between calls.
var syncStatusMessageFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SyncStatusMessage>();
			IDbBinaryFormatter dbDataBinaryFormatter1 = new DbDataBinaryFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageFormatter);
			dbDataBinaryFormatter1.Serialize(dbObj.SyncStatusMessage, writer, serializationConfiguration, polymorphicFormatter);
var ssBitsFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SsBits>();
			IDbBinaryFormatter dbDataBinaryFormatter2 = new DbDataBinaryFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsFormatter);
			dbDataBinaryFormatter2.Serialize(dbObj.SsBits, writer, serializationConfiguration, polymorphicFormatter);
var apsLinearRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter3 = new DbDataBinaryFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestFormatter);
			dbDataBinaryFormatter3.Serialize(dbObj.ApsLinearRequest, writer, serializationConfiguration, polymorphicFormatter);
var apsRingRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter4 = new DbDataBinaryFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestFormatter);
			dbDataBinaryFormatter4.Serialize(dbObj.ApsRingRequest, writer, serializationConfiguration, polymorphicFormatter);
var apsLinearChannelIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearChannelId>();
			IDbBinaryFormatter dbDataBinaryFormatter5 = new DbDataBinaryFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, apsLinearChannelIdFormatter);
			dbDataBinaryFormatter5.Serialize(dbObj.ApsLinearChannelId, writer, serializationConfiguration, polymorphicFormatter);
var apsLinearProtectedChannelIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearProtectedChannelId>();
			IDbBinaryFormatter dbDataBinaryFormatter6 = new DbDataBinaryFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, apsLinearProtectedChannelIdFormatter);
			dbDataBinaryFormatter6.Serialize(dbObj.ApsLinearProtectedChannelId, writer, serializationConfiguration, polymorphicFormatter);
// Ring source node ID comes before ring destination node ID. Deserialize expects the same order.
var apsRingSourceNodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingSourceNodeId>();
			IDbBinaryFormatter dbDataBinaryFormatter7 = new DbDataBinaryFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, apsRingSourceNodeIdFormatter);
			dbDataBinaryFormatter7.Serialize(dbObj.ApsRingSourceNodeId, writer, serializationConfiguration, polymorphicFormatter);
var apsRingDestinationNodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingDestinationNodeId>();
			IDbBinaryFormatter dbDataBinaryFormatter8 = new DbDataBinaryFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, apsRingDestinationNodeIdFormatter);
			dbDataBinaryFormatter8.Serialize(dbObj.ApsRingDestinationNodeId, writer, serializationConfiguration, polymorphicFormatter);
var apsLinearArchitectureFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearArchitecture>();
			IDbBinaryFormatter dbDataBinaryFormatter9 = new DbDataBinaryFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, apsLinearArchitectureFormatter);
			dbDataBinaryFormatter9.Serialize(dbObj.ApsLinearArchitecture, writer, serializationConfiguration, polymorphicFormatter);
var apsRingBridgeRequestFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingBridgeRequest>();
			IDbBinaryFormatter dbDataBinaryFormatter10 = new DbDataBinaryFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeRequestFormatter);
			dbDataBinaryFormatter10.Serialize(dbObj.ApsRingBridgeRequest, writer, serializationConfiguration, polymorphicFormatter);
var apsLinearOperationModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearOperationMode>();
			IDbBinaryFormatter dbDataBinaryFormatter11 = new DbDataBinaryFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeFormatter);
			dbDataBinaryFormatter11.Serialize(dbObj.ApsLinearOperationMode, writer, serializationConfiguration, polymorphicFormatter);
var apsRingOperationModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingOperationMode>();
			IDbBinaryFormatter dbDataBinaryFormatter12 = new DbDataBinaryFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeFormatter);
			dbDataBinaryFormatter12.Serialize(dbObj.ApsRingOperationMode, writer, serializationConfiguration, polymorphicFormatter);
		// S1Bits closes the record, written with the shared byte formatter. Appending a new field
		// after this line requires a matching read after the S1Bits read in Deserialize.
		commonDbDataFormatter.Serialize(dbObj.S1Bits, writer, serializationConfiguration, polymorphicFormatter);
}

		#endregion
	}
}
