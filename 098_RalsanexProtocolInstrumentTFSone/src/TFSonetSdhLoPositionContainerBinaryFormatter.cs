namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	using System;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

	/// <summary>
	/// TFSonetSdhLoPositionContainerBinaryFormatter.
	/// </summary>
	public class TFSonetSdhLoPositionContainerBinaryFormatter : IDbBinaryFormatter
	{
		/// <summary>
		/// The binary formatter keeps no per-object state, only this factory, so one instance can
		/// serialize many containers.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="TFSonetSdhLoPositionContainerBinaryFormatter"/> class.
		/// </summary>
		public TFSonetSdhLoPositionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
            // A null factory is rejected here so that the failure shows at construction and not on
            // the first read or write.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		/// <summary>
		/// Creates an object that will fill in with deserialization
		/// </summary>
		/// <param name="reader">The reader being used for the database access</param>
		/// <returns>An object to be filled in via deserialization</returns>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			// The reader is not consulted; an empty container is returned and then filled field by
			// field in Deserialize.
			return new TFSonetSdhLoPositionContainer();
		}
		/// <summary>
		/// Deserializes an instance of the object from the reader.
		/// </summary>
		/// <param name="obj">The object to deserialize</param>
		/// <param name="reader">The reader being used for the database access</param>
		/// <param name="serializationConfiguration">The serialization configuration that specifies the config to be used</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter used to deserialize references</param>
		void IDbBinaryFormatter.Deserialize(
			object obj,
			IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
			)
		{
			// A wrong object type is reported as an invalid cast instead of a null reference on
			// the first field access.
			TFSonetSdhLoPositionContainer target = obj as TFSonetSdhLoPositionContainer;
			if (null == target)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFSonetSdhLoPositionContainer", obj.GetType())));
			}
			IDbBinaryFormatter formatter;
			// The base position data is read first because Serialize writes it first; the binary
			// form has no field names, so reading in any other order would misread every value
			// that follows.
			formatter = new PositionElementBinaryFormatter(m_primitiveFormatterFactory);
			formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			// Enum HO_TYPE
			IPrimitiveBinaryFormatter<HoType> hoFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoDataFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoFormatter);
			hoDataFormatter.Deserialize(target.Ho, reader, serializationConfiguration, polymorphicFormatter);
			// Enum LO_TYPE
			IPrimitiveBinaryFormatter<LoType> loFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoType>();
			IDbBinaryFormatter loDataFormatter = new DbDataBinaryFormatter<LoType>(m_primitiveFormatterFactory, loFormatter);
			loDataFormatter.Deserialize(target.Lo, reader, serializationConfiguration, polymorphicFormatter);
			// UInt32 KValue
			IPrimitiveBinaryFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			// One formatter reads the three indices in the fixed order K, L, M; swapping these
			// calls would silently swap the stored values.
			IDbBinaryFormatter uint32DataFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
			uint32DataFormatter.Deserialize(target.KValue, reader, serializationConfiguration, polymorphicFormatter);
			uint32DataFormatter.Deserialize(target.LValue, reader, serializationConfiguration, polymorphicFormatter);
			uint32DataFormatter.Deserialize(target.MValue, reader, serializationConfiguration, polymorphicFormatter);
		}
		/// <summary>
		/// Serializes an instance of the object out to the database
		/// </summary>
		/// <param name="obj">The object to Serialize</param>
		/// <param name="writer">The writer being used for the database access</param>
		/// <param name="serializationConfiguration">The serialization configuration that specifies the config that is in use</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter used to serialize references</param>
		void IDbBinaryFormatter.Serialize(
			object obj,
			IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
			)
		{
			TFSonetSdhLoPositionContainer target = obj as TFSonetSdhLoPositionContainer;
			if (null == target)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFSonetSdhLoPositionContainer", obj.GetType())));
			}
			IDbBinaryFormatter formatter;
			// Base position data is written ahead of this type's own fields, matching the read
			// order in Deserialize.
			formatter = new PositionElementBinaryFormatter(m_primitiveFormatterFactory);
			formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			// Enum HoTyp
			IPrimitiveBinaryFormatter<HoType> hoFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoDataFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoFormatter);
			hoDataFormatter.Serialize(target.Ho, writer, serializationConfiguration, polymorphicFormatter);
			// Enum LoType
			IPrimitiveBinaryFormatter<LoType> loFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoType>();
			IDbBinaryFormatter loDataFormatter = new DbDataBinaryFormatter<LoType>(m_primitiveFormatterFactory, loFormatter);
			loDataFormatter.Serialize(target.Lo, writer, serializationConfiguration, polymorphicFormatter);
			// UInt32 KValue
			IPrimitiveBinaryFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			// K, L and M are written back to back with no separators; this order must match the
			// reads in Deserialize exactly.
			IDbBinaryFormatter uint32DataFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
			uint32DataFormatter.Serialize(target.KValue, writer, serializationConfiguration, polymorphicFormatter);
			uint32DataFormatter.Serialize(target.LValue, writer, serializationConfiguration, polymorphicFormatter);
			uint32DataFormatter.Serialize(target.MValue, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
