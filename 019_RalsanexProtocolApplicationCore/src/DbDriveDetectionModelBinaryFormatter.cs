/*
 * Reads and writes a DbDriveDetectionModel in binary form: first its DbObject base part, then its
 * AvailableDrivesDetails list. Creating and filling are separate steps. CreateObject and
 * CreateDbObject return an empty model, and Deserialize then fills that existing instance from the
 * reader. Serialize and Deserialize must handle the parts in the same order, because the stream is
 * read purely by position.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  public class DbDriveDetectionModelBinaryFormatter : IDbObjectBinaryFormatter<DbDriveDetectionModel>
  {
    /// <summary>
    /// This factory is shared with every nested formatter built in Serialize and Deserialize, and
    /// the constructor rejects null.
    /// </summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    public DbDriveDetectionModelBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory )
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbDriveDetectionModel();
    }

    DbDriveDetectionModel IDbObjectFormatter<DbDriveDetectionModel>.CreateDbObject()
    {
      return new DbDriveDetectionModel();
    }

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      // The reader is not consulted, because the result type is fixed and no data has to be read
      // to choose what to create.
      return new DbDriveDetectionModel();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbDriveDetectionModel dbDriveDetectionModel = obj as DbDriveDetectionModel;
      if (dbDriveDetectionModel == null)
      {
        // An object of any other type is rejected with an InvalidCastException before any bytes
        // are read.
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDriveDetectionModel", obj.GetType())));
      }

      // DbObject Formatter serialize base class of DbDriveDetectionModel which is DbObject
      // which does not inherit from any other DbObject
      IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter( m_primitiveFormatterFactory );
      dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      // The list formatter hands each element to the per-item DbDriveDetailsModelBinaryFormatter.
      // Both nested formatters are built anew on every call and are not cached.
      IDbBinaryFormatter dbDriveDetailsModelBinaryFormatter = new DbDriveDetailsModelBinaryFormatter( m_primitiveFormatterFactory );
      IDbBinaryFormatter dbDataContainerDbDriveDetailsModelBinaryFormatter = new DbDataContainerValidListBinaryFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, dbDriveDetailsModelBinaryFormatter);
      // Fills the model's existing list in place and does not assign a new one.
      dbDataContainerDbDriveDetailsModelBinaryFormatter.Deserialize(dbDriveDetectionModel.AvailableDrivesDetails, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbDriveDetectionModel dbDriveDetectionModel = obj as DbDriveDetectionModel;
      if (dbDriveDetectionModel == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDriveDetectionModel", obj.GetType())));
      }

      // DbObject Formatter serialize base class of DbDriveDetectionModel which is DbObject
      // which does not inherit from any other DbObject
      IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter( m_primitiveFormatterFactory );
      dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IDbBinaryFormatter dbDriveDetailsModelBinaryFormatter = new DbDriveDetailsModelBinaryFormatter( m_primitiveFormatterFactory );
      IDbBinaryFormatter dbDataContainerDbDriveDetailsModelBinaryFormatter = new DbDataContainerValidListBinaryFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, dbDriveDetailsModelBinaryFormatter);
      // The list is written last, matching the read order in Deserialize.
      dbDataContainerDbDriveDetailsModelBinaryFormatter.Serialize(dbDriveDetectionModel.AvailableDrivesDetails, writer, serializationConfiguration, polymorphicFormatter);
    }
  }
}
