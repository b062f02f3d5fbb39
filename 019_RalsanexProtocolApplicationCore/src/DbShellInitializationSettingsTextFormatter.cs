/*
 * Converts DbShellInitializationSettings to and from the attribute-based text format. Serialize
 * writes a "Parent" section for the inherited DbObject state, then one section per setting (two
 * booleans and an OrganizationID). Each section is bracketed by a named header, which carries the
 * inner formatter's version, and a footer. Deserialize looks each section up by the same name and
 * hands it to a matching DbData formatter built from the injected primitive formatter factory. The
 * three creation methods only supply empty instances for Deserialize to fill.
 */
namespace Ralsanex.Protocol.Application.Core
{
    using System;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// Low level serialization methods for <see cref="DbShellInitializationSettings"/>
    /// </summary>
    public class DbShellInitializationSettingsTextFormatter : IDbObjectTextFormatter<DbShellInitializationSettings>
    {
        #region Private Fields

        /// <summary>
        /// Creator of serializers for primitive data types.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="DbShellInitializationSettingsTextFormatter"/>.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Creator of serializers for primitive data types.</param>
        public DbShellInitializationSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is needed by every Serialize and Deserialize call to build the nested
            // formatters, so a null one is rejected at construction instead of failing later.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion Constructor

        #region IDbObjectTextFormatter Members

        /// <summary>
        /// @see IDbObjectFormatter.CreateDbObject()
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Both CreateDbObject variants and CreateObject return a new default instance; its
            // values are filled in afterwards by Deserialize.
            return new DbShellInitializationSettings();
        }

        /// <summary>
        /// @see IDbObjectFormatter.CreateDbObject()
        /// </summary>
        DbShellInitializationSettings IDbObjectFormatter<DbShellInitializationSettings>.CreateDbObject()
        {
            return new DbShellInitializationSettings();
        }

        #endregion IDbObjectTextFormatter Members

        #region IDbTextFormatter Members

        /// <summary>
        /// @see IDbTextFormatter.CreateObject(AttributeReader, AttributeReader.SerializerInfo)
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbShellInitializationSettings();
        }

        /// <summary>
        /// @see IDbTextFormatter.Deserialize(Object, AttributeReader, AttributeReader.SerializerInfo, IDbSerializationConfiguration, IPolymorphicFormatter)
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A null from the as-cast means the caller passed an object of another type; that
            // object is rejected with an InvalidCastException naming its type.
            DbShellInitializationSettings target = obj as DbShellInitializationSettings;
            if (null == target)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbShellInitializationSettings", obj.GetType())));
            }

            AttributeReader.SerializerInfo serializerInfoOut;
            // The inherited DbObject state is delegated to DbObjectTextFormatter. If the "Parent"
            // section is absent, that state keeps whatever the target already had.
            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoOut))
            {
                baseFormatter.Deserialize(obj, reader, serializerInfoOut, serializationConfiguration, polymorphicFormatter);
            }

            // One boolean DbData formatter is built once and reused for both boolean settings.
            var boolSerializer = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolSerializer);

            // FindSerializer looks sections up by name, so these names must stay identical to the
            // headers written in Serialize. A section that is not found leaves the target's
            // existing container untouched instead of failing.
            if (reader.FindSerializer("RestoreFactoryDefaults", serializerInfo, out serializerInfoOut))
            {
                boolDbDataFormatter.Deserialize(target.RestoreFactoryDefaults, reader, serializerInfoOut, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ConfirmationRequiredBeforeRestore", serializerInfo, out serializerInfoOut))
            {
                boolDbDataFormatter.Deserialize(target.ConfirmationRequiredBeforeRestore, reader, serializerInfoOut, serializationConfiguration, polymorphicFormatter);
            }

            // The OrganizationID value is read by a dedicated OrganizationIDTextFormatter, wrapped
            // in a DbData formatter just like the booleans.
            var organizationIdPrimitiveFormatter = new OrganizationIDTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter organizationIdDataFormatter = new DbDataTextFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIdPrimitiveFormatter);

            if (reader.FindSerializer("DirectorToActivate", serializerInfo, out serializerInfoOut))
            {
                organizationIdDataFormatter.Deserialize(target.DirectorToActivate, reader, serializerInfoOut, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// @see IDbTextFormatter.Serialize(Object, AttributeWriter, IDbSerializationConfiguration, IPolymorphicFormatter)
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbShellInitializationSettings target = obj as DbShellInitializationSettings;
            if (null == target)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbShellInitializationSettings", obj.GetType())));
            }

            IDbTextFormatter baseDbFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every section follows the same pattern: a header holding the section name and the
            // inner formatter's version, then the inner formatter's output, then a footer that
            // closes the section.
            writer.AddSerializerHeader("Parent", baseDbFormatter.Version);
            baseDbFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var boolSerializer = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolSerializer);

            // Sections are written in a fixed order: Parent, RestoreFactoryDefaults,
            // ConfirmationRequiredBeforeRestore, DirectorToActivate. Adding a setting means adding
            // a matching header here and a matching lookup in Deserialize.
            writer.AddSerializerHeader("RestoreFactoryDefaults", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(target.RestoreFactoryDefaults, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ConfirmationRequiredBeforeRestore", boolDbDataFormatter.Version);
            boolDbDataFormatter.Serialize(target.ConfirmationRequiredBeforeRestore, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var organizationIdPrimitiveFormatter = new OrganizationIDTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter organizationIdDataFormatter = new DbDataTextFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIdPrimitiveFormatter);

            writer.AddSerializerHeader("DirectorToActivate", organizationIdDataFormatter.Version);
            organizationIdDataFormatter.Serialize(target.DirectorToActivate, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// @see IDbObjectTextFormatter.Version
        /// </summary>
        public uint Version
        {
            // Reported as 1. This is the kind of value written into a section header, as this
            // class does with its inner formatters' Version.
            get { return 0x01; }
        }

        #endregion IDbTextFormatter Members
    }
}
