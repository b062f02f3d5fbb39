using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
  /// <summary>Database binary formatter for accessing object persistency</summary>
  public class DbDs1StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1StatisticRx> {
    /// <summary>id of object factory encapsulated</summary>
    private readonly IDbObjectID m_dbObjectID;
    /// <summary>primitive formatter factory for creating further binary formatters</summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>initializes the DbDs1StatisticRxBinaryFormatter instance</summary>
    /// <param name="primitiveFormatterFactory">primitive formatter factory for creating further binary formatters</param>
    /// <param name="objectID">ID of DbObjectFactory</param>
    /// <exception cref="FailedParamNull">objectID or primitiveFormatterFactory is null</exception>
    public DbDs1StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }



    /// <summary>creates DbObject instance</summary>
    /// <returns>created DbObject instance</returns>
    IDbObject IDbObjectFormatter.CreateDbObject() {
      return new DbDs1StatisticRx();
    }



    DbDs1StatisticRx IDbObjectFormatter<DbDs1StatisticRx>.CreateDbObject() {
      return new DbDs1StatisticRx();
    }



    /// <summary>creates serializable object instance</summary>
    /// <param name="reader">IDbBinaryReader object</param>
    /// <returns>created object instance</returns>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
      return new DbDs1StatisticRx();
    }

    /// <summary>deserializes object instance</summary>
    /// <param name="obj">object to deserialize</param>
    /// <param name="reader">IDbBinaryReader to read serialized data from</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the writer</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      // A null obj is not covered by this cast check, since obj.GetType() in the message would
      // then throw NullReferenceException.
      DbDs1StatisticRx dbDs1StatisticRx = obj as DbDs1StatisticRx;
      if (dbDs1StatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1StatisticRx", obj.GetType())));
      // The base statistic fields come first in the stream, so this call must stay ahead of the
      // alarms and errors, and Serialize must write them in the same order.
      IDbBinaryFormatter dbStatisticInfoBinaryFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      dbStatisticInfoBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
      IDbBinaryFormatter alarmContainerBinaryFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
      IDbBinaryFormatter dbAlarmContainerBinaryFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerBinaryFormatter);
      // Alarm types are stored as UInt32 keys, so changing this to a byte or text enum formatter
      // would break existing binary data.
      IPrimitiveBinaryFormatter<Ds1AlarmType> alarmTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1AlarmType>();
      // Each alarm entry is a Ds1AlarmType key mapped to a DbData-wrapped AlarmContainer, and the
      // key and value formatters are read in that nesting.
      IDbBinaryFormatter alarmsBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeBinaryFormatter, dbAlarmContainerBinaryFormatter);
      // The stream is filled into the existing Alarms dictionary of the target object, not into a
      // new one, so the object from CreateObject must already own it.
      alarmsBinaryFormatter.Deserialize(dbDs1StatisticRx.Alarms, reader, serializationConfiguration, polymorphicFormatter);
      IDbBinaryFormatter errorContainerBinaryFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
      IDbBinaryFormatter dbErrorContainerBinaryFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerBinaryFormatter);
      // Error types also use a UInt32 key encoding, matching the one used by Serialize.
      IPrimitiveBinaryFormatter<Ds1ErrorType> errorTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1ErrorType>();
      IDbBinaryFormatter errorsBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeBinaryFormatter, dbErrorContainerBinaryFormatter);
      // The errors block is read last because Serialize writes it after the alarms; swapping the
      // two would misread both dictionaries.
      errorsBinaryFormatter.Deserialize(dbDs1StatisticRx.Errors, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>serializes object instance</summary>
    /// <param name="obj">object to serialize</param>
    /// <param name="writer">IDbBinaryWriter to write serialized data to</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the reader</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      DbDs1StatisticRx dbDs1StatisticRx = obj as DbDs1StatisticRx;
      if (dbDs1StatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1StatisticRx", obj.GetType())));
      // Write order is base statistic, then alarms, then errors, and Deserialize reads in exactly
      // this order with no markers in between.
      IDbBinaryFormatter dbStatisticInfoBinaryFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      dbStatisticInfoBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      IDbBinaryFormatter alarmContainerBinaryFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
      IDbBinaryFormatter dbAlarmContainerBinaryFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerBinaryFormatter);
      IPrimitiveBinaryFormatter<Ds1AlarmType> alarmTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1AlarmType>();
      IDbBinaryFormatter alarmsBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeBinaryFormatter, dbAlarmContainerBinaryFormatter);
      // The formatter chain here must stay identical to the one in Deserialize, because the binary
      // layout has no tags to detect a mismatch.
      alarmsBinaryFormatter.Serialize(dbDs1StatisticRx.Alarms, writer, serializationConfiguration, polymorphicFormatter);
      IDbBinaryFormatter errorContainerBinaryFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
      IDbBinaryFormatter dbErrorContainerBinaryFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerBinaryFormatter);
      IPrimitiveBinaryFormatter<Ds1ErrorType> errorTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds1ErrorType>();
      IDbBinaryFormatter errorsBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeBinaryFormatter, dbErrorContainerBinaryFormatter);
      errorsBinaryFormatter.Serialize(dbDs1StatisticRx.Errors, writer, serializationConfiguration, polymorphicFormatter);
    }
  }
}
