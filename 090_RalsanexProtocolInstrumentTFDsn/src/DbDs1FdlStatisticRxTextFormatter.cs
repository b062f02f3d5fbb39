/*
 * Converts a DbDs1FdlStatisticRx object to and from an attribute-based text form in which each
 * member lives in its own named section. Serialize writes every section as a header carrying the
 * section name and the sub-formatter's Version, then the sub-formatter's output, then a footer.
 * Deserialize looks each section up by name and fills the object's existing members in place; a
 * section that is not found leaves its member as it was. Both methods build the same chains of
 * sub-formatters from the shared primitive formatter factory. The section names and formatter
 * pairings in the two methods must stay matched, or written data will not read back.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Apart from the factory it keeps no state: every call builds its sub-formatters afresh, so
    /// one instance can serve many calls without carrying anything over between them.
    /// </summary>
    public class DbDs1FdlStatisticRxTextFormatter : IDbObjectTextFormatter<DbDs1FdlStatisticRx>
    {
        /// <summary>
        /// Passed to every sub-formatter built below, and used directly to create the enum and
        /// boolean primitive formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs1FdlStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting null here means a missing factory fails at construction rather than later,
            // inside a Serialize or Deserialize call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter
        /// <summary>
        /// Both CreateDbObject implementations, the non-generic one and the typed one, return a new
        /// empty instance with no member filled in.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1FdlStatisticRx();
        }

        DbDs1FdlStatisticRx IDbObjectFormatter<DbDs1FdlStatisticRx>.CreateDbObject()
        {
            return new DbDs1FdlStatisticRx();
        }
        #endregion

        #region IDbTextFormatter
        /// <summary>
        /// Ignores the reader and serializer info and returns an empty instance; the caller then
        /// passes it to Deserialize to be filled.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs1FdlStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo subSerializerInfo;

            // The as cast yields null for an object of another type, and the check below turns
            // that into an InvalidCastException naming the actual type.
            DbDs1FdlStatisticRx dbDs1FdlStatisticRx = obj as DbDs1FdlStatisticRx;
            if (dbDs1FdlStatisticRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticRx", obj.GetType())));
            }

            // DbBase
            IDbTextFormatter dbBaseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The Parent section is read into obj itself, not into a member, so the base statistic
            // formatter fills the fields the object shares with its base type.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                dbBaseFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Counters
            IDbTextFormatter counterDbDataFormatter = new CounterContainerTextFormatter(m_primitiveFormatterFactory);
            // Counters use a three-level chain: CounterContainerTextFormatter formats each value,
            // DbDataContainerTextFormatter wraps it as DbData of CounterContainer, and the
            // dictionary formatter below pairs each entry with a Ds1FdlCounterType key.
            IDbTextFormatter counterDbDataContainerFormatter = new DbDataContainerTextFormatter<CounterContainer>(m_primitiveFormatterFactory, counterDbDataFormatter);
            IPrimitiveTextFormatter<Ds1FdlCounterType> counterPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1FdlCounterType>();
            // The key formatter is the enum primitive formatter created just above, so keys are
            // read and written through the factory's enum text form.
            IDbTextFormatter counterDictionaryContainerFormatter = new DictionaryContainerTextFormatter<Ds1FdlCounterType, DbData<CounterContainer>>(m_primitiveFormatterFactory, counterPrimFormatter, counterDbDataContainerFormatter);
            if (reader.FindSerializer("Counters", serializerInfo, out subSerializerInfo))
            {
                // Deserialize fills the existing Counters collection rather than assigning a new
                // one, so Counters must already exist on the object, as it does on one made by
                // CreateObject.
                counterDictionaryContainerFormatter.Deserialize(dbDs1FdlStatisticRx.Counters, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Prms
            IDbTextFormatter prmDbDataFormatter = new PrmContainerTextFormatter(m_primitiveFormatterFactory);
            // Prms use the same three-level chain as Counters, with PrmContainer values and Ds1Prm
            // keys.
            IDbTextFormatter prmDbDataContainerFormatter = new DbDataContainerTextFormatter<PrmContainer>(m_primitiveFormatterFactory, prmDbDataFormatter);
            IPrimitiveTextFormatter<Ds1Prm> prmPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Prm>();
            IDbTextFormatter prmDictionaryContainerFormatter = new DictionaryContainerTextFormatter<Ds1Prm, DbData<PrmContainer>>(m_primitiveFormatterFactory, prmPrimFormatter, prmDbDataContainerFormatter);
            if (reader.FindSerializer("Prms", serializerInfo, out subSerializerInfo))
            {
                // Like Counters, Prms is filled in place through the existing collection.
                prmDictionaryContainerFormatter.Deserialize(dbDs1FdlStatisticRx.Prms, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // PrmCircuit
            IPrimitiveTextFormatter<Ds1PrmCircuit> circuitPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1PrmCircuit>();
            // PrmCircuit is a single DbData value, not a dictionary, so it needs only a DbData
            // formatter over the enum primitive formatter.
            IDbTextFormatter circuitDbDataFormatter = new DbDataTextFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, circuitPrimFormatter);
            if (reader.FindSerializer("PrmCircuit", serializerInfo, out subSerializerInfo))
            {
                circuitDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PrmCircuit, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Bom's id's
            IPrimitiveTextFormatter<Ds1Bom> bomPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Bom>();
            // One formatter serves all six BOM fields, since each is a DbData of Ds1Bom.
            IDbTextFormatter bomDbDataFormatter = new DbDataTextFormatter<Ds1Bom>(m_primitiveFormatterFactory, bomPrimFormatter);
            // Each of the six lookups stands alone: a missing name skips only that field, and the
            // order in which sections are looked up does not depend on the order they were
            // written.
            if (reader.FindSerializer("LastPriorityBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.LastPriorityBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreviousPriorityBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PreviousPriorityBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("LastCommandResponseBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.LastCommandResponseBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreviousCommandResponseBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PreviousCommandResponseBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("LastUnassignedBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.LastUnassignedBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreviousUnassignedBom", serializerInfo, out subSerializerInfo))
            {
                bomDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PreviousUnassignedBom, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Activity states
            IPrimitiveTextFormatter<bool> boolPrimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One boolean DbData formatter serves all five activity status fields.
            IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimFormatter);
            // As with the BOM fields, an activity status whose section is absent keeps the value
            // it already had.
            if (reader.FindSerializer("IdleActivityStatus", serializerInfo, out subSerializerInfo))
            {
                boolDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.IdleActivityStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PriorityBomActivityStatus", serializerInfo, out subSerializerInfo))
            {
                boolDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PriorityBomActivityStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("CommandResponseBomActivityStatus", serializerInfo, out subSerializerInfo))
            {
                boolDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.CommandResponseBomActivityStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("UnassignedBomActivityStatus", serializerInfo, out subSerializerInfo))
            {
                boolDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.UnassignedBomActivityStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PrmActivityStatus", serializerInfo, out subSerializerInfo))
            {
                boolDbDataFormatter.Deserialize(dbDs1FdlStatisticRx.PrmActivityStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes all fifteen sections without condition, in this order: Parent, Counters, Prms,
        /// PrmCircuit, the six BOM fields and the five activity statuses. Nothing is skipped for an
        /// empty or default value.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1FdlStatisticRx dbDs1FdlStatisticRx = obj as DbDs1FdlStatisticRx;
            if (dbDs1FdlStatisticRx == null)
            {
                // A wrong type is rejected the same way as in Deserialize, before any header is
                // written.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticRx", obj.GetType())));
            }

            // DbBase
            IDbTextFormatter dbBaseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each header records the Version of the formatter that writes the section, and the
            // matching AddSerializerFooter closes it. Every header here is paired with exactly one
            // footer.
            writer.AddSerializerHeader("Parent", dbBaseFormatter.Version);
            // Like Deserialize, this passes obj itself, so the base fields go into the Parent
            // section.
            dbBaseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Counters
            IDbTextFormatter counterDbDataFormatter = new CounterContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter counterDbDataContainerFormatter = new DbDataContainerTextFormatter<CounterContainer>(m_primitiveFormatterFactory, counterDbDataFormatter);
            IPrimitiveTextFormatter<Ds1FdlCounterType> counterPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1FdlCounterType>();
            IDbTextFormatter counterDictionaryContainerFormatter = new DictionaryContainerTextFormatter<Ds1FdlCounterType, DbData<CounterContainer>>(m_primitiveFormatterFactory, counterPrimFormatter, counterDbDataContainerFormatter);
            // The version stored for Counters is that of the outermost dictionary formatter, not
            // of the inner container formatters.
            writer.AddSerializerHeader("Counters", counterDictionaryContainerFormatter.Version);
            counterDictionaryContainerFormatter.Serialize(dbDs1FdlStatisticRx.Counters, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Prms
            IDbTextFormatter prmDbDataFormatter = new PrmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter prmDbDataContainerFormatter = new DbDataContainerTextFormatter<PrmContainer>(m_primitiveFormatterFactory, prmDbDataFormatter);
            IPrimitiveTextFormatter<Ds1Prm> prmPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Prm>();
            IDbTextFormatter prmDictionaryContainerFormatter = new DictionaryContainerTextFormatter<Ds1Prm, DbData<PrmContainer>>(m_primitiveFormatterFactory, prmPrimFormatter, prmDbDataContainerFormatter);
            // Prms is written with the same header, body and footer pattern as Counters, using its
            // own dictionary formatter's Version.
            writer.AddSerializerHeader("Prms", prmDictionaryContainerFormatter.Version);
            prmDictionaryContainerFormatter.Serialize(dbDs1FdlStatisticRx.Prms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // PrmCircuit
            IPrimitiveTextFormatter<Ds1PrmCircuit> circuitPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1PrmCircuit>();
            IDbTextFormatter circuitDbDataFormatter = new DbDataTextFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, circuitPrimFormatter);
            // The PrmCircuit header carries the DbData formatter's Version, since no dictionary
            // wraps this field.
            writer.AddSerializerHeader("PrmCircuit", circuitDbDataFormatter.Version);
            circuitDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PrmCircuit, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Bom's id's
            IPrimitiveTextFormatter<Ds1Bom> bomPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Bom>();
            IDbTextFormatter bomDbDataFormatter = new DbDataTextFormatter<Ds1Bom>(m_primitiveFormatterFactory, bomPrimFormatter);
            // Because one formatter writes all six BOM sections, they all carry the same Version
            // in their headers.
            writer.AddSerializerHeader("LastPriorityBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.LastPriorityBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreviousPriorityBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PreviousPriorityBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LastCommandResponseBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.LastCommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreviousCommandResponseBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PreviousCommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LastUnassignedBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.LastUnassignedBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreviousUnassignedBom", bomDbDataFormatter.Version);
            bomDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PreviousUnassignedBom, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Activity states
            IPrimitiveTextFormatter<bool> boolPrimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimFormatter);
            // The five activity status sections likewise share the boolean formatter's Version.
            writer.AddSerializerHeader("IdleActivityStatus", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(dbDs1FdlStatisticRx.IdleActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PriorityBomActivityStatus", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PriorityBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("CommandResponseBomActivityStatus", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(dbDs1FdlStatisticRx.CommandResponseBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("UnassignedBomActivityStatus", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(dbDs1FdlStatisticRx.UnassignedBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PrmActivityStatus", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(dbDs1FdlStatisticRx.PrmActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion

        /// <summary>
        /// This formatter's own version is fixed at 1, and callers can read it through Version,
        /// just as this class reads its sub-formatters' Version when writing headers.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
