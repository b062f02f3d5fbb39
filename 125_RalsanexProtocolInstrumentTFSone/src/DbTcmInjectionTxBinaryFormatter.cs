using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter and command factory for the transmit TCM injection. Layout: the base injection fields,
    /// the alarm type, the manual and automated error types (one-byte enums with their valid lists), the
    /// injected access point identifier, then the continuous rate.
    /// </summary>
    public class DbTcmInjectionTxBinaryFormatter : IDbObjectBinaryFormatter<DbTcmInjectionTx>, IDbTcmInjectionTxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTcmInjectionTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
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

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTcmInjectionTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmInjectionTx typedObj = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            AlarmFormatter().Deserialize(typedObj.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter errorFormatter = ErrorFormatter();
            errorFormatter.Deserialize(typedObj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorFormatter.Deserialize(typedObj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
            ApidFormatter().Deserialize(typedObj.InjectedApid, reader, serializationConfiguration, polymorphicFormatter);
            RateFormatter().Deserialize(typedObj.ContinuousRate, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmInjectionTx typedObj = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            AlarmFormatter().Serialize(typedObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter errorFormatter = ErrorFormatter();
            errorFormatter.Serialize(typedObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorFormatter.Serialize(typedObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            ApidFormatter().Serialize(typedObj.InjectedApid, writer, serializationConfiguration, polymorphicFormatter);
            RateFormatter().Serialize(typedObj.ContinuousRate, writer, serializationConfiguration, polymorphicFormatter);
        }

        private static DbTcmInjectionTx Cast(object obj)
        {
            DbTcmInjectionTx typedObj = obj as DbTcmInjectionTx;
            if (typedObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTcmInjectionTx", obj.GetType())));
            return typedObj;
        }

        private IDbBinaryFormatter AlarmFormatter()
        {
            return new DbDataValidListBinaryFormatter<TcmAlarmType>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TcmAlarmType>());
        }

        private IDbBinaryFormatter ErrorFormatter()
        {
            return new DbDataValidListBinaryFormatter<TcmErrorType>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TcmErrorType>());
        }

        private IDbBinaryFormatter ApidFormatter()
        {
            return new DbDataContainerBinaryFormatter<ApidContainer>(m_primitiveFormatterFactory, new ApidContainerBinaryFormatter(m_primitiveFormatterFactory));
        }

        private IDbBinaryFormatter RateFormatter()
        {
            return new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateDoubleBinaryFormatter());
        }

        /// <summary>
        /// Commands 200 to 203, in the order of the transmit setters; enums travel as one byte.
        /// </summary>
        public ISerializedCommand CreateAlarmTypeCommand(TcmAlarmType alarmType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            writer.Write((byte)alarmType);
            return writer.Command;
        }

        public ISerializedCommand CreateManualErrorTypeCommand(TcmErrorType manualErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
            writer.Write((byte)manualErrorType);
            return writer.Command;
        }

        public ISerializedCommand CreateAutomatedErrorTypeCommand(TcmErrorType automatedErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
            writer.Write((byte)automatedErrorType);
            return writer.Command;
        }

        public ISerializedCommand CreateInjectedApidCommand(ApidContainer injectedApid)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
            IDbBinaryFormatter apidFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
            apidFormatter.Serialize(injectedApid, writer, DbSerializationConfiguration.WithoutStates, null);
            return writer.Command;
        }
    }
}
