/*
 * Reads and writes a global injection object as a sequence of named text sections, handing each
 * property to a per-type formatter built from the injected primitive formatter factory. Serialize
 * writes seven sections in a fixed order: Parent for the base object data, then Layer,
 * LayerTranslatedStrings, Mode, Type, InjectionStatus and DefectSummary. Each section is framed by
 * a header carrying the child formatter's version and a footer. Deserialize looks each section up
 * by the same name and fills only those it finds, so section names must stay identical in both
 * methods. The factory is the only state kept, and child formatters are rebuilt on every call.
 */
namespace Ralsanex.Protocol.Application.Core
{
    //////////////////////////////////////////////////////////////////////////
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///     Text formatter for Global injection mode.
    /// </summary>
    public class DbGlobalInjectionTextFormatter : IDbObjectTextFormatter<DbGlobalInjection>
    {
        /// <summary>
        ///     The primitive text formatter factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        ///     Creates a text formatter that will format <see cref="DbGlobalInjection"/> objects.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The primitive text formatter factory.</param>
        public DbGlobalInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is required because every child formatter in both Serialize and
            // Deserialize is built from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        ///     Creates the Global Injection Object.
        /// </summary>
        /// <returns>The object created.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // The three creation entry points each produce a new default-constructed instance and
            // differ only in the interface they satisfy.
            return new DbGlobalInjection();
        }

        /// <summary>
        ///     Creates a <see cref="DbGlobalInjection"/> object.
        /// </summary>
        /// <returns>The created object.</returns>
        DbGlobalInjection IDbObjectFormatter<DbGlobalInjection>.CreateDbObject()
        {
            return new DbGlobalInjection();
        }

        /// <summary>
        ///     Creates the Global Injection object.
        /// </summary>
        /// <param name="reader">The text reader.</param>
        /// <param name="serializerInfo">The serializer information.</param>
        /// <returns>The object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializer info are ignored and nothing is read here, so the returned
            // object holds only what its constructor sets.
            return new DbGlobalInjection();
        }

        /// <summary>
        ///     Deserializes this object from the reader.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="serializerInfo">The serializer component information.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter.</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // childSerializer is the out target for every FindSerializer lookup below; each
            // successful call overwrites it before it is used.
            AttributeReader.SerializerInfo childSerializer;
            // A null result means obj is some other type; the InvalidCastException passed to
            // Guard.Throw names that runtime type.
            var globalInjection = obj as DbGlobalInjection;
            if (globalInjection == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbGlobalInjection", obj.GetType())));
            }

            // The Parent section carries the base object data and is read into obj itself, not
            // into one of its properties.
            IDbTextFormatter firstDerivativeFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // When a section of this name is absent under serializerInfo, its block is skipped and
            // the matching data keeps whatever the object already held; no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializer))
            {
                firstDerivativeFormatter.Deserialize(obj, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<OrganizationID> organizationIDTextFormatter = new OrganizationIDTextFormatter(m_primitiveFormatterFactory);
            // The same OrganizationID primitive formatter serves here for the Layer value and
            // below for the dictionary keys.
            IDbTextFormatter organizationIDFirstDerivativeFormatter = new DbDataValidListTextFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDTextFormatter);
            if (reader.FindSerializer("Layer", serializerInfo, out childSerializer))
            {
                // Each property is filled in place: the object returned by the getter receives the
                // data, and the property itself is never reassigned.
                organizationIDFirstDerivativeFormatter.Deserialize(globalInjection.Layer, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<string> stringPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            IDbTextFormatter stringFirstDerivativeFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveTextFormatter);
            // Keys go through the OrganizationID formatter and values through the DbData<string>
            // formatter, which is reused later for DefectSummary.
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<OrganizationID, DbData<string>>(m_primitiveFormatterFactory, organizationIDTextFormatter, stringFirstDerivativeFormatter);
            if (reader.FindSerializer("LayerTranslatedStrings", serializerInfo, out childSerializer))
            {
                dictionaryFormatter.Deserialize(globalInjection.LayerTranslatedStrings, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // Mode and Type are enums read through the factory's enum formatter and wrapped in the
            // valid-list data formatter, like Layer.
            IPrimitiveTextFormatter<GlobalInjectionMode> globalInjectionModePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionMode>();
            IDbTextFormatter globalInjectionModeFirstDerivativeFormatter = new DbDataValidListTextFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, globalInjectionModePrimitiveTextFormatter);
            if (reader.FindSerializer("Mode", serializerInfo, out childSerializer))
            {
                globalInjectionModeFirstDerivativeFormatter.Deserialize(globalInjection.Mode, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<GlobalInjectionType> globalInjectionTypePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionType>();
            IDbTextFormatter globalInjectionTypeFirstDerivativeFormatter = new DbDataValidListTextFormatter<GlobalInjectionType>(m_primitiveFormatterFactory, globalInjectionTypePrimitiveTextFormatter);
            if (reader.FindSerializer("Type", serializerInfo, out childSerializer))
            {
                globalInjectionTypeFirstDerivativeFormatter.Deserialize(globalInjection.Type, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // The boolean uses the plain DbData formatter, not the valid-list variant used for
            // Layer, Mode and Type. Each property's formatter must stay identical to the one
            // Serialize uses, or the section body will not match.
            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolFirstDerivativeFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            if (reader.FindSerializer("InjectionStatus", serializerInfo, out childSerializer))
            {
                boolFirstDerivativeFormatter.Deserialize(globalInjection.InjectionStatus, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // No new formatter is needed because stringFirstDerivativeFormatter from the
            // dictionary step already handles DbData<string>.
            if (reader.FindSerializer("DefectSummary", serializerInfo, out childSerializer))
            {
                stringFirstDerivativeFormatter.Deserialize(globalInjection.DefectSummary, reader, childSerializer, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        ///     Serializes this object into the writer.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter.</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // This is the same type check as in Deserialize, and writing starts only after it
            // passes.
            var globalInjection = obj as DbGlobalInjection;
            if (globalInjection == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbGlobalInjection", obj.GetType())));
            }

            // A fresh base formatter is built on each call, mirroring the one Deserialize uses for
            // the Parent section.
            IDbTextFormatter firstDerivativeFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is written as header, body and footer. The header records the name
            // Deserialize searches for and the child formatter's Version, so a new section needs
            // the same three calls plus a matching FindSerializer block.
            writer.AddSerializerHeader("Parent", firstDerivativeFormatter.Version);
            // The whole object is passed here so the base formatter writes the shared DbObject
            // data; the later sections pass individual properties.
            firstDerivativeFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<OrganizationID> organizationIDTextFormatter = new OrganizationIDTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter organizationIDFirstDerivativeFormatter = new DbDataValidListTextFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDTextFormatter);
            // Layer is written with DbDataValidListTextFormatter<OrganizationID>, the same
            // combination Deserialize builds; changing only one side leaves the written and
            // expected body formats different.
            writer.AddSerializerHeader("Layer", organizationIDFirstDerivativeFormatter.Version);
            organizationIDFirstDerivativeFormatter.Serialize(globalInjection.Layer, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<string> stringPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            IDbTextFormatter stringFirstDerivativeFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveTextFormatter);
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<OrganizationID, DbData<string>>(m_primitiveFormatterFactory, organizationIDTextFormatter, stringFirstDerivativeFormatter);
            // Unlike Deserialize, which skips absent sections, every section is written
            // unconditionally, so the output always holds all seven.
            writer.AddSerializerHeader("LayerTranslatedStrings", dictionaryFormatter.Version);
            dictionaryFormatter.Serialize(globalInjection.LayerTranslatedStrings, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<GlobalInjectionMode> globalInjectionModePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionMode>();
            IDbTextFormatter globalInjectionModeFirstDerivativeFormatter = new DbDataValidListTextFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, globalInjectionModePrimitiveTextFormatter);
            writer.AddSerializerHeader("Mode", globalInjectionModeFirstDerivativeFormatter.Version);
            globalInjectionModeFirstDerivativeFormatter.Serialize(globalInjection.Mode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<GlobalInjectionType> globalInjectionTypePrimitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionType>();
            IDbTextFormatter globalInjectionTypeFirstDerivativeFormatter = new DbDataValidListTextFormatter<GlobalInjectionType>(m_primitiveFormatterFactory, globalInjectionTypePrimitiveTextFormatter);
            writer.AddSerializerHeader("Type", globalInjectionTypeFirstDerivativeFormatter.Version);
            globalInjectionTypeFirstDerivativeFormatter.Serialize(globalInjection.Type, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolFirstDerivativeFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            writer.AddSerializerHeader("InjectionStatus", boolFirstDerivativeFormatter.Version);
            boolFirstDerivativeFormatter.Serialize(globalInjection.InjectionStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DefectSummary", stringFirstDerivativeFormatter.Version);
            // Written last, reusing the string data formatter built for the dictionary values in
            // the LayerTranslatedStrings step.
            stringFirstDerivativeFormatter.Serialize(globalInjection.DefectSummary, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        ///     Gets the version of this formatter. By default it is 1.
        /// </summary>
        public uint Version
        {
            get
            {
                // This is a constant that Serialize never writes itself. A caller that wraps this
                // formatter's output in a header, as Serialize does for its own children, records
                // this value.
                return 1;
            }
        }
    }
}
