/*
 * Binary formatter and command factory for DbE3ConfigurationTx. Serialize and Deserialize delegate
 * in full to a DbE3ConfigurationCoupledBinaryFormatter, newly built on each call with the stored
 * factory and object ID. The Tx binary layout is therefore identical to the coupled one, with
 * nothing added before or after it. Every creation member returns a new, empty
 * DbE3ConfigurationTx.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;



namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE3ConfigurationTxBinaryFormatter
    : IDbObjectBinaryFormatter<DbE3ConfigurationTx>,
      IDbE3ConfigurationTxCommand
  {
    #region Fields

    /// <summary>
    /// Used only to build the coupled formatter on each call.
    /// </summary>
    private readonly IDbObjectID                     m_dbObjectID;

    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    #endregion


    #region Construction

    public DbE3ConfigurationTxBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID )
    {
      // Both arguments are checked here, so a null one fails when the formatter is built rather
      // than on first use.
      Guard.ThrowIfParamNull( objectID, "objectID" );
      Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion

    #region IDbObjectFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbE3ConfigurationTx();
    }

    #endregion

    #region IDbObjectFormatter<DbE3ConfigurationTx> Members

    DbE3ConfigurationTx IDbObjectFormatter<DbE3ConfigurationTx>.CreateDbObject()
    {
      return new DbE3ConfigurationTx();
    }
    #endregion

    #region IDbBinaryFormatter Members

    object IDbBinaryFormatter.CreateObject( IDbBinaryReader reader )
    {
      return new DbE3ConfigurationTx();
    }

    void IDbBinaryFormatter.Deserialize( object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      // Only a DbE3ConfigurationTx passes; anything else reaches the guard below and becomes an
      // InvalidCastException.
      DbE3ConfigurationTx v_structure = obj as DbE3ConfigurationTx;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationTx", obj.GetType() ) ) );
      }
      // No "Parent" section is read in the binary form; the coupled formatter reads the stream as
      // is.
      IDbBinaryFormatter v_baseClassFormatter = new DbE3ConfigurationCoupledBinaryFormatter(
        m_primitiveFormatterFactory,
        m_dbObjectID );

      v_baseClassFormatter.Deserialize( obj, reader, serializationConfiguration, polymorphicFormatter );
    }

    void IDbBinaryFormatter.Serialize( object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      DbE3ConfigurationTx v_structure = obj as DbE3ConfigurationTx;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationTx", obj.GetType() ) ) );
      }
      // Same construction as in Deserialize, so the bytes written here read back unchanged.
      IDbBinaryFormatter v_baseClassFormatter = new DbE3ConfigurationCoupledBinaryFormatter(
         m_primitiveFormatterFactory,
         m_dbObjectID );

      v_baseClassFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
    }

    #endregion

  }
}
