/*
 * Converts a DbBaseStatistic to and from the text attribute format, using named sections.
 * Serialize writes a "Parent" section through DbObjectTextFormatter, then one section each for
 * SummaryAlarmPresent, SummaryAlarmHistory and Valid. Each section has a header holding the name
 * and the formatter's Version, followed by the formatter's output and a footer. Deserialize looks
 * up each section by name and fills only the members it finds. Unlike the binary formatter for the
 * same type, this one needs no object ID.
 */
using System;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;
    using FrameworkTypes.Database;

    /// <summary>
    /// The only state is the primitive factory, which is stored once and shared by the base
    /// formatter and the bool wrapper.
    /// </summary>
    public class DbBaseStatisticTextFormatter : IDbObjectTextFormatter<DbBaseStatistic>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbBaseStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so the serialize methods never check it.
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBaseStatistic();
        }

        #endregion

        #region IDbObjectFormatter<DbBaseStatistic> Members

        DbBaseStatistic IDbObjectFormatter<DbBaseStatistic>.CreateDbObject()
        {
            return new DbBaseStatistic();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Returns an empty object without looking at the section. Its values come later from
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbBaseStatistic();
        }

        /// <summary>
        /// Looking sections up by name means a missing section is simply skipped, and that member
        /// keeps the value of a newly constructed DbBaseStatistic.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBaseStatistic dbObj = obj as DbBaseStatistic;
            if (dbObj == null)
            {
                // An InvalidCastException naming the wrong type is passed to Guard.Throw before
                // any section is read.
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseStatistic", obj.GetType())));
            }

            AttributeReader.SerializerInfo subSerializerInfo;

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // The parent data is read only if a "Parent" section exists under the given
            // serializerInfo. Otherwise the inherited members are left as created.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // One bool wrapper reads all three members. Each member object is filled in place and
            // not reassigned.
            IDbTextFormatter dbDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            // Every lookup is scoped to the serializerInfo of this object and overwrites
            // subSerializerInfo. The out value is used only inside the matching if block.
            if (reader.FindSerializer("SummaryAlarmPresent", serializerInfo, out subSerializerInfo))
            {
                dbDataTextFormatter.Deserialize(dbObj.SummaryAlarmPresent, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("SummaryAlarmHistory", serializerInfo, out subSerializerInfo))
            {
                dbDataTextFormatter.Deserialize(dbObj.SummaryAlarmHistory, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("Valid", serializerInfo, out subSerializerInfo))
            {
                dbDataTextFormatter.Deserialize(dbObj.Valid, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes four sections in order. Every AddSerializerHeader is matched by an
        /// AddSerializerFooter before the next section opens.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBaseStatistic dbObj = obj as DbBaseStatistic;
            if (dbObj == null)
            {
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseStatistic", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base data is nested in its own "Parent" section so Deserialize can pass exactly
            // that section to DbObjectTextFormatter.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            // The section names written here must equal the names Deserialize searches for, or
            // those values are silently skipped on reading.
            writer.AddSerializerHeader("SummaryAlarmPresent", dbDataTextFormatter.Version);
            dbDataTextFormatter.Serialize(dbObj.SummaryAlarmPresent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("SummaryAlarmHistory", dbDataTextFormatter.Version);
            dbDataTextFormatter.Serialize(dbObj.SummaryAlarmHistory, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Valid", dbDataTextFormatter.Version);
            dbDataTextFormatter.Serialize(dbObj.Valid, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The format version of this formatter, fixed at 1. It is exposed in the same way as the
        /// nested formatters' Version values that the Serialize methods write into section headers.
        /// </summary>
        public UInt32 Version
        {
            get
            {
                return 1;
            }
        }

        #endregion
    }
}
