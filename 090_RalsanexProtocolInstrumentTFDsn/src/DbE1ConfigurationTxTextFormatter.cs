/*
 * Converts a DbE1ConfigurationTx to and from the attribute-based text form as two named sections.
 * "Parent" holds the fields handled by DbE1ConfigurationCoupledTextFormatter, and
 * "ZeroCodeSuppressionMethod" holds the list handled by a DbDataValidListTextFormatter over an
 * enum text formatter. Serialize writes each section between a header, which carries that
 * section's formatter version, and a footer. Deserialize looks each section up by name under the
 * given serializer info and fills the object only from the sections it finds. The creation methods
 * return a new, empty DbE1ConfigurationTx.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  /// <summary>
  /// DbE1ConfigurationTxTextFormatter.
  /// </summary>
  public class DbE1ConfigurationTxTextFormatter : IDbObjectTextFormatter<DbE1ConfigurationTx>
  {
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    public DbE1ConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Memebers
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

    #region IDbTextFormatter members
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbE1ConfigurationTx();
    }

    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationTx dbObject = obj as DbE1ConfigurationTx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationTx", obj.GetType())));
      }

      AttributeReader.SerializerInfo serializerInfoParent;
      IDbTextFormatter formatterParent = new DbE1ConfigurationCoupledTextFormatter(this.m_primitiveFormatterFactory);
      // A missing "Parent" section leaves the coupled fields untouched and does not stop the
      // ZeroCodeSuppressionMethod section from being read.
      if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoParent) == true)
      {
        formatterParent.Deserialize(obj, reader, serializerInfoParent, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize ZeroCodeSuppressionMethod
      AttributeReader.SerializerInfo serializerInfoZeroCodeSuppressionMethod;
      IPrimitiveTextFormatter<E0ZeroSuppressionMethod> primitiveFormatterZeroCodeSuppressionMethod = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0ZeroSuppressionMethod>();
      IDbTextFormatter formatterZeroCodeSuppressionMethod = new DbDataValidListTextFormatter<E0ZeroSuppressionMethod>(this.m_primitiveFormatterFactory, primitiveFormatterZeroCodeSuppressionMethod);
      // Sections are found by name, so text written without this section still loads, and
      // ZeroCodeSuppressionMethod keeps whatever the object already holds.
      if (reader.FindSerializer("ZeroCodeSuppressionMethod", serializerInfo, out serializerInfoZeroCodeSuppressionMethod) == true)
      {
        // Reads into the object's existing ZeroCodeSuppressionMethod instance instead of assigning
        // a new one.
        formatterZeroCodeSuppressionMethod.Deserialize(dbObject.ZeroCodeSuppressionMethod, reader, serializerInfoZeroCodeSuppressionMethod, serializationConfiguration, polymorphicFormatter);
      }
    }

    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationTx dbObject = obj as DbE1ConfigurationTx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationTx", obj.GetType())));
      }

      IDbTextFormatter formatterParent = new DbE1ConfigurationCoupledTextFormatter(this.m_primitiveFormatterFactory);
      // Each header here is followed by the section body and then AddSerializerFooter, and both
      // sections repeat this pattern. The names written must match the ones Deserialize searches
      // for.
      writer.AddSerializerHeader("Parent", formatterParent.Version);
      formatterParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // Serialize ZeroCodeSuppressionMethod
      IPrimitiveTextFormatter<E0ZeroSuppressionMethod> primitiveFormatterZeroCodeSuppressionMethod = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0ZeroSuppressionMethod>();
      IDbTextFormatter formatterZeroCodeSuppressionMethod = new DbDataValidListTextFormatter<E0ZeroSuppressionMethod>(this.m_primitiveFormatterFactory, primitiveFormatterZeroCodeSuppressionMethod);
      writer.AddSerializerHeader("ZeroCodeSuppressionMethod", formatterZeroCodeSuppressionMethod.Version);
      formatterZeroCodeSuppressionMethod.Serialize(dbObject.ZeroCodeSuppressionMethod, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Fixed at 1 for the Tx layout of a "Parent" section plus a "ZeroCodeSuppressionMethod"
    /// section.
    /// </summary>
    public uint Version
    {
      get
      {
        return 1;
      }
    }
    #endregion
  }
}
