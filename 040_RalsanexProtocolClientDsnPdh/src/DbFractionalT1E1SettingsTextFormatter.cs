/*
 * Reads and writes a DbFractionalT1E1Settings object in the attribute-based text format. Serialize
 * writes a "Parent" section through DbObjectTextFormatter, then named sections for two boolean
 * members and one string member. Each section sits between a header, which carries the writing
 * formatter's version, and a footer. Deserialize looks up each section by name and fills only
 * those it finds. Every call builds new sub-formatters from the factory passed to the constructor.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System;
  using Kernos.Framework.Core;
  using Instrument.DatabaseTypes;

  public class DbFractionalT1E1SettingsTextFormatter : IDbObjectTextFormatter<DbFractionalT1E1Settings>
  {
    /// <summary>
    /// Source of every primitive and data formatter built in Serialize and Deserialize; the
    /// constructor guarantees it is not null.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    public DbFractionalT1E1SettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectTextFormatter Members

    /// <summary>
    /// Each of the three creation entry points returns a new, unfilled settings object; Deserialize
    /// then fills it.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbFractionalT1E1Settings();
    }

    DbFractionalT1E1Settings IDbObjectFormatter<DbFractionalT1E1Settings>.CreateDbObject()
    {
      return new DbFractionalT1E1Settings();
    }

    /// <summary>
    /// The reader and serializer info are ignored, so the object is always created empty.
    /// </summary>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbFractionalT1E1Settings();
    }

    /// <summary>
    /// Fills an existing object in place: first the base part from the "Parent" section, then the
    /// member sections.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbFractionalT1E1Settings dbFractionalT1E1Settings = obj as DbFractionalT1E1Settings;

      // Any object that is not a DbFractionalT1E1Settings ends here with an InvalidCastException.
      if (dbFractionalT1E1Settings == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbFractionalT1E1Settings", obj.GetType())));
      }

      IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      
      AttributeReader.SerializerInfo headerInformation ;
      // headerInformation is reused as the out slot for every lookup. A section that is not found
      // is skipped, and the matching part keeps its current value.
      if (reader.FindSerializer("Parent", serializerInfo, out headerInformation))
      {
        dbObjectFormatter.Deserialize(obj, reader, headerInformation, serializationConfiguration, polymorphicFormatter);
      } 

      {
        // One boolean formatter serves both boolean members, because they share the same data
        // type.
        IPrimitiveTextFormatter<bool> formatter =
          m_primitiveFormatterFactory.CreateBooleanTextFormatter();

        IDbTextFormatter dataFormatter =
          new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, formatter);

        if (reader.FindSerializer("Ds0IdleBinaryFormat", serializerInfo, out headerInformation))
        {
          // The member object itself is the target, so the data formatter writes into it rather
          // than returning a new value.
          dataFormatter.Deserialize(dbFractionalT1E1Settings.Ds0IdleBinaryFormat, reader, headerInformation,
                                    serializationConfiguration, polymorphicFormatter);
        }

        if (reader.FindSerializer("E0IdleBinaryFormat", serializerInfo, out headerInformation))
        {
          dataFormatter.Deserialize(dbFractionalT1E1Settings.E0IdleBinaryFormat, reader, headerInformation,
                                    serializationConfiguration, polymorphicFormatter);
        }
      }

      {
        // A separate block with a string formatter handles ChannelUsage.
        IPrimitiveTextFormatter<string> formatter =
          m_primitiveFormatterFactory.CreateStringTextFormatter();

        IDbTextFormatter dataFormatter =
          new DbDataTextFormatter<string>(m_primitiveFormatterFactory, formatter);

        if (reader.FindSerializer("ChannelUsage", serializerInfo, out headerInformation))
        {
          dataFormatter.Deserialize(dbFractionalT1E1Settings.ChannelUsage, reader, headerInformation,
                                    serializationConfiguration, polymorphicFormatter);
        }

      }

    }

    /// <summary>
    /// Sections are written in a fixed order: Parent, Ds0IdleBinaryFormat, E0IdleBinaryFormat, then
    /// ChannelUsage. Each header is closed by its footer before the next header starts.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbFractionalT1E1Settings dbFractionalT1E1Settings = obj as DbFractionalT1E1Settings;

      if (dbFractionalT1E1Settings == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbFractionalT1E1Settings", obj.GetType())));
      }

      IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // This header carries the parent formatter's version, not the Version of this class.
      writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
      dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      {
        IPrimitiveTextFormatter<bool> formatter =
          m_primitiveFormatterFactory.CreateBooleanTextFormatter();

        IDbTextFormatter dataFormatter =
          new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, formatter);

        // Both boolean sections are tagged with the same DbDataTextFormatter<bool> version.
        writer.AddSerializerHeader("Ds0IdleBinaryFormat", dataFormatter.Version);
        dataFormatter.Serialize(dbFractionalT1E1Settings.Ds0IdleBinaryFormat, writer, serializationConfiguration,
                                polymorphicFormatter);
        writer.AddSerializerFooter();

        writer.AddSerializerHeader("E0IdleBinaryFormat", dataFormatter.Version);
        dataFormatter.Serialize(dbFractionalT1E1Settings.E0IdleBinaryFormat, writer, serializationConfiguration,
                                polymorphicFormatter);
        writer.AddSerializerFooter();
      }

      {
        IPrimitiveTextFormatter<string> formatter =
          m_primitiveFormatterFactory.CreateStringTextFormatter();

        IDbTextFormatter dataFormatter =
          new DbDataTextFormatter<string>(m_primitiveFormatterFactory, formatter);

        writer.AddSerializerHeader("ChannelUsage", dataFormatter.Version);
        dataFormatter.Serialize(dbFractionalT1E1Settings.ChannelUsage, writer, serializationConfiguration,
                                polymorphicFormatter);
        writer.AddSerializerFooter();
      }

    }

    /// <summary>
    /// Version of this formatter's own layout, currently 1.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }
    #endregion
  }
}
