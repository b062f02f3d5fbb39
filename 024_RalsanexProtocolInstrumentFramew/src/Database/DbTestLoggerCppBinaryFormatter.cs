namespace Ralsanex.Protocol.Instrument.Framework.Database
{
  using System;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Instrument.DatabaseTypes;
  using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

  ///
  /// This class implements the Binary serialization for DbTestLoggerCpp.
  /// These are the callbacks that are registered for the specific database object using the version number of the associated element.
  /// This formatter is used to serialize the current version of the Database object and can be used to
  /// deserialize serialization objects of current and older versions
  ///
  public class DbTestLoggerCppBinaryFormatter : IDbObjectBinaryFormatter<DbTestLoggerCpp>
  {
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>
    /// Constructor for the DbTestLoggerCpp Formatter
    /// </summary>
    /// <param name="primitiveFormatterFactory"></param>
    /// <param name="objectID"></param>
    public DbTestLoggerCppBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      // Both dependencies are checked up front because every Serialize and Deserialize call builds
      // child formatters from them and would otherwise fail midway through a stream.
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectBinaryFormatter<DbTestLoggerCpp> Members

    ///
    /// Create a new empty database object
    ///
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      // Both CreateDbObject overloads and CreateObject return the same fresh, empty object so that
      // every entry point starts deserialization from identical defaults.
      return new DbTestLoggerCpp();
    }

    ///
    /// Create a new empty database object
    ///
    DbTestLoggerCpp IDbObjectFormatter<DbTestLoggerCpp>.CreateDbObject()
    {
      return new DbTestLoggerCpp();
    }

    #endregion

    #region IDbBinaryFormatter Members

    ///
    /// Create a new object for use during deserialization by a root formatter.
    /// For internal serializes this method is ignored.
    ///
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      // The reader is not consulted; the object type is fixed for this formatter, so nothing needs
      // to be read to choose it.
      return new DbTestLoggerCpp();
    }

    ///
    /// Deserialize the data for the given object
    ///
    /// The object to be populated by the serializer
    /// The formatter will deserialize using the currently defined serialization type defined in the Database Version
    void IDbBinaryFormatter.Deserialize(Object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerCpp dbObject = obj as DbTestLoggerCpp;
      // Guard.Throw is expected to raise here; if it ever returned, the null dbObject would fail
      // later when CorrelatedRecords is read.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerCpp", obj.GetType())));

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
      // The list is filled in place through the CorrelatedRecords property, so the object must
      // already hold a list instance; CreateDbObject and CreateObject supply one through the
      // parameterless constructor.
      containerFormatter_10.Deserialize(dbObject.CorrelatedRecords, reader, serializationConfiguration, polymorphicFormatter);
    }

    ///
    /// Serialize the data for the given object
    ///
    /// The Database object to be serialized
    /// The formatter will serialize based upon the currently defined serialization type defined in the Database Version
    void IDbBinaryFormatter.Serialize(Object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbTestLoggerCpp dbObject = obj as DbTestLoggerCpp;
      // The cast check runs before anything is written, so a wrong object type leaves the writer
      // untouched.
      if (dbObject == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTestLoggerCpp", obj.GetType())));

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
      // Binary data carries no field names, so this record list must come after the base object
      // data, in the same order Deserialize reads them; swapping the two steps makes old and new
      // data unreadable.
      containerFormatter_10.Serialize(dbObject.CorrelatedRecords, writer, serializationConfiguration, polymorphicFormatter);
    }

    #endregion
  }
}
