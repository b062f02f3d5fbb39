/*
 * Converts a DbBaseInjection to and from the text attribute format, one named section per member.
 * Serialize writes a "Parent" section through DbObjectTextFormatter, then fifteen member sections.
 * Each section is a header carrying the member name and its formatter's Version, the formatter's
 * output, and a footer. Deserialize asks the reader for each section by the same name and fills
 * the matching member only when the section is found. Every per-member formatter is built from the
 * single primitive factory held since construction.
 */
using System;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;
    using FrameworkTypes.Database;

    /// <summary>
    /// Every create method returns a fresh DbBaseInjection, and the two serialization methods
    /// accept only that type. The name strings used in Serialize and in Deserialize must stay
    /// identical for a value to round-trip.
    /// </summary>
    public class DbBaseInjectionTextFormatter : IDbObjectTextFormatter<DbBaseInjection>
    {
        /// <summary>
        /// Supplies the primitive formatters for UInt16, bool, byte, double and the
        /// BurstInjectionMode enum, and is also handed to every wrapper formatter built here.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Guards against a null factory here, so later calls can use the field without checking
        /// it.
        /// </summary>
        public DbBaseInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// This and the two create methods below return the same kind of empty object, each under a
        /// different interface signature.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBaseInjection();
        }

        #endregion

        #region IDbObjectFormatter<DbBaseInjection> Members

        DbBaseInjection IDbObjectFormatter<DbBaseInjection>.CreateDbObject()
        {
            return new DbBaseInjection();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and section info are ignored because the object type is fixed; member values
        /// are filled in later by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbBaseInjection();
        }

        /// <summary>
        /// The caller creates the object first, for example through CreateObject, and passes it in
        /// together with the section that belongs to it.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // If obj is not a DbBaseInjection, an InvalidCastException naming its actual type is
            // passed to Guard.Throw before any member is read.
            DbBaseInjection dbObj = obj as DbBaseInjection;
            if (dbObj == null)
            {
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseInjection", obj.GetType())));
            }

            AttributeReader.SerializerInfo subSerializerInfo;

            // The inherited base-object data lives in its own "Parent" section, so it is read with
            // the base formatter rather than by this class.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<UInt16> uint16TextFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();

            IDbTextFormatter dbDataUINT16TextFormatter = new DbDataTextFormatter<UInt16>(m_primitiveFormatterFactory, uint16TextFormatter);
            // Each member property is passed in and filled in place, and nothing is assigned back.
            // If a section is absent, that member keeps the value it was constructed with.
            if (reader.FindSerializer("BurstFrameRate", serializerInfo, out subSerializerInfo))
            {
                dbDataUINT16TextFormatter.Deserialize(dbObj.BurstFrameRate, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbDataBoolTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            if (reader.FindSerializer("AlarmGenerationStatus", serializerInfo, out subSerializerInfo))
            {
                dbDataBoolTextFormatter.Deserialize(dbObj.AlarmGenerationStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The enum fields AlarmBurstMode and ErrorBurstMode go through the valid-list wrapper,
            // not the plain DbDataTextFormatter. Serialize uses the same wrapper type, so both
            // directions agree.
            IPrimitiveTextFormatter<BurstInjectionMode> burstInjectionModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BurstInjectionMode>();

            IDbTextFormatter dbDataBurstInjectionModeTextFormatter = new DbDataValidListTextFormatter<BurstInjectionMode>(m_primitiveFormatterFactory, burstInjectionModeTextFormatter);
            if (reader.FindSerializer("AlarmBurstMode", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstInjectionModeTextFormatter.Deserialize(dbObj.AlarmBurstMode, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The container formatter reads one BurstUnitContainer value. The range wrapper around
            // it is shared by the four duration and period members: AlarmBurstDuration,
            // AlarmBurstPeriod, ErrorBurstDuration and ErrorBurstPeriod.
            IDbTextFormatter burstUnitContainerTextFormatter = new BurstUnitContainerTextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter dbDataBurstUnitContainerTextFormatter = new DbDataContainerValidRangeTextFormatter<BurstUnitContainer>(m_primitiveFormatterFactory, burstUnitContainerTextFormatter);
            if (reader.FindSerializer("AlarmBurstDuration", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstUnitContainerTextFormatter.Deserialize(dbObj.AlarmBurstDuration, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // This reuses the container wrapper built above. Each call receives its own
            // subSerializerInfo, so one formatter instance can handle several members.
            if (reader.FindSerializer("AlarmBurstPeriod", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstUnitContainerTextFormatter.Deserialize(dbObj.AlarmBurstPeriod, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // All five bool members reuse the single plain bool wrapper created for
            // AlarmGenerationStatus.
            if (reader.FindSerializer("AlarmBurstStatus", serializerInfo, out subSerializerInfo))
            {
                dbDataBoolTextFormatter.Deserialize(dbObj.AlarmBurstStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // AmountOfManualErrors is a byte and AutomatedErrorRate is a double. Each uses the
            // valid-range wrapper, so the text kept for them differs in shape from the plain bool
            // and UInt16 members.
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();

            IDbTextFormatter dbDataByteTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);
            if (reader.FindSerializer("AmountOfManualErrors", serializerInfo, out subSerializerInfo))
            {
                dbDataByteTextFormatter.Deserialize(dbObj.AmountOfManualErrors, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<double> doubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

            IDbTextFormatter dbDataDoubleTextFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleTextFormatter);
            if (reader.FindSerializer("AutomatedErrorRate", serializerInfo, out subSerializerInfo))
            {
                dbDataDoubleTextFormatter.Deserialize(dbObj.AutomatedErrorRate, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The automated-error flags are read with the same bool wrapper as the alarm flags.
            // Only the section name tells them apart.
            if (reader.FindSerializer("AutomatedErrorGenerationStatus", serializerInfo, out subSerializerInfo))
            {
                dbDataBoolTextFormatter.Deserialize(dbObj.AutomatedErrorGenerationStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("AutomatedErrorContinuousModeStatus", serializerInfo, out subSerializerInfo))
            {
                dbDataBoolTextFormatter.Deserialize(dbObj.AutomatedErrorContinuousModeStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The error-burst group mirrors the alarm-burst group above: a mode, a duration, a
            // period and a status, read with the same three formatters.
            if (reader.FindSerializer("ErrorBurstMode", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstInjectionModeTextFormatter.Deserialize(dbObj.ErrorBurstMode, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ErrorBurstDuration", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstUnitContainerTextFormatter.Deserialize(dbObj.ErrorBurstDuration, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ErrorBurstPeriod", serializerInfo, out subSerializerInfo))
            {
                dbDataBurstUnitContainerTextFormatter.Deserialize(dbObj.ErrorBurstPeriod, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ErrorBurstStatus", serializerInfo, out subSerializerInfo))
            {
                dbDataBoolTextFormatter.Deserialize(dbObj.ErrorBurstStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the sections in a fixed order: Parent, then the alarm members, the manual and
        /// automated error members, and finally the error-burst members. Each header must be closed
        /// by AddSerializerFooter before the next header starts, which is why every member is
        /// written as a header, body, footer triple.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBaseInjection dbObj = obj as DbBaseInjection;
            if (dbObj == null)
            {
                // The same cast check as in Deserialize, so a wrong object type fails before
                // anything is written.
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseInjection", obj.GetType())));
            }

            // The base-object data is written first, inside its own "Parent" section. That lets
            // Deserialize find it by name and hand it to the same DbObjectTextFormatter.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt16> uint16TextFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();

            IDbTextFormatter dbDataUINT16TextFormatter = new DbDataTextFormatter<UInt16>(m_primitiveFormatterFactory, uint16TextFormatter);
            // The header records the wrapper's Version next to the section name, so the reader
            // gets a version for each member separately.
            writer.AddSerializerHeader("BurstFrameRate", dbDataUINT16TextFormatter.Version);
            dbDataUINT16TextFormatter.Serialize(dbObj.BurstFrameRate, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbDataBoolTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            writer.AddSerializerHeader("AlarmGenerationStatus", dbDataBoolTextFormatter.Version);
            dbDataBoolTextFormatter.Serialize(dbObj.AlarmGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The wrapper types here must match those in Deserialize exactly. Writing a member
            // with a different wrapper, such as a plain DbDataTextFormatter for an enum field,
            // would produce text the reading side does not parse the same way.
            IPrimitiveTextFormatter<BurstInjectionMode> burstInjectionModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BurstInjectionMode>();

            IDbTextFormatter dbDataBurstInjectionModeTextFormatter = new DbDataValidListTextFormatter<BurstInjectionMode>(m_primitiveFormatterFactory, burstInjectionModeTextFormatter);
            writer.AddSerializerHeader("AlarmBurstMode", dbDataBurstInjectionModeTextFormatter.Version);
            dbDataBurstInjectionModeTextFormatter.Serialize(dbObj.AlarmBurstMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // One container wrapper instance serves all four duration and period members. Its
            // Version is read again for each of their headers.
            IDbTextFormatter burstUnitContainerTextFormatter = new BurstUnitContainerTextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter dbDataBurstUnitContainerTextFormatter = new DbDataContainerValidRangeTextFormatter<BurstUnitContainer>(m_primitiveFormatterFactory, burstUnitContainerTextFormatter);
            writer.AddSerializerHeader("AlarmBurstDuration", dbDataBurstUnitContainerTextFormatter.Version);
            dbDataBurstUnitContainerTextFormatter.Serialize(dbObj.AlarmBurstDuration, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Every section written from here to the end reuses a formatter already created above,
            // so only the name and the member change.
            writer.AddSerializerHeader("AlarmBurstPeriod", dbDataBurstUnitContainerTextFormatter.Version);
            dbDataBurstUnitContainerTextFormatter.Serialize(dbObj.AlarmBurstPeriod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("AlarmBurstStatus", dbDataBoolTextFormatter.Version);
            dbDataBoolTextFormatter.Serialize(dbObj.AlarmBurstStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The byte and double members use range wrappers, matching the types chosen when
            // reading.
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();

            IDbTextFormatter dbDataByteTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);
            writer.AddSerializerHeader("AmountOfManualErrors", dbDataByteTextFormatter.Version);
            dbDataByteTextFormatter.Serialize(dbObj.AmountOfManualErrors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> doubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

            // AutomatedErrorRate is written as a double through the valid-range wrapper.
            IDbTextFormatter dbDataDoubleTextFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleTextFormatter);
            writer.AddSerializerHeader("AutomatedErrorRate", dbDataDoubleTextFormatter.Version);
            dbDataDoubleTextFormatter.Serialize(dbObj.AutomatedErrorRate, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("AutomatedErrorGenerationStatus", dbDataBoolTextFormatter.Version);
            dbDataBoolTextFormatter.Serialize(dbObj.AutomatedErrorGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("AutomatedErrorContinuousModeStatus", dbDataBoolTextFormatter.Version);
            dbDataBoolTextFormatter.Serialize(dbObj.AutomatedErrorContinuousModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ErrorBurstMode reuses the enum list wrapper created for AlarmBurstMode.
            writer.AddSerializerHeader("ErrorBurstMode", dbDataBurstInjectionModeTextFormatter.Version);
            dbDataBurstInjectionModeTextFormatter.Serialize(dbObj.ErrorBurstMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ErrorBurstDuration", dbDataBurstUnitContainerTextFormatter.Version);
            dbDataBurstUnitContainerTextFormatter.Serialize(dbObj.ErrorBurstDuration, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ErrorBurstPeriod", dbDataBurstUnitContainerTextFormatter.Version);
            dbDataBurstUnitContainerTextFormatter.Serialize(dbObj.ErrorBurstPeriod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ErrorBurstStatus", dbDataBoolTextFormatter.Version);
            dbDataBoolTextFormatter.Serialize(dbObj.ErrorBurstStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The format version of this formatter, fixed at 1. The Serialize methods here write each
        /// nested formatter's Version into its section header, which is how a value like this one
        /// is exposed.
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
