/*
 * Writes and reads TFSonetSdhHoPositionContainer as a binary stream laid out purely by position.
 * The formatter adds no field names or separators of its own. Serialize first runs
 * PositionElementBinaryFormatter on the inherited part, then writes Rate and Ho through enum
 * formatters, then writes the eight uint fields in a fixed order. Deserialize reads the same
 * sequence back into an existing object, which CreateObject supplies empty. Nothing in the stream
 * tells the fields apart, so both methods must keep exactly the same order and the same formatter
 * for each field. If one side changes, every later field is read from the wrong place. Nested
 * formatters are rebuilt on every call from the injected factory.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using	Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public class TFSonetSdhHoPositionContainerBinaryFormatter: IDbBinaryFormatter
	{
		/// <summary>
		/// This factory supplies the primitive formatters. It is also passed to every nested
		/// formatter, so all parts encode primitives through the same factory.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public TFSonetSdhHoPositionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			// A missing factory fails here, at construction, rather than on the first Serialize or
			// Deserialize.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Ignores the reader and returns a blank container. Its fields are then filled in place by
		/// Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
            return new TFSonetSdhHoPositionContainer();
		}

   		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            // An object of any type other than the container, or a subclass of it, gets
            // Guard.Throw with an InvalidCastException.
            TFSonetSdhHoPositionContainer cast = obj as TFSonetSdhHoPositionContainer;
			if (cast == null)
			{
				Guard.Throw(new InvalidCastException("Could not cast " + obj.GetType() + " into TFSonetSdhHoPositionContainer"));
			}

			// The inherited PositionElement data comes first in the stream, so the base formatter
			// must read it before any of this class's fields.
			IDbBinaryFormatter parentFormatter = new PositionElementBinaryFormatter(m_primitiveFormatterFactory);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Rate is read before Ho, which matches the order Serialize writes them in.
			IPrimitiveBinaryFormatter<RateType> rateHelper = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RateType>();
			IDbBinaryFormatter rateFormatter = new DbDataBinaryFormatter<RateType>(m_primitiveFormatterFactory, rateHelper);
			rateFormatter.Deserialize(cast.Rate, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<HoType> hoHelper = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoHelper);
			hoFormatter.Deserialize(cast.Ho, reader, serializationConfiguration, polymorphicFormatter);

			// One uint helper serves both the valid-range formatter and the plain DbData formatter
			// that is created further down.
			IPrimitiveBinaryFormatter<uint> uint32Helper = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			IDbBinaryFormatter dbDataValidRangeUint32Formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// AValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.AValue, reader, serializationConfiguration, polymorphicFormatter);

			// BValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.BValue, reader, serializationConfiguration, polymorphicFormatter);

			// Only BValueStep and SequentialValueStep use this formatter, because those two fields
			// are DbData<uint> rather than valid-range objects. BValueStep is read between BValue
			// and CValue because Serialize writes it there.
			IDbBinaryFormatter dbDataUint32Formatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// BValueStep
			dbDataUint32Formatter.Deserialize(cast.BValueStep, reader, serializationConfiguration, polymorphicFormatter);

			// CValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.CValue, reader, serializationConfiguration, polymorphicFormatter);

			// DValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.DValue, reader, serializationConfiguration, polymorphicFormatter);

			// EValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.EValue, reader, serializationConfiguration, polymorphicFormatter);

			// SequentialValue 
			dbDataValidRangeUint32Formatter.Deserialize(cast.SequentialValue, reader, serializationConfiguration, polymorphicFormatter);

			// SequentialValueStep
			dbDataUint32Formatter.Deserialize(cast.SequentialValueStep, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Writes the sequence that Deserialize expects: parent data, Rate, Ho, AValue, BValue,
		/// BValueStep, CValue, DValue, EValue, SequentialValue, SequentialValueStep. Any change
		/// here has to be mirrored there.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            TFSonetSdhHoPositionContainer cast = obj as TFSonetSdhHoPositionContainer;
			if (cast == null)
			{
				Guard.Throw(new InvalidCastException("Could not cast " + obj.GetType() + " into TFSonetSdhHoPositionContainer"));
			}

			IDbBinaryFormatter parentFormatter = new PositionElementBinaryFormatter(m_primitiveFormatterFactory);
			// The base part goes first so that Deserialize can hand the start of the stream to
			// PositionElementBinaryFormatter.
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<RateType> rateHelper = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RateType>();
			IDbBinaryFormatter rateFormatter = new DbDataBinaryFormatter<RateType>(m_primitiveFormatterFactory, rateHelper);
			rateFormatter.Serialize(cast.Rate, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<HoType> hoHelper = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoHelper);
			hoFormatter.Serialize(cast.Ho, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<uint> uint32Helper = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			IDbBinaryFormatter dbDataValidRangeUint32Formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// AValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.AValue, writer, serializationConfiguration, polymorphicFormatter);

			// BValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.BValue, writer, serializationConfiguration, polymorphicFormatter);

			// BValueStep
			IDbBinaryFormatter dbDataUint32Formatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Helper);
			// Writing BValueStep here, after BValue and before CValue, keeps the stream in the
			// same order Deserialize reads it.
			dbDataUint32Formatter.Serialize(cast.BValueStep, writer, serializationConfiguration, polymorphicFormatter);

			// CValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.CValue, writer, serializationConfiguration, polymorphicFormatter);

			// DValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.DValue, writer, serializationConfiguration, polymorphicFormatter);

			// EValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.EValue, writer, serializationConfiguration, polymorphicFormatter);

			// SequentialValue 
			dbDataValidRangeUint32Formatter.Serialize(cast.SequentialValue, writer, serializationConfiguration, polymorphicFormatter);

			// SequentialValueStep
			dbDataUint32Formatter.Serialize(cast.SequentialValueStep, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
