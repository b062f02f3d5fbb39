/*
 * Tracks whether a test is running and which unit started it, and stores that state in binary
 * form. The controller holds a running flag, the id of the starting unit and its unit type.
 * NotifyTestStart fills these in, and NotifyTestStop sets them back to the idle values false, null
 * and UnitType.None; both then call RaiseObjectChanged. The formatter implements the binary
 * formatter interface that the controller's constructor accepts. It writes the base object fields,
 * then the unit id, the running flag and the unit type, and reads them back in that same order.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class DbRunningTestMonitorCtrl : DbObjectController<DbRunningTestMonitor, DbRunningTestMonitor>, IDbRunningTestMonitorProcessor
    {
        public DbRunningTestMonitorCtrl(
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbRunningTestMonitor> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
            : base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            // The idle values are written right after the base constructor returns, so the model
            // holds them even before InitializeModelToDefault runs.
            Model.IsRunning.Value = false;
            Model.StartedUnitID.Value = null;
            Model.StartedUnitType.Value = UnitType.None;
        }

        /// <summary>
        /// Marks the object Readonly and each field Readonly while resetting the values to the same idle
        /// state that the constructor sets.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.State = ObjectState.Readonly;
            Model.IsRunning.State = DataState.Readonly;
            Model.StartedUnitID.State = DataState.Readonly;
            Model.StartedUnitType.State = DataState.Readonly;
            
            Model.IsRunning.Value = false;
            Model.StartedUnitID.Value = null;
            Model.StartedUnitType.Value = UnitType.None;
        }

        /// <summary>
        /// Nothing checks whether a test is already running: a second start replaces the stored id
        /// and type, and a single stop then clears them.
        /// </summary>
        public void NotifyTestStart(OrganizationID id, UnitType unitType)
        {
            Model.IsRunning.Value = true;
            Model.StartedUnitID.Value = id;
            Model.StartedUnitType.Value = unitType;
            RaiseObjectChanged();
        }

        /// <summary>
        /// A stop with nothing running still raises a change, although the values are already idle.
        /// </summary>
        public void NotifyTestStop()
        {
            Model.IsRunning.Value = false;
            Model.StartedUnitID.Value = null;
            Model.StartedUnitType.Value = UnitType.None;
            RaiseObjectChanged();
        }
    }

    /// <summary>
    /// Both methods go field by field, base fields first, and build new formatters on every call;
    /// the field sequence is the stream layout, so reordering fields in one method requires the
    /// same change in the other.
    /// </summary>
    public class DbRunningTestMonitorBinaryFormatter : IDbObjectBinaryFormatter<DbRunningTestMonitor>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbRunningTestMonitorBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbRunningTestMonitor();
        }

        DbRunningTestMonitor IDbObjectFormatter<DbRunningTestMonitor>.CreateDbObject()
        {
            return new DbRunningTestMonitor();
        }

        /// <summary>
        /// The reader is not used here; the new default object is filled afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbRunningTestMonitor();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbRunningTestMonitor;
            // The type check comes before any read, so the reader has not advanced when a wrong
            // object type is reported.
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbRunningTestMonitor",
                    obj.GetType())));
            }

            // Use binary formatter behavior of base
            var baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // All three fields use the plain DbData wrapper, unlike the valid-list wrappers used
            // for some fields in the DbGlobalInjection formatter.
            var startedUnitIDFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbStartedUnitIDFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, startedUnitIDFormatter);
            dbStartedUnitIDFormatter.Deserialize(dbObj.StartedUnitID, reader, serializationConfiguration, polymorphicFormatter);

            var isModifiedFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbIsModifiedFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isModifiedFormatter);
            // The running flag is the second field in the stream, between the unit id and the unit
            // type.
            dbIsModifiedFormatter.Deserialize(dbObj.IsRunning, reader, serializationConfiguration, polymorphicFormatter);

            // The unit type is the last field; the idle value UnitType.None goes through the same
            // enum formatter as any other member.
            var startedUnitTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<UnitType>();
            IDbBinaryFormatter dbStartedUnitTypeFormatter = new DbDataBinaryFormatter<UnitType>(m_primitiveFormatterFactory, startedUnitTypeFormatter);
            dbStartedUnitTypeFormatter.Deserialize(dbObj.StartedUnitType, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbRunningTestMonitor;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbRunningTestMonitor",
                    obj.GetType())));
            }

            // Use binary formatter behavior of base
            var baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base fields are written first, matching the first read in Deserialize.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var startedUnitIDFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbStartedUnitIDFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, startedUnitIDFormatter);
            dbStartedUnitIDFormatter.Serialize(dbObj.StartedUnitID, writer, serializationConfiguration, polymorphicFormatter);

            var isModifiedFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbIsModifiedFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isModifiedFormatter);
            dbIsModifiedFormatter.Serialize(dbObj.IsRunning, writer, serializationConfiguration, polymorphicFormatter);

            var startedUnitTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<UnitType>();
            IDbBinaryFormatter dbStartedUnitTypeFormatter = new DbDataBinaryFormatter<UnitType>(m_primitiveFormatterFactory, startedUnitTypeFormatter);
            // The unit type is written last, matching its place as the final read in Deserialize.
            dbStartedUnitTypeFormatter.Serialize(dbObj.StartedUnitType, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
