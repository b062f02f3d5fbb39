/*
 * Reads and writes a DbElecConnStatisticTx as named, versioned sections of an attribute text
 * stream. Serialize writes four sections in a fixed order: "Parent", which
 * DbBaseStatisticTextFormatter fills with the inherited statistic fields; "OutputStatus" as a
 * boolean; then "Frequency" and "NominalFrequency" as unsigned 64-bit values that share one
 * formatter. Deserialize looks each section up by name and skips any it cannot find, so a field
 * missing from the text keeps whatever value the new object starts with. The nested formatters are
 * built afresh on every call from the primitive factory held since construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnStatisticTxTextFormatter : IDbObjectTextFormatter<DbElecConnStatisticTx>
    {
        /// <summary>
        /// Supplies the boolean and UInt64 primitive formatters and is handed on to the base and
        /// data formatters built in each call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here, at construction, rather than at the first Serialize or
            // Deserialize call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Overrides of IDbObjectFormatter

        /// <summary>
        /// Both CreateDbObject overloads return a new empty instance, which Deserialize fills
        /// later.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnStatisticTx();
        }
        DbElecConnStatisticTx IDbObjectFormatter<DbElecConnStatisticTx>.CreateDbObject()
        {
            return new DbElecConnStatisticTx();
        }
        #endregion

        #region Overrides of IDbTextFormatter

        /// <summary>
        /// Reader and serializerInfo are ignored here; the object is created empty and gets its
        /// values from Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbElecConnStatisticTx();
        }
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo info;

            var dbTyped = obj as DbElecConnStatisticTx;

            // A wrong object type stops here with an InvalidCastException that names its runtime
            // type.
            if (dbTyped == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbElecConnStatisticTx", obj.GetType())));
            }

            // The inherited fields live on the same object, so the base formatter deserializes obj
            // itself rather than a property of it.
            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // FindSerializer searches within this object's section for the named child and returns
            // that child's info. Each nested formatter then reads only its own section.
            if (reader.FindSerializer("Parent", serializerInfo, out info))
            {
                baseFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            var serializerOfOutputStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter formatterOfOutputStatus = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, serializerOfOutputStatus);
            if (reader.FindSerializer("OutputStatus", serializerInfo, out info))
            {
                // The formatter fills the data object the property already holds, since
                // Deserialize returns nothing to assign.
                formatterOfOutputStatus.Deserialize(dbTyped.OutputStatus, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            var serializerOfFrequency = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter formatterOfFrequency = new DbDataTextFormatter<ulong>(m_primitiveFormatterFactory, serializerOfFrequency);
            if (reader.FindSerializer("Frequency", serializerInfo, out info))
            {
                formatterOfFrequency.Deserialize(dbTyped.Frequency, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            // Frequency and NominalFrequency have the same type, so the single ulong formatter
            // reads both.
            if (reader.FindSerializer("NominalFrequency", serializerInfo, out info))
            {
                formatterOfFrequency.Deserialize(dbTyped.NominalFrequency, reader, info, serializationConfiguration, polymorphicFormatter);
            }
        }
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbTyped = obj as DbElecConnStatisticTx;

            if (dbTyped == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbElecConnStatisticTx", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each field is written between a header and a footer, and the header carries the
            // field's name and its formatter's version. The names written here must match the ones
            // Deserialize searches for, or that field will be skipped on read.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var serializerOfOutputStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter formatterOfOutputStatus = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, serializerOfOutputStatus);
            writer.AddSerializerHeader("OutputStatus", formatterOfOutputStatus.Version);
            formatterOfOutputStatus.Serialize(dbTyped.OutputStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var serializerOfFrequency = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter formatterOfFrequency = new DbDataTextFormatter<ulong>(m_primitiveFormatterFactory, serializerOfFrequency);
            writer.AddSerializerHeader("Frequency", formatterOfFrequency.Version);
            formatterOfFrequency.Serialize(dbTyped.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // The second frequency header carries the same shared formatter's version as the
            // first.
            writer.AddSerializerHeader("NominalFrequency", formatterOfFrequency.Version);
            formatterOfFrequency.Serialize(dbTyped.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// An outer formatter records this value in the header it writes around this object's
        /// section.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
