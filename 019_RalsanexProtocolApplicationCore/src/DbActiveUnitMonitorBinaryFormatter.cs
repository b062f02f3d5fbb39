/*
 * Converts a DbActiveUnitMonitor to and from a binary stream. Both directions start with the
 * common object part, handled by DbObjectBinaryFormatter. Next come three organization-ID data
 * fields, handled by one DbDataBinaryFormatter built over OrganizationIDBinaryFormatter. Last come
 * two boolean data fields, handled by a second DbDataBinaryFormatter built over the factory's
 * boolean formatter. Deserialize must read fields in exactly the order Serialize writes them, so
 * adding, removing or reordering a field in one method and not the other misaligns every later
 * read. The only shared state is the primitive formatter factory, which is handed to every
 * sub-formatter.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbActiveUnitMonitorBinaryFormatter :
        IDbObjectBinaryFormatter<DbActiveUnitMonitor>
    {
        #region Constructors

        public DbActiveUnitMonitorBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is rejected here if null, so Serialize and Deserialize can build
            // sub-formatters from it without checking it again.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Sub-formatters are not cached: each Serialize or Deserialize call builds fresh ones from
        /// this factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        /// <summary>
        /// All three creation methods return a new, empty monitor. CreateObject ignores its reader,
        /// so creating an object never consumes stream data; Deserialize fills the fields
        /// afterwards.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbActiveUnitMonitor();
        }

        DbActiveUnitMonitor IDbObjectFormatter<DbActiveUnitMonitor>.CreateDbObject()
        {
            return new DbActiveUnitMonitor();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbActiveUnitMonitor();
        }

        /// <summary>
        /// Fills an already created monitor in place. It does not return a new instance.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbActiveUnitMonitor dbActiveUnitMonitor =
                 obj as DbActiveUnitMonitor;
            // If obj is not a monitor, Guard.Throw receives an InvalidCastException naming the
            // actual runtime type.
            if (dbActiveUnitMonitor == null)
            {
                Guard.Throw(
                    new InvalidCastException(String.Format("Could not cast {0} into DbActiveUnitMonitor", obj.GetType()))
                    );
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base object part must be read first because Serialize writes it first.
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<OrganizationID> organizationIDFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDFormatter);
            // Each organization-ID value is read into the data member that already exists on the
            // monitor, in the order director, scenario manager, scenario.
            dbDataBinaryFormatter.Deserialize(dbActiveUnitMonitor.CurrentlyActivatedDirector, reader, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Deserialize(dbActiveUnitMonitor.CurrentlyActivatedScenarioManager, reader, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Deserialize(dbActiveUnitMonitor.CurrentlyActivatedScenario, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            // The two flags come last, with scenario-changing before director-changing, matching
            // the write order.
            booleanDbDataBinaryFormatter.Deserialize(dbActiveUnitMonitor.IsScenarioChanging, reader, serializationConfiguration, polymorphicFormatter);
            booleanDbDataBinaryFormatter.Deserialize(dbActiveUnitMonitor.IsDirectorChanging, reader, serializationConfiguration, polymorphicFormatter);           
        }

        /// <summary>
        /// Mirrors Deserialize step for step: the base part, then the three organization IDs, then
        /// the two flags.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbActiveUnitMonitor dbActiveUnitMonitor =
                 obj as DbActiveUnitMonitor;
            if (dbActiveUnitMonitor == null)
            {
                Guard.Throw(
                    new InvalidCastException(String.Format("Could not cast {0} into DbActiveUnitMonitor", obj.GetType()))
                    );
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);            
            
            IPrimitiveBinaryFormatter<OrganizationID> organizationIDFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDFormatter);
            // This write order is the contract that Deserialize depends on. Keep both lists
            // identical when changing either one.
            dbDataBinaryFormatter.Serialize(dbActiveUnitMonitor.CurrentlyActivatedDirector, writer, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Serialize(dbActiveUnitMonitor.CurrentlyActivatedScenarioManager, writer, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Serialize(dbActiveUnitMonitor.CurrentlyActivatedScenario, writer, serializationConfiguration, polymorphicFormatter);
                        
            IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            booleanDbDataBinaryFormatter.Serialize(dbActiveUnitMonitor.IsScenarioChanging, writer, serializationConfiguration, polymorphicFormatter);
            booleanDbDataBinaryFormatter.Serialize(dbActiveUnitMonitor.IsDirectorChanging, writer, serializationConfiguration, polymorphicFormatter);              
        }
    }
}
