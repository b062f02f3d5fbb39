/*
 * Converts DbSonetSdhPersistentSettings objects to and from a named, sectioned text form.
 * Serialize writes each part as a header carrying a name and the inner formatter's Version, then
 * the part's body, then a footer. The first part is "Parent" for the inherited DbObject data,
 * followed by one section per setting. Deserialize looks up each section by the same name with
 * FindSerializer, fills the matching member and skips any section it does not find. Unlike the
 * binary formatter, it needs no object ID, only a factory for primitive text formatters.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Keeps no state beyond the factory and builds each inner formatter afresh on every call.
    /// </summary>
    public class DbSonetSdhPersistentSettingsTextFormatter :
        IDbObjectTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbSonetSdhPersistentSettingsTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checked at construction, so a null factory fails here instead of during the first
            // serialize or deserialize.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Both CreateDbObject overloads return a new default settings object; the generic one
        /// gives callers the concrete type.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        /// <summary>
        /// Neither the reader nor serializerInfo is used; the object starts empty, and Deserialize
        /// fills it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Each successful lookup stores its section in sub, which then scopes that member's
            // Deserialize. A missing section leaves the member unchanged, so text with no
            // Stm64ReiComputationMethod section, for example, still loads, and that member keeps
            // the value it had.
            AttributeReader.SerializerInfo sub;
            Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings dbSonetSdhPersistentSettings =
                obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings;
            if (dbSonetSdhPersistentSettings == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhPersistentSettings", obj.GetType())));

            IDbTextFormatter dbParentDbObjectTextFormatter =
                new DbObjectTextFormatter(
                    m_primitiveFormatterFactory);
            // The names searched for must match those Serialize passes to AddSerializerHeader;
            // otherwise the section is never found and is skipped without error.
            if (reader.FindSerializer("Parent", serializerInfo, out sub))
                dbParentDbObjectTextFormatter.Deserialize(obj, reader, sub, serializationConfiguration, polymorphicFormatter);
            IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic> hopBackgroundTrafficTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>();
            IDbTextFormatter dbHopBackgroundTrafficTextFormatter =
                new DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>(
                    m_primitiveFormatterFactory, hopBackgroundTrafficTextFormatter);
            // The HopBackgroundTraffic formatter also reads LopBackgroundTraffic, since both hold
            // SdhBackgroundTraffic values.
            if (reader.FindSerializer("HopBackgroundTraffic", serializerInfo, out sub))
                dbHopBackgroundTrafficTextFormatter.Deserialize(dbSonetSdhPersistentSettings.HopBackgroundTraffic, reader, sub, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LopBackgroundTraffic", serializerInfo, out sub))
                dbHopBackgroundTrafficTextFormatter.Deserialize(dbSonetSdhPersistentSettings.LopBackgroundTraffic, reader, sub, serializationConfiguration, polymorphicFormatter);
            // The boolean goes through DbDataTextFormatter, while the enum settings use the
            // valid-list formatter.
            IPrimitiveTextFormatter<bool> sts1StuffColumnBulkOverwriteTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dbSts1StuffColumnBulkOverwriteTextFormatter =
                new DbDataTextFormatter<bool>(
                    m_primitiveFormatterFactory, sts1StuffColumnBulkOverwriteTextFormatter);
            if (reader.FindSerializer("Sts1StuffColumnBulkOverwrite", serializerInfo, out sub))
                dbSts1StuffColumnBulkOverwriteTextFormatter.Deserialize(dbSonetSdhPersistentSettings.Sts1StuffColumnBulkOverwrite, reader, sub, serializationConfiguration, polymorphicFormatter);
            IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod> stm64ReiComputationMethodTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>();
            IDbTextFormatter dbStm64ReiComputationMethodTextFormatter =
                new DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>(
                    m_primitiveFormatterFactory, stm64ReiComputationMethodTextFormatter);
            if (reader.FindSerializer("Stm64ReiComputationMethod", serializerInfo, out sub))
                dbStm64ReiComputationMethodTextFormatter.Deserialize(dbSonetSdhPersistentSettings.Stm64ReiComputationMethod, reader, sub, serializationConfiguration, polymorphicFormatter);

        }

        /// <summary>
        /// Each part is written as header, body and footer, in the order Parent, Hop, Lop,
        /// Sts1StuffColumnBulkOverwrite, Stm64ReiComputationMethod. The header records the name
        /// Deserialize searches for and the inner formatter's Version.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings dbSonetSdhPersistentSettings =
                obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings;
            if (dbSonetSdhPersistentSettings == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhPersistentSettings", obj.GetType())));

            IDbTextFormatter dbParentDbObjectTextFormatter =
                new DbObjectTextFormatter(
                    m_primitiveFormatterFactory);
            // The inherited DbObject data gets its own section, named "Parent", which is the name
            // Deserialize looks for first.
            writer.AddSerializerHeader("Parent", dbParentDbObjectTextFormatter.Version);
            dbParentDbObjectTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic> hopBackgroundTrafficTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>();
            IDbTextFormatter dbHopBackgroundTrafficTextFormatter =
                new DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>(
                    m_primitiveFormatterFactory, hopBackgroundTrafficTextFormatter);
            writer.AddSerializerHeader("HopBackgroundTraffic", dbHopBackgroundTrafficTextFormatter.Version);
            dbHopBackgroundTrafficTextFormatter.Serialize(dbSonetSdhPersistentSettings.HopBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // Lop reuses the Hop formatter, so its header carries the same Version value.
            writer.AddSerializerHeader("LopBackgroundTraffic", dbHopBackgroundTrafficTextFormatter.Version);
            dbHopBackgroundTrafficTextFormatter.Serialize(dbSonetSdhPersistentSettings.LopBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<bool> sts1StuffColumnBulkOverwriteTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dbSts1StuffColumnBulkOverwriteTextFormatter =
                new DbDataTextFormatter<bool>(
                    m_primitiveFormatterFactory, sts1StuffColumnBulkOverwriteTextFormatter);
            writer.AddSerializerHeader("Sts1StuffColumnBulkOverwrite", dbSts1StuffColumnBulkOverwriteTextFormatter.Version);
            dbSts1StuffColumnBulkOverwriteTextFormatter.Serialize(dbSonetSdhPersistentSettings.Sts1StuffColumnBulkOverwrite, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod> stm64ReiComputationMethodTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>();
            IDbTextFormatter dbStm64ReiComputationMethodTextFormatter =
                new DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>(
                    m_primitiveFormatterFactory, stm64ReiComputationMethodTextFormatter);
            // The last section holds the REI computation method, written through the enum text
            // formatter wrapped in a valid-list formatter.
            writer.AddSerializerHeader("Stm64ReiComputationMethod", dbStm64ReiComputationMethodTextFormatter.Version);
            dbStm64ReiComputationMethodTextFormatter.Serialize(dbSonetSdhPersistentSettings.Stm64ReiComputationMethod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }
        /// <summary>
        /// The version this formatter reports. A containing formatter can record it in the header
        /// it writes for this object, as this class does with its own inner formatters' Version.
        /// </summary>
        public uint Version { get { return 1; } }

    }
}
