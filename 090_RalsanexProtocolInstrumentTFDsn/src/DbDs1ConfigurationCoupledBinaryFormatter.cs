/*
 * Reads and writes a DS1 coupled configuration object as a binary stream, and also builds the
 * single-field commands sent to the database for it. Serialize and Deserialize first delegate the
 * inherited object part to a DbObjectBinaryFormatter bound to the same object id. They then handle
 * Framing, FractionalStatus, Mode and FdlEnable in that fixed order. The stream carries no field
 * names, so both methods must keep the same order and the same element formatters. Each
 * Create...Command method wraps one value in a DbCommandBinaryWriter that is addressed to the
 * stored object id and carries its own command number.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<TFDsnTypes.DbDs1ConfigurationCoupled>, IDbDs1ConfigurationCoupledCommand
    {
        /// <summary>
        /// Identifies the database object. It is used both for the parent formatter and as the
        /// target of every command built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Source of every primitive formatter. The per-field formatters are rebuilt from it on
        /// each Serialize or Deserialize call, so no per-call state is kept on the instance.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked with Guard.ThrowIfParamNull, the object id first, before
        /// either one is stored.
        /// </summary>
        public DbDs1ConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The non-generic and the generic CreateDbObject each return a new, empty
        /// DbDs1ConfigurationCoupled, so callers get the same kind of object through either
        /// interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        TFDsnTypes.DbDs1ConfigurationCoupled IDbObjectFormatter<TFDsnTypes.DbDs1ConfigurationCoupled>.CreateDbObject()
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        /// <summary>
        /// Reads nothing from the reader. The object is created empty here and filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        /// <summary>
        /// Fills an existing object in place from the reader. The read order is parent fields, then
        /// Framing, FractionalStatus, Mode and FdlEnable. Reading in any other order would hand
        /// bytes to the wrong field.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnTypes.DbDs1ConfigurationCoupled dbDs1ConfigurationCoupled = obj as TFDsnTypes.DbDs1ConfigurationCoupled;
            // Any object that is not a DbDs1ConfigurationCoupled is rejected: an
            // InvalidCastException naming the actual type is passed to Guard.Throw.
            if (dbDs1ConfigurationCoupled == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1ConfigurationCoupled", obj.GetType())));
            }

            // The inherited object part comes first in the stream, so it must be consumed before
            // the four fields.
            IDbBinaryFormatter parentBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFDsnTypes.Ds1Framing> framingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFDsnTypes.Ds1Framing>();
            // Framing is read by a valid-list formatter wrapped around an enum-as-byte primitive,
            // the same pairing that Serialize uses.
            IDbBinaryFormatter framingDataBinaryFormatter = new DbDataValidListBinaryFormatter<TFDsnTypes.Ds1Framing>(m_primitiveFormatterFactory, framingBinaryFormatter);
            framingDataBinaryFormatter.Deserialize(dbDs1ConfigurationCoupled.Framing, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> fractionalStatusBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter fractionalStatusDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, fractionalStatusBinaryFormatter);
            fractionalStatusDataBinaryFormatter.Deserialize(dbDs1ConfigurationCoupled.FractionalStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFDsnTypes.Ds0Mode> modeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFDsnTypes.Ds0Mode>();
            IDbBinaryFormatter modeDataBinaryFormatter = new DbDataValidListBinaryFormatter<TFDsnTypes.Ds0Mode>(m_primitiveFormatterFactory, modeBinaryFormatter);
            modeDataBinaryFormatter.Deserialize(dbDs1ConfigurationCoupled.Mode, reader, serializationConfiguration, polymorphicFormatter);

            // FdlEnable is also a bool, so the formatter built for FractionalStatus is reused for
            // it.
            fractionalStatusDataBinaryFormatter.Deserialize(dbDs1ConfigurationCoupled.FdlEnable, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize step for step, with the same formatters in the same order. Any
        /// change to one method must be made to the other, or stored data will no longer read back.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryWriter writer, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnTypes.DbDs1ConfigurationCoupled dbDs1ConfigurationCoupled = obj as TFDsnTypes.DbDs1ConfigurationCoupled;
            if (dbDs1ConfigurationCoupled == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1ConfigurationCoupled", obj.GetType())));
            }

            // The parent part is written first, which is where Deserialize expects to find it.
            IDbBinaryFormatter parentBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFDsnTypes.Ds1Framing> framingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFDsnTypes.Ds1Framing>();
            IDbBinaryFormatter framingDataBinaryFormatter = new DbDataValidListBinaryFormatter<TFDsnTypes.Ds1Framing>(m_primitiveFormatterFactory, framingBinaryFormatter);
            framingDataBinaryFormatter.Serialize(dbDs1ConfigurationCoupled.Framing, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> fractionalStatusBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter fractionalStatusDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, fractionalStatusBinaryFormatter);
            fractionalStatusDataBinaryFormatter.Serialize(dbDs1ConfigurationCoupled.FractionalStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFDsnTypes.Ds0Mode> modeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFDsnTypes.Ds0Mode>();
            IDbBinaryFormatter modeDataBinaryFormatter = new DbDataValidListBinaryFormatter<TFDsnTypes.Ds0Mode>(m_primitiveFormatterFactory, modeBinaryFormatter);
            modeDataBinaryFormatter.Serialize(dbDs1ConfigurationCoupled.Mode, writer, serializationConfiguration, polymorphicFormatter);

            // Same bool formatter as FractionalStatus, matching the reuse in Deserialize.
            fractionalStatusDataBinaryFormatter.Serialize(dbDs1ConfigurationCoupled.FdlEnable, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Command 100 carries the framing as one byte, so a single field can be changed without
        /// writing the whole object.
        /// </summary>
        public ISerializedCommand CreateFramingCommand(TFDsnTypes.Ds1Framing framing)
        {
            //-------------------------------------------
            // Create a command to send to the database
            //-------------------------------------------
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 100u);

            //---------------------------------------------
            // Serialize the command into a binary stream
            //---------------------------------------------
            writer.Write((byte)framing);
            // The writer is created per call, so each returned command holds exactly one value.
            return writer.Command;
        }

        /// <summary>
        /// Command 101 carries the fractional status flag as a bool payload.
        /// </summary>
        public ISerializedCommand CreateFractionalStatusCommand(bool fractionalStatus)
        {
            //-------------------------------------------
            // Create a command to send to the database
            //-------------------------------------------
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 101u);

            //---------------------------------------------
            // Serialize the command into a binary stream
            //---------------------------------------------
            writer.Write(fractionalStatus);
            return writer.Command;
        }

        /// <summary>
        /// Command 102 carries the DS0 mode, which, like framing, is cast to a single byte.
        /// </summary>
        public ISerializedCommand CreateModeCommand(TFDsnTypes.Ds0Mode mode)
        {
            //-------------------------------------------
            // Create a command to send to the database
            //-------------------------------------------
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 102u);

            //---------------------------------------------
            // Serialize the command into a binary stream
            //---------------------------------------------
            writer.Write((byte)mode);
            return writer.Command;
        }
    }
}
