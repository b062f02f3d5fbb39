/*
 * Reads and writes DbRtdUnitSettings as named text sections. Serialize writes a "Parent" section
 * holding the base DbObject fields, then a "DelayUnit" section holding the valid list. Each
 * section is framed by a header carrying that formatter's version and a closing footer.
 * Deserialize looks each section up by name and reads only the ones it finds, so a missing section
 * leaves that part of the object as constructed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbRtdUnitSettingsTextFormatter :
        IDbObjectTextFormatter<DbRtdUnitSettings>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbRtdUnitSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Version of this formatter itself, while each nested section records its own formatter's
        /// version in its header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbRtdUnitSettings();
        }

        DbRtdUnitSettings IDbObjectFormatter<DbRtdUnitSettings>.CreateDbObject()
        {
            return new DbRtdUnitSettings();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbRtdUnitSettings();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for both lookups, it receives the found section's info that is passed to the
            // nested Deserialize.
            AttributeReader.SerializerInfo version;

            DbRtdUnitSettings dbObj = obj as DbRtdUnitSettings;
            if (dbObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbRtdUnitSettings", obj.GetType())));
            }
            // deserialize what the DbObject expects
            IDbTextFormatter fmt = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Without a Parent section the base DbObject fields are left untouched.
            if (reader.FindSerializer("Parent", serializerInfo, out version))
            {
                fmt.Deserialize(obj, reader, version, serializationConfiguration, polymorphicFormatter);
            }

            // DelayUnit
            var enmFmt_DelayUnit = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdUnit>();
            IDbTextFormatter fmtDelayUnit = new DbDataValidListTextFormatter<RtdUnit>(m_primitiveFormatterFactory, enmFmt_DelayUnit);
            // For example, text that has a Parent section but no DelayUnit section leaves
            // DelayUnit as the constructor made it.
            if (reader.FindSerializer("DelayUnit", serializerInfo, out version))
            {
                fmtDelayUnit.Deserialize(dbObj.DelayUnit, reader, version, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRtdUnitSettings dbObj = obj as DbRtdUnitSettings;
            if (dbObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbRtdUnitSettings", obj.GetType())));
            }
            // serialize what the DbObject expects
            IDbTextFormatter fmt = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header name must match the "Parent" that Deserialize searches for.
            writer.AddSerializerHeader("Parent", fmt.Version);
            fmt.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the Parent section before DelayUnit opens, so every header is paired with its
            // own footer.
            writer.AddSerializerFooter();

            // DelayUnit
            var enmFmt_DelayUnit = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdUnit>();
            IDbTextFormatter fmtDelayUnit = new DbDataValidListTextFormatter<RtdUnit>(m_primitiveFormatterFactory, enmFmt_DelayUnit);
            // Named "DelayUnit" to match the lookup in Deserialize, with the valid-list
            // formatter's version in the header.
            writer.AddSerializerHeader("DelayUnit", fmtDelayUnit.Version);
            fmtDelayUnit.Serialize(dbObj.DelayUnit, writer, serializationConfiguration, polymorphicFormatter);
            // Ends the DelayUnit section, and any new field would need its own header and footer
            // pair after this one.
            writer.AddSerializerFooter();
        }
    }
}
