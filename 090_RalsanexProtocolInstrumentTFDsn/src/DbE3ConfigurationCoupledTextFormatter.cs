/*
 * Converts a DbE3ConfigurationCoupled to and from the attribute-based text form. Serialize writes
 * two named sections in order: "Parent" holds the fields handled by DbObjectTextFormatter, and
 * "Framing" holds the framing list. Each section opens with a header carrying its formatter's
 * Version and closes with a footer. Deserialize looks up the same two sections by name and fills
 * the passed object in place, so a section missing from the input leaves that part as the object
 * was created.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  public class DbE3ConfigurationCoupledTextFormatter
    : IDbObjectTextFormatter<DbE3ConfigurationCoupled>
  {
    #region Fields

    /// <summary>
    /// Shared by the base-class formatter and the framing formatters, which are built anew on every
    /// call.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion

    #region Construction

    public DbE3ConfigurationCoupledTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
    {
      Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion

    #region IDbObjectFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbE3ConfigurationCoupled();
    }

    #endregion

    #region IDbObjectFormatter<DbE3ConfigurationCoupled> Members

    DbE3ConfigurationCoupled IDbObjectFormatter<DbE3ConfigurationCoupled>.CreateDbObject()
    {
      return new DbE3ConfigurationCoupled();
    }
    #endregion

    #region IDbTextFormatter Members

    /// <summary>
    /// Ignores the reader and returns an empty object, which Deserialize fills afterwards.
    /// </summary>
    object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
    {
      return new DbE3ConfigurationCoupled();
    }

    void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      AttributeReader.SerializerInfo v_childSerializerInfo;
      // The as-cast gives null for any other type, and the guard below turns that into an
      // InvalidCastException naming the actual type.
      DbE3ConfigurationCoupled v_structure = obj as DbE3ConfigurationCoupled;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationCoupled", obj.GetType() ) ) );
      }
      IDbTextFormatter v_baseClassFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );
      // Optional: without a "Parent" section the base fields stay as constructed.
      if ( reader.FindSerializer( "Parent", serializerInfo, out v_childSerializerInfo ) )
      {
        v_baseClassFormatter.Deserialize( obj, reader, v_childSerializerInfo, serializationConfiguration, polymorphicFormatter );
      }
      {
        IPrimitiveTextFormatter<E3Framing> v_binaryFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3Framing>();
        // Serialize builds the same pair, the enum text formatter for E3Framing wrapped in the
        // list formatter, so both directions use one layout.
        IDbTextFormatter   v_formatter = new DbDataValidListTextFormatter<E3Framing>( m_primitiveFormatterFactory, v_binaryFormatter );
        if ( reader.FindSerializer( "Framing", serializerInfo, out v_childSerializerInfo ) )
        {
          // Fills the object already held in Framing rather than assigning a new one.
          v_formatter.Deserialize( v_structure.Framing, reader, v_childSerializerInfo, serializationConfiguration, polymorphicFormatter );
        }
      }
    }

    void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
    {
      DbE3ConfigurationCoupled v_structure = obj as DbE3ConfigurationCoupled;

      if ( v_structure == null )
      {
        Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbE3ConfigurationCoupled", obj.GetType() ) ) );
      }
      IDbTextFormatter v_baseClassFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );
      // Header, body and footer must stay paired and in this order. The header records the base
      // formatter's Version for the reader.
      writer.AddSerializerHeader( "Parent", v_baseClassFormatter.Version );
      v_baseClassFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
      writer.AddSerializerFooter();
      {
        IPrimitiveTextFormatter<E3Framing> v_binaryFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3Framing>();
        IDbTextFormatter   v_formatter = new DbDataValidListTextFormatter<E3Framing>( m_primitiveFormatterFactory, v_binaryFormatter );
        // Written after the "Parent" section, so the text output always has "Parent" first and
        // "Framing" second.
        writer.AddSerializerHeader( "Framing", v_formatter.Version );
        v_formatter.Serialize( v_structure.Framing, writer, serializationConfiguration, polymorphicFormatter );
        writer.AddSerializerFooter();
      }
    }

    /// <summary>
    /// The Rx and Tx text formatters write this value into the header of their "Parent" section.
    /// </summary>
    public uint Version { get { return 1; } }

    #endregion
  }
}
