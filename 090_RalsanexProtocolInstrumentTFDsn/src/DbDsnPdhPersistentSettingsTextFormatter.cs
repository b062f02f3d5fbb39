/*
 * Converts DsnPdhPersistentSettings objects to and from the attribute-based text format. Serialize
 * writes three named sections, Parent, DsnPdhBackgroundTraffic and Loopcodes. Each section opens
 * with a header that carries the nested formatter's version and closes with a footer. Deserialize
 * looks up each section by name within the caller's serializer info and runs the nested formatter
 * only when that section is found, so a missing section leaves that part of the object untouched.
 * The formatter chains match the binary formatter's, except that enums use text formatters instead
 * of byte formatters.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDsnPdhPersistentSettingsTextFormatter : IDbObjectTextFormatter<DbDsnPdhPersistentSettings>
    {
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Only the primitive factory is held; no object ID is needed, because
        /// DbObjectTextFormatter is built from the factory alone.
        /// </summary>
        public DbDsnPdhPersistentSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter methods

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDsnPdhPersistentSettings();
        }

        DbDsnPdhPersistentSettings IDbObjectFormatter<DbDsnPdhPersistentSettings>.CreateDbObject()
        {
            return new DbDsnPdhPersistentSettings();
        }

        /// <summary>
        /// The reader and serializer info are ignored; Deserialize fills the returned object.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDsnPdhPersistentSettings();
        }

        /// <summary>
        /// Reads into obj in place. The section names searched for here must match the names
        /// Serialize passes to AddSerializerHeader, or that section is skipped without any error.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbDsnPdhPersistentSettings;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhPersistentSettings", obj.GetType())));
            }
            
            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Reused as the out target for each lookup; its value is used only inside the branch
            // where FindSerializer returned true.
            AttributeReader.SerializerInfo serializerInfoTmp;
            // If no Parent section is found, the base fields keep the values the object already
            // had.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoTmp))
            {
                dbObjectFormatter.Deserialize(obj, reader, serializerInfoTmp, serializationConfiguration, polymorphicFormatter);
            }
            
            // Enum values are read with the text enum formatter, where the binary form stores one
            // byte per value.
            IPrimitiveTextFormatter<DsnPdhBackgroundTraffic> dsnPdhBackgroundTrafficFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhBackgroundTraffic>();
            IDbTextFormatter dsnPdhBackgroundTrafficListFormatter = new DbDataValidListTextFormatter<DsnPdhBackgroundTraffic>(m_primitiveFormatterFactory, dsnPdhBackgroundTrafficFormatter);
            if (reader.FindSerializer("DsnPdhBackgroundTraffic", serializerInfo, out serializerInfoTmp))
            {
                dsnPdhBackgroundTrafficListFormatter.Deserialize(dbObj.DsnPdhBackgroundTraffic, reader, serializerInfoTmp, serializationConfiguration, polymorphicFormatter);
            }
            
            IDbTextFormatter loopcodeContainerFormatter = new LoopCodeContainerTextFormatter(m_primitiveFormatterFactory);
            IPrimitiveTextFormatter<LoopcodeIdPersistent> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeIdPersistent>();
            IDbTextFormatter loopcodeDictionaryFormatter = new DictionaryContainerTextFormatter<LoopcodeIdPersistent, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdFormatter, loopcodeContainerFormatter);
            IDbTextFormatter loopcodeFormatter = new DbDataContainerTextFormatter<Dictionary<LoopcodeIdPersistent, LoopCodeContainer>>(m_primitiveFormatterFactory, loopcodeDictionaryFormatter);
            // The existing Loopcodes member is passed as the target, not replaced, just as in the
            // binary formatter.
            if (reader.FindSerializer("Loopcodes", serializerInfo, out serializerInfoTmp))
            {
                loopcodeFormatter.Deserialize(dbObj.Loopcodes, reader, serializerInfoTmp, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Each AddSerializerHeader is paired with an AddSerializerFooter after its nested
        /// Serialize call, and the version written in each header comes from that nested formatter,
        /// not from this one.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbDsnPdhPersistentSettings;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhPersistentSettings", obj.GetType())));
            }
            
            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            IPrimitiveTextFormatter<DsnPdhBackgroundTraffic> dsnPdhBackgroundTrafficFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhBackgroundTraffic>();
            IDbTextFormatter dsnPdhBackgroundTrafficListFormatter = new DbDataValidListTextFormatter<DsnPdhBackgroundTraffic>(m_primitiveFormatterFactory, dsnPdhBackgroundTrafficFormatter);
            writer.AddSerializerHeader("DsnPdhBackgroundTraffic", dsnPdhBackgroundTrafficListFormatter.Version);
            dsnPdhBackgroundTrafficListFormatter.Serialize(dbObj.DsnPdhBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            IDbTextFormatter loopcodeContainerFormatter = new LoopCodeContainerTextFormatter(m_primitiveFormatterFactory);
            IPrimitiveTextFormatter<LoopcodeIdPersistent> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeIdPersistent>();
            IDbTextFormatter loopcodeDictionaryFormatter = new DictionaryContainerTextFormatter<LoopcodeIdPersistent, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdFormatter, loopcodeContainerFormatter);
            IDbTextFormatter loopcodeFormatter = new DbDataContainerTextFormatter<Dictionary<LoopcodeIdPersistent, LoopCodeContainer>>(m_primitiveFormatterFactory, loopcodeDictionaryFormatter);
            // The version recorded here is that of the outer data container formatter; the
            // dictionary and container formatters inside it write no headers of their own in this
            // method.
            writer.AddSerializerHeader("Loopcodes", loopcodeFormatter.Version);
            loopcodeFormatter.Serialize(dbObj.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion
        
        /// <summary>
        /// This public property implements the Version member that Serialize reads from nested
        /// formatters through IDbTextFormatter. An enclosing formatter that follows the same header
        /// pattern therefore records 1 for this object.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
