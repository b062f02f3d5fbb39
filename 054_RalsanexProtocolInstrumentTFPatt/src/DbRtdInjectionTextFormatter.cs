/*
 * Converts a DbRtdInjection to and from a text form made of named sections, and creates empty
 * instances for the reader to fill. Serialize writes four sections in a fixed order: Parent for
 * the common DbObject part, then ResetStatisticOperation, Mode and InjectionStatus. Each section
 * is wrapped in a header carrying the sub-formatter's version and a footer. Deserialize looks each
 * section up by name under the given serializer info and passes only the sections it finds to the
 * matching sub-formatter, which fills the object's existing members in place. Every sub-formatter
 * is built per call from the one injected primitive factory.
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
  /// Its create, serialize and deserialize members are explicit interface implementations, so they
  /// are reachable only through an interface reference; the constructor and Version are public.
  /// </summary>
  public class DbRtdInjectionTextFormatter : IDbObjectTextFormatter<DbRtdInjection>
  {
    #region Private Data Members

    /// <summary>
    /// The only state. The constructor's guard means it is never null, and every sub-formatter
    /// built in Serialize and Deserialize shares it.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion


    #region Constructors and Destructor

    public DbRtdInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion


    #region Public Property Interface

    /// <summary>
    /// Reports 1 for this text layout. This value is separate from the sub-formatter versions that
    /// Serialize reads into each section header.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }

    #endregion


    #region Public Method Interface

    /// <summary>
    /// Both CreateDbObject overloads and CreateObject return a new default DbRtdInjection and read
    /// no input, so the members get values only when Deserialize later runs on that object.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbRtdInjection();
    }

    DbRtdInjection IDbObjectFormatter<DbRtdInjection>.CreateDbObject()
    {
      return new DbRtdInjection();
    }

    /// <summary>
    /// The reader and serializer info are not used here; the section content is consumed by
    /// Deserialize.
    /// </summary>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbRtdInjection();
    }

    /// <summary>
    /// Expects obj to be a DbRtdInjection, normally one from CreateObject. Any other type is
    /// rejected with an InvalidCastException passed to Guard.Throw.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRtdInjection dbObject = obj as DbRtdInjection;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdInjection", obj.GetType())));
      }

      IDbTextFormatter baseTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // Each successful FindSerializer call overwrites tempSerInfo with the child section found
      // under serializerInfo, and it is used only inside that if block. A false result skips the
      // member, so it keeps whatever value it already held.
      AttributeReader.SerializerInfo tempSerInfo;

      // The base DbObject part is read through DbObjectTextFormatter on the same obj, mirroring
      // the Parent section that Serialize writes first.
      if (reader.FindSerializer("Parent", serializerInfo, out tempSerInfo))
      {
        baseTextFormatter.Deserialize(obj, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      IDbTextFormatter resetStatisticOperationDbTextFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
      // ResetStatisticOperation is filled in place through a container formatter that wraps the
      // OperationState formatter; the call gets the member object and cannot replace the property
      // itself.
      IDbTextFormatter resetStatisticOperationDataContainerDbTextFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, resetStatisticOperationDbTextFormatter);

      if (reader.FindSerializer("ResetStatisticOperation", serializerInfo, out tempSerInfo))
      {
        resetStatisticOperationDataContainerDbTextFormatter.Deserialize(dbObject.ResetStatisticOperation, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      IPrimitiveTextFormatter<RtdMode> modePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdMode>();
      // Mode is parsed with the RtdMode enum text formatter inside a valid-list wrapper, while
      // InjectionStatus below uses a plain data wrapper over the boolean formatter.
      IDbTextFormatter modeDbTextFormatter = new DbDataValidListTextFormatter<RtdMode>(m_primitiveFormatterFactory, modePrimitiveTextFormatter);

      if (reader.FindSerializer("Mode", serializerInfo, out tempSerInfo))
      {
        modeDbTextFormatter.Deserialize(dbObject.Mode, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }


      IPrimitiveTextFormatter<bool> injectionStatusPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      IDbTextFormatter injectionStatusDbTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, injectionStatusPrimitiveTextFormatter);

      if (reader.FindSerializer("InjectionStatus", serializerInfo, out tempSerInfo))
      {
        injectionStatusDbTextFormatter.Deserialize(dbObject.InjectionStatus, reader, tempSerInfo, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes every section unconditionally, so its output always holds all four names that
    /// Deserialize searches for. A section added here also needs a FindSerializer block with the
    /// same name in Deserialize, or it is skipped on read without error.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRtdInjection dbObject = obj as DbRtdInjection;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRtdInjection", obj.GetType())));
      }


      IDbTextFormatter baseDbTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

      // For each section, the header, body and footer calls must stay in this order. The header
      // records the name and the sub-formatter's Version, and the footer ends the section before
      // the next header.
      writer.AddSerializerHeader("Parent", baseDbTextFormatter.Version);
      baseDbTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IDbTextFormatter resetStatisticOperationDbTextFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter resetStatisticOperationDataContainerDbTextFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, resetStatisticOperationDbTextFormatter);

      writer.AddSerializerHeader("ResetStatisticOperation", resetStatisticOperationDataContainerDbTextFormatter.Version);
      resetStatisticOperationDataContainerDbTextFormatter.Serialize(dbObject.ResetStatisticOperation, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IPrimitiveTextFormatter<RtdMode> modePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RtdMode>();
      IDbTextFormatter modeDbTextFormatter = new DbDataValidListTextFormatter<RtdMode>(m_primitiveFormatterFactory, modePrimitiveTextFormatter);

      writer.AddSerializerHeader("Mode", modeDbTextFormatter.Version);
      modeDbTextFormatter.Serialize(dbObject.Mode, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();


      IPrimitiveTextFormatter<bool> injectionStatusPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      IDbTextFormatter injectionStatusDbTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, injectionStatusPrimitiveTextFormatter);

      writer.AddSerializerHeader("InjectionStatus", injectionStatusDbTextFormatter.Version);
      injectionStatusDbTextFormatter.Serialize(dbObject.InjectionStatus, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    #endregion
  }
}
