namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	using System;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

	/// <summary>
	/// TFSonetSdhLoPositionContainerTextFormatter.
	/// </summary>
	public class TFSonetSdhLoPositionContainerTextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="TFSonetSdhLoPositionContainerTextFormatter"/> class.
		/// </summary>
		public TFSonetSdhLoPositionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbTextFormatter Members

		/// <summary>
		/// Creates an object that will fill in with deserialization
		/// </summary>
		/// <param name="reader">An Attribute Reader to look at.</param>
		/// <param name="serializerInfo">The serializer to populate.</param>
		/// <returns>An object to be filled in via deserialization</returns>
		object IDbTextFormatter.CreateObject(
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo
			)
		{
			return new TFSonetSdhLoPositionContainer();
		}
		/// <summary>
		/// Deserializes an instance of the object from the cis file.
		/// </summary>
		/// <param name="obj">The object to deserialize</param>
		/// <param name="reader">A reader, which has been navigated to the right place in the tree.</param>
		/// <param name="serializationConfiguration">The serialization configuration that specifies the config to be used</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter used to deserialize references</param>
		/// <param name="serializerInfo">The serializer info.</param>
		void IDbTextFormatter.Deserialize(
			object obj,
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
			)
		{
			// One info object is reused for every lookup; each successful FindSerializer
			// overwrites it before the field that uses it is read.
			AttributeReader.SerializerInfo currentInfo = new AttributeReader.SerializerInfo();
			TFSonetSdhLoPositionContainer target = obj as TFSonetSdhLoPositionContainer;
			if (null == target)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFSonetSdhLoPositionContainer", obj.GetType())));
			}
			IDbTextFormatter formatter;
			formatter = new PositionElementTextFormatter(m_primitiveFormatterFactory);
			// Each section is looked up by name, so the order in the file does not matter; a
			// missing section leaves that field with its constructor default instead of raising an
			// error.
			if (reader.FindSerializer("Parent", serializerInfo, out currentInfo))
			{
				formatter.Deserialize(obj, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
			// Enum HO_TYPE
			IPrimitiveTextFormatter<HoType> hoFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
			IDbTextFormatter hoDataFormatter = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, hoFormatter);
			// The names searched for here must match the headers written in Serialize, or that
			// field is skipped without notice on load.
			if (reader.FindSerializer("Ho", serializerInfo, out currentInfo))
			{
				hoDataFormatter.Deserialize(target.Ho, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
			// Enum LO_TYPE
			IPrimitiveTextFormatter<LoType> loFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoType>();
			IDbTextFormatter loDataFormatter = new DbDataTextFormatter<LoType>(m_primitiveFormatterFactory, loFormatter);
			if (reader.FindSerializer("Lo", serializerInfo, out currentInfo))
			{
				loDataFormatter.Deserialize(target.Lo, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
			// UInt32 KVALUE
			IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			// One range-checked formatter is shared by all three indices, each found under its own
			// section name.
			IDbTextFormatter uint32DataFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
			if (reader.FindSerializer("KValue", serializerInfo, out currentInfo))
			{
				uint32DataFormatter.Deserialize(target.KValue, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
			if (reader.FindSerializer("LValue", serializerInfo, out currentInfo))
			{
				uint32DataFormatter.Deserialize(target.LValue, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
			if (reader.FindSerializer("MValue", serializerInfo, out currentInfo))
			{
				uint32DataFormatter.Deserialize(target.MValue, reader, currentInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		/// <summary>
		/// Serializes the container to the given stream using the text formatter
		/// </summary>
		/// <param name="obj">The object to Serialize</param>
		/// <param name="writer">The writer being used to write the data.</param>
		/// <param name="serializationConfiguration">The configuration to use.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter used to serialize references</param>
		void IDbTextFormatter.Serialize(
			object obj,
			AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
			)
		{
			TFSonetSdhLoPositionContainer target = obj as TFSonetSdhLoPositionContainer;
			if (null == target)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFSonetSdhLoPositionContainer", obj.GetType())));
			}
			IDbTextFormatter formatter;
			formatter = new PositionElementTextFormatter(m_primitiveFormatterFactory);
			// Every field is wrapped in a header carrying its formatter's version and a closing
			// footer, so the reader can locate it by name; the "Parent" section holds the base
			// position data.
			writer.AddSerializerHeader("Parent", formatter.Version);
			formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Enum HO_TYPE
			IPrimitiveTextFormatter<HoType> hoFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
			IDbTextFormatter hoDataFormatter = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, hoFormatter);
			writer.AddSerializerHeader("Ho", hoDataFormatter.Version);
			hoDataFormatter.Serialize(target.Ho, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Enum LO_TYPE
			IPrimitiveTextFormatter<LoType> loFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoType>();
			IDbTextFormatter loDataFormatter = new DbDataTextFormatter<LoType>(m_primitiveFormatterFactory, loFormatter);
			writer.AddSerializerHeader("Lo", loDataFormatter.Version);
			loDataFormatter.Serialize(target.Lo, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// UInt32 KValue
			IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			IDbTextFormatter uint32DataFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
			// The three indices share a formatter, so they are always written with the same
			// version number.
			writer.AddSerializerHeader("KValue", uint32DataFormatter.Version);
			uint32DataFormatter.Serialize(target.KValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("LValue", uint32DataFormatter.Version);
			uint32DataFormatter.Serialize(target.LValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("MValue", uint32DataFormatter.Version);
			uint32DataFormatter.Serialize(target.MValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Gets the version number.
		/// </summary>
		public uint Version
		{
			get
			{
				return 1;
			}
		}

		#endregion
	}
}
