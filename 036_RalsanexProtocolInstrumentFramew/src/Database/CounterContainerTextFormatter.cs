/*
 * Converts a CounterContainer to and from the attribute-based text database format. Counter and
 * CountRate are stored as separately named entries, each wrapped in a header carrying the UInt64
 * text formatter's version and closed by a footer. CreateObject returns an empty container, which
 * Deserialize fills by looking up each entry by name within the caller's serializerInfo. Because
 * lookup is by name, an absent entry leaves the matching property as it was instead of failing.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  public class CounterContainerTextFormatter : IDbTextFormatter
  {
    #region Local Constants

    /// <summary>
    /// Reported through Version as the format version of this object serializer. The per-field
    /// headers carry the primitive formatter's own version instead.
    /// </summary>
    private const uint ObjectSerializerVersion = 1;

    #endregion


    #region Private Fields

    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion

    public CounterContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbTextFormatter Members

    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return (new CounterContainer());
    }

    void IDbTextFormatter.Deserialize(object obj,
                                      AttributeReader reader,
                                      AttributeReader.SerializerInfo serializerInfo,
                                      IDbSerializationConfiguration serializationConfiguration,
                                      IPolymorphicFormatter polymorphicFormatter)
    {
      AttributeReader.SerializerInfo internalInfo;

      var data = obj as CounterContainer;

      if (data == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into CounterContainer", obj.GetType())));
      }

      var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();

      // FindSerializer looks for the "Counter" entry inside the section described by
      // serializerInfo and returns its details in internalInfo for the primitive read. The names
      // used here must match the headers written in Serialize.
      if (reader.FindSerializer("Counter", serializerInfo, out internalInfo))
      {
        data.Counter = uint64Formatter.Read(reader, internalInfo);
      }

      if (reader.FindSerializer("CountRate", serializerInfo, out internalInfo))
      {
        data.CountRate = uint64Formatter.Read(reader, internalInfo);
      }
    }

    void IDbTextFormatter.Serialize(object obj,
                                    AttributeWriter writer,
                                    IDbSerializationConfiguration serializationConfiguration,
                                    IPolymorphicFormatter polymorphicFormatter)
    {
      var data = obj as CounterContainer;

      if (data == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into CounterContainer", obj.GetType())));
      }

      var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();

      // Each value sits between AddSerializerHeader and AddSerializerFooter so the reader can find
      // it by the name given here.
      writer.AddSerializerHeader("Counter", uint64Formatter.Version);
      uint64Formatter.Write(data.Counter, writer);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("CountRate", uint64Formatter.Version);
      uint64Formatter.Write(data.CountRate, writer);
      writer.AddSerializerFooter();
    }

    public uint Version
    {
      get { return ObjectSerializerVersion; }
    }

    #endregion
  }
}
