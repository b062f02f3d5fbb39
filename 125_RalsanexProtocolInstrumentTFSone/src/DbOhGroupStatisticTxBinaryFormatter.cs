using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter of the section overhead group statistic: the object fields, the number of intrusive
    /// bytes, then whether every overhead byte holds its default value.
    /// </summary>
    public class DbOhGroupStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbOhGroupStatisticTx>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOhGroupStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOhGroupStatisticTx();
        }

        DbOhGroupStatisticTx IDbObjectFormatter<DbOhGroupStatisticTx>.CreateDbObject()
        {
            return new DbOhGroupStatisticTx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOhGroupStatisticTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOhGroupStatisticTx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt32BinaryFormatter())).Deserialize(stat.NumberOfIntrusiveBytes, reader, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanBinaryFormatter())).Deserialize(stat.AreAllOverheadBytesAtTheirDefaultValue, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOhGroupStatisticTx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt32BinaryFormatter())).Serialize(stat.NumberOfIntrusiveBytes, writer, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanBinaryFormatter())).Serialize(stat.AreAllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
        }

        private static DbOhGroupStatisticTx Cast(object obj)
        {
            DbOhGroupStatisticTx stat = obj as DbOhGroupStatisticTx;
            if (stat == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhGroupStatisticTx", obj.GetType())));
            return stat;
        }
    }
}
