/*
 * Binary formatter for DbApplicationScenarioActivatorStatus. It creates empty instances and moves
 * their fields to and from the binary stream. Serialize and Deserialize both handle the common
 * DbObject part first, then three data fields in a fixed order: the activated scenario as an
 * OrganizationID, the scenario-changing flag as a bool, and the activation type as an enum. The
 * two methods must keep the same order and the same primitive formatters, or stored data is read
 * into the wrong fields. All formatters are built anew on each call from the primitive formatter
 * factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbApplicationScenarioActivatorStatusBinaryFormatter : IDbObjectBinaryFormatter<DbApplicationScenarioActivatorStatus>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbApplicationScenarioActivatorStatusBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter

        /// <summary>
        /// All three creation entry points return a new, empty status. CreateObject ignores the
        /// reader, because the fields are filled in later by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbApplicationScenarioActivatorStatus();
        }

        DbApplicationScenarioActivatorStatus IDbObjectFormatter<DbApplicationScenarioActivatorStatus>.CreateDbObject()
        {
            return new DbApplicationScenarioActivatorStatus();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbApplicationScenarioActivatorStatus();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a DbApplicationScenarioActivatorStatus is rejected with an
            // InvalidCastException whose message names the object's runtime type.
            var activatorStatus = obj as DbApplicationScenarioActivatorStatus;
            if (activatorStatus == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbApplicationScenarioActivatorStatus", obj.GetType())));
            }
            // The common DbObject fields are read first, matching the order in which Serialize
            // writes them.
            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // The scenario data field is read with an OrganizationID primitive formatter inside a
            // data formatter.
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Client.Framework.Types.OrganizationID> organizationIdFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter currentlyActivatedScenarioFormatter = new DbDataBinaryFormatter<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>(m_primitiveFormatterFactory, organizationIdFormatter);
            // The property's current data object is passed as the target to read into.
            currentlyActivatedScenarioFormatter.Deserialize(activatorStatus.CurrentlyActivatedScenario, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter isScenarioChangingFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            isScenarioChangingFormatter.Deserialize(activatorStatus.IsScenarioChanging, reader, serializationConfiguration, polymorphicFormatter);
            
            // The activation type is read through the factory's enum-byte formatter. Serialize
            // must use the same formatter so that both sides agree on the encoding.
            IPrimitiveBinaryFormatter<ScenarioActivationType> scenarioActivationTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ScenarioActivationType>();
            IDbBinaryFormatter currentActivationTypeFormatter = new DbDataBinaryFormatter<ScenarioActivationType>(m_primitiveFormatterFactory, scenarioActivationTypeFormatter);
            currentActivationTypeFormatter.Deserialize(activatorStatus.CurrentActivationType, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var activatorStatus = obj as DbApplicationScenarioActivatorStatus;
            if (activatorStatus == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbApplicationScenarioActivatorStatus", obj.GetType())));
            }
            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The common DbObject part is written first because Deserialize reads it first.
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Client.Framework.Types.OrganizationID> organizationIdFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter currentlyActivatedScenarioFormatter = new DbDataBinaryFormatter<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>(m_primitiveFormatterFactory, organizationIdFormatter);
            // Written second, after the base part and before the flag, matching the read order in
            // Deserialize.
            currentlyActivatedScenarioFormatter.Serialize(activatorStatus.CurrentlyActivatedScenario, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter isScenarioChangingFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            // The boolean flag goes third, in the same position Deserialize reads it from.
            isScenarioChangingFormatter.Serialize(activatorStatus.IsScenarioChanging, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<ScenarioActivationType> scenarioActivationTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ScenarioActivationType>();
            IDbBinaryFormatter currentActivationTypeFormatter = new DbDataBinaryFormatter<ScenarioActivationType>(m_primitiveFormatterFactory, scenarioActivationTypeFormatter);
            // The activation type is written last, with the same enum-byte formatter that
            // Deserialize uses.
            currentActivationTypeFormatter.Serialize(activatorStatus.CurrentActivationType, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion IDbObjectBinaryFormatter
    }
}
