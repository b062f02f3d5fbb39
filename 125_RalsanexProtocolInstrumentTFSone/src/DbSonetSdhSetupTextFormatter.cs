/*
 * Converts a DbSonetSdhSetup object to and from a text form made of named sections, and creates
 * empty instances of it for the formatter framework. Serialize writes a "Parent" section for the
 * base object, then one section each for Rate, Mapping, Ho, Lo, HoPosition and LoPosition, and
 * brackets each one with a header and a footer. Deserialize looks up the same names in the reader
 * and fills the matching parts of an existing object in place. Every nested formatter is built
 * fresh on each call from the one primitive formatter factory given to the constructor, so the
 * class keeps no state between calls other than that factory.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Implements the typed text-formatter interface for DbSonetSdhSetup. The framework members are
    /// implemented explicitly, so callers reach them through the interfaces; only Version is public
    /// on the class.
    /// </summary>
    public class DbSonetSdhSetupTextFormatter : IDbObjectTextFormatter<DbSonetSdhSetup>
    {
        #region Constructors

        /// <summary>
        /// The factory is required, and a null one is passed to Guard.ThrowIfParamNull. It is kept
        /// for the object's lifetime and handed to every parent, DbData and container formatter
        /// this class builds.
        /// </summary>
        public DbSonetSdhSetupTextFormatter (IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #endregion

        #region IDbObjectFormatter Members

        /// <summary>
        /// The non-generic and generic CreateDbObject both return a new, empty DbSonetSdhSetup, so
        /// the two interface views give the same kind of object.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSonetSdhSetup();
        }

        DbSonetSdhSetup IDbObjectFormatter<DbSonetSdhSetup>.CreateDbObject()
        {
            return new DbSonetSdhSetup();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are not consulted; the object is always created empty, and
        /// Deserialize then fills it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbSonetSdhSetup();
        }

        /// <summary>
        /// Each field is restored only when the reader finds a section with its exact name under
        /// serializerInfo. When a section is missing, that field keeps whatever value the object
        /// already had. Names are matched through FindSerializer rather than by position, so the
        /// lookup order here does not have to follow the write order in Serialize.
        /// </summary>
        void IDbTextFormatter.Deserialize (object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSonetSdhSetup newObj = obj as DbSonetSdhSetup;
            // A null or wrongly typed obj gets an InvalidCastException handed to Guard.Throw, with
            // the runtime type named in the message.
            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSonetSdhSetup", obj.GetType())));
            }

            AttributeReader.SerializerInfo childSerializerInfo;

            // The base DbObject part of the same instance is restored from the "Parent" section by
            // the shared DbObjectTextFormatter, so obj itself is passed rather than a field of it.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbData<RateType[Enum]>.
            IPrimitiveTextFormatter<RateType> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RateType>();
            // Rate, Ho and Lo each pair an enum text formatter for their own enum type with the
            // plain DbDataTextFormatter. The DbData instance already on the object is passed in
            // and filled in place; the field is never reassigned here.
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<RateType>(m_primitiveFormatterFactory, primitiveFormatter);

            if (reader.FindSerializer("Rate", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter.Deserialize(newObj.Rate, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbData<SonetSdhMapping[Enum]>.
            IPrimitiveTextFormatter<SonetSdhMapping> primitiveFormatter1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<SonetSdhMapping>();
            // Mapping is the one enum field that uses DbDataValidListTextFormatter instead of
            // DbDataTextFormatter. Serialize uses the same variant for it, and the two methods
            // have to keep matching formatters for every field.
            IDbTextFormatter dbDataFormatter1 = new DbDataValidListTextFormatter<SonetSdhMapping>(m_primitiveFormatterFactory, primitiveFormatter1);

            if (reader.FindSerializer("Mapping", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter1.Deserialize(newObj.Mapping, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbData<HoType[Enum]>.
            IPrimitiveTextFormatter<HoType> primitiveFormatter2 = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
            IDbTextFormatter dbDataFormatter2 = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, primitiveFormatter2);

            if (reader.FindSerializer("Ho", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter2.Deserialize(newObj.Ho, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbData<LoType[Enum]>.
            IPrimitiveTextFormatter<LoType> primitiveFormatter3 = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoType>();
            IDbTextFormatter dbDataFormatter3 = new DbDataTextFormatter<LoType>(m_primitiveFormatterFactory, primitiveFormatter3);

            if (reader.FindSerializer("Lo", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter3.Deserialize(newObj.Lo, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbDataContainer<TFSonetSdhHoPositionContainer>.
            IDbTextFormatter primitiveFormatter4 = new TFSonetSdhHoPositionContainerTextFormatter(m_primitiveFormatterFactory);
            // The two position fields use a container formatter that wraps the formatter for the
            // specific container type, TFSonetSdhHoPositionContainer here and the Lo counterpart
            // below, instead of a primitive enum formatter.
            IDbTextFormatter dbDataFormatter4 = new DbDataContainerTextFormatter<TFSonetSdhHoPositionContainer>(m_primitiveFormatterFactory, primitiveFormatter4);

            if (reader.FindSerializer("HoPosition", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter4.Deserialize(newObj.HoPosition, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbDataContainer<TFSonetSdhLoPositionContainer>.
            IDbTextFormatter primitiveFormatter5 = new TFSonetSdhLoPositionContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbDataFormatter5 = new DbDataContainerTextFormatter<TFSonetSdhLoPositionContainer>(m_primitiveFormatterFactory, primitiveFormatter5);

            if (reader.FindSerializer("LoPosition", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter5.Deserialize(newObj.LoPosition, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the seven sections in a fixed order: Parent, Rate, Mapping, Ho, Lo, HoPosition,
        /// LoPosition. The section names have to match the strings Deserialize searches for, or the
        /// value will be skipped on reading.
        /// </summary>
        void IDbTextFormatter.Serialize (object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSonetSdhSetup dbObject = obj as DbSonetSdhSetup;
            if (dbObject == null)
            {
                // Same cast check as in Deserialize: the failure is reported through Guard.Throw
                // with an InvalidCastException.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSonetSdhSetup", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every section follows the pattern of header with name and the child formatter's
            // Version, then the child's output, then a footer. This brackets each child's data so
            // a reader can locate it by name.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbData<RateType[Enum]>.
            IPrimitiveTextFormatter<RateType> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<RateType>();
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<RateType>(m_primitiveFormatterFactory, primitiveFormatter);

            writer.AddSerializerHeader("Rate", dbDataFormatter.Version);
            dbDataFormatter.Serialize(dbObject.Rate, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbData<SonetSdhMapping[Enum]>.
            IPrimitiveTextFormatter<SonetSdhMapping> primitiveFormatter1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<SonetSdhMapping>();
            IDbTextFormatter dbDataFormatter1 = new DbDataValidListTextFormatter<SonetSdhMapping>(m_primitiveFormatterFactory, primitiveFormatter1);

            writer.AddSerializerHeader("Mapping", dbDataFormatter1.Version);
            dbDataFormatter1.Serialize(dbObject.Mapping, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbData<HoType[Enum]>.
            IPrimitiveTextFormatter<HoType> primitiveFormatter2 = m_primitiveFormatterFactory.CreateEnumTextFormatter<HoType>();
            IDbTextFormatter dbDataFormatter2 = new DbDataTextFormatter<HoType>(m_primitiveFormatterFactory, primitiveFormatter2);

            writer.AddSerializerHeader("Ho", dbDataFormatter2.Version);
            dbDataFormatter2.Serialize(dbObject.Ho, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbData<LoType[Enum]>.
            IPrimitiveTextFormatter<LoType> primitiveFormatter3 = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoType>();
            IDbTextFormatter dbDataFormatter3 = new DbDataTextFormatter<LoType>(m_primitiveFormatterFactory, primitiveFormatter3);

            writer.AddSerializerHeader("Lo", dbDataFormatter3.Version);
            dbDataFormatter3.Serialize(dbObject.Lo, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbDataContainer<TFSonetSdhHoPositionContainer>.
            IDbTextFormatter primitiveFormatter4 = new TFSonetSdhHoPositionContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbDataFormatter4 = new DbDataContainerTextFormatter<TFSonetSdhHoPositionContainer>(m_primitiveFormatterFactory, primitiveFormatter4);

            writer.AddSerializerHeader("HoPosition", dbDataFormatter4.Version);
            dbDataFormatter4.Serialize(dbObject.HoPosition, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbDataContainer<TFSonetSdhLoPositionContainer>.
            IDbTextFormatter primitiveFormatter5 = new TFSonetSdhLoPositionContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbDataFormatter5 = new DbDataContainerTextFormatter<TFSonetSdhLoPositionContainer>(m_primitiveFormatterFactory, primitiveFormatter5);

            writer.AddSerializerHeader("LoPosition", dbDataFormatter5.Version);
            dbDataFormatter5.Serialize(dbObject.LoPosition, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Returns the constant 1. A containing formatter would write this value into the header it
        /// opens for this object, just as this class writes its children's Version values.
        /// </summary>
        public uint Version
        {
            get { return s_Version; }
        }

        #endregion


        #region Member Data

        /// <summary>
        /// Set once in the constructor and shared by all per-call formatter construction.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// The text layout version reported through Version.
        /// </summary>
        const uint s_Version = 1;

        #endregion
    }
}
