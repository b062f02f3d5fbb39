/*
 * Reads and writes a DbInterfaceSetup to a binary stream. Unlike the text form, the stream has no
 * named sections. Serialize writes the base object part through DbObjectBinaryFormatter and then
 * InterfaceSelection as a valid list of enum values. Deserialize reads the same parts in the same
 * order with the same formatters, because values are matched only by their position in the stream.
 * The object ID given at construction is passed to the base formatter on every call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbInterfaceSetupBinaryFormatter : IDbObjectBinaryFormatter<DbInterfaceSetup>
	{
		/// <summary>
		/// Passed to every DbObjectBinaryFormatter this class creates, so the base part is read and
		/// written under this ID.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;


        public DbInterfaceSetupBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked up front, so a missing one fails at construction
            // rather than during serialization.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;

        }

        #region Overrides of IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbInterfaceSetup();
        }
        DbInterfaceSetup IDbObjectFormatter<DbInterfaceSetup>.CreateDbObject()
        {
            return new DbInterfaceSetup();
        }
		#endregion

		#region Overrides of IDbBinaryFormatter

		/// <summary>
		/// No bytes are consumed here; the stream is read only by Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
            return new DbInterfaceSetup();
        }
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            var dbTyped = obj as DbInterfaceSetup;

            if (dbTyped == null)
            {
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbInterfaceSetup", obj.GetType())));
            }

			// The base part comes first because Serialize writes it first, so the reader is
			// positioned correctly for InterfaceSelection only after it.
			IDbBinaryFormatter binaryFormatterOfBaseObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			binaryFormatterOfBaseObject.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			// Must use the same byte enum formatter and valid-list wrapper as Serialize, or the
			// bytes read will not line up with the bytes written.
			var serializerOfInterfaceSelection = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<InterfaceType>();
			IDbBinaryFormatter formatterOfInterfaceSelection = new DbDataValidListBinaryFormatter<InterfaceType>(m_primitiveFormatterFactory, serializerOfInterfaceSelection);
			formatterOfInterfaceSelection.Deserialize(dbTyped.InterfaceSelection, reader, serializationConfiguration, polymorphicFormatter);
		}
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            var dbTyped = obj as DbInterfaceSetup;

            if (dbTyped == null)
            {
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbInterfaceSetup", obj.GetType())));
            }

			IDbBinaryFormatter binaryFormatterOfBaseObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			binaryFormatterOfBaseObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			// Written last, after the base part, in the order Deserialize expects.
			var serializerOfInterfaceSelection = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<InterfaceType>();
			IDbBinaryFormatter formatterOfInterfaceSelection = new DbDataValidListBinaryFormatter<InterfaceType>(m_primitiveFormatterFactory, serializerOfInterfaceSelection);
			formatterOfInterfaceSelection.Serialize(dbTyped.InterfaceSelection, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
	}
}
