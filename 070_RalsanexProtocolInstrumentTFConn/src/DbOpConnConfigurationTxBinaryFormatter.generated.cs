/*
 * Converts a transmitter configuration to and from the binary database stream and builds
 * single-field setter commands for it. Serialize and Deserialize first handle the coupler part
 * through DbOpConnConfigurationCoupledBinaryFormatter. They then handle the transmitter fields in
 * one fixed order: transceiver mode, laser status, WisStatus, laser wavelength, frequency offset
 * and inverted polarity status. Binary data carries no section names, so that order is the format,
 * and the two methods must change together. Each Create*Command method writes its values into a
 * DbCommandBinaryWriter built from the object ID and a number of its own, then returns the
 * serialized command.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// This class implements the serializer for the configuration parameters
	/// of the DUT transmitter.
	/// </summary>
    public class DbOpConnConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx>, IDbOpConnConfigurationTxCommand
    {
        /// <summary>
        /// Identifies the database object; it is used both for the nested coupler formatter and as
        /// the target of every command built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Null arguments are rejected before any state is stored.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx();
        }

        Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx();
        }

        /// <summary>
        /// The reader is left untouched; the new object is filled by a separate Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A non-transmitter object fails the cast and raises InvalidCastException with its
            // runtime type.
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationTx", obj.GetType())));
            }

            // Parent data comes first in the stream, so it is consumed before any transmitter
            // field.
            IDbBinaryFormatter parentFormatter = new DbOpConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // The enum is carried as a single byte, and a valid-list formatter wraps it for the
            // TransceiverMode member.
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode> transceiverModeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode>();
            IDbBinaryFormatter transceiverModeFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode>(m_primitiveFormatterFactory, transceiverModeValueFormatter);
            transceiverModeFormatter.Deserialize(config.TransceiverMode, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> laserStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // One bool formatter is built and reused for LaserStatus, WisStatus and
            // InvertedPolarityStatus; each call is given the member to fill.
            IDbBinaryFormatter laserStatusFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, laserStatusValueFormatter);
            laserStatusFormatter.Deserialize(config.LaserStatus, reader, serializationConfiguration, polymorphicFormatter);
            // WisStatus follows LaserStatus directly in the stream.
            laserStatusFormatter.Deserialize(config.WisStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> laserWavelengthValueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // The wavelength is read as a double through a valid-list formatter.
            IDbBinaryFormatter laserWavelengthFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListBinaryFormatter<double>(m_primitiveFormatterFactory, laserWavelengthValueFormatter);
            laserWavelengthFormatter.Deserialize(config.LaserWavelength, reader, serializationConfiguration, polymorphicFormatter);

            // The frequency offset is a container, so its value formatter is a container formatter
            // rather than a primitive one, wrapped in turn by a valid-range formatter.
            IDbBinaryFormatter frequencyOffsetValueFormatter = new Ralsanex.Protocol.Instrument.TFConnectorTypes.FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter frequencyOffsetFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataContainerValidRangeBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetValueFormatter);
            frequencyOffsetFormatter.Deserialize(config.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            // InvertedPolarityStatus comes last, after the frequency offset, even though it reuses
            // the bool formatter created earlier. Moving it would shift it against the bytes
            // written by Serialize.
            laserStatusFormatter.Deserialize(config.InvertedPolarityStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationTx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationTx", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbOpConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Written first so that Deserialize meets the coupler data before the transmitter
            // fields.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode> transceiverModeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode>();
            IDbBinaryFormatter transceiverModeFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode>(m_primitiveFormatterFactory, transceiverModeValueFormatter);
            transceiverModeFormatter.Serialize(config.TransceiverMode, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> laserStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter laserStatusFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, laserStatusValueFormatter);
            // The bool formatter is reused here in the same pattern as Deserialize, with
            // LaserStatus written before WisStatus.
            laserStatusFormatter.Serialize(config.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
            laserStatusFormatter.Serialize(config.WisStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> laserWavelengthValueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter laserWavelengthFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListBinaryFormatter<double>(m_primitiveFormatterFactory, laserWavelengthValueFormatter);
            laserWavelengthFormatter.Serialize(config.LaserWavelength, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter frequencyOffsetValueFormatter = new Ralsanex.Protocol.Instrument.TFConnectorTypes.FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter frequencyOffsetFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataContainerValidRangeBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetValueFormatter);
            frequencyOffsetFormatter.Serialize(config.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            // Must stay the final write to match the final read in Deserialize.
            laserStatusFormatter.Serialize(config.InvertedPolarityStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the mode as one byte after the object ID and the number 200. The (byte) cast
        /// keeps only the low 8 bits of the enum value, the same width as the byte enum formatter
        /// used for the full object.
        /// </summary>
        public ISerializedCommand CreateTransceiverModeCommand(Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalTransceiverMode transceiverMode)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 200);
            commandWriter.Write((byte)transceiverMode);
            // Command is taken only after the payload has been written.
            return commandWriter.Command;
        }

        public ISerializedCommand CreateLaserStatusCommand(bool laserStatus)
        {
            // Each setter passes its own number to the writer, 201 here, and the bool goes through
            // DbCommandBinaryWriter.Write(bool).
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 201);
            commandWriter.Write(laserStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateWisStatusCommand(bool wisStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 202);
            commandWriter.Write(wisStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateLaserWavelengthCommand(double laserWavelength)
        {
            // Number 203 carries a double; the Write overload is picked by the static type of
            // laserWavelength.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 203);
            commandWriter.Write(laserWavelength);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateInvertedPolarityStatusCommand(bool invertedPolarityStatus)
        {
            // Number 204 carries the bool for inverted polarity, the same payload shape as the
            // laser and WisStatus setters.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 204);
            commandWriter.Write(invertedPolarityStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateSetFrequencyOffsetCommand(Ralsanex.Protocol.Instrument.TFConnectorTypes.FrequencyOffsetUnit unit, double offset)
        {
            // Two values follow number 205: first the unit as one byte, then the offset as a
            // double. For example, a unit with enum value 1 and an offset of 2.5 give the byte 1
            // followed by the double 2.5.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 205);
            commandWriter.Write((byte)unit);
            commandWriter.Write(offset);
            return commandWriter.Command;

        }
    }}
