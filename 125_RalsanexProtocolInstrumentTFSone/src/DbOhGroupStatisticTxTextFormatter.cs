using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Text formatter of the section overhead group statistic: "Parent", "NumberOfIntrusiveBytes",
    /// "AreAllOverheadBytesAtTheirDefaultValue".
    /// </summary>
    public class DbOhGroupStatisticTxTextFormatter : IDbObjectTextFormatter<DbOhGroupStatisticTx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOhGroupStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOhGroupStatisticTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;
            DbOhGroupStatisticTx stat = Cast(obj);
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
                ((IDbTextFormatter)new DbObjectTextFormatter(m_primitiveFormatterFactory)).Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("NumberOfIntrusiveBytes", serializerInfo, out childInfo))
                ((IDbTextFormatter)new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt32TextFormatter())).Deserialize(stat.NumberOfIntrusiveBytes, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("AreAllOverheadBytesAtTheirDefaultValue", serializerInfo, out childInfo))
                ((IDbTextFormatter)new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanTextFormatter())).Deserialize(stat.AreAllOverheadBytesAtTheirDefaultValue, reader, childInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOhGroupStatisticTx stat = Cast(obj);
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter countFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt32TextFormatter());
            writer.AddSerializerHeader("NumberOfIntrusiveBytes", countFormatter.Version);
            countFormatter.Serialize(stat.NumberOfIntrusiveBytes, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter flagFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanTextFormatter());
            writer.AddSerializerHeader("AreAllOverheadBytesAtTheirDefaultValue", flagFormatter.Version);
            flagFormatter.Serialize(stat.AreAllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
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
