/*
 * Converts a logger-range object to and from the named-section text format, and creates empty
 * instances of it. Serialize writes four sections in a fixed order: Parent for the base object
 * fields, then Range, TimeMode and SortingMode. Each section sits between a header, which carries
 * the nested formatter's Version, and a footer. Deserialize looks each section up by name and
 * reads it into the fields the object already holds. A new nested formatter is built on every
 * call, and each one uses the single primitive formatter factory stored at construction.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Implements both the generic and non-generic formatter interfaces explicitly, so callers
    /// reach the methods only through an interface reference.
    /// </summary>
    public class DbLoggerRangeTextFormatter : IDbObjectTextFormatter<DbLoggerRange>
    {
        /// <summary>
        /// Every nested formatter built in Deserialize and Serialize is created from this factory,
        /// so it decides how enums and primitive values look in the text.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLoggerRangeTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting a null factory here means the per-call formatter construction below never
            // has to check it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// The three creation entry points all return a new, empty DbLoggerRange, which Deserialize
        /// then fills in.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLoggerRange();
        }

        #endregion



        #region IDbObjectFormatter<DbLoggerRange> Members

        DbLoggerRange IDbObjectFormatter<DbLoggerRange>.CreateDbObject()
        {
            return new DbLoggerRange();
        }

        #endregion


        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are ignored, so creation never depends on the content of
        /// the text being read.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbLoggerRange();
        }

        /// <summary>
        /// Reads into an existing object rather than building one. A section that FindSerializer
        /// cannot find is skipped, and the matching field keeps whatever value it already had.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerRange dbLoggerRange = obj as DbLoggerRange;
            // Any object that is not a DbLoggerRange is reported through Guard.Throw with an
            // InvalidCastException naming its actual type; obj.GetType() assumes obj itself is not
            // null.
            if (dbLoggerRange == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerRange", obj.GetType())));
            }

            // Each FindSerializer call reuses this out variable, so it only holds the section
            // found by the most recent lookup.
            AttributeReader.SerializerInfo childSerializerInfo;

            //DbObject
            IDbTextFormatter dbObjectBFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The Parent section holds the base object fields and is read into the same obj, so
            // the base part and the derived part end up in one instance.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                // Uses childSerializerInfo, the Parent section's own position, and not the outer
                // serializerInfo, so the base formatter reads only its own section.
                dbObjectBFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Range
            IDbTextFormatter rangeFormatter =
                new ListContainerTextFormatter<LogEventContainer>(
                    m_primitiveFormatterFactory,
                    (IDbTextFormatter)polymorphicFormatter);

            // Two layers are stacked: the outer formatter handles the data container, and the
            // inner list formatter reads each LogEventContainer element through the polymorphic
            // formatter. The cast to IDbTextFormatter throws if the polymorphic formatter passed
            // in does not implement it.
            IDbTextFormatter rangeContainerFormatter =
                new DbDataContainerTextFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, rangeFormatter);

            if (reader.FindSerializer("Range", serializerInfo, out childSerializerInfo))
            {
                // Fills the existing Range collection in place; the property itself is never
                // reassigned.
                rangeContainerFormatter.Deserialize(dbLoggerRange.Range, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //TimeMode
            IPrimitiveTextFormatter<TimeMode> TimeModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TimeMode>();

            // TimeMode is stored as a valid-list value, so the enum text formatter handles each
            // single enum value and the list formatter wraps it.
            IDbTextFormatter TimeModeDataFormatter =
                new DbDataValidListTextFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    TimeModeFormatter);

            if (reader.FindSerializer("TimeMode", serializerInfo, out childSerializerInfo))
            {
                TimeModeDataFormatter.Deserialize(dbLoggerRange.TimeMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //SortingMode
            IPrimitiveTextFormatter<SortingMode> SortingModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SortingMode>();

            // Same pattern as TimeMode, using the SortingMode enum.
            IDbTextFormatter SortingModeDataFormatter =
                new DbDataValidListTextFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    SortingModeFormatter);

            if (reader.FindSerializer("SortingMode", serializerInfo, out childSerializerInfo))
            {
                SortingModeDataFormatter.Deserialize(dbLoggerRange.SortingMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// The section names written here must match the names Deserialize looks up exactly; a
        /// renamed section would be silently skipped on read.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerRange dbLoggerRange = obj as DbLoggerRange;
            if (dbLoggerRange == null)
            {
                // Same type check as in Deserialize: anything other than a DbLoggerRange goes to
                // Guard.Throw.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerRange", obj.GetType())));
            }

            //DbObject
            IDbTextFormatter dbObjectBFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every header is closed by an AddSerializerFooter call before the next section
            // starts, so the sections sit one after another rather than nested inside each other.
            writer.AddSerializerHeader("Parent", dbObjectBFormatter.Version);
            dbObjectBFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Range
            IDbTextFormatter rangeFormatter =
                new ListContainerTextFormatter<LogEventContainer>(
                    m_primitiveFormatterFactory,
                    (IDbTextFormatter)polymorphicFormatter);

            // Must be built the same way as in Deserialize, so that the text written here can be
            // read back by the matching formatter.
            IDbTextFormatter rangeContainerFormatter =
                new DbDataContainerTextFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, rangeFormatter);

            writer.AddSerializerHeader("Range", rangeContainerFormatter.Version);
            rangeContainerFormatter.Serialize(dbLoggerRange.Range, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //TimeMode
            IPrimitiveTextFormatter<TimeMode> TimeModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TimeMode>();

            IDbTextFormatter TimeModeDataFormatter =
                new DbDataValidListTextFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    TimeModeFormatter);

            // The header stores the valid-list formatter's Version, not this class's Version.
            writer.AddSerializerHeader("TimeMode", TimeModeDataFormatter.Version);
            TimeModeDataFormatter.Serialize(dbLoggerRange.TimeMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //SortingMode
            IPrimitiveTextFormatter<SortingMode> SortingModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SortingMode>();

            IDbTextFormatter SortingModeDataFormatter =
                new DbDataValidListTextFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    SortingModeFormatter);

            writer.AddSerializerHeader("SortingMode", SortingModeDataFormatter.Version);
            SortingModeDataFormatter.Serialize(dbLoggerRange.SortingMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1; a formatter that embeds this object writes the value into this object's
        /// section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
