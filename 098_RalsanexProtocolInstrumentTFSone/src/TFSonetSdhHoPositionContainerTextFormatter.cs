/*
 * Writes and reads TFSonetSdhHoPositionContainer in the attribute text form, where each part sits
 * inside its own named section. For the inherited PositionElement data and for each of the ten
 * fields, Serialize writes a header holding the name and the nested formatter's Version, then the
 * nested content, then a footer. Deserialize looks up each section by name with FindSerializer and
 * reads only the sections it finds. A missing section leaves that field, or the inherited data,
 * untouched, and for an object from CreateObject that means the values the constructor gave it.
 * The names given to AddSerializerHeader and to FindSerializer must match exactly, or a field is
 * written but skipped on read.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using	Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public class TFSonetSdhHoPositionContainerTextFormatter: IDbTextFormatter
	{
		/// <summary>
		/// This factory supplies the text primitive formatters, and every nested formatter receives
		/// the same instance.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public TFSonetSdhHoPositionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// A missing factory fails here, at construction, rather than during the first
			// Serialize or Deserialize.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Ignores both the reader and serializerInfo and returns a blank container. Its fields are
		/// then filled in place by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
            return new TFSonetSdhHoPositionContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Serves as the out target of every FindSerializer call. Each successful lookup
			// overwrites it with that child section's info, which the matching Deserialize then
			// reads from.
			AttributeReader.SerializerInfo childSerializerInfo = default(AttributeReader.SerializerInfo);

            // An object of any type other than the container, or a subclass of it, gets
            // Guard.Throw with an InvalidCastException.
            TFSonetSdhHoPositionContainer cast = obj as TFSonetSdhHoPositionContainer;
			if (cast == null)
			{
				Guard.Throw(new InvalidCastException("Could not cast " + obj.GetType() + " into TFSonetSdhHoPositionContainer"));
			}

			// The parent formatter is created even when no Parent section exists. In that case the
			// inherited PositionElement data keeps the values it already had.
			IDbTextFormatter parentFormatter = new PositionElementTextFormatter(m_primitiveFormatterFactory);
			// The lookup runs inside the section described by serializerInfo. The nested formatter
			// then receives the child's info rather than the container's.
			if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
			{
            	parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<RateType> rateHelper = m_primitiveFormatterFactory.CreateEnumTextFormatter<RateType>();
			IDbTextFormatter rateFormatter = new DbDataTextFormatter<RateType>(m_primitiveFormatterFactory, rateHelper);
			// "Rate" must match the name Serialize passes to AddSerializerHeader. If it is renamed
			// on only one side, Rate is silently skipped when read.
			if (reader.FindSerializer("Rate", serializerInfo, out childSerializerInfo))
			{
				rateFormatter.Deserialize(cast.Rate, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<HoType> hoHelper = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
			IDbTextFormatter hoFormatter = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, hoHelper);
			if (reader.FindSerializer("Ho", serializerInfo, out childSerializerInfo))
			{
				hoFormatter.Deserialize(cast.Ho, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// One uint helper serves both the valid-range formatter and the plain DbData formatter
			// created below.
			IPrimitiveTextFormatter<uint> uint32Helper = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			IDbTextFormatter dbDataValidRangeUint32Formatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// AValue 
			if (reader.FindSerializer("AValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.AValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// BValue 
			if (reader.FindSerializer("BValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.BValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// BValueStep and SequentialValueStep are DbData<uint> rather than valid-range objects,
			// so they use this formatter instead of dbDataValidRangeUint32Formatter.
			IDbTextFormatter dbDataUint32Formatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// BValueStep
			if (reader.FindSerializer("BValueStep", serializerInfo, out childSerializerInfo))
			{
				dbDataUint32Formatter.Deserialize(cast.BValueStep, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// CValue 
			if (reader.FindSerializer("CValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.CValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// DValue 
			if (reader.FindSerializer("DValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.DValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// EValue 
			if (reader.FindSerializer("EValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.EValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// SequentialValue 
			if (reader.FindSerializer("SequentialValue", serializerInfo, out childSerializerInfo))
			{
				dbDataValidRangeUint32Formatter.Deserialize(cast.SequentialValue, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// SequentialValueStep
			if (reader.FindSerializer("SequentialValueStep", serializerInfo, out childSerializerInfo))
			{
				dbDataUint32Formatter.Deserialize(cast.SequentialValueStep, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Every section follows the same pattern: AddSerializerHeader with a name and the nested
		/// formatter's Version, then that formatter's Serialize, then exactly one
		/// AddSerializerFooter. Leaving out a footer or adding an extra one would misplace every
		/// later section.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            TFSonetSdhHoPositionContainer cast = obj as TFSonetSdhHoPositionContainer;
			if (cast == null)
			{
				Guard.Throw(new InvalidCastException("Could not cast " + obj.GetType() + " into TFSonetSdhHoPositionContainer"));
			}

			// Parent
			IDbTextFormatter parentFormatter = new PositionElementTextFormatter(m_primitiveFormatterFactory);
			// The header for the inherited data carries the Version of
			// PositionElementTextFormatter rather than this class's Version. Deserialize finds
			// this section under the name "Parent".
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Rate
			IPrimitiveTextFormatter<RateType> rateHelper = m_primitiveFormatterFactory.CreateEnumTextFormatter<RateType>();
			IDbTextFormatter rateFormatter = new DbDataTextFormatter<RateType>(m_primitiveFormatterFactory, rateHelper);
			// Each field's header takes its Version from the formatter that writes its content.
			// For example, AValue, BValue, CValue, DValue, EValue and SequentialValue all record
			// dbDataValidRangeUint32Formatter.Version.
			writer.AddSerializerHeader("Rate", rateFormatter.Version);
			rateFormatter.Serialize(cast.Rate, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Ho
			IPrimitiveTextFormatter<HoType> hoHelper = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
			IDbTextFormatter hoFormatter = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, hoHelper);
			writer.AddSerializerHeader("Ho", hoFormatter.Version);
			hoFormatter.Serialize(cast.Ho, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// As in Deserialize, one uint helper is shared by the valid-range formatter and the
			// plain DbData formatter.
			IPrimitiveTextFormatter<uint> uint32Helper = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			IDbTextFormatter dbDataValidRangeUint32Formatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// AValue 
			writer.AddSerializerHeader("AValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.AValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// BValue 
			writer.AddSerializerHeader("BValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.BValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// BValueStep
			IDbTextFormatter dbDataUint32Formatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			writer.AddSerializerHeader("BValueStep", dbDataUint32Formatter.Version);
			dbDataUint32Formatter.Serialize(cast.BValueStep, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// CValue 
			writer.AddSerializerHeader("CValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.CValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// DValue 
			writer.AddSerializerHeader("DValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.DValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// EValue 
			writer.AddSerializerHeader("EValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.EValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// SequentialValue 
			writer.AddSerializerHeader("SequentialValue", dbDataValidRangeUint32Formatter.Version);
			dbDataValidRangeUint32Formatter.Serialize(cast.SequentialValue, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// SequentialValueStep
			writer.AddSerializerHeader("SequentialValueStep", dbDataUint32Formatter.Version);
			dbDataUint32Formatter.Serialize(cast.SequentialValueStep, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

		}

    	/// <summary>
    	/// This formatter's own layout version is fixed at 1. This class never reads it, but it
    	/// passes each nested formatter's Version to AddSerializerHeader in the same way.
    	/// </summary>
    	public uint Version
    	{
    		get { return 1; }
    	}
	}
}
