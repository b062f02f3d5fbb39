/*
 * Reads and writes a DbDsnPdhSetup in binary form by running three formatters in a fixed order.
 * The common database-object data goes first through DbObjectBinaryFormatter, using the stored
 * object ID. The Mapping list follows, with each DsnPdhMapping stored as an enum byte. The
 * Position container comes last, through TFDsnPdhPositionContainerBinaryFormatter. Serialize and
 * Deserialize build the same chain on every call and must keep the same order, because each step
 * continues the stream where the previous one stopped.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbDsnPdhSetupBinaryFormatter : IDbObjectBinaryFormatter<DbDsnPdhSetup>
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		/// <summary>
		/// Both arguments are required; Guard rejects a null one before any field is assigned.
		/// </summary>
		public DbDsnPdhSetupBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDsnPdhSetup();
		}
		
		DbDsnPdhSetup IDbObjectFormatter<DbDsnPdhSetup>.CreateDbObject() { return new DbDsnPdhSetup(); }
		
		/// <summary>
		/// The reader is not consulted here; an empty setup is returned and then filled by
		/// Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbDsnPdhSetup();
		}
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDsnPdhSetup dbObject = obj as DbDsnPdhSetup;
			// Any object that is not a DbDsnPdhSetup raises an InvalidCastException naming its
			// runtime type.
			if (dbObject == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhSetup", obj.GetType()))); }
			IDbBinaryFormatter dbFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base object fields are read first, so the reader is positioned at the mapping
			// list afterwards.
			dbFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			
			IPrimitiveBinaryFormatter<DsnPdhMapping> mappingElementFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhMapping>();
			IDbBinaryFormatter mappingDbFormatter = new DbDataValidListBinaryFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingElementFormatter);
			// Reads into the existing Mapping instance on the object rather than replacing it.
			mappingDbFormatter.Deserialize(dbObject.Mapping, reader, serializationConfiguration, polymorphicFormatter);
			
			
			IDbBinaryFormatter positionContainerDbFormatter = new TFDsnPdhPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter positionDbFormatter = new DbDataContainerBinaryFormatter<TFDsnPdhPositionContainer>(m_primitiveFormatterFactory, positionContainerDbFormatter);
			// Position is read last, matching its place in Serialize.
			positionDbFormatter.Deserialize(dbObject.Position, reader, serializationConfiguration, polymorphicFormatter);
		}
		
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDsnPdhSetup dbObject = obj as DbDsnPdhSetup;
			if (dbObject == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhSetup", obj.GetType()))); }
			IDbBinaryFormatter dbFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The write order here must mirror Deserialize exactly, or saved data would be read
			// back into the wrong members.
			dbFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			
			IPrimitiveBinaryFormatter<DsnPdhMapping> mappingElementFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhMapping>();
			IDbBinaryFormatter mappingDbFormatter = new DbDataValidListBinaryFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingElementFormatter);
			mappingDbFormatter.Serialize(dbObject.Mapping, writer, serializationConfiguration, polymorphicFormatter);
			
			IDbBinaryFormatter positionContainerDbFormatter = new TFDsnPdhPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter positionDbFormatter = new DbDataContainerBinaryFormatter<TFDsnPdhPositionContainer>(m_primitiveFormatterFactory, positionContainerDbFormatter);
			positionDbFormatter.Serialize(dbObject.Position, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
