/*
 * Reads and writes a DbDs1FdlStatisticRx as one binary record. The record starts with the shared
 * base statistic part, then holds a counter dictionary, a Prm dictionary, the PrmCircuit value,
 * six Bom values and five boolean activity flags. Deserialize and Serialize each build the same
 * chain of nested formatters from the primitive formatter factory and visit the members in the
 * same order. Nothing shown here tags the fields in the stream, so a reorder, addition or width
 * change in one method must be matched in the other. The factory and object ID given at
 * construction are the only shared state.
 */
using System;
using System.Diagnostics;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Binary formatter for the receive-side DS1 FDL statistic, built from smaller generic
    /// formatters for each member group.
    /// </summary>
    public class DbDs1FdlStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1FdlStatisticRx>
    {
        #region Fields

        /// <summary>
        /// Used only to build the base statistic formatter at the start of each Serialize and
        /// Deserialize call.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of every primitive and nested formatter; each Serialize or Deserialize call
        /// builds a fresh formatter chain from it, and nothing is cached between calls.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        public DbDs1FdlStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // A null for either argument throws here, so the methods below can use both fields
            // without checks.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormat Members

        /// <summary>
        /// The non-generic and generic CreateDbObject differ only in return type; both return a
        /// new, empty statistic.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1FdlStatisticRx();
        }

        #endregion

        #region IDbObjectFormat<DbDs1FdlStatisticRx> Members

        DbDs1FdlStatisticRx IDbObjectFormatter<DbDs1FdlStatisticRx>.CreateDbObject()
        {
            return new DbDs1FdlStatisticRx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the new object stays empty until Deserialize fills it.
        /// </summary>
        Object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1FdlStatisticRx();
        }

        /// <summary>
        /// The object's member containers are passed as targets, so they are filled in place rather
        /// than replaced.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(Object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1FdlStatisticRx data = obj as DbDs1FdlStatisticRx;
            // Any object that is not a DbDs1FdlStatisticRx ends in an InvalidCastException naming
            // its actual type.
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticRx", obj.GetType())));
            }

            // The base statistic part comes first because Serialize writes it first; the original
            // obj is passed so the base formatter reads the inherited members.
            IDbBinaryFormatter baseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // Counters
            IDbBinaryFormatter counterContainerFormatter = new CounterContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Each counter value is a DbData wrapping a CounterContainer, so the container
            // formatter is nested inside the DbData container formatter, and that pair formats the
            // dictionary values.
            IDbBinaryFormatter counterDataFormatter = new DbDataContainerBinaryFormatter<CounterContainer>(m_primitiveFormatterFactory, counterContainerFormatter);
            // Counter keys are encoded as UInt32, unlike the byte-sized Prm keys below; both
            // methods must use the same width or every later field is read at the wrong offset.
            IPrimitiveBinaryFormatter<Ds1FdlCounterType> ds1FdlCounterKeyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1FdlCounterType>();
            IDbBinaryFormatter counterDictionaryFormatter = new DictionaryContainerBinaryFormatter<Ds1FdlCounterType, DbData<CounterContainer>>(m_primitiveFormatterFactory, ds1FdlCounterKeyFormatter, counterDataFormatter);
            counterDictionaryFormatter.Deserialize(data.Counters, reader, serializationConfiguration, polymorphicFormatter);

            // Prm
            IDbBinaryFormatter prmContainerFormatter = new PrmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter prmDataFormatter = new DbDataContainerBinaryFormatter<PrmContainer>(m_primitiveFormatterFactory, prmContainerFormatter);
            // Prm keys are encoded as a single byte, matching the Serialize side.
            IPrimitiveBinaryFormatter<Ds1Prm> ds1PrmKeyFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Prm>();
            IDbBinaryFormatter prmDictionaryFormatter = new DictionaryContainerBinaryFormatter<Ds1Prm, DbData<PrmContainer>>(m_primitiveFormatterFactory, ds1PrmKeyFormatter, prmDataFormatter);
            prmDictionaryFormatter.Deserialize(data.Prms, reader, serializationConfiguration, polymorphicFormatter);

            // PrmCircuit is a single DbData value holding an enum, not a dictionary, so it uses
            // the plain DbData formatter with a byte enum formatter.
            IPrimitiveBinaryFormatter<Ds1PrmCircuit> prmCircuitDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1PrmCircuit>();
            IDbBinaryFormatter prmCircuitFormatter = new DbDataBinaryFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, prmCircuitDataFormatter);
            prmCircuitFormatter.Deserialize(data.PrmCircuit, reader, serializationConfiguration, polymorphicFormatter);

            // One Bom formatter serves all six Bom members; since they share one type, swapping
            // two of these lines would exchange values silently instead of failing.
            IPrimitiveBinaryFormatter<Ds1Bom> bomDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Bom>();
            IDbBinaryFormatter bomFormatter = new DbDataBinaryFormatter<Ds1Bom>(m_primitiveFormatterFactory, bomDataFormatter);
            // Order is Last then Previous for priority, command response and unassigned Boms, the
            // same order Serialize writes.
            bomFormatter.Deserialize(data.LastPriorityBom, reader, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Deserialize(data.PreviousPriorityBom, reader, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Deserialize(data.LastCommandResponseBom, reader, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Deserialize(data.PreviousCommandResponseBom, reader, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Deserialize(data.LastUnassignedBom, reader, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Deserialize(data.PreviousUnassignedBom, reader, serializationConfiguration, polymorphicFormatter);

            // Activity Flags
            IPrimitiveBinaryFormatter<bool> activityFlagBoolDataFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // One boolean DbData formatter is reused for all five activity flags, read in the
            // order Serialize writes them.
            IDbBinaryFormatter activityFlagBoolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, activityFlagBoolDataFormatter);
            activityFlagBoolFormatter.Deserialize(data.IdleActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Deserialize(data.PriorityBomActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Deserialize(data.CommandResponseBomActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Deserialize(data.UnassignedBomActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Deserialize(data.PrmActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize: same type check, same formatter chain and same member order, so a
        /// written record reads back into the same members.
        /// </summary>
        void IDbBinaryFormatter.Serialize(Object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1FdlStatisticRx data = obj as DbDs1FdlStatisticRx;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticRx", obj.GetType())));
            }

            IDbBinaryFormatter baseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Written before any member of this type so the stream opens with the base statistic
            // part Deserialize expects.
            baseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Counters
            IDbBinaryFormatter counterContainerFormatter = new CounterContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter counterDataFormatter = new DbDataContainerBinaryFormatter<CounterContainer>(m_primitiveFormatterFactory, counterContainerFormatter);
            // Must stay UInt32 to match the key width Deserialize reads.
            IPrimitiveBinaryFormatter<Ds1FdlCounterType> ds1FdlCounterKeyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1FdlCounterType>();
            IDbBinaryFormatter counterDictionaryFormatter = new DictionaryContainerBinaryFormatter<Ds1FdlCounterType, DbData<CounterContainer>>(m_primitiveFormatterFactory, ds1FdlCounterKeyFormatter, counterDataFormatter);
            // The dictionary formatter writes each counter key with the UInt32 formatter and each
            // value through the DbData and CounterContainer formatters.
            counterDictionaryFormatter.Serialize(data.Counters, writer, serializationConfiguration, polymorphicFormatter);

            // Prm
            IDbBinaryFormatter prmContainerFormatter = new PrmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter prmDataFormatter = new DbDataContainerBinaryFormatter<PrmContainer>(m_primitiveFormatterFactory, prmContainerFormatter);
            // Must stay byte-sized to match the Prm key width Deserialize reads.
            IPrimitiveBinaryFormatter<Ds1Prm> ds1PrmKeyFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Prm>();
            IDbBinaryFormatter prmDictionaryFormatter = new DictionaryContainerBinaryFormatter<Ds1Prm, DbData<PrmContainer>>(m_primitiveFormatterFactory, ds1PrmKeyFormatter, prmDataFormatter);
            prmDictionaryFormatter.Serialize(data.Prms, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1PrmCircuit> prmCircuitDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1PrmCircuit>();
            IDbBinaryFormatter prmCircuitFormatter = new DbDataBinaryFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, prmCircuitDataFormatter);
            // PrmCircuit follows the Prm dictionary, at the same point where Deserialize reads it.
            prmCircuitFormatter.Serialize(data.PrmCircuit, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1Bom> bomDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Bom>();
            IDbBinaryFormatter bomFormatter = new DbDataBinaryFormatter<Ds1Bom>(m_primitiveFormatterFactory, bomDataFormatter);
            // These six Bom writes must keep the exact order of the six reads in Deserialize.
            bomFormatter.Serialize(data.LastPriorityBom, writer, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Serialize(data.PreviousPriorityBom, writer, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Serialize(data.LastCommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Serialize(data.PreviousCommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Serialize(data.LastUnassignedBom, writer, serializationConfiguration, polymorphicFormatter);
            bomFormatter.Serialize(data.PreviousUnassignedBom, writer, serializationConfiguration, polymorphicFormatter);

            // Activity Flags
            IPrimitiveBinaryFormatter<bool> activityFlagBoolDataFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter activityFlagBoolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, activityFlagBoolDataFormatter);
            // The five flags close the record, in the same order Deserialize reads them.
            activityFlagBoolFormatter.Serialize(data.IdleActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Serialize(data.PriorityBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Serialize(data.CommandResponseBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Serialize(data.UnassignedBomActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            activityFlagBoolFormatter.Serialize(data.PrmActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
