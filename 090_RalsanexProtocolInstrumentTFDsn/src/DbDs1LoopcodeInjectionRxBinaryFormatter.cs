/*
 * Converts a DbDs1LoopcodeInjectionRx object to and from a binary stream, and builds single-field
 * commands for it. Deserialize and Serialize walk the same fields in the same fixed order: first
 * the base object data through DbObjectBinaryFormatter, then Loopcodes, LoopcodeType,
 * LoopbackAutoConfigurationEnable, LoopcodeId, ForcedLoopbackReleaseOperation, LoopbackType and
 * LoopbackActive. The two methods must stay mirror images, or data written by one is misread by
 * the other. The Create...Command methods each pair the stored object ID with a distinct numeric
 * code and at most one value. The object ID and primitive formatter factory are set once in the
 * constructor and shared by every method.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

using TypedCommandWriter = Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Serves as both the stream formatter for the object and the command factory that the
	/// controller uses for writes.
	/// </summary>
	public class DbDs1LoopcodeInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1LoopcodeInjectionRx>, IDbDs1LoopcodeInjectionRxCommand
	{
		/// <summary>
		/// Passed to the base object formatter and to every command writer, so streams and commands
		/// name the same object.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Rejects a null object ID or factory at construction, with objectID checked first, so
		/// later methods need no null checks.
		/// </summary>
		public DbDs1LoopcodeInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs1LoopcodeInjectionRx();
		}

		DbDs1LoopcodeInjectionRx IDbObjectFormatter<DbDs1LoopcodeInjectionRx>.CreateDbObject()
		{
			return new DbDs1LoopcodeInjectionRx();
		}

		/// <summary>
		/// Ignores the reader and returns an empty instance; Deserialize is expected to fill it
		/// afterwards.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbDs1LoopcodeInjectionRx();
		}


		/// <summary>
		/// Reads fields in exactly the order Serialize writes them, building new formatter objects
		/// on each call rather than caching them.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(
			object obj,
			IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// A wrong object type is reported through Guard.Throw with an InvalidCastException
			// before any bytes are consumed.
			DbDs1LoopcodeInjectionRx targetObject = obj as DbDs1LoopcodeInjectionRx;
			if (targetObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeInjectionRx", obj.GetType())));
			// The base object part comes first in the stream, so it must be read before any of
			// this type's own fields.
			IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter objectContainerFormatterLoopCodeContainer = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
			// This byte-sized enum formatter is shared by the dictionary keys here and by the
			// LoopcodeId field further down.
			IPrimitiveBinaryFormatter<LoopcodeId> formatterLoopcodeId = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
			IDbBinaryFormatter containerDictionaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeId, LoopCodeContainer>(m_primitiveFormatterFactory, formatterLoopcodeId, objectContainerFormatterLoopCodeContainer);
			// Wraps the LoopcodeId to LoopCodeContainer dictionary in a container formatter that
			// handles the wrapper around the dictionary itself.
			IDbBinaryFormatter isNullFormatterDictionary = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeId, LoopCodeContainer>>(m_primitiveFormatterFactory, containerDictionaryFormatter);
			// Nothing is assigned back to the target, so the value comes through the instance that
			// the Loopcodes property already holds.
			isNullFormatterDictionary.Deserialize(targetObject.Loopcodes, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<LoopcodeType> formatterLoopcodeType = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeType>();
			IDbBinaryFormatter formatterValidLoopcodeType = new DbDataValidListBinaryFormatter<LoopcodeType>(m_primitiveFormatterFactory, formatterLoopcodeType);
			formatterValidLoopcodeType.Deserialize(targetObject.LoopcodeType, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<bool> prim2Formatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// One boolean formatter is built here and used again for LoopbackActive at the end.
			IDbBinaryFormatter isNullFormatter2 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, prim2Formatter);
			isNullFormatter2.Deserialize(targetObject.LoopbackAutoConfigurationEnable, reader, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter formatterValidLoopcodeId = new DbDataValidListBinaryFormatter<LoopcodeId>(m_primitiveFormatterFactory, formatterLoopcodeId);
			formatterValidLoopcodeId.Deserialize(targetObject.LoopcodeId, reader, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter objectFormatterOperationState = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter objectContainerFormatterOperationState = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, objectFormatterOperationState);
			// The forced release operation state sits between LoopcodeId and LoopbackType in the
			// stream.
			objectContainerFormatterOperationState.Deserialize(targetObject.ForcedLoopbackReleaseOperation, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<LoopbackType> formatterLoopbackType = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopbackType>();
			IDbBinaryFormatter formatterValidLoopbackType = new DbDataValidListBinaryFormatter<LoopbackType>(m_primitiveFormatterFactory, formatterLoopbackType);
			formatterValidLoopbackType.Deserialize(targetObject.LoopbackType, reader, serializationConfiguration, polymorphicFormatter);
			// LoopbackActive is the last field; anything that follows in the stream belongs to the
			// next reader.
			isNullFormatter2.Deserialize(targetObject.LoopbackActive, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Writes the same sequence that Deserialize reads back, so any field added, removed or
		/// reordered here must change there too.
		/// </summary>
		void IDbBinaryFormatter.Serialize(
			object obj,
			IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// As in Deserialize, the type check runs before anything is written, so a mismatch
			// leaves the writer untouched.
			DbDs1LoopcodeInjectionRx targetObject = obj as DbDs1LoopcodeInjectionRx;
			if (targetObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeInjectionRx", obj.GetType())));
			IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base object data is written first, ahead of all of this type's fields.
			objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter objectContainerFormatterLoopCodeContainer = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
			IPrimitiveBinaryFormatter<LoopcodeId> formatterLoopcodeId = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
			IDbBinaryFormatter containerDictionaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeId, LoopCodeContainer>(m_primitiveFormatterFactory, formatterLoopcodeId, objectContainerFormatterLoopCodeContainer);
			IDbBinaryFormatter isNullFormatterDictionary = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeId, LoopCodeContainer>>(m_primitiveFormatterFactory, containerDictionaryFormatter);
			isNullFormatterDictionary.Serialize(targetObject.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<LoopcodeType> formatterLoopcodeType = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeType>();
			IDbBinaryFormatter formatterValidLoopcodeType = new DbDataValidListBinaryFormatter<LoopcodeType>(m_primitiveFormatterFactory, formatterLoopcodeType);
			formatterValidLoopcodeType.Serialize(targetObject.LoopcodeType, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<bool> prim2Formatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// Shared boolean formatter, written again for LoopbackActive as the final field.
			IDbBinaryFormatter isNullFormatter2 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, prim2Formatter);
			isNullFormatter2.Serialize(targetObject.LoopbackAutoConfigurationEnable, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter formatterValidLoopcodeId = new DbDataValidListBinaryFormatter<LoopcodeId>(m_primitiveFormatterFactory, formatterLoopcodeId);
			formatterValidLoopcodeId.Serialize(targetObject.LoopcodeId, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter objectFormatterOperationState = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter objectContainerFormatterOperationState = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, objectFormatterOperationState);
			objectContainerFormatterOperationState.Serialize(targetObject.ForcedLoopbackReleaseOperation, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<LoopbackType> formatterLoopbackType = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopbackType>();
			IDbBinaryFormatter formatterValidLoopbackType = new DbDataValidListBinaryFormatter<LoopbackType>(m_primitiveFormatterFactory, formatterLoopbackType);
			formatterValidLoopbackType.Serialize(targetObject.LoopbackType, writer, serializationConfiguration, polymorphicFormatter);
			isNullFormatter2.Serialize(targetObject.LoopbackActive, writer, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Builds a command carrying the enum as a single byte under the object ID; the code passed
		/// to the writer identifies which field the command sets.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateLoopcodeTypeCommand(LoopcodeType loopcodeType)
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 200u);
			writer.Write((byte)loopcodeType);
			return writer.Command;
		}

		/// <summary>
		/// Same pattern with a boolean payload and its own code.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateLoopbackAutoConfigurationEnableCommand(bool loopbackAutoConfigurationEnable)
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 201u);
			writer.Write(loopbackAutoConfigurationEnable);
			return writer.Command;
		}

		/// <summary>
		/// The LoopcodeId enum is cast to a byte, as for LoopcodeType.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateLoopcodeIdCommand(LoopcodeId loopcodeId)
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 202u);
			writer.Write((byte)loopcodeId);
			return writer.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateLoopbackTypeCommand(LoopbackType loopbackType)
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 203u);
			writer.Write((byte)loopbackType);
			return writer.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateLoopbackActiveCommand(bool loopbackActive)
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 204u);
			writer.Write(loopbackActive);
			return writer.Command;
		}

		/// <summary>
		/// Carries only the object ID and code, with no payload, since the release takes no
		/// argument.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateForcedLoopbackReleaseCommand()
		{
			TypedCommandWriter writer = new TypedCommandWriter(m_dbObjectID, 205u);
			return writer.Command;
		}
	}
}
