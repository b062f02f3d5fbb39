/*
 * Converts a CounterContainer to and from a binary database stream as two unsigned 64-bit values,
 * Counter then CountRate, using a UInt64 formatter taken from the injected factory. CreateObject
 * supplies an empty container and Deserialize then fills it from the reader, so the two calls run
 * in that order. The stream carries no field names or version, so Serialize and Deserialize must
 * keep the same field order and width.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  public class CounterContainerBinaryFormatter : IDbBinaryFormatter
  {
    #region Private Fields

    /// <summary>
    /// Source of the UInt64 formatter. It is checked for null once in the constructor and asked for
    /// a formatter on each Serialize and Deserialize call.
    /// </summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    #endregion

    public CounterContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region Public Methods

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return (new CounterContainer());
    }

    void IDbBinaryFormatter.Deserialize(object obj,
                                        IDbBinaryReader reader,
                                        IDbSerializationConfiguration serializationConfiguration,
                                        IPolymorphicFormatter polymorphicFormatter)
    {
      var data = obj as CounterContainer;

      if (data == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into CounterContainer", obj.GetType())));
      }

      var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();

      // Counter is read first because Serialize writes it first. Swapping these two lines would
      // load each stored value into the other property.
      data.Counter = uint64Formatter.Read(reader);
      data.CountRate = uint64Formatter.Read(reader);
    }

    void IDbBinaryFormatter.Serialize(object obj,
                                      IDbBinaryWriter writer,
                                      IDbSerializationConfiguration serializationConfiguration,
                                      IPolymorphicFormatter polymorphicFormatter)
    {
      var data = obj as CounterContainer;

      if (data == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into CounterContainer", obj.GetType())));
      }

      var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();

      uint64Formatter.Write(data.Counter, writer);
      uint64Formatter.Write(data.CountRate, writer);
    }

    #endregion
  }


}
