/*
 * Text counterpart of the binary formatter for TFDsnPdhPositionContainer. Each of its six members
 * goes into a named section: a header with the member name and the member formatter's version, the
 * member's content, and a footer. Deserialize looks up each name under the parent section and
 * passes the found child section to the member formatter. A member with no section stays in the
 * empty state its constructor gave it. Mapping uses a DbDataTextFormatter over the enum text
 * formatter, and the five ranges share one DbDataValidRangeTextFormatter<uint>.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class TFDsnPdhPositionContainerTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Supplies the enum and uint text formatters and is passed into the nested DbData and
        /// valid-range formatters; it is set once in the constructor.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public TFDsnPdhPositionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected through Guard before it can be stored.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        /// <summary>
        /// Returns an empty container whose members already exist, so Deserialize can fill them in
        /// place.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new TFDsnPdhPositionContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Out target for every FindSerializer call; each lookup overwrites it, and it is used
            // only after a successful lookup.
            AttributeReader.SerializerInfo childSerializerInfo;

            // An object of any other type is reported through Guard.Throw with an
            // InvalidCastException naming that type.
            TFDsnPdhPositionContainer o = obj as TFDsnPdhPositionContainer;
            if (o == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into TFDsnPdhPositionContainer", obj.GetType())));
            }

            // The enum text formatter handles the DsnPdhMapping value and is wrapped by
            // DbDataTextFormatter, which receives the whole o.Mapping object.
            IPrimitiveTextFormatter<DsnPdhMapping> enumStateUnknownFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhMapping>();
            IDbTextFormatter onDemandUIntFormatter = new DbDataTextFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, enumStateUnknownFormatter);

            // The child section, not the parent serializerInfo, is passed on, so the nested
            // formatter reads only within the Mapping section.
            if (reader.FindSerializer("Mapping", serializerInfo, out childSerializerInfo))
            {
                onDemandUIntFormatter.Deserialize(o.Mapping, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // A single valid-range formatter over uint serves all five range members, because they
            // share one type.
            IPrimitiveTextFormatter<uint> uInt32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter validRangeFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uInt32Formatter);

            // Each range is searched for by its own name; an absent section leaves that range as
            // the constructor created it, so text without some of these names still loads.
            if (reader.FindSerializer("Ds2NumberInDs3", serializerInfo, out childSerializerInfo))
            {
                validRangeFormatter.Deserialize(o.Ds2NumberInDs3, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("E1Ds1NumberInDs2", serializerInfo, out childSerializerInfo))
            {
                validRangeFormatter.Deserialize(o.E1Ds1NumberInDs2, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("E3TimeSlotInE4", serializerInfo, out childSerializerInfo))
            {
                validRangeFormatter.Deserialize(o.E3TimeSlotInE4, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("E2TimeSlotInE3", serializerInfo, out childSerializerInfo))
            {
                validRangeFormatter.Deserialize(o.E2TimeSlotInE3, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("E1TimeSlotInE2", serializerInfo, out childSerializerInfo))
            {
                validRangeFormatter.Deserialize(o.E1TimeSlotInE2, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes six sections in the order Mapping, Ds2NumberInDs3, E1Ds1NumberInDs2,
        /// E3TimeSlotInE4, E2TimeSlotInE3, E1TimeSlotInE2. The names must match the ones
        /// Deserialize searches for, or that member is skipped on load.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnPdhPositionContainer o = obj as TFDsnPdhPositionContainer;
            if (o == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into TFDsnPdhPositionContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<DsnPdhMapping> enumStateUnknownFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhMapping>();
            IDbTextFormatter onDemandUIntFormatter = new DbDataTextFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, enumStateUnknownFormatter);

            // The header records the nested formatter's Version, not this class's Version, and the
            // footer after Serialize closes the Mapping section.
            writer.AddSerializerHeader("Mapping", onDemandUIntFormatter.Version);
            onDemandUIntFormatter.Serialize(o.Mapping, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> uInt32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter validRangeFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uInt32Formatter);

            // Every range uses the same header, content and footer pattern, with
            // validRangeFormatter's Version in each header.
            writer.AddSerializerHeader("Ds2NumberInDs3", validRangeFormatter.Version);
            validRangeFormatter.Serialize(o.Ds2NumberInDs3, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("E1Ds1NumberInDs2", validRangeFormatter.Version);
            validRangeFormatter.Serialize(o.E1Ds1NumberInDs2, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("E3TimeSlotInE4", validRangeFormatter.Version);
            validRangeFormatter.Serialize(o.E3TimeSlotInE4, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("E2TimeSlotInE3", validRangeFormatter.Version);
            validRangeFormatter.Serialize(o.E2TimeSlotInE3, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("E1TimeSlotInE2", validRangeFormatter.Version);
            validRangeFormatter.Serialize(o.E1TimeSlotInE2, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Constant 1 for this formatter; Deserialize here does not check it, though an enclosing
        /// text formatter can place it in this object's section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
