/*
 * Text form of DbE3ConfigurationRx, which writes no fields of its own. Serialize wraps the full
 * coupled text output in one "Parent" section, and Deserialize reads that section back through
 * DbE3ConfigurationCoupledTextFormatter. The result nests two levels: the Rx "Parent" around the
 * coupled "Parent" and "Framing" sections.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE3ConfigurationRxTextFormatter
    : IDbObjectTextFormatter<DbE3ConfigurationRx>
  {
    #region Fields

    /// <summary>
    /// Passed on to the coupled formatter, which builds its own nested formatters from it.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion

    #region Construction

    public DbE3ConfigurationRxTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
    {
      Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion

    #region IDbObjectFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbE3ConfigurationRx();
    }

    #endregion

    #region IDbObjectFormatter<DbE3ConfigurationRx> Members

    DbE3ConfigurationRx IDbObjectFormatter<DbE3ConfigurationRx>.CreateDbObject()
    {
      return new DbE3ConfigurationRx();
    }
    #endregion

    #region IDbTextFormatter Members

    /// <summary>
    /// Returns an empty object; Deserialize fills it.
    /// </summary>
    object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
    {
      return new DbE3ConfigurationRx();
    }

    void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      AttributeReader.SerializerInfo v_childSerializerInfo;
      // Objects of any other type become an InvalidCastException through the guard below.
      DbE3ConfigurationRx v_structure = obj as DbE3ConfigurationRx;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationRx", obj.GetType() ) ) );
      }
      IDbTextFormatter v_baseClassFormatter = new DbE3ConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
      // If the "Parent" section is absent, nothing is read and the object keeps its constructed
      // state, including its framing list.
      if ( reader.FindSerializer( "Parent", serializerInfo, out v_childSerializerInfo ) )
      {
        v_baseClassFormatter.Deserialize( obj, reader, v_childSerializerInfo, serializationConfiguration, polymorphicFormatter );
      }
    }

    void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      DbE3ConfigurationRx v_structure = obj as DbE3ConfigurationRx;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationRx", obj.GetType() ) ) );
      }
      IDbTextFormatter v_baseClassFormatter = new DbE3ConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
      // The header version comes from the coupled formatter, which reports 1, and not from this
      // class's own Version.
      writer.AddSerializerHeader( "Parent", v_baseClassFormatter.Version );
      v_baseClassFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Reported as 1. The coupled formatter's Version is written separately, in the nested header.
    /// </summary>
    public uint Version { get { return 1; } }

    #endregion
  }
}
