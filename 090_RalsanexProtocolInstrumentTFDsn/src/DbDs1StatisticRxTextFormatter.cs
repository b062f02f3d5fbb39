/*
 * Converts a DbDs1StatisticRx object to and from an attribute-based text form, and creates empty
 * instances of it. Serialize writes three named sections in a fixed order: "Parent", "Alarms" and
 * "Errors". Each section opens with a header that carries the nested formatter's Version and
 * closes with a footer. Deserialize looks up each name under the given serializerInfo and reads
 * only the sections it finds. The nested formatters are built anew on every call from the single
 * factory held by this instance, so the instance keeps no state besides that factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
  /// <summary>Database text formatter for accessing object persistency</summary>
  public class DbDs1StatisticRxTextFormatter : IDbObjectTextFormatter<DbDs1StatisticRx> {
    /// <summary>primitive formatter factory for creating further text formatters</summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    /// <summary>initializes the DbDs1StatisticRxTextFormatter instance</summary>
    /// <param name="primitiveFormatterFactory">primitive formatter factory for creating further text formatters</param>
    /// <exception cref="FailedParamNull">primitiveFormatterFactory is null</exception>
    public DbDs1StatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
      // Checking before the assignment makes a null factory fail here at construction, not later
      // inside Serialize or Deserialize.
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }



    /// <summary>creates DbObject instance</summary>
    /// <returns>created DbObject instance</returns>
    IDbObject IDbObjectFormatter.CreateDbObject() {
      // Both CreateDbObject implementations return a new, empty object. Its content comes only
      // from a later Deserialize call.
      return new DbDs1StatisticRx();
    }



    /// <summary>
    /// The typed variant behaves the same as the untyped one above, but saves callers a cast.
    /// </summary>
    DbDs1StatisticRx IDbObjectFormatter<DbDs1StatisticRx>.CreateDbObject() {
      return new DbDs1StatisticRx();
    }



    /// <summary>creates object instance</summary>
    /// <param name="reader">AttributeReader object</param>
    /// <param name="serializerInfo">SerializerInfo for accessing serialized data</param>
    /// <returns>created object instance</returns>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
      // The reader and serializerInfo are not used here. The object is only allocated, and
      // Deserialize must run afterwards to fill it.
      return new DbDs1StatisticRx();
    }

    /// <summary>deserializes object instance</summary>
    /// <param name="obj">target object</param>
    /// <param name="reader">AttributeReader to read serialized data from</param>
    /// <param name="serializerInfo">SerializerInfo indicating how to access serialized persistency data</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the writer</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      // Any object that is not a DbDs1StatisticRx is rejected through Guard.Throw before anything
      // is read from the reader.
      DbDs1StatisticRx dbDs1StatisticRx = obj as DbDs1StatisticRx;
      if (dbDs1StatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1StatisticRx", obj.GetType())));
      // A single out variable is reused for all three lookups. Each FindSerializer call overwrites
      // it, and it is used only inside the branch of the lookup that succeeded.
      AttributeReader.SerializerInfo serializer;
      // The base statistic formatter receives obj itself rather than a separate member, so the
      // inherited statistic fields are read into this same object.
      IDbTextFormatter dbStatisticInfoTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
      // The name "Parent" must match the header written in Serialize. If the section is missing,
      // this step is skipped and those fields are left as they were.
      if (reader.FindSerializer("Parent", serializerInfo, out serializer))
        dbStatisticInfoTextFormatter.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
      IDbTextFormatter alarmContainerTextFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter dbAlarmContainerTextFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerTextFormatter);
      // Dictionary keys are read as enum text by the text formatter, whereas the binary formatter
      // writes them as UInt32 values.
      IPrimitiveTextFormatter<Ds1AlarmType> alarmTypeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1AlarmType>();
      // Each value is a DbData of AlarmContainer, read through the container formatter from the
      // line before, which wraps the plain AlarmContainer formatter.
      IDbTextFormatter alarmsTextFormatter = new DictionaryContainerTextFormatter<Ds1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeTextFormatter, dbAlarmContainerTextFormatter);
      // The Alarms dictionary is filled in place, and the property itself is never replaced. A
      // missing "Alarms" section leaves it untouched by this call.
      if (reader.FindSerializer("Alarms", serializerInfo, out serializer))
        alarmsTextFormatter.Deserialize(dbDs1StatisticRx.Alarms, reader, serializer, serializationConfiguration, polymorphicFormatter);
      IDbTextFormatter errorContainerTextFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter dbErrorContainerTextFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerTextFormatter);
      // The Errors chain has the same shape as the Alarms chain, with Ds1ErrorType keys and DbData
      // of ErrorContainer values.
      IPrimitiveTextFormatter<Ds1ErrorType> errorTypeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1ErrorType>();
      IDbTextFormatter errorsTextFormatter = new DictionaryContainerTextFormatter<Ds1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeTextFormatter, dbErrorContainerTextFormatter);
      // The "Errors" section is optional on read in the same way as "Parent" and "Alarms".
      if (reader.FindSerializer("Errors", serializerInfo, out serializer))
        errorsTextFormatter.Deserialize(dbDs1StatisticRx.Errors, reader, serializer, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>serializes object instance</summary>
    /// <param name="obj">object to serialize</param>
    /// <param name="writer">AttributeWriter to write serialized data to</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the writer</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      // The same type check as in Deserialize runs before anything is written.
      DbDs1StatisticRx dbDs1StatisticRx = obj as DbDs1StatisticRx;
      if (dbDs1StatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1StatisticRx", obj.GetType())));
      IDbTextFormatter dbStatisticInfoTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
      // The header records the nested formatter's Version next to the section name, so the written
      // text shows which formatter version produced the section.
      writer.AddSerializerHeader("Parent", dbStatisticInfoTextFormatter.Version);
      dbStatisticInfoTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      // Every header is closed by exactly one footer, placed right after the nested Serialize
      // call. The sections are therefore written one after another and are not nested.
      writer.AddSerializerFooter();
      IDbTextFormatter alarmContainerTextFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter dbAlarmContainerTextFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerTextFormatter);
      IPrimitiveTextFormatter<Ds1AlarmType> alarmTypeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1AlarmType>();
      IDbTextFormatter alarmsTextFormatter = new DictionaryContainerTextFormatter<Ds1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeTextFormatter, dbAlarmContainerTextFormatter);
      // "Alarms" is written second, after the parent section is closed. Deserialize finds sections
      // by name, so changing a name here without changing it there would make reads skip the
      // section.
      writer.AddSerializerHeader("Alarms", alarmsTextFormatter.Version);
      alarmsTextFormatter.Serialize(dbDs1StatisticRx.Alarms, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      IDbTextFormatter errorContainerTextFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter dbErrorContainerTextFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerTextFormatter);
      IPrimitiveTextFormatter<Ds1ErrorType> errorTypeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1ErrorType>();
      IDbTextFormatter errorsTextFormatter = new DictionaryContainerTextFormatter<Ds1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeTextFormatter, dbErrorContainerTextFormatter);
      // The Errors section is written last, using the same header and footer pattern as the two
      // sections before it.
      writer.AddSerializerHeader("Errors", errorsTextFormatter.Version);
      errorsTextFormatter.Serialize(dbDs1StatisticRx.Errors, writer, serializationConfiguration, polymorphicFormatter);
      // This footer closes the Errors section, which ends the output for the object.
      writer.AddSerializerFooter();
    }

    /// <summary>formatter version</summary>
    public uint Version { get { return 1; } }
  }
}
