using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Text formatter for DbSdtInjectionRx: the object fields under "Parent", then "MeasurementStatus".
    /// </summary>
    public class DbSdtInjectionRxTextFormatter : IDbObjectTextFormatter<DbSdtInjectionRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbSdtInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSdtInjectionRx();
        }

        DbSdtInjectionRx IDbObjectFormatter<DbSdtInjectionRx>.CreateDbObject()
        {
            return new DbSdtInjectionRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbSdtInjectionRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo versionInfo;
            DbSdtInjectionRx injection = Cast(obj);
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out versionInfo))
                parentFormatter.Deserialize(obj, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
            IDbTextFormatter statusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanTextFormatter());
            if (reader.FindSerializer("MeasurementStatus", serializerInfo, out versionInfo))
                statusFormatter.Deserialize(injection.MeasurementStatus, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtInjectionRx injection = Cast(obj);
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter statusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanTextFormatter());
            writer.AddSerializerHeader("MeasurementStatus", statusFormatter.Version);
            statusFormatter.Serialize(injection.MeasurementStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        private static DbSdtInjectionRx Cast(object obj)
        {
            DbSdtInjectionRx injection = obj as DbSdtInjectionRx;
            if (injection == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtInjectionRx", obj.GetType())));
            return injection;
        }

        public uint Version
        {
            get { return 1; }
        }
    }
}
