namespace Ralsanex.Protocol.Instrument.Framework.Database
{
  using System;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Instrument.DatabaseTypes;
  using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

  ///
  /// This class implements the Binary serialization for DbTestLoggerDeltaCpp.
  /// These are the callbacks that are registered for the specific database object using the version number of the associated element.
  /// This formatter is used to serialize the current version of the Database object and can be used to
  /// deserialize serialization objects of current and older versions
  ///
  public class DbTestLoggerDeltaCppBinaryFormatter : IDbObjectBinaryFormatter<DbTestLoggerDeltaCpp>
  {
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>
    /// Constructor for the DbTestLoggerDeltaCpp Formatter
    /// </summary>
    /// <param name="primitiveFormatterFactory"></param>
    /// <param name="objectID"></param>
    public DbTestLoggerDeltaCppBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      // Both dependencies are checked here, once, because every Serialize and Deserialize call
      // builds its child formatters from them.
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectBinaryFormatter<DbTestLoggerDeltaCpp> Members

    ///
    /// Create a new empty database object
    ///
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      // Every creation path returns a fresh, empty object, so deserialization always starts from
      // the same defaults.
      return new DbTestLoggerDeltaCpp();
    }

    ///
    /// Create a new empty database object
    ///
    DbTestLoggerDeltaCpp IDbObjectFormatter<DbTestLoggerDeltaCpp>.CreateDbObject()
    {
      return new DbTestLoggerDeltaCpp();
    }

    #endregion

    #region IDbBinaryFormatter Members

    ///
    /// Create a new object for use during deserialization by a root formatter.
    /// For internal serializes this method is ignored.
    ///
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      // The reader is not consulted; this formatter only ever produces one object type.
      return new DbTestLoggerDeltaCpp();
    }

    ///
    /// Deserialize the data for the given object
    ///
    /// The object to be populated by the serializer
    /// The formatter will deserialize using the currently defined serialization type defined in the Database Version
    void IDbBinaryFormatter.Deserialize(Object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerDeltaCpp dbObject = obj as DbTestLoggerDeltaCpp;
      // Guard.Throw is expected to raise here; if it ever returned, the null dbObject would fail
      // later when DeltaLogRecords is read.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerDeltaCpp", obj.GetType())));

      // The formatter used to serialize specific items for the Database Object
      IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

      // deserialize the inherited object
      dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      // Create a child binary formatter to serialize the Sub Element container (non polymorphic).
      // Within this container there may be more containers (Ki), this would result in nested calls to this formatter.
      IDbBinaryFormatter containerFormatter_12 = new LogEventContainerCppBinaryFormatter(m_primitiveFormatterFactory);

      // Create a child binary formatter to serialize the SubObject Record set (polymorphic).
      // Input set items from outer get to here via the containerFormatter
      IDbBinaryFormatter listFormatter_11 = new ListContainerBinaryFormatter<LogEventContainerCpp>(m_primitiveFormatterFactory, containerFormatter_12);

      // Create a child binary formatter to serialize the SubObject data item holding the sub container records (non polymorphic).
      // Access via the listFormatter - set the item to be serialized.
      IDbBinaryFormatter containerFormatter_10 = new DbDataContainerBinaryFormatter<System.Collections.Generic.List<LogEventContainerCpp>>(m_primitiveFormatterFactory, listFormatter_11);
      // The records are read straight into the existing DeltaLogRecords list, so the target object
      // must already hold a list instance; the create methods of this formatter supply one.
      containerFormatter_10.Deserialize(dbObject.DeltaLogRecords, reader, serializationConfiguration, polymorphicFormatter);
    }

    ///
    /// Serialize the data for the given object
    ///
    /// The Database object to be serialized
    /// The formatter will serialize based upon the currently defined serialization type defined in the Database Version
    void IDbBinaryFormatter.Serialize(Object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerDeltaCpp dbObject = obj as DbTestLoggerDeltaCpp;
      // The type check comes before any write, so a mismatched object never leaves a partly
      // written record in the stream.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerDeltaCpp", obj.GetType())));

      // The formatter used to serialize specific items for the Database Object
      IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

      // serialize the inherited object
      dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      // Create a child binary formatter to serialize the Sub Element container (non polymorphic).
      // Within this container there may be more containers (Ki), this would result in nested calls to this formatter.
      IDbBinaryFormatter containerFormatter_12 = new LogEventContainerCppBinaryFormatter(m_primitiveFormatterFactory);

      // Create a child binary formatter to serialize the SubObject Record set (polymorphic).
      // Input set items from outer get to here via the containerFormatter
      IDbBinaryFormatter listFormatter_11 = new ListContainerBinaryFormatter<LogEventContainerCpp>(m_primitiveFormatterFactory, containerFormatter_12);

      // Create a child binary formatter to serialize the SubObject data item holding the sub container records (non polymorphic).
      // Access via the listFormatter - set the item to be serialized.
      IDbBinaryFormatter containerFormatter_10 = new DbDataContainerBinaryFormatter<System.Collections.Generic.List<LogEventContainerCpp>>(m_primitiveFormatterFactory, listFormatter_11);
      // The binary stream is purely positional: the base object data first, then the delta record
      // list. Deserialize must read them in exactly this order, or every later field is misread.
      containerFormatter_10.Serialize(dbObject.DeltaLogRecords, writer, serializationConfiguration, polymorphicFormatter);
    }

    #endregion
  }
}
