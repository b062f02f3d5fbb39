/*
 * Converts a DbTopology to and from a binary stream, using the same field order for reading and
 * writing. The base database-object part goes first, then DirectionSelection as a CopyDirection
 * value. Next comes Topology as a valid-list of Topology values, then AllowedDirections as a
 * dictionary from Topology to TransmissionDirection. Each enum is handled by a formatter from the
 * factory's CreateEnumByteBinaryFormatter. The Topology formatter is shared between the list and
 * the dictionary keys, so Topology values are encoded the same way in both places.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class DbTopologyBinaryFormatter : IDbObjectBinaryFormatter<DbTopology>
    {
		#region Fields

		/// <summary>
		/// Passed to the base DbObjectBinaryFormatter on each call.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#endregion
		#region Constructors

		/// <summary>
		/// Both arguments are required; Guard checks objectID first.
		/// </summary>
		public DbTopologyBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion
		#region IDbObjectFormatter Implementation

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTopology();
		}

		DbTopology IDbObjectFormatter<DbTopology>.CreateDbObject()
		{
			return new DbTopology();
		}

		#endregion
		#region IDbBinaryFormatter Implementation

		/// <summary>
		/// The reader is not consulted; Deserialize fills the returned blank DbTopology afterwards.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbTopology();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// A wrong type gives null from the as-cast, and Guard.Throw then raises
			// InvalidCastException.
			var dbTopology = obj as DbTopology;
			if(null == dbTopology)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTopology", obj.GetType())));
			}

			IDbBinaryFormatter formatter1 = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			formatter1.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// The factory supplies the element formatter, and DbDataBinaryFormatter wraps it to
			// handle the DirectionSelection data object.
			IPrimitiveBinaryFormatter<CopyDirection> formatter2 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<CopyDirection>();
			IDbBinaryFormatter formatter3 = new DbDataBinaryFormatter<CopyDirection>(m_primitiveFormatterFactory, formatter2);
			formatter3.Deserialize(dbTopology.DirectionSelection, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<Topology> formatter4 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Topology>();
			// The same element formatter type is wrapped for a valid-list, so each list entry uses
			// the Topology enum encoding.
			IDbBinaryFormatter formatter5 = new DbDataValidListBinaryFormatter<Topology>(m_primitiveFormatterFactory, formatter4);
			formatter5.Deserialize(dbTopology.Topology, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<TransmissionDirection> formatter6 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TransmissionDirection>();
			// formatter4 serves again as the key formatter, so dictionary keys are read with the
			// same Topology encoding as the list above. formatter6 handles the values.
			IDbBinaryFormatter formatter7 = new DictionaryBinaryFormatter<Topology, TransmissionDirection>(m_primitiveFormatterFactory, formatter4, formatter6);
			formatter7.Deserialize(dbTopology.AllowedDirections, reader, serializationConfiguration, polymorphicFormatter);

		}

		/// <summary>
		/// Mirror of Deserialize. The four steps must stay in the same order in both methods,
		/// because the stream holds no field markers.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbTopology = obj as DbTopology;
			if(null == dbTopology)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTopology", obj.GetType())));
			}

			IDbBinaryFormatter formatter1 = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			formatter1.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<CopyDirection> formatter2 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<CopyDirection>();
			IDbBinaryFormatter formatter3 = new DbDataBinaryFormatter<CopyDirection>(m_primitiveFormatterFactory, formatter2);
			formatter3.Serialize(dbTopology.DirectionSelection, writer, serializationConfiguration, polymorphicFormatter);

			// formatter4 is built before formatter5 and is needed again by formatter7. It must
			// keep matching the key formatter used in Deserialize.
			IPrimitiveBinaryFormatter<Topology> formatter4 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Topology>();
			IDbBinaryFormatter formatter5 = new DbDataValidListBinaryFormatter<Topology>(m_primitiveFormatterFactory, formatter4);
			formatter5.Serialize(dbTopology.Topology, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<TransmissionDirection> formatter6 =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TransmissionDirection>();
			IDbBinaryFormatter formatter7 = new DictionaryBinaryFormatter<Topology, TransmissionDirection>(m_primitiveFormatterFactory, formatter4, formatter6);
			formatter7.Serialize(dbTopology.AllowedDirections, writer, serializationConfiguration, polymorphicFormatter);

		}

		#endregion

    }
}
