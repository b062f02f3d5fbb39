/*
 * Converts a DbDs1LoopcodeStatisticTx to and from the binary database format. The inherited part
 * is handed to DbObjectBinaryFormatter, and then the class's own two fields are handled: the
 * loopcode injection state as a byte enum and the progress percentage as a double inside a
 * valid-range wrapper. Serialize and Deserialize run these three steps in the same order. Each
 * call builds fresh field formatters, so the only state kept between calls is the factory and
 * object ID fixed at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Database binary formatter for DbDs1LoopcodeStatisticTx.
	/// This file has been automatically generated. Do not manually edit.
	/// </summary>
	public class DbDs1LoopcodeStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1LoopcodeStatisticTx>
	{
		/// <summary>
		/// Configuration constructor.
		/// </summary>
		public DbDs1LoopcodeStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both dependencies are checked before either is stored, and both are then reused on
			// every Serialize and Deserialize call.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter interface
		/// <summary>
		/// Both CreateDbObject variants return a newly constructed object; the typed one spares
		/// callers a cast.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs1LoopcodeStatisticTx();
		}

		DbDs1LoopcodeStatisticTx IDbObjectFormatter<DbDs1LoopcodeStatisticTx>.CreateDbObject()
		{
			return new DbDs1LoopcodeStatisticTx();
		}
		#endregion

		#region IDbBinaryFormatter interface
		/// <summary>
		/// The reader is not consulted. The object starts blank and gets its content only when
		/// Deserialize is called on it.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbDs1LoopcodeStatisticTx();
		}

		/// <summary>
		/// Fills the instance the caller supplies. Nothing is returned, so the caller keeps the
		/// same object and each step below adds part of its content from the reader.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1LoopcodeStatisticTx dbObject = obj as DbDs1LoopcodeStatisticTx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeStatisticTx", obj.GetType())));
			}

			// The inherited fields come first and use this formatter's object ID, so the base
			// portion of the stream is read the same way DbObjectBinaryFormatter writes it.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// The property's current value is passed in and nothing is assigned back, so the field
			// formatter updates that existing value instead of replacing it.
			IPrimitiveBinaryFormatter<LoopcodeInjectionState> loopcodeInjectionCurrentStateFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeInjectionState>();
			IDbBinaryFormatter loopcodeInjectionCurrentStateFormatter = new DbDataBinaryFormatter<LoopcodeInjectionState>(m_primitiveFormatterFactory, loopcodeInjectionCurrentStateFormatterPrimitive);
			loopcodeInjectionCurrentStateFormatter.Deserialize(dbObject.LoopcodeInjectionCurrentState, reader, serializationConfiguration, polymorphicFormatter);
			// The percentage goes through the valid-range wrapper rather than the plain data
			// formatter used for the state, so it must be read back through the same wrapper.
			IPrimitiveBinaryFormatter<double> loopcodeCurrentStateProgressPercentageFormatterPrimitive = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			IDbBinaryFormatter loopcodeCurrentStateProgressPercentageFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, loopcodeCurrentStateProgressPercentageFormatterPrimitive);
			loopcodeCurrentStateProgressPercentageFormatter.Deserialize(dbObject.LoopcodeCurrentStateProgressPercentage, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Writes parent, then state, then percentage. No field names are written to the binary
		/// stream, so this order must stay identical to Deserialize. If one side is reordered
		/// alone, the reader takes bytes meant for another field.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1LoopcodeStatisticTx dbObject = obj as DbDs1LoopcodeStatisticTx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeStatisticTx", obj.GetType())));
			}

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// The state uses the byte enum formatter. A change of primitive here changes the
			// stored layout and must be made in Deserialize as well.
			IPrimitiveBinaryFormatter<LoopcodeInjectionState> loopcodeInjectionCurrentStateFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeInjectionState>();
			IDbBinaryFormatter loopcodeInjectionCurrentStateFormatter = new DbDataBinaryFormatter<LoopcodeInjectionState>(m_primitiveFormatterFactory, loopcodeInjectionCurrentStateFormatterPrimitive);
			loopcodeInjectionCurrentStateFormatter.Serialize(dbObject.LoopcodeInjectionCurrentState, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<double> loopcodeCurrentStateProgressPercentageFormatterPrimitive = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			IDbBinaryFormatter loopcodeCurrentStateProgressPercentageFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, loopcodeCurrentStateProgressPercentageFormatterPrimitive);
			loopcodeCurrentStateProgressPercentageFormatter.Serialize(dbObject.LoopcodeCurrentStateProgressPercentage, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion

		/// <summary>
		/// Passed only to the parent formatter; the field formatters need just the factory.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
	}
}
