/*
 * Writes and reads a TFDsnPdhPositionContainer as an unnamed, positional binary sequence. The
 * Mapping member comes first, handled by a DbDataBinaryFormatter built over the factory's
 * enum-byte formatter for DsnPdhMapping. The five DbDataValidRange<uint> members follow in a fixed
 * order through a single DbDataValidRangeBinaryFormatter<uint>. Because nothing in the stream
 * names the members, Deserialize must read in exactly the order Serialize writes. Deserialize
 * fills the member objects that the instance already holds instead of assigning new ones.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class TFDsnPdhPositionContainerBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Supplies the primitive formatters and is also passed into the nested DbData and
        /// valid-range formatters; it is set once and shared by every call.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public TFDsnPdhPositionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected through Guard before it can be stored.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the new container's constructor already creates every
        /// member object that Deserialize then fills.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TFDsnPdhPositionContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a TFDsnPdhPositionContainer is reported through Guard.Throw
            // with an InvalidCastException naming its actual type.
            TFDsnPdhPositionContainer o = obj as TFDsnPdhPositionContainer;
            if (o == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFDsnPdhPositionContainer", obj.GetType())));
            }

            // The mapping enum's values go through the factory's enum-byte formatter, which is
            // handed to DbDataBinaryFormatter together with the factory so it can process the
            // whole DbData<DsnPdhMapping> object.
            IPrimitiveBinaryFormatter<DsnPdhMapping> mappingTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhMapping>();
            IDbBinaryFormatter onDemandUIntFormatter = new DbDataBinaryFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingTypeFormatter);
            // Mapping is read first because Serialize writes it first; the stream has no names to
            // find it by.
            onDemandUIntFormatter.Deserialize(o.Mapping, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> uInt32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // All five range members share the type DbDataValidRange<uint>, so one formatter
            // instance serves each of them.
            IDbBinaryFormatter validRangeFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uInt32Formatter);
            // This order must match the Serialize calls below exactly. Swapping two lines on one
            // side only would load each value into the other member, and adding or removing a
            // member on one side only would misalign every later read.
            validRangeFormatter.Deserialize(o.Ds2NumberInDs3, reader, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Deserialize(o.E1Ds1NumberInDs2, reader, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Deserialize(o.E3TimeSlotInE4, reader, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Deserialize(o.E2TimeSlotInE3, reader, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Deserialize(o.E1TimeSlotInE2, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize: it builds the same two formatters and writes Mapping and then the
        /// five ranges in the same sequence.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnPdhPositionContainer o = obj as TFDsnPdhPositionContainer;
            if (o == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into TFDsnPdhPositionContainer", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<DsnPdhMapping> mappingTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhMapping>();
            IDbBinaryFormatter onDemandUIntFormatter = new DbDataBinaryFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingTypeFormatter);
            onDemandUIntFormatter.Serialize(o.Mapping, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> uInt32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter validRangeFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uInt32Formatter);
            // Keep this sequence identical to the Deserialize calls above, since position is the
            // only thing that links a written value to its member.
            validRangeFormatter.Serialize(o.Ds2NumberInDs3, writer, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Serialize(o.E1Ds1NumberInDs2, writer, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Serialize(o.E3TimeSlotInE4, writer, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Serialize(o.E2TimeSlotInE3, writer, serializationConfiguration, polymorphicFormatter);
            validRangeFormatter.Serialize(o.E1TimeSlotInE2, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
