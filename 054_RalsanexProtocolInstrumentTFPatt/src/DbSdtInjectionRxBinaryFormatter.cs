using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Binary formatter for DbSdtInjectionRx (the object fields, then the measurement status), which also builds
    /// the command that starts or stops the SDT measurement.
    /// </summary>
    public class DbSdtInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbSdtInjectionRx>, IDbSdtInjectionRxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbSdtInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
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

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbSdtInjectionRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtInjectionRx injection = Cast(obj);
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanBinaryFormatter()))
                .Deserialize(injection.MeasurementStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtInjectionRx injection = Cast(obj);
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            ((IDbBinaryFormatter)new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateBooleanBinaryFormatter()))
                .Serialize(injection.MeasurementStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        private static DbSdtInjectionRx Cast(object obj)
        {
            DbSdtInjectionRx injection = obj as DbSdtInjectionRx;
            if (injection == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtInjectionRx", obj.GetType())));
            return injection;
        }

        /// <summary>
        /// Command 100 carries the measurement status as a bool.
        /// </summary>
        public ISerializedCommand CreateMeasurementStatusCommand(bool measurementStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 100);
            writer.Write(measurementStatus);
            return writer.Command;
        }
    }
}
