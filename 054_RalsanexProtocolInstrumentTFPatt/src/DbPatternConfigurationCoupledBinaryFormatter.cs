using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// This class implements the serialization and deserialization of DbPatternConfigurationCoupled
    /// via the database binary serialzation framework.
    /// </summary>
    public class DbPatternConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbPatternConfigurationCoupled>, IDbPatternConfigurationCoupledCommand
    {
        /// <summary>
        /// The object ID is passed to the base object formatter and to every command writer, so all
        /// commands built here address this one database object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbPatternConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three factory methods return a fresh, empty object; the fields are filled only by
        /// Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPatternConfigurationCoupled();
        }
        DbPatternConfigurationCoupled IDbObjectFormatter<DbPatternConfigurationCoupled>.CreateDbObject()
        {
            return new DbPatternConfigurationCoupled();
        }
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPatternConfigurationCoupled();
        }
        /// <summary>
        /// The read order must match Serialize exactly: base object fields, pattern, inverted
        /// status, user pattern value, coupled status, square-wave length. Reordering either method
        /// without the other shifts every later field in the stream.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPatternConfigurationCoupled cfg = obj as DbPatternConfigurationCoupled;
            // When obj is null, obj.GetType() in the message throws a NullReferenceException
            // before the cast error can be raised.
            if (cfg == null)
            {
                Guard.Throw(
                    new InvalidCastException(
                        string.Format("Could not cast {0} into DbPatternConfigurationCoupled", obj.GetType())));
            }

            // The base object fields are read first, through the shared object formatter that uses
            // the same object ID.
            IDbBinaryFormatter dbObjectFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // PatternID is read as a single byte together with its list of valid values, so a
            // PatternID value must fit in a byte.
            IPrimitiveBinaryFormatter<PatternID> patternBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternID>();
            IDbBinaryFormatter patternDataListBinaryFormatter = new DbDataValidListBinaryFormatter<PatternID>(m_primitiveFormatterFactory, patternBinaryFormatter);
            patternDataListBinaryFormatter.Deserialize(cfg.Pattern, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This boolean formatter is reused for CoupledStatus below, because both fields use
            // the same plain bool layout.
            IDbBinaryFormatter booleanDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            booleanDataBinaryFormatter.Deserialize(cfg.InvertedPatternStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> u32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // The user pattern value is read as a 32-bit value together with its valid range, not
            // as a bare number.
            IDbBinaryFormatter u32ValidRangeBinaryFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, u32BinaryFormatter);
            u32ValidRangeBinaryFormatter.Deserialize(cfg.CurrentUserPatternValue, reader, serializationConfiguration, polymorphicFormatter);

            booleanDataBinaryFormatter.Deserialize(cfg.CoupledStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteBinaryFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // The square-wave length is read as a byte with a list of allowed values, just as the
            // pattern is.
            IDbBinaryFormatter byteListBinaryFormatter = new DbDataValidListBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);
            byteListBinaryFormatter.Deserialize(cfg.SquareWaveLength, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// The write order here defines the binary layout that Deserialize reads back, field for
        /// field.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPatternConfigurationCoupled cfg = obj as DbPatternConfigurationCoupled;
            if (cfg == null)
            {
                Guard.Throw(
                    new InvalidCastException(
                        string.Format("Could not cast {0} into DbPatternConfigurationCoupled", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<PatternID> patternBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternID>();
            IDbBinaryFormatter patternDataListBinaryFormatter = new DbDataValidListBinaryFormatter<PatternID>(m_primitiveFormatterFactory, patternBinaryFormatter);
            patternDataListBinaryFormatter.Serialize(cfg.Pattern, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            booleanDataBinaryFormatter.Serialize(cfg.InvertedPatternStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> u32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter u32ValidRangeBinaryFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, u32BinaryFormatter);
            u32ValidRangeBinaryFormatter.Serialize(cfg.CurrentUserPatternValue, writer, serializationConfiguration, polymorphicFormatter);

            booleanDataBinaryFormatter.Serialize(cfg.CoupledStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteBinaryFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter byteListBinaryFormatter = new DbDataValidListBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);
            byteListBinaryFormatter.Serialize(cfg.SquareWaveLength, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Creates a command for setting the Pattern on the configuration database object.
        /// </summary>
        /// <param name="pattern">The Pattern that shall be set on the configuration database object.</param>
        /// <returns>The ISerializedCommand representing the command.</returns>
        public ISerializedCommand CreatePatternCommand(PatternID pattern)
        {
            // The second argument is the command index that selects which field the command sets:
            // 0 pattern, 1 inverted status, 2 user pattern value, 3 coupled status, 4 square-wave
            // length. The indices match the field order of the serialized layout.
            DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, 0u);
            // The cast writes the enum as one byte, the same width the enum byte formatter uses,
            // so it must not be widened.
            cmdWriter.Write((byte)pattern);
            return cmdWriter.Command;
        }

        /// <summary>
        /// Creates a command for setting the inverted Pattern status on the configuration database object.
        /// </summary>
        /// <param name="invertedPatternStatus">The inverted Pattern status that shall be set on the configuration database object.</param>
        /// <returns>The ISerializedCommand representing the command.</returns>
        public ISerializedCommand CreateInvertedPatternStatusCommand(bool invertedPatternStatus)
        {
            DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, 1u);
            cmdWriter.Write(invertedPatternStatus);
            return cmdWriter.Command;
        }

        /// <summary>
        /// Creates a command for setting the current user pattern value on the configuration database object.
        /// </summary>
        /// <param name="currentUserPatternValue">The current user pattern value that shall be set on the configuration database object.</param>
        /// <returns>The ISerializedCommand representing the command.</returns>
        public ISerializedCommand CreateCurrentUserPatternValueCommand(uint currentUserPatternValue)
        {
            // Only the value is written here; the valid range stored with this field in the
            // database object is not part of the command.
            DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, 2u);
            cmdWriter.Write(currentUserPatternValue);
            return cmdWriter.Command;
        }

        /// <summary>
        /// Creates a command for setting the coupled status on the configuration database object.
        /// </summary>
        /// <param name="coupledStatus">The coupled status that shall be set on the configuration database object.</param>
        /// <returns>The ISerializedCommand representing the command.</returns>
        public ISerializedCommand CreateCoupledStatusCommand(bool coupledStatus)
        {
            DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, 3u);
            cmdWriter.Write(coupledStatus);
            return cmdWriter.Command;
        }

        /// <summary>
        /// Creates a command for setting the square wave length on the configuration database object.
        /// </summary>
        /// <param name="squareWaveLength">The square wave length that shall be set on the configuration database object.</param>
        /// <returns>The ISerializedCommand representing the command.</returns>
        public ISerializedCommand CreateSquareWaveLengthCommand(byte squareWaveLength)
        {
            // The value is written as one raw byte, so lengths above 255 cannot be sent.
            DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, 4u);
            cmdWriter.Write(squareWaveLength);
            return cmdWriter.Command;
        }
    }
}
