/*
 * Reads and writes DbRtdUnitSettings in binary form. Serialize and Deserialize each check the
 * object's type, then handle the base DbObject fields with a DbObjectBinaryFormatter. After that
 * they handle DelayUnit with a valid-list formatter that stores values as enum bytes. Fields are
 * read in sequence with no name lookup, so both methods must keep the same order. Every create
 * method returns a new, unfilled object.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbRtdUnitSettingsBinaryFormatter :
        IDbObjectBinaryFormatter<DbRtdUnitSettings>
    {
        /// <summary>
        /// Must be non-null, and is used on every call to build the primitive and enum formatters.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbRtdUnitSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbRtdUnitSettings();
        }

        DbRtdUnitSettings IDbObjectFormatter<DbRtdUnitSettings>.CreateDbObject()
        {
            return new DbRtdUnitSettings();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader isn't consulted here, because Deserialize fills the contents afterwards.
            return new DbRtdUnitSettings();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRtdUnitSettings dbObj = obj as DbRtdUnitSettings;
            if (dbObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbRtdUnitSettings", obj.GetType())));
            }
            // deserialize what the DbObject expects
            IDbBinaryFormatter fmt = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base fields come first, matching Serialize, because reading in another order would
            // misread the stream.
            fmt.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // DelayUnit
            var enmFmt_DelayUnit = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdUnit>();
            // DelayUnit values go through a byte-sized enum formatter wrapped in the valid-list
            // formatter, built anew on each call.
            IDbBinaryFormatter fmtDelayUnit = new DbDataValidListBinaryFormatter<RtdUnit>(m_primitiveFormatterFactory, enmFmt_DelayUnit);
            // Reads into the DelayUnit instance created by the constructor rather than replacing
            // it.
            fmtDelayUnit.Deserialize(dbObj.DelayUnit, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRtdUnitSettings dbObj = obj as DbRtdUnitSettings;
            if (dbObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbRtdUnitSettings", obj.GetType())));
            }
            // serialize what the DbObject expects
            IDbBinaryFormatter fmt = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Written before DelayUnit, the same order Deserialize reads back.
            fmt.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // DelayUnit
            var enmFmt_DelayUnit = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdUnit>();
            IDbBinaryFormatter fmtDelayUnit = new DbDataValidListBinaryFormatter<RtdUnit>(m_primitiveFormatterFactory, enmFmt_DelayUnit);
            // Must stay the last field written unless Deserialize is changed to match.
            fmtDelayUnit.Serialize(dbObj.DelayUnit, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
