/*
 * Reads and writes a PolymorphicObjectForTest in the attribute text form, wrapping each of its
 * four parts in a named section. Serialize opens each section with a header that carries the
 * section name and the inner formatter's Version, writes the part, then closes the section with a
 * footer. Deserialize looks each section up by name within the caller's SerializerInfo and runs
 * the matching inner formatter only when that section is found. The same formatter chain as the
 * binary formatter is rebuilt on each call, here from the text primitive factory.
 */
namespace Ralsanex.Protocol.Instrument.Database
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    /// The interface members are implemented explicitly, so they are reached only through an
    /// IDbObjectTextFormatter, IDbObjectFormatter or IDbTextFormatter reference.
    /// </summary>
    public class PolymorphicObjectForTestTextFormatter : IDbObjectTextFormatter<PolymorphicObjectForTest>
    {
        #region Members

        /// <summary>
        /// The IPrimitiveTextFormatterFactory
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Constructor

        /// <summary>
        ///  Default constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">the Primitive Formatter Factory.</param>
        public PolymorphicObjectForTestTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is the only state kept. Unlike the binary formatter, no identifier
            // object is needed, because DbObjectTextFormatter is built from the factory alone.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region Public Methods

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new PolymorphicObjectForTest();
        }

        PolymorphicObjectForTest IDbObjectFormatter<PolymorphicObjectForTest>.CreateDbObject()
        {
            return new PolymorphicObjectForTest();
        }

        /// <summary>
        /// Neither the reader nor serializerInfo is read here; the returned empty instance is
        /// filled by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new PolymorphicObjectForTest();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // One SerializerInfo variable is reused as the out target of every FindSerializer
            // call, and each lookup overwrites the info left by the previous section.
            AttributeReader.SerializerInfo innerSerializer = default(AttributeReader.SerializerInfo);

            PolymorphicObjectForTest polymorphicObject = obj as PolymorphicObjectForTest;
            if (polymorphicObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into PolymorphicObjectForTest", obj.GetType())));
            }

            IDbTextFormatter domainObject = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            // A section missing from the input is skipped rather than treated as an error, so the
            // matching member keeps whatever CreateObject gave it. For example, text written
            // without a PolymorphicList section still loads the other three parts.
            if (reader.FindSerializer("Parent", serializerInfo, out innerSerializer))
            {
                domainObject.Deserialize(obj, reader, innerSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter dbData = new DbDataContainerTextFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            // The section names looked up here must equal the names passed to AddSerializerHeader
            // in Serialize; renaming one side only makes that part silently skipped on read.
            if (reader.FindSerializer("PolymorphicDbData", serializerInfo, out innerSerializer))
            {
                dbData.Deserialize(polymorphicObject.PolymorphicDbData, reader, innerSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // Both list formatters are built even when the section turns out to be absent, since
            // they are constructed before the lookup.
            IDbTextFormatter polymorphicListFormatter = new ListContainerTextFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            IDbTextFormatter polymorphicListDbData = new DbDataContainerTextFormatter<List<BaseContainerForTest>>(this.m_primitiveFormatterFactory, polymorphicListFormatter);
            if (reader.FindSerializer("PolymorphicList", serializerInfo, out innerSerializer))
            {
                polymorphicListDbData.Deserialize(polymorphicObject.PolymorphicList, reader, innerSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // The dictionary formatter is typed uint to BaseContainerForTest and receives the
            // factory's UInt32 text formatter together with the polymorphic formatter.
            IPrimitiveTextFormatter<uint> uintFormatter = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<uint, BaseContainerForTest>(this.m_primitiveFormatterFactory, uintFormatter, polymorphicFormatter);
            if (reader.FindSerializer("PolymorphicDictionary", serializerInfo, out innerSerializer))
            {
                dictionaryFormatter.Deserialize(polymorphicObject.PolymorphicDictionary, reader, innerSerializer, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PolymorphicObjectForTest polymorphicObject = obj as PolymorphicObjectForTest;
            if (polymorphicObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into PolymorphicObjectForTest", obj.GetType())));
            }

            IDbTextFormatter domainObject = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            // Each header records the Version of the inner formatter that writes the section, and
            // each header is closed by its footer before the next section opens.
            writer.AddSerializerHeader("Parent", domainObject.Version);
            domainObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter dbData = new DbDataContainerTextFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            // The section name written here is the one Deserialize searches for, so the two
            // strings must change together.
            writer.AddSerializerHeader("PolymorphicDbData", dbData.Version);
            dbData.Serialize(polymorphicObject.PolymorphicDbData, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter polymorphicListFormatter = new ListContainerTextFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            IDbTextFormatter polymorphicListDbData = new DbDataContainerTextFormatter<List<BaseContainerForTest>>(this.m_primitiveFormatterFactory, polymorphicListFormatter);
            // The version recorded here is that of the outer DbData container formatter, not of
            // the inner list formatter it wraps.
            writer.AddSerializerHeader("PolymorphicList", polymorphicListDbData.Version);
            polymorphicListDbData.Serialize(polymorphicObject.PolymorphicList, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> uintFormatter = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<uint, BaseContainerForTest>(this.m_primitiveFormatterFactory, uintFormatter, polymorphicFormatter);
            writer.AddSerializerHeader("PolymorphicDictionary", dictionaryFormatter.Version);
            dictionaryFormatter.Serialize(polymorphicObject.PolymorphicDictionary, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region Properties :

        /// <summary>
        /// Fixed at 1 for this formatter's own layout of four named sections, while Serialize
        /// records the inner formatters' Version values in their section headers.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1u;
            }
        }
        #endregion
    }
}
