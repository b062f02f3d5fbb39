using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Text formatter for the transmit TCM injection: the base injection under "Parent", then one named section
    /// per field.
    /// </summary>
    public class DbTcmInjectionTxTextFormatter : IDbObjectTextFormatter<DbTcmInjectionTx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTcmInjectionTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmInjectionTx();
        }

        DbTcmInjectionTx IDbObjectFormatter<DbTcmInjectionTx>.CreateDbObject()
        {
            return new DbTcmInjectionTx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTcmInjectionTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmInjectionTx typedObj = Cast(obj);
            Read(new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory), "Parent", obj, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
            Read(AlarmFormatter(), "AlarmType", typedObj.AlarmType, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
            Read(ErrorFormatter(), "ManualErrorType", typedObj.ManualErrorType, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
            Read(ErrorFormatter(), "AutomatedErrorType", typedObj.AutomatedErrorType, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
            Read(ApidFormatter(), "InjectedApid", typedObj.InjectedApid, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
            Read(RateFormatter(), "ContinuousRate", typedObj.ContinuousRate, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmInjectionTx typedObj = Cast(obj);
            Write(new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory), "Parent", obj, writer, serializationConfiguration, polymorphicFormatter);
            Write(AlarmFormatter(), "AlarmType", typedObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            Write(ErrorFormatter(), "ManualErrorType", typedObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            Write(ErrorFormatter(), "AutomatedErrorType", typedObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            Write(ApidFormatter(), "InjectedApid", typedObj.InjectedApid, writer, serializationConfiguration, polymorphicFormatter);
            Write(RateFormatter(), "ContinuousRate", typedObj.ContinuousRate, writer, serializationConfiguration, polymorphicFormatter);
        }

        public uint Version
        {
            get { return 1; }
        }

        private static void Read(IDbTextFormatter formatter, string name, object value, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;
            if (reader.FindSerializer(name, serializerInfo, out childInfo))
                formatter.Deserialize(value, reader, childInfo, serializationConfiguration, polymorphicFormatter);
        }

        private static void Write(IDbTextFormatter formatter, string name, object value, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            writer.AddSerializerHeader(name, formatter.Version);
            formatter.Serialize(value, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        private static DbTcmInjectionTx Cast(object obj)
        {
            DbTcmInjectionTx typedObj = obj as DbTcmInjectionTx;
            if (typedObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTcmInjectionTx", obj.GetType())));
            return typedObj;
        }

        private IDbTextFormatter AlarmFormatter()
        {
            return new DbDataValidListTextFormatter<TcmAlarmType>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmAlarmType>());
        }

        private IDbTextFormatter ErrorFormatter()
        {
            return new DbDataValidListTextFormatter<TcmErrorType>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmErrorType>());
        }

        private IDbTextFormatter ApidFormatter()
        {
            return new DbDataContainerTextFormatter<ApidContainer>(m_primitiveFormatterFactory, new ApidContainerTextFormatter(m_primitiveFormatterFactory));
        }

        private IDbTextFormatter RateFormatter()
        {
            return new DbDataTextFormatter<double>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateDoubleTextFormatter());
        }
    }
}
