using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Formatter object for the DbDs1FdlStatisticTx type
    /// </summary>
    public class DbDs1FdlStatisticTxTextFormatter : IDbObjectTextFormatter<DbDs1FdlStatisticTx>
    {
        /// <summary>
        /// Shared with every nested formatter this class creates, so base and counter sections use
        /// the same primitive text rules.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory; 

        /// <summary>
        /// Constructor for the DbDs1FdlStatisticTxTextFormatter
        /// </summary>
        /// <param name="primitiveFormatterFactory">The primitive formatter factory.</param>
        public DbDs1FdlStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejected here so a missing factory fails at construction rather than part way
            // through writing a record.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Returns an IDbObject of type DbDs1FdlStatisticTx.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Both CreateDbObject forms and CreateObject return a new empty record; Deserialize
            // then fills it.
            return new DbDs1FdlStatisticTx();
        }
        
        /// <summary>
        /// Returns a DbDs1FdlStatisticTx object.
        /// </summary>
        DbDs1FdlStatisticTx IDbObjectFormatter<DbDs1FdlStatisticTx>.CreateDbObject()
        {
            return new DbDs1FdlStatisticTx();
        }

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="reader">An AttributeReader object.</param>
        /// <param name="serializerInfo">A SerializerInfo object.</param>
        /// <returns>An object of type DbDs1FdlStatisticTx.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializer info are not needed to pick the type, since this formatter
            // handles only one record type.
            return new DbDs1FdlStatisticTx();
        }

        /// <summary>
        /// Deserializes object.
        /// </summary>
        /// <param name="obj">The DbDs1FdlStatisticTx object being deserialized.</param>
        /// <param name="reader">An AttributeReader object.</param>
        /// <param name="serializerInfo">A SerializerInfo object.</param>
        /// <param name="serializationConfiguration">An IDbSerializationConfiguration object.</param>
        /// <param name="polymorphicFormatter">An IPolymorphicFormatter object.</param>
        /// <exception cref="System.InvalidCastException">Thrown when a cast failed.</exception>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast 'obj' into a object of type DbDs1FdlStatisticTx
            DbDs1FdlStatisticTx dbDs1FdlStatisticTx = obj as DbDs1FdlStatisticTx;
            // A null or wrong-typed object ends here; a null obj fails at obj.GetType() before the
            // cast error can be built.
            if (dbDs1FdlStatisticTx == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticTx", obj.GetType())));

            // Deserialize base class
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parent;
            // The base section is optional on read; if no "Parent" header is found, the base
            // fields stay at their defaults and reading goes on with the counters.
            if (reader.FindSerializer("Parent", serializerInfo, out parent))
                parentFormatter.Deserialize(obj, reader, parent, serializationConfiguration, polymorphicFormatter);

            // Create the column Formatters
            IDbTextFormatter prmCounterCounterContainerFormatter = new CounterContainerTextFormatter(m_primitiveFormatterFactory);
            // The counter column is a data container whose elements are written by the
            // CounterContainer formatter; Serialize builds the same pair, and the two must stay
            // alike for saved text to read back.
            IDbTextFormatter prmCounterFormatter = new DbDataContainerTextFormatter<CounterContainer>(m_primitiveFormatterFactory, prmCounterCounterContainerFormatter);

            // Deserialize containers
            AttributeReader.SerializerInfo prmCounterFormatterSerInfo;
            // A missing "PrmCounter" section is skipped, not an error, so PrmCounter keeps
            // whatever the freshly created object holds.
            if (reader.FindSerializer("PrmCounter", serializerInfo, out prmCounterFormatterSerInfo))
                prmCounterFormatter.Deserialize(dbDs1FdlStatisticTx.PrmCounter, reader, prmCounterFormatterSerInfo, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serializes the DbDs1FdlStatisticTx object.
        /// </summary>
        /// <param name="obj">The DbDs1FdlStatisticTx object being serialized.</param>
        /// <param name="writer">An AttributeWriter object.</param>
        /// <param name="serializationConfiguration">An IDbSerializationConfiguration object.</param>
        /// <param name="polymorphicFormatter">An IPolymorphicFormatter object.</param>
        /// <exception cref="System.InvalidCastException">Thrown when a cast failed.</exception>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast 'obj' into a object of type DbDs1FdlStatisticTx
            DbDs1FdlStatisticTx dbDs1FdlStatisticTx = obj as DbDs1FdlStatisticTx;
            // Same type check as in Deserialize; nothing is written if the cast fails.
            if (dbDs1FdlStatisticTx == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticTx", obj.GetType())));

            // Serialize base class first
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is wrapped in a header carrying its own formatter's version, so the
            // base record and the counter set can change format independently; the header name
            // must match the "Parent" looked up in Deserialize.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the base section before the counter section opens; sections must not overlap.
            writer.AddSerializerFooter();

            // Create the column Formatters
            IDbTextFormatter prmCounterCounterContainerFormatter = new CounterContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter prmCounterFormatter = new DbDataContainerTextFormatter<CounterContainer>(m_primitiveFormatterFactory, prmCounterCounterContainerFormatter);

            // Serialize containers
            writer.AddSerializerHeader("PrmCounter", prmCounterFormatter.Version);
            prmCounterFormatter.Serialize(dbDs1FdlStatisticTx.PrmCounter, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }

        /// <summary>
        /// Returns the version of the object being serialized.
        /// </summary>
        /// <value>
        /// The version of the object being serialized.
        /// </value>
        public uint Version { get { return 1; } }
    }
}
