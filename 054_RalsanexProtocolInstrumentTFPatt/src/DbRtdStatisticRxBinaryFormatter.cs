/*
 * Converts a DbRtdStatisticRx to and from a binary stream, and creates empty instances for the
 * reader to fill. Serialize writes the common DbObject part first, then eight member values in a
 * fixed sequence: four delay doubles, two uint counts, the Resolution double and the CurrentState
 * enum. Deserialize reads that same sequence back into the object's existing members. The stream
 * carries no names or section markers, so both methods must list the members in exactly the same
 * order with the same formatters. All sub-formatters are built per call from the injected
 * primitive factory and object ID.
 */
namespace Ralsanex.Protocol.Instrument.TFPattern
{
	using System;

	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
  using Ralsanex.Protocol.Instrument.FrameworkTypes;
  using Ralsanex.Protocol.Instrument.TFPatternTypes;

  public class DbRtdStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbRtdStatisticRx>
	{
    #region Private Data Members

    /// <summary>
    /// Passed to DbObjectBinaryFormatter for the base part in both directions; this class uses it
    /// for nothing else.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    #endregion


    #region Constructors and Destructor

    /// <summary>
    /// Both arguments are required. objectID is checked first, so if both are null the error names
    /// objectID.
    /// </summary>
    public DbRtdStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion


    #region Public Method Interface

    /// <summary>
    /// All three creation members return a new default DbRtdStatisticRx without touching the
    /// reader; the values arrive only through Deserialize.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbRtdStatisticRx();
    }

    DbRtdStatisticRx IDbObjectFormatter<DbRtdStatisticRx>.CreateDbObject()
    {
      return new DbRtdStatisticRx();
    }

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbRtdStatisticRx();
    }

    /// <summary>
    /// All calls below share the one reader in sequence, starting with the base part. The reader
    /// must therefore be positioned at the start of this object's data.
    /// </summary>
    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      // Checked before any read, so an object of the wrong type fails without consuming input from
      // the reader.
      DbRtdStatisticRx dbObject = obj as DbRtdStatisticRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdStatisticRx", obj.GetType())));
      }


      IDbBinaryFormatter baseBinFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      baseBinFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);


      // One valid-range double formatter is reused for all four delays and later for Resolution,
      // so all five values share one binary shape.
      IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
      IDbBinaryFormatter doubleDataValidRangeBinFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);

      doubleDataValidRangeBinFormatter.Deserialize(dbObject.LastDelay, reader, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Deserialize(dbObject.MinimumDelay, reader, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Deserialize(dbObject.MaximumDelay, reader, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Deserialize(dbObject.AverageDelay, reader, serializationConfiguration, polymorphicFormatter);


      // The uint formatter serves only SuccessfulCount and FailedCount, which sit between the
      // delays and Resolution in the sequence.
      IPrimitiveBinaryFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
      IDbBinaryFormatter uint32DataValidRangeBinFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

      uint32DataValidRangeBinFormatter.Deserialize(dbObject.SuccessfulCount, reader, serializationConfiguration, polymorphicFormatter);

      uint32DataValidRangeBinFormatter.Deserialize(dbObject.FailedCount, reader, serializationConfiguration, polymorphicFormatter);

      // Resolution comes after the two counts even though it uses the double formatter. Moving it
      // next to the delays here without the same change in Serialize would make the count reads
      // consume Resolution's bytes and shift every later value.
      doubleDataValidRangeBinFormatter.Deserialize(dbObject.Resolution, reader, serializationConfiguration, polymorphicFormatter);


      // CurrentState uses the factory's enum-byte formatter inside a plain data wrapper rather
      // than a valid-range one. It is the last value read.
      IPrimitiveBinaryFormatter<RtdState> currentStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdState>();
      IDbBinaryFormatter currentStateBinFormatter = new DbDataBinaryFormatter<RtdState>(m_primitiveFormatterFactory, currentStatePrimitiveFormatter);

      currentStateBinFormatter.Deserialize(dbObject.CurrentState, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Writes in the exact order Deserialize reads: base part, LastDelay, MinimumDelay,
    /// MaximumDelay, AverageDelay, SuccessfulCount, FailedCount, Resolution, CurrentState.
    /// </summary>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRtdStatisticRx dbObject = obj as DbRtdStatisticRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdStatisticRx", obj.GetType())));
      }


      // The base writer gets the same constructor-supplied object ID as the base reader in
      // Deserialize.
      IDbBinaryFormatter baseBinFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      baseBinFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);


      IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
      IDbBinaryFormatter doubleDataValidRangeBinFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);

      doubleDataValidRangeBinFormatter.Serialize(dbObject.LastDelay, writer, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Serialize(dbObject.MinimumDelay, writer, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Serialize(dbObject.MaximumDelay, writer, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Serialize(dbObject.AverageDelay, writer, serializationConfiguration, polymorphicFormatter);


      IPrimitiveBinaryFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
      IDbBinaryFormatter uint32DataValidRangeBinFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

      uint32DataValidRangeBinFormatter.Serialize(dbObject.SuccessfulCount, writer, serializationConfiguration, polymorphicFormatter);

      uint32DataValidRangeBinFormatter.Serialize(dbObject.FailedCount, writer, serializationConfiguration, polymorphicFormatter);

      doubleDataValidRangeBinFormatter.Serialize(dbObject.Resolution, writer, serializationConfiguration, polymorphicFormatter);


      IPrimitiveBinaryFormatter<RtdState> currentStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdState>();
      IDbBinaryFormatter currentStateBinFormatter = new DbDataBinaryFormatter<RtdState>(m_primitiveFormatterFactory, currentStatePrimitiveFormatter);

      currentStateBinFormatter.Serialize(dbObject.CurrentState, writer, serializationConfiguration, polymorphicFormatter);
    }

    #endregion
	}
}
