using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// A binary formatter for a <see cref="DbE3ConfigurationCoupled"/>.
	/// </summary>
	public class DbE3ConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbE3ConfigurationCoupled>, IDbE3ConfigurationCoupledCommand
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="primitiveFormatterFactory">The factory used to create primitive formatters.</param>
		/// <param name="objectID">The ID of the object this formatter is formatting.</param>
		public DbE3ConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region Implementation of IDbObjectFormatter
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE3ConfigurationCoupled();
		}
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		DbE3ConfigurationCoupled IDbObjectFormatter<DbE3ConfigurationCoupled>.CreateDbObject()
		{
			return new DbE3ConfigurationCoupled();
		}
		#endregion
		#region Implementation of IDbBinaryFormatter
		/// <summary>
		/// Create an instance of an object that this formatter formats.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbE3ConfigurationCoupled();
		}
		/// <summary>
		/// Deserialize.
		/// </summary>
		/// <param name="obj">The object to deserialize.</param>
		/// <param name="reader">The reader being used.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbE3ConfigurationCoupled dbObject = obj as DbE3ConfigurationCoupled;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE3ConfigurationCoupled", obj.GetType())));
			}
			// This object's parent is the plain database object rather than a statistic, so only
			// the common object fields come before Framing.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Framing is stored as one byte holding the enum value, inside a container that also
			// carries a list of valid values.
			IPrimitiveBinaryFormatter<E3Framing> framingFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3Framing>();
			IDbBinaryFormatter framingDataFormatter = new DbDataValidListBinaryFormatter<E3Framing>(m_primitiveFormatterFactory, framingFormatter);
			framingDataFormatter.Deserialize(dbObject.Framing, reader, serializationConfiguration, polymorphicFormatter);
		}
		/// <summary>
		/// Serialize.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <param name="writer">The writer to use.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbE3ConfigurationCoupled dbObject = obj as DbE3ConfigurationCoupled;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE3ConfigurationCoupled", obj.GetType())));
			}
			// Must write the same fields in the same order that Deserialize reads them: the parent
			// fields first, then Framing.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// The enum is narrowed to a byte, so E3Framing values must fit in 0 to 255 for the
			// stored value to read back unchanged.
			IPrimitiveBinaryFormatter<E3Framing> framingFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3Framing>();
			IDbBinaryFormatter framingDataFormatter = new DbDataValidListBinaryFormatter<E3Framing>(m_primitiveFormatterFactory, framingFormatter);
			framingDataFormatter.Serialize(dbObject.Framing, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
		#region Implementation of IDbE3ConfigurationCoupledCommand
		/// <summary>
		/// Create a command for E3Framing.
		/// </summary>
		public ISerializedCommand CreateFramingCommand(E3Framing framing)
		{
			// The command is addressed to the same object ID this formatter was built with,
			// together with the argument 0.
			DbCommandBinaryWriter writer2 = new DbCommandBinaryWriter(m_dbObjectID, 0);
			// The payload is the framing value alone, as one byte, matching the byte encoding used
			// for stored records; values above 255 are truncated by the cast.
			writer2.Write((byte)framing);
			return writer2.Command;
		}
		#endregion
	}
}
