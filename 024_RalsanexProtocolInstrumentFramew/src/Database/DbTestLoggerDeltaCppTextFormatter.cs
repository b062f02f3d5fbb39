namespace Ralsanex.Protocol.Instrument.Framework.Database
{
  using System;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Instrument.DatabaseTypes;
  using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

  public class DbTestLoggerDeltaCppTextFormatter : IDbObjectTextFormatter<DbTestLoggerDeltaCpp>
  {
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    ///
    /// Constructor for the DbTestLoggerDeltaCpp text formatter
    ///
    public DbTestLoggerDeltaCppTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectTextFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbTestLoggerDeltaCpp();
    }

    DbTestLoggerDeltaCpp IDbObjectFormatter<DbTestLoggerDeltaCpp>.CreateDbObject()
    {
      return new DbTestLoggerDeltaCpp();
    }

    #endregion

    #region IDbTextFormatter Members

    ///
    /// Create a new object for use during deserialization by a root formatter.
    /// For internal serializes this method is ignored.
    /// Cannot be called from a root formatter - can only be used by internal serializers, therefore ignored.
    ///

    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      // The text reader gives no type choice here; the object type is fixed by this formatter.
      return new DbTestLoggerDeltaCpp();
    }

    void IDbTextFormatter.Deserialize(Object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerDeltaCpp dbObject = obj as DbTestLoggerDeltaCpp;
      // The type is checked before any section is read, so a wrong object is never partly
      // populated.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerDeltaCpp", obj.GetType())));

      // Get the serializer information for the contained object(s)
      AttributeReader.SerializerInfo innerSerializerInfo;

      // The formatter used to serialize specific items for the Database Object
      IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // A missing "Parent" section is tolerated: the base data keeps its constructor defaults.
      // Lookup is by name, so the order of sections in the text does not matter.
      if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
        objectFormatter.Deserialize(obj, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);

      // Create a child text formatter to serialize the Sub Element container (non polymorphic).
      // Within this container there may be more containers (Ki), this would result in nested calls to this formatter.
      IDbTextFormatter containerFormatter_12 = new LogEventContainerCppTextFormatter(m_primitiveFormatterFactory);

      // Create a child text formatter to serialize the SubObject Record set (polymorphic).
      // Input set items from outer get to here via the containerFormatter
      IDbTextFormatter listFormatter_11 = new ListContainerTextFormatter<LogEventContainerCpp>(m_primitiveFormatterFactory, containerFormatter_12);

      // Create a child text formatter to serialize the SubObject data item holding the sub container records (non polymorphic).
      // Access via the listFormatter - set the item to be serialized.
      IDbTextFormatter containerFormatter_10 = new DbDataContainerTextFormatter<System.Collections.Generic.List<LogEventContainerCpp>>(m_primitiveFormatterFactory, listFormatter_11);
      // If "DeltaLogRecords" is absent the list is left untouched, normally empty, with no error.
      if (reader.FindSerializer("DeltaLogRecords", serializerInfo, out innerSerializerInfo))
        containerFormatter_10.Deserialize(dbObject.DeltaLogRecords, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
    }

    void IDbTextFormatter.Serialize(Object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerDeltaCpp dbObject = obj as DbTestLoggerDeltaCpp;
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerDeltaCpp", obj.GetType())));

      // The formatter used to serialize specific items for the Database Object
      IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

       // Write the serializer header
      writer.AddSerializerHeader("Parent", objectFormatter.Version);

      // Write the inherited objects
      objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      // Write the serializer footer
      writer.AddSerializerFooter();

      // Create a child text formatter to serialize the Sub Element container (non polymorphic).
      // Within this container there may be more containers (Ki), this would result in nested calls to this formatter.
      IDbTextFormatter containerFormatter_12 = new LogEventContainerCppTextFormatter(m_primitiveFormatterFactory);

      // Create a child text formatter to serialize the SubObject Record set (polymorphic).
      // Input set items from outer get to here via the containerFormatter
      IDbTextFormatter listFormatter_11 = new ListContainerTextFormatter<LogEventContainerCpp>(m_primitiveFormatterFactory, containerFormatter_12);

      // Create a child text formatter to serialize the SubObject data item holding the sub container records (non polymorphic).
      // Access via the listFormatter - set the item to be serialized.
      IDbTextFormatter containerFormatter_10 = new DbDataContainerTextFormatter<System.Collections.Generic.List<LogEventContainerCpp>>(m_primitiveFormatterFactory, listFormatter_11);

      // This name has to match the lookup name in Deserialize character for character; a mismatch
      // loses the records on reload without any error.
      writer.AddSerializerHeader("DeltaLogRecords", containerFormatter_10.Version);
      containerFormatter_10.Serialize(dbObject.DeltaLogRecords, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Version of this text layout; change it together with any change to the section names or
    /// their contents.
    /// </summary>
    public uint Version
    {
      get { return ((uint)1); }
    }

    #endregion
  }
}
