/*
 * Converts a DbE1ConfigurationRx to and from the attribute-based text form. All of its data goes
 * in one named section, "Parent", produced by DbE1ConfigurationCoupledTextFormatter. Serialize
 * writes that section between a header, which carries the coupled formatter's version, and a
 * footer. Deserialize looks the section up by name under the given serializer info and fills the
 * object from it. The creation methods return a new, empty DbE1ConfigurationRx.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
  /// <summary>
  /// DbE1ConfigurationRxTextFormatter.
  /// </summary>
  public class DbE1ConfigurationRxTextFormatter : IDbObjectTextFormatter<DbE1ConfigurationRx>
  {
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    public DbE1ConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Memebers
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

    #region IDbTextFormatter members
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbE1ConfigurationRx();
    }

    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationRx dbObject = obj as DbE1ConfigurationRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationRx", obj.GetType())));
      }

      AttributeReader.SerializerInfo serializerInfoParent;
      IDbTextFormatter formatterParent = new DbE1ConfigurationCoupledTextFormatter(this.m_primitiveFormatterFactory);
      // If the "Parent" section is missing, the coupled fields keep whatever the object already
      // holds, and no error is raised.
      if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoParent) == true)
      {
        formatterParent.Deserialize(obj, reader, serializerInfoParent, serializationConfiguration, polymorphicFormatter);
      }
    }

    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbE1ConfigurationRx dbObject = obj as DbE1ConfigurationRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationRx", obj.GetType())));
      }

      IDbTextFormatter formatterParent = new DbE1ConfigurationCoupledTextFormatter(this.m_primitiveFormatterFactory);
      // This section name must match the one Deserialize searches for. The header records the
      // coupled formatter's version, not this formatter's.
      writer.AddSerializerHeader("Parent", formatterParent.Version);
      formatterParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Fixed at 1 for the Rx layout, which is made up only of the "Parent" section.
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
