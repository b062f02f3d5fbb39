/*
 * Handles the binary form of a DbE1ConfigurationTx and builds the device command that changes its
 * zero code suppression method. Serialize and Deserialize first pass the object to
 * DbE1ConfigurationCoupledBinaryFormatter for the shared fields. They then process
 * ZeroCodeSuppressionMethod through a DbDataValidListBinaryFormatter whose enum values use a
 * one-byte primitive formatter, so the Tx stream is the coupled data followed by that list.
 * CreateZeroCodeSuppressionMethodCommand encodes a single new value, addressed by the object ID
 * and command index 200, and returns it for a caller to send.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE1ConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbE1ConfigurationTx>, IDbE1ConfigurationTxCommand
  {
    #region Constants
    /// <summary>
    /// Command index for the zero code suppression method setting.
    /// CreateZeroCodeSuppressionMethodCommand writes it, together with the object ID, into every
    /// command it builds.
    /// </summary>
    private const uint kCommandIndexZeroCodeSuppressionMethod = 200;
    #endregion

    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="primitiveFormatterFactory">Primitive type binary formatter.</param>
    /// <param name="objectID">Database object ID</param>
    public DbE1ConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;

    }

    #region IDbObjectFormatter Members
    Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbE1ConfigurationTx();
    }
    #endregion

    #region IDbObjectFormatter<DbE1ConfigurationTx> Memebers
    DbE1ConfigurationTx IDbObjectFormatter<DbE1ConfigurationTx>.CreateDbObject()
    {
      return new DbE1ConfigurationTx();
    }
    #endregion

    #region IDbBinaryFormatter Members
    #region IDbBinaryFormatter Members

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbE1ConfigurationTx();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationTx dbObject = obj as DbE1ConfigurationTx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationTx", obj.GetType())));
      }

      // The coupled fields are read before ZeroCodeSuppressionMethod because Serialize writes them
      // in that order. Changing the order in only one of the two methods would shift every byte
      // that follows.
      IDbBinaryFormatter formatter = new DbE1ConfigurationCoupledBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
      formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      // Deserialize property ZeroCodeSuppressionMethod
      IPrimitiveBinaryFormatter<E0ZeroSuppressionMethod> primitiveFormatterZeroCodeSuppressionMethod = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0ZeroSuppressionMethod>();
      IDbBinaryFormatter formatterZeroCodeSuppressionMethod = new DbDataValidListBinaryFormatter<E0ZeroSuppressionMethod>(this.m_primitiveFormatterFactory, primitiveFormatterZeroCodeSuppressionMethod);
      // The object's existing ZeroCodeSuppressionMethod instance is filled in place rather than
      // replaced, so the property itself is never assigned here.
      formatterZeroCodeSuppressionMethod.Deserialize(dbObject.ZeroCodeSuppressionMethod, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationTx dbObject = obj as DbE1ConfigurationTx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationTx", obj.GetType())));
      }

      IDbBinaryFormatter formatter = new DbE1ConfigurationCoupledBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
      formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      // Serialize property ZeroCodeSuppressionMethod
      IPrimitiveBinaryFormatter<E0ZeroSuppressionMethod> primitiveFormatterZeroCodeSuppressionMethod = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0ZeroSuppressionMethod>();
      IDbBinaryFormatter formatterZeroCodeSuppressionMethod = new DbDataValidListBinaryFormatter<E0ZeroSuppressionMethod>(this.m_primitiveFormatterFactory, primitiveFormatterZeroCodeSuppressionMethod);
      formatterZeroCodeSuppressionMethod.Serialize(dbObject.ZeroCodeSuppressionMethod, writer, serializationConfiguration, polymorphicFormatter);
    }
    #endregion
    #endregion

    #region IDbE1ConfigurationTxCommand members
    public ISerializedCommand CreateZeroCodeSuppressionMethodCommand(E0ZeroSuppressionMethod zeroCodeSuppressionMethod)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, kCommandIndexZeroCodeSuppressionMethod);

      // The enum is narrowed to one byte. For example, a member with value 2 becomes the single
      // payload byte 2, and in the default unchecked context a value above 255 would keep only its
      // low eight bits.
      writer.Write((byte)zeroCodeSuppressionMethod);
      // Only the writer's Command is returned; this method builds the command but sends nothing.
      return writer.Command;
    }
    #endregion
  }
}
