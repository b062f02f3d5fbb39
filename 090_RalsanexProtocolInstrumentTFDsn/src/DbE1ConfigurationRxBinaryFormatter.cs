/*
 * Reads and writes a DbE1ConfigurationRx in binary form by handing the whole object to a
 * DbE1ConfigurationCoupledBinaryFormatter built from the same primitive formatter factory and
 * object ID, so the Rx record adds no binary fields of its own. The three creation methods each
 * return a new, empty DbE1ConfigurationRx for the caller to fill. Serialize and Deserialize first
 * check that the object really is a DbE1ConfigurationRx, and otherwise pass an
 * InvalidCastException naming the actual type to Guard.Throw.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE1ConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbE1ConfigurationRx>, IDbE1ConfigurationRxCommand
  {
    /// <summary>
    /// Object ID passed to each coupled formatter created here; it is set once in the constructor
    /// and never changes.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="primitiveFormatterFactory">Primitive type binary formatter.</param>
    /// <param name="objectID">Database object ID</param>
    public DbE1ConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      // Both arguments go through Guard before either field is set.
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;

    }

    #region IDbObjectFormatter Members
    Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbE1ConfigurationRx();
    }
    #endregion

    #region IDbObjectFormatter<DbE1ConfigurationRx> Memebers
    DbE1ConfigurationRx IDbObjectFormatter<DbE1ConfigurationRx>.CreateDbObject()
    {
      return new DbE1ConfigurationRx();
    }
    #endregion

    #region IDbBinaryFormatter Members
    #region IDbBinaryFormatter Members

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbE1ConfigurationRx();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationRx dbObject = obj as DbE1ConfigurationRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationRx", obj.GetType())));
      }

      // A new coupled formatter is built on every call. Serialize builds the same kind of
      // formatter, so the bytes it writes are the bytes read back here, and both methods must keep
      // using the same formatter to stay in step.
      IDbBinaryFormatter formatter = new DbE1ConfigurationCoupledBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
      formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationRx dbObject = obj as DbE1ConfigurationRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationRx", obj.GetType())));
      }

      IDbBinaryFormatter formatter = new DbE1ConfigurationCoupledBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
      formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
    }
    #endregion
    #endregion
  }
}
