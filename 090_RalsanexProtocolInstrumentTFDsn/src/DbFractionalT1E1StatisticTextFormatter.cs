/*
 * Reads and writes a DbFractionalT1E1Statistic as text in two named sections. The "Parent" section
 * is handled by DbObjectTextFormatter for the base object data, and the
 * "NumberOfTimeslotsAreEqual" section by a boolean DbDataTextFormatter. Serialize wraps each
 * section in a header carrying that formatter's Version and closes it with a footer. Deserialize
 * finds each section by name in the reader and fills the object passed in. The primitive formatter
 * factory given to the constructor is shared with every nested formatter, and those formatters are
 * built fresh on each call.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbFractionalT1E1StatisticTextFormatter :
        IDbObjectTextFormatter<DbFractionalT1E1Statistic>
    {
        /// <summary>
        /// Handed to each nested formatter, so the parent section and the field section use the
        /// same primitive text rules.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbFractionalT1E1StatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory,"primitiveFormatterFactory");
 
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
 
        #region IDbObjectFormatter<DbFractionalT1E1Statistic> Members
 
        /// <summary>
        /// Both CreateDbObject forms and CreateObject return a new empty statistic; CreateObject
        /// does not read the reader or serializer info passed to it.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbFractionalT1E1Statistic();
        }

        DbFractionalT1E1Statistic IDbObjectFormatter<DbFractionalT1E1Statistic>.CreateDbObject()
        {
            return new DbFractionalT1E1Statistic();
        }
        #endregion
 
        #region IDbTextFormatter Members
 
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbFractionalT1E1Statistic();
        }
 
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFractionalT1E1Statistic dbFractionalT1E1Statistic = obj as DbFractionalT1E1Statistic;
            if (dbFractionalT1E1Statistic == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbFractionalT1E1Statistic", obj.GetType())));
            }

            AttributeReader.SerializerInfo auxInfo;

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // A missing "Parent" section is skipped, and the base data of obj stays as it was,
            // such as the defaults of an object from CreateObject.
            if (reader.FindSerializer("Parent", serializerInfo, out auxInfo))
            {
                parentFormatter.Deserialize(obj, reader, auxInfo, serializationConfiguration, polymorphicFormatter);
            }
 
            IPrimitiveTextFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter numberOfTimeslotsAreEqualFormatter =
              new DbDataTextFormatter<bool>(m_primitiveFormatterFactory,
                                                       primitiveBooleanFormatter);
            if (reader.FindSerializer("NumberOfTimeslotsAreEqual", serializerInfo, out auxInfo))
            {
                // Deserialize returns nothing, so the value is written into the object the
                // property already holds; if this section is not found, that object is left
                // unchanged.
                numberOfTimeslotsAreEqualFormatter.Deserialize(dbFractionalT1E1Statistic.NumberOfTimeslotsAreEqual, reader, auxInfo, serializationConfiguration, polymorphicFormatter);
            }
        }
 
 
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFractionalT1E1Statistic dbFractionalT1E1Statistic = obj as DbFractionalT1E1Statistic;
            if (dbFractionalT1E1Statistic == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbFractionalT1E1Statistic", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header names the section that Deserialize searches for and records the nested
            // formatter's Version; the footer after the content closes it.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter numberOfTimeslotsAreEqualFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory,
                                                             primitiveBooleanFormatter);
            writer.AddSerializerHeader("NumberOfTimeslotsAreEqual", numberOfTimeslotsAreEqualFormatter.Version);
            numberOfTimeslotsAreEqualFormatter.Serialize(dbFractionalT1E1Statistic.NumberOfTimeslotsAreEqual, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

 
        /// <summary>
        /// Reported as 1; code that writes this statistic inside a section header records this
        /// value, as the headers above do for the nested formatters.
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
