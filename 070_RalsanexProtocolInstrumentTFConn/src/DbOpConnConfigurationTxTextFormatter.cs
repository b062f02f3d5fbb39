/*
 * Reads and writes a DbOpConnConfigurationTx as named text sections. The base-class part goes
 * under "Parent", followed by TransceiverMode, LaserStatus, WisStatus, LaserWavelength,
 * FrequencyOffset and InvertedPolarityStatus, each handled by a data formatter built from the
 * injected primitive text formatter factory. Serialize always writes all seven sections, each
 * between a header and a footer, and the header carries the section name and that formatter's
 * Version. Deserialize looks up each section by name with FindSerializer and skips any it does not
 * find, so that member keeps whatever the object already holds. The section names in the two
 * methods must stay identical, or written data will not be read back.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// DbOpConnConfigurationTx text formatter. 
    /// </summary>
    public class DbOpConnConfigurationTxTextFormatter : IDbObjectTextFormatter<DbOpConnConfigurationTx>
    {
        /// <summary>
        /// Reference to primitive serializer factory instance.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>Subject to dependency injection.</remarks>
        /// <param name="primitiveFormatterFactory">Reference to primitive serializer factory instance.</param>
        public DbOpConnConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here, at construction, instead of later inside Serialize or
            // Deserialize, which need it for every member.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Implement IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Both CreateDbObject versions return a new, empty DbOpConnConfigurationTx; the
            // generic one gives callers the typed instance without a cast.
            return new DbOpConnConfigurationTx();
        }

        DbOpConnConfigurationTx IDbObjectFormatter<DbOpConnConfigurationTx>.CreateDbObject()
        {
            return new DbOpConnConfigurationTx();
        }

        #endregion

        #region Implement IDbTextFormatter

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns an empty DbOpConnConfigurationTx, which is the type Deserialize accepts and
            // fills.
            return new DbOpConnConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo nextSerializerInfo;

            // Cast the returned obj into the correct type.
            DbOpConnConfigurationTx dbObject = obj as DbOpConnConfigurationTx;
            // Any object that is not a DbOpConnConfigurationTx or a subclass makes "as" yield
            // null. Guard.Throw then raises an InvalidCastException naming the actual type, before
            // any section is read.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnConfigurationTx", obj.GetType())));
            }

            // Deserialize optional base classes.
            IDbTextFormatter parentFormatter = new DbOpConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The parent section is read into the same object, so the base formatter fills the
            // inherited members before the Tx-specific ones. Without a "Parent" section, the
            // inherited members keep their current values.
            if (reader.FindSerializer("Parent", serializerInfo, out nextSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "TransceiverMode" values.
            IPrimitiveTextFormatter<OpticalTransceiverMode> TransceiverModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalTransceiverMode>();
            // TransceiverMode uses a valid-list wrapper around the enum formatter, the same
            // wrapper LaserWavelength uses. The three boolean members use the plain
            // DbDataTextFormatter instead.
            IDbTextFormatter TransceiverModeDataFormatter = new DbDataValidListTextFormatter<OpticalTransceiverMode>(m_primitiveFormatterFactory, TransceiverModeFormatter);
            if (reader.FindSerializer("TransceiverMode", serializerInfo, out nextSerializerInfo))
            {
                // The data formatter receives the member object itself and has no way to replace
                // dbObject.TransceiverMode, so the parsed data ends up in the object the property
                // already holds.
                TransceiverModeDataFormatter.Deserialize(dbObject.TransceiverMode, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "LaserStatus" value.
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One boolean data formatter serves LaserStatus, WisStatus and InvertedPolarityStatus.
            // It is created before the LaserStatus lookup, so it exists for the later sections
            // even when "LaserStatus" is missing.
            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            if (reader.FindSerializer("LaserStatus", serializerInfo, out nextSerializerInfo))
            {
                booleanDataFormatter.Deserialize(dbObject.LaserStatus, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "WisStatus" value.
            if (reader.FindSerializer("WisStatus", serializerInfo, out nextSerializerInfo))
            {
                booleanDataFormatter.Deserialize(dbObject.WisStatus, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "LaserWavelength" values.
            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleDataFormatter = new DbDataValidListTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            if (reader.FindSerializer("LaserWavelength", serializerInfo, out nextSerializerInfo))
            {
                doubleDataFormatter.Deserialize(dbObject.LaserWavelength, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "FrequencyOffset" values.
            IDbTextFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            // FrequencyOffset is a FrequencyOffsetContainer, so its own text formatter is nested
            // inside a valid-range container formatter. The binary formatter for DbOpConnInjection
            // builds the same nesting.
            IDbTextFormatter frequencyOffsetDataFormatter = new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            if (reader.FindSerializer("FrequencyOffset", serializerInfo, out nextSerializerInfo))
            {
                frequencyOffsetDataFormatter.Deserialize(dbObject.FrequencyOffset, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
                  
            // Deserialize "InvertedPolarityStatus" value.
            if (reader.FindSerializer("InvertedPolarityStatus", serializerInfo, out nextSerializerInfo))
            {
                booleanDataFormatter.Deserialize(dbObject.InvertedPolarityStatus, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast the returned obj into the correct type.
            DbOpConnConfigurationTx dbObject = obj as DbOpConnConfigurationTx;
            // Serialize rejects a wrong type the same way Deserialize does, before anything is
            // written to the writer.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnConfigurationTx", obj.GetType())));
            }

            // Serialize optional base classes.
            IDbTextFormatter parentFormatter = new DbOpConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The header records the section name and the nested formatter's Version. The name is
            // the one Deserialize passes to FindSerializer, and the header must be closed by
            // AddSerializerFooter before the next section starts.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            // The parent formatter receives the whole object, not a member, because it writes the
            // inherited fields of dbObject itself.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "TransceiverMode" values.
            IPrimitiveTextFormatter<OpticalTransceiverMode> TransceiverModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalTransceiverMode>();
            IDbTextFormatter TransceiverModeDataFormatter = new DbDataValidListTextFormatter<OpticalTransceiverMode>(m_primitiveFormatterFactory, TransceiverModeFormatter);
            writer.AddSerializerHeader("TransceiverMode", TransceiverModeDataFormatter.Version);
            TransceiverModeDataFormatter.Serialize(dbObject.TransceiverMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "LaserStatus" value.
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            // The three boolean sections share one formatter, so their headers all carry the same
            // Version value.
            writer.AddSerializerHeader("LaserStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(dbObject.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "WisStatus" value.
            writer.AddSerializerHeader("WisStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(dbObject.WisStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "LaserWavelength" values.
            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleDataFormatter = new DbDataValidListTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            writer.AddSerializerHeader("LaserWavelength", doubleDataFormatter.Version);
            doubleDataFormatter.Serialize(dbObject.LaserWavelength, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "FrequencyOffset" values.
            IDbTextFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter frequencyOffsetDataFormatter = new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            writer.AddSerializerHeader("FrequencyOffset", frequencyOffsetDataFormatter.Version);
            // Like every section here, this one is written unconditionally, so output from this
            // method always contains each name Deserialize looks for.
            frequencyOffsetDataFormatter.Serialize(dbObject.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                  
            // Serialize "InvertedPolarityStatus" value.
            writer.AddSerializerHeader("InvertedPolarityStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(dbObject.InvertedPolarityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Formatter version. This property is used during dynamic building of structures.
        /// </summary>
        public uint Version { get { return 0x01; } }

        #endregion
    }
}
