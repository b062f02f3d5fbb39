/*
 * Writes and reads a DbCfpStatusStatistic in an attribute text format, in which each part sits in
 * its own named section opened by AddSerializerHeader with a formatter version and closed by
 * AddSerializerFooter. The base statistic fields go into a section named Parent through
 * DbBaseStatisticTextFormatter, and each of the six boolean status members gets a section named
 * after it. On reading, each section is looked up by name inside the caller's serializerInfo. A
 * section that is not found is skipped, leaving that part of the object as it was.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbCfpStatusStatisticTextFormatter : IDbObjectTextFormatter<DbCfpStatusStatistic>
    {
        /// <summary>
        /// The only state is the primitive factory, used to build the parent and bool formatters on
        /// every call.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;


        public DbCfpStatusStatisticTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
         
        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbCfpStatusStatistic();
        }

        #endregion

        #region IDbObjectFormatter<DbCfpStatusStatistic> Members

        DbCfpStatusStatistic IDbObjectFormatter<DbCfpStatusStatistic>.CreateDbObject()
        {
            return new DbCfpStatusStatistic();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Neither reader nor serializerInfo is read here; Deserialize fills the returned empty
        /// object.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbCfpStatusStatistic();
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of another type gives null from the as-cast and is reported through
            // Guard.Throw with its runtime type.
            DbCfpStatusStatistic dbObject = obj as DbCfpStatusStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbCfpStatusStatistic", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's Version alongside the name Parent, so the
            // stored text notes which version wrote that section.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            // Header and footer pair up around exactly the parent's output; the same pattern
            // repeats for each flag below.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One bool text formatter, wrapped in DbDataTextFormatter, writes all six flags, so
            // every flag section carries the same Version.
            IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            
            // Section names are the keys Deserialize searches for; renaming one on only one side
            // makes that flag stop loading without any error from this class.
            writer.AddSerializerHeader("HiPowerOnStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.HiPowerOnStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ModuleReadyStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.ModuleReadyStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ModuleFaultStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.ModuleFaultStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ModuleAbsentStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.ModuleAbsentStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("RxLossOfSignalStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.RxLossOfSignalStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("GlobalAlarmStatus", boolFormatter.Version);
            boolFormatter.Serialize(dbObject.GlobalAlarmStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
 
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCfpStatusStatistic dbObject = obj as DbCfpStatusStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbCfpStatusStatistic", obj.GetType())));
            }
            // childInfo is reused for each lookup; FindSerializer sets it to the section found,
            // and that section, not the outer serializerInfo, is passed to the child formatter.
            AttributeReader.SerializerInfo childInfo;
            IDbTextFormatter parentFormatter = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Without a Parent section the base statistic fields are skipped and keep whatever the
            // object already holds.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);

            // Each flag is looked up by its own name, so a section absent from the text leaves
            // that flag untouched rather than failing the whole read.
            if (reader.FindSerializer("HiPowerOnStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.HiPowerOnStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("ModuleReadyStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.ModuleReadyStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("ModuleFaultStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.ModuleFaultStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("ModuleAbsentStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.ModuleAbsentStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("RxLossOfSignalStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.RxLossOfSignalStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("GlobalAlarmStatus", serializerInfo, out childInfo))
            {
                boolFormatter.Deserialize(dbObject.GlobalAlarmStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }
        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Version of this formatter's own layout; it is fixed at 1 in code, not read from the
        /// stream here.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
