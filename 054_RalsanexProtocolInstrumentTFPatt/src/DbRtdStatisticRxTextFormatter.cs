/*
 * Converts a DbRtdStatisticRx to and from a text form made of named sections, the text counterpart
 * of the binary formatter for the same type. Serialize writes nine sections, each between a header
 * carrying the sub-formatter's version and a footer: Parent for the common DbObject part, then
 * LastDelay, MinimumDelay, MaximumDelay, AverageDelay, SuccessfulCount, FailedCount, Resolution
 * and CurrentState. Deserialize looks each section up by name under the supplied serializer info
 * and fills only the members whose section it finds, leaving the rest at their prior values.
 * Sub-formatters are rebuilt on each call from the single injected primitive factory.
 */
namespace Ralsanex.Protocol.Instrument.TFPattern
{
	using System;

	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
  using Ralsanex.Protocol.Instrument.FrameworkTypes;
  using Ralsanex.Protocol.Instrument.TFPatternTypes;

  /// <summary>
  /// The constructor and Version are public; the formatter members are reachable only through the
  /// interfaces implemented explicitly.
  /// </summary>
  public class DbRtdStatisticRxTextFormatter : IDbObjectTextFormatter<DbRtdStatisticRx>
	{
    #region Private Data Members

    /// <summary>
    /// The only state, guarded non-null in the constructor; no object data is kept between calls.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion


    #region Constructors and Destructor

    public DbRtdStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion


    #region Public Property Interface

    /// <summary>
    /// Reports 1 for this text layout, independent of the sub-formatter versions written into each
    /// section header.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }

    #endregion


    #region Public Method Interface

    /// <summary>
    /// Each creation member returns a fresh default DbRtdStatisticRx; CreateObject does not consult
    /// the reader or serializer info it is given.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbRtdStatisticRx();
    }

    DbRtdStatisticRx IDbObjectFormatter<DbRtdStatisticRx>.CreateDbObject()
    {
      return new DbRtdStatisticRx();
    }

    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbRtdStatisticRx();
    }

    /// <summary>
    /// Unlike the binary reader, this method looks sections up by name, so a missing section is
    /// simply skipped. For example, text containing only LastDelay and FailedCount updates those
    /// two members and leaves the other six members and the base part as they were.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      // An object that is not a DbRtdStatisticRx is rejected before any section lookup.
      DbRtdStatisticRx dbObject = obj as DbRtdStatisticRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdStatisticRx", obj.GetType())));
      }

      IDbTextFormatter baseTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // Each successful FindSerializer overwrites tempSerInfo, and it is used only inside the
      // matching if block, so a value from an earlier section is never passed to a later member.
      AttributeReader.SerializerInfo tempSerInfo;

      // The base DbObject fields are restored through DbObjectTextFormatter from the Parent
      // section, if that section exists.
      if (reader.FindSerializer("Parent", serializerInfo, out tempSerInfo))
      {
        baseTextFormatter.Deserialize(obj, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
      // The valid-range double formatter is shared by the four delay sections and by Resolution
      // further down.
      IDbTextFormatter doubleDataValidRangeDbTextFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);

      if (reader.FindSerializer("LastDelay", serializerInfo, out tempSerInfo))
      {
        doubleDataValidRangeDbTextFormatter.Deserialize(dbObject.LastDelay, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }

      if (reader.FindSerializer("MinimumDelay", serializerInfo, out tempSerInfo))
      {
        doubleDataValidRangeDbTextFormatter.Deserialize(dbObject.MinimumDelay, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }

      if (reader.FindSerializer("MaximumDelay", serializerInfo, out tempSerInfo))
      {
        doubleDataValidRangeDbTextFormatter.Deserialize(dbObject.MaximumDelay, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }

      if (reader.FindSerializer("AverageDelay", serializerInfo, out tempSerInfo))
      {
        doubleDataValidRangeDbTextFormatter.Deserialize(dbObject.AverageDelay, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      IPrimitiveTextFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
      // SuccessfulCount and FailedCount are the only sections parsed with the uint formatter.
      IDbTextFormatter uint32DataValidRangeDbTextFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

      if (reader.FindSerializer("SuccessfulCount", serializerInfo, out tempSerInfo))
      {
        uint32DataValidRangeDbTextFormatter.Deserialize(dbObject.SuccessfulCount, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }

      if (reader.FindSerializer("FailedCount", serializerInfo, out tempSerInfo))
      {
        uint32DataValidRangeDbTextFormatter.Deserialize(dbObject.FailedCount, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }

      // Resolution reuses the double formatter built for the delays, not the uint formatter
      // created just above.
      if (reader.FindSerializer("Resolution", serializerInfo, out tempSerInfo))
      {
        doubleDataValidRangeDbTextFormatter.Deserialize(dbObject.Resolution, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      // CurrentState is read as enum text through a plain data formatter, whereas the binary form
      // uses the enum-byte formatter for the same member.
      IPrimitiveTextFormatter<RtdState> currentStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdState>();
      IDbTextFormatter currentStateDbTextFormatter = new DbDataTextFormatter<RtdState>(m_primitiveFormatterFactory, currentStatePrimitiveFormatter);

      if (reader.FindSerializer("CurrentState", serializerInfo, out tempSerInfo))
      {
        currentStateDbTextFormatter.Deserialize(dbObject.CurrentState, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes all nine sections unconditionally. A new member needs a header, Serialize call and
    /// footer here, plus a FindSerializer block with the same name in Deserialize, because a name
    /// mismatch leaves the member unread without any error.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRtdStatisticRx dbObject = obj as DbRtdStatisticRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdStatisticRx", obj.GetType())));
      }


      IDbTextFormatter baseDbTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

      // Parent is written first and holds the common DbObject fields from DbObjectTextFormatter,
      // with that formatter's Version in its header.
      writer.AddSerializerHeader("Parent", baseDbTextFormatter.Version);
      baseDbTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
      IDbTextFormatter doubleDataValidRangeDbTextFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);

      // Each header takes the Version of the formatter that writes the section body, so the
      // version is recorded next to the section name.
      writer.AddSerializerHeader("LastDelay", doubleDataValidRangeDbTextFormatter.Version);
      doubleDataValidRangeDbTextFormatter.Serialize(dbObject.LastDelay, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("MinimumDelay", doubleDataValidRangeDbTextFormatter.Version);
      doubleDataValidRangeDbTextFormatter.Serialize(dbObject.MinimumDelay, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("MaximumDelay", doubleDataValidRangeDbTextFormatter.Version);
      doubleDataValidRangeDbTextFormatter.Serialize(dbObject.MaximumDelay, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("AverageDelay", doubleDataValidRangeDbTextFormatter.Version);
      doubleDataValidRangeDbTextFormatter.Serialize(dbObject.AverageDelay, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IPrimitiveTextFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
      IDbTextFormatter uint32DataValidRangeDbTextFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

      writer.AddSerializerHeader("SuccessfulCount", uint32DataValidRangeDbTextFormatter.Version);
      uint32DataValidRangeDbTextFormatter.Serialize(dbObject.SuccessfulCount, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("FailedCount", uint32DataValidRangeDbTextFormatter.Version);
      uint32DataValidRangeDbTextFormatter.Serialize(dbObject.FailedCount, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // Resolution is written after the counts with the double formatter, in the same position
      // that Deserialize looks it up.
      writer.AddSerializerHeader("Resolution", doubleDataValidRangeDbTextFormatter.Version);
      doubleDataValidRangeDbTextFormatter.Serialize(dbObject.Resolution, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IPrimitiveTextFormatter<RtdState> currentStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdState>();
      IDbTextFormatter currentStateDbTextFormatter = new DbDataTextFormatter<RtdState>(m_primitiveFormatterFactory, currentStatePrimitiveFormatter);

      // CurrentState ends the sequence. Every header needs a matching footer after its Serialize
      // call, so that each section is closed before the next one or the end of the object.
      writer.AddSerializerHeader("CurrentState", currentStateDbTextFormatter.Version);
      currentStateDbTextFormatter.Serialize(dbObject.CurrentState, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    #endregion
	}
}
