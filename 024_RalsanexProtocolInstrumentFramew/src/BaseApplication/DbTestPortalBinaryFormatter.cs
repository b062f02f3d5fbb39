/*
 * Converts a DbTestPortal to and from a binary stream by running field formatters in a fixed
 * sequence. The base database-object part goes first, through DbObjectBinaryFormatter with the
 * stored object ID. Next comes the TestTemplateID string value, then the
 * ResetCurrentTestTemplateToFactoryDefaultOperation container of OperationState. No field names or
 * markers are written here, so Deserialize must read fields in exactly the order Serialize writes
 * them. The factory and object ID are fixed at construction, and new sub-formatters are built on
 * every call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestPortalBinaryFormatter : IDbObjectBinaryFormatter<DbTestPortal>
    {
		#region Fields

		/// <summary>
		/// Passed to the base DbObjectBinaryFormatter on each Serialize and Deserialize call.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#endregion
		#region Constructors

		/// <summary>
		/// Both arguments are required; Guard checks objectID first, so when both are null the
		/// error names objectID.
		/// </summary>
		public DbTestPortalBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion
		#region IDbObjectFormatter Implementation

		/// <summary>
		/// Both CreateDbObject versions return a new, unfilled DbTestPortal. They are explicit
		/// interface implementations, so callers reach them only through the interface types.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTestPortal();
		}

		DbTestPortal IDbObjectFormatter<DbTestPortal>.CreateDbObject()
		{
			return new DbTestPortal();
		}

		#endregion
		#region IDbBinaryFormatter Implementation

		/// <summary>
		/// The reader is not consulted here; the empty object is filled by a later Deserialize
		/// call.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbTestPortal();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// A wrong type gives null from the as-cast, and Guard.Throw then raises
			// InvalidCastException naming the actual type.
			var dbTestPortal = obj as DbTestPortal;
			if(null == dbTestPortal)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestPortal", obj.GetType())));
			}

			// Base fields are read before the portal's own fields, matching the write order in
			// Serialize.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<string> stringFormatter =  m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			IDbBinaryFormatter templateIdFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			// The stored TestTemplateID object is filled in place; the property itself is never
			// reassigned.
			templateIdFormatter.Deserialize(dbTestPortal.TestTemplateID, reader, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter resetOperationFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			resetOperationFormatter.Deserialize(dbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation, reader, serializationConfiguration, polymorphicFormatter);

		}

		/// <summary>
		/// Mirror of Deserialize. Reordering steps in one method without the other would misalign
		/// every later field in the stream.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbTestPortal = obj as DbTestPortal;
			if(null == dbTestPortal)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestPortal", obj.GetType())));
			}

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<string> stringFormatter =  m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			IDbBinaryFormatter templateIdFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			templateIdFormatter.Serialize(dbTestPortal.TestTemplateID, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter resetOperationFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			resetOperationFormatter.Serialize(dbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation, writer, serializationConfiguration, polymorphicFormatter);

		}

		#endregion
    }
}
