/*
 * Reads and writes a shell initialization settings object as a binary record. The generic database
 * object formatter handles the inherited base fields first. Two boolean fields follow, restore
 * factory defaults and confirmation required before restore, and finally the director to activate
 * as an organization ID. Serialize and Deserialize walk the fields in the same order, because
 * values are matched by position. Each call builds its field formatters afresh from the injected
 * primitive formatter factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Client.Framework.Serialization;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Factory;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbShellInitializationSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbShellInitializationSettings>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbShellInitializationSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here, at construction, rather than at the first serialization.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbShellInitializationSettings();
        }

        DbShellInitializationSettings IDbObjectFormatter<DbShellInitializationSettings>.CreateDbObject()
        {
            return new DbShellInitializationSettings();
        }

        /// <summary>
        /// The reader is ignored; Deserialize fills the new empty object later.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new DbShellInitializationSettings();
        }

        /// <summary>
        /// Populates the given object in place. Any object that is not shell initialization
        /// settings causes an InvalidCastException that names its runtime type.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, Instrument.DatabaseTypes.IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbShellInitializationSettings dbObject = obj as DbShellInitializationSettings;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbShellInitializationSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base object fields are read before this type's own fields, mirroring Serialize.
            dbParentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // One boolean data formatter serves both boolean fields. The two reads must keep this
            // order, because swapping them would exchange the restore-defaults and confirmation
            // values.
            IDbBinaryFormatter booleanDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);

            booleanDataBinaryFormatter.Deserialize(dbObject.RestoreFactoryDefaults, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataBinaryFormatter.Deserialize(dbObject.ConfirmationRequiredBeforeRestore, reader, serializationConfiguration, polymorphicFormatter);

            // The organization ID uses its own primitive formatter type rather than one from the
            // factory.
            IPrimitiveBinaryFormatter<Client.Framework.Types.OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter organizationIDDataBinaryFormatter = new DbDataBinaryFormatter<Client.Framework.Types.OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);

            organizationIDDataBinaryFormatter.Deserialize(dbObject.DirectorToActivate, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base fields, the two booleans, then the director ID. Any change to this order
        /// needs the same change in Deserialize, or stored records will be read into the wrong
        /// fields.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, Instrument.DatabaseTypes.IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbShellInitializationSettings dbObject = obj as DbShellInitializationSettings;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbShellInitializationSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbParentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);

            booleanDataBinaryFormatter.Serialize(dbObject.RestoreFactoryDefaults, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataBinaryFormatter.Serialize(dbObject.ConfirmationRequiredBeforeRestore, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Client.Framework.Types.OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter organizationIDDataBinaryFormatter = new DbDataBinaryFormatter<Client.Framework.Types.OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);

            organizationIDDataBinaryFormatter.Serialize(dbObject.DirectorToActivate, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
