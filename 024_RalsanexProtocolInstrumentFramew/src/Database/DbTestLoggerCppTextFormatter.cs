namespace Ralsanex.Protocol.Instrument.Framework.Database
{
  using System;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Instrument.DatabaseTypes;
  using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

  public class DbTestLoggerCppTextFormatter : IDbObjectTextFormatter<DbTestLoggerCpp>
  {
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    ///
    /// Constructor for the DbTestLoggerCpp text formatter
    ///
    public DbTestLoggerCppTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectTextFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbTestLoggerCpp();
    }

    DbTestLoggerCpp IDbObjectFormatter<DbTestLoggerCpp>.CreateDbObject()
    {
      return new DbTestLoggerCpp();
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
      // Unlike the binary path, the text layout offers no type information here; the fixed type
      // comes from the formatter itself.
      return new DbTestLoggerCpp();
    }

    void IDbTextFormatter.Deserialize(Object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerCpp dbObject = obj as DbTestLoggerCpp;
      // The type check comes first so that no part of a wrong object is populated before the
      // exception is raised.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerCpp", obj.GetType())));

      // Get the serializer information for the contained object(s)
      AttributeReader.SerializerInfo innerSerializerInfo;

      // The formatter used to serialize specific items for the Database Object
      IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // A missing "Parent" section is skipped rather than treated as an error, leaving the base
      // data at its constructor defaults; the sections are located by name, so their order in the
      // text does not matter on read.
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
      // When "CorrelatedRecords" is absent the list stays as the constructor left it, normally
      // empty, and no exception is raised.
      if (reader.FindSerializer("CorrelatedRecords", serializerInfo, out innerSerializerInfo))
        containerFormatter_10.Deserialize(dbObject.CorrelatedRecords, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
    }

    void IDbTextFormatter.Serialize(Object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerCpp dbObject = obj as DbTestLoggerCpp;
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerCpp", obj.GetType())));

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

      // The section name must match the name looked up in Deserialize exactly; renaming either one
      // silently drops the records on the next load.
      writer.AddSerializerHeader("CorrelatedRecords", containerFormatter_10.Version);
      containerFormatter_10.Serialize(dbObject.CorrelatedRecords, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Version of this text layout; raise it if the section names or their contents change, so
    /// readers can tell the layouts apart.
    /// </summary>
    public uint Version
    {
      get { return ((uint)1); }
    }

    #endregion
  }
}
