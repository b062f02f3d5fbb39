/*
 * Reads and writes a coupled electrical-connector configuration object in binary form, and builds
 * a one-byte command that sets its line coding. Serialize and Deserialize work in the same two
 * steps. First the generic database-object part is handled by a fresh DbObjectBinaryFormatter
 * built from the shared primitive factory and this object's ID. Then the LineCoding valid-list is
 * handled by a DbDataValidListBinaryFormatter that uses a one-byte enum formatter. The stream
 * layout is therefore the base fields followed by the line coding, so any change to one method's
 * order must be made in the other as well.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using IBinCmd = Ralsanex.Protocol.Instrument.TFConnector.IDbElecConnConfigurationCoupledCommand;
using DbObj = Ralsanex.Protocol.Instrument.TFConnectorTypes.DbElecConnConfigurationCoupled;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Acts both as the binary formatter for the coupled configuration object and as the builder
	/// for its commands, and holds only the two values given at construction.
	/// </summary>
	public class DbElecConnConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbObj>, IBinCmd
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		//--------------------------------------------------------------------------------------------------------
		public DbElecConnConfigurationCoupledBinaryFormatter
				(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both arguments are checked up front because every serialize, deserialize and command
			// call depends on them.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		//--------------------------------------------------------------------------------------------------------
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			// All three create methods return a new, empty object, and the stream is then filled
			// into it by Deserialize.
			return new DbObj();
		}
		//--------------------------------------------------------------------------------------------------------
		DbObj IDbObjectFormatter<DbObj>.CreateDbObject()
		{
			return new DbObj();
		}
		//--------------------------------------------------------------------------------------------------------
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			// The reader is not consulted, since this formatter only ever produces one concrete
			// type.
			return new DbObj();
		}
		//--------------------------------------------------------------------------------------------------------
		void IDbBinaryFormatter.Deserialize
				(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
				IPolymorphicFormatter polymorphicFormatter)
		{
			// The 'as' cast turns a wrong type into null, so the check below turns it into an
			// InvalidCastException.
			DbObj dbObj = obj as DbObj;
			if (dbObj == null) {
				Guard.Throw(new System.InvalidCastException("Could not cast "+obj.GetType()+" into DbElecConnConfigurationCoupled"));
			}

			// The base object fields must be read before the line coding, which matches the order
			// used in Serialize.
			IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ElectricalLineCoding> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLineCoding>();
			IDbBinaryFormatter lineCodingFormatter = new DbDataValidListBinaryFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, enumFormatter);
			// The stream is read into the LineCoding list the object already holds, rather than
			// into a newly assigned list.
			lineCodingFormatter.Deserialize(dbObj.LineCoding, reader, serializationConfiguration, polymorphicFormatter);
  		}
		//--------------------------------------------------------------------------------------------------------
		void IDbBinaryFormatter.Serialize
				(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
				IPolymorphicFormatter polymorphicFormatter)
		{
			DbObj dbObj = obj as DbObj;
			if (dbObj == null) {
				Guard.Throw(new System.InvalidCastException("Could not cast "+obj.GetType()+" into DbElecConnConfigurationCoupled"));
			}

			IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base part is written first, so Deserialize can read the stream back in the same
			// order.
			objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ElectricalLineCoding> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLineCoding>();
			IDbBinaryFormatter lineCodingFormatter = new DbDataValidListBinaryFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, enumFormatter);
			lineCodingFormatter.Serialize(dbObj.LineCoding, writer, serializationConfiguration, polymorphicFormatter);
		}
		//--------------------------------------------------------------------------------------------------------
		public ISerializedCommand CreateLineCodingCommand(ElectricalLineCoding lineCoding)
		{
			// The command is tied to this formatter's object ID and created with the value 100u,
			// and a single byte is written to it below.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 100u);
			// The cast keeps only the low eight bits of the enum, which is the same one-byte form
			// the enum formatter uses for LineCoding.
			writer.Write((byte)lineCoding);
			return writer.Command;
		}
	}
}
