/*
 * Converts a DbTopology to and from the attribute-based text format. Serialize writes four named
 * sections in a fixed order: Parent, DirectionSelection, Topology and AllowedDirections. Each
 * section is framed by a header carrying its sub-formatter's Version and by a footer. Deserialize
 * looks up each section by name and skips any that is absent, so that part keeps the value it had
 * when the object was constructed. The sub-formatters are built fresh on every call from the
 * primitive formatter factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class DbTopologyTextFormatter : IDbObjectTextFormatter<DbTopology>
    {
        /// <summary>
        /// Source of the enum and primitive formatters, and passed on to every nested formatter.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTopologyTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Every creation path returns a new, default DbTopology. Deserialize then fills it in.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTopology();
        }

        DbTopology IDbObjectFormatter<DbTopology>.CreateDbObject()
        {
            return new DbTopology();
        }


        /// <summary>
        /// The reader and serializer info are not consulted here, because the object is always
        /// created empty.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTopology();
        }

        /// <summary>
        /// Sections are found by name, not by position, so their order in the input does not
        /// matter. The target must already be a DbTopology.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbTopology = obj as DbTopology;
            if (dbTopology == null)
            {
                // The message names the runtime type that was actually passed in.
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTopology", obj.GetType())));
            }

            AttributeReader.SerializerInfo tmpSerializerInfo;

            // The Parent section holds the base database-object fields. It is read into the same
            // obj by the general object formatter.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out tmpSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, tmpSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            // DirectionSelection is a data wrapper around the enum, so the enum formatter is
            // wrapped in a DbDataTextFormatter.
            IPrimitiveTextFormatter<CopyDirection> directionSelectionFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<CopyDirection>();
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<CopyDirection>(m_primitiveFormatterFactory, directionSelectionFormatter);

            if (reader.FindSerializer("DirectionSelection", serializerInfo, out tmpSerializerInfo))
            {
                dbDataFormatter.Deserialize(dbTopology.DirectionSelection, reader, tmpSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }


            // This topology formatter is reused below for the dictionary keys, so list entries and
            // keys share one enum text form.
            IPrimitiveTextFormatter<Topology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Topology>();
            IDbTextFormatter topologyValidListFormatter = new DbDataValidListTextFormatter<Topology>(m_primitiveFormatterFactory, topologyFormatter);

            if (reader.FindSerializer("Topology", serializerInfo, out tmpSerializerInfo))
            {
                topologyValidListFormatter.Deserialize(dbTopology.Topology, reader, tmpSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TransmissionDirection> allowedDirectionsFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TransmissionDirection>();
            // The dictionary formatter needs two element formatters: topology for keys and
            // transmission direction for values.
            IDbTextFormatter dictionaryFormatter = new DictionaryTextFormatter<Topology, TransmissionDirection>(m_primitiveFormatterFactory, topologyFormatter, allowedDirectionsFormatter);

            if (reader.FindSerializer("AllowedDirections", serializerInfo, out tmpSerializerInfo))
            {
                dictionaryFormatter.Deserialize(dbTopology.AllowedDirections, reader, tmpSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// All four sections are always written, even when they are empty. Each header carries the
        /// version of the formatter that produced that section.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbTopology = obj as DbTopology;
            if (dbTopology == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTopology",
                                                                          obj.GetType())));
            }

            // The base fields are written first under Parent, which mirrors the first lookup in
            // Deserialize.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<CopyDirection> directionFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<CopyDirection>();
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<CopyDirection>(m_primitiveFormatterFactory, directionFormatter);

            // The section names must match the names Deserialize searches for, or the data will be
            // silently skipped on read.
            writer.AddSerializerHeader("DirectionSelection", dbDataFormatter.Version);
            dbDataFormatter.Serialize(dbTopology.DirectionSelection, writer, serializationConfiguration,
                                      polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Topology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Topology>();
            IDbTextFormatter topologyValidListFormatter = new DbDataValidListTextFormatter<Topology>(m_primitiveFormatterFactory, topologyFormatter);

            writer.AddSerializerHeader("Topology", topologyValidListFormatter.Version);
            topologyValidListFormatter.Serialize(dbTopology.Topology, writer, serializationConfiguration,
                                         polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<TransmissionDirection> allowedDirectionsFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TransmissionDirection>();
            IDbTextFormatter dictionaryFormatter = new DictionaryTextFormatter<Topology, TransmissionDirection>(m_primitiveFormatterFactory, topologyFormatter, allowedDirectionsFormatter);

            writer.AddSerializerHeader("AllowedDirections", dictionaryFormatter.Version);
            dictionaryFormatter.Serialize(dbTopology.AllowedDirections, writer, serializationConfiguration,
                                         polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of this formatter, reported to whoever writes its serializer header.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }
    }
}
