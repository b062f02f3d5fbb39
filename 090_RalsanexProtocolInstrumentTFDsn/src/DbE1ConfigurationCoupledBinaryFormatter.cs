/*
 * Reads and writes DbE1ConfigurationCoupled in a binary stream and also builds one-field command
 * messages for the same object. The binary layout has no section names: parent fields, then
 * Framing, FractionalStatus and Mode follow one another, so Serialize and Deserialize must keep
 * exactly the same order. Framing and Mode go through enum-as-byte primitive formatters wrapped in
 * valid-list formatters, FractionalStatus through a boolean formatter wrapped in a plain data
 * formatter. Each command pairs the constructor's object ID with its own number, 100, 101 or 102,
 * and carries one value.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE1ConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbE1ConfigurationCoupled>, IDbE1ConfigurationCoupledCommand
    {
        #region Members

        /// <summary>
        /// Used both by the parent formatter during (de)serialization and by every command this
        /// class builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        
        #endregion

        #region C'tor

        public DbE1ConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are required; a null for either throws before any field is set.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
            
        }
     #endregion

        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1ConfigurationCoupled();
        }

        DbE1ConfigurationCoupled IDbObjectFormatter<DbE1ConfigurationCoupled>.CreateDbObject()
        {
            return new DbE1ConfigurationCoupled();
        }

        #endregion

        #region IDbBinaryFormatter

        /// <summary>
        /// Nothing is read here; the reader is ignored and Deserialize fills the new instance
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE1ConfigurationCoupled();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1ConfigurationCoupled binObj = obj as DbE1ConfigurationCoupled;
            if (binObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationCoupled", obj.GetType())));

            //Deserialize Parent: DbObject
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The parent's fields come first in the stream, read straight from the reader's
            // current position with no lookup, so they must be consumed before Framing.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            //Deserialize Framing: IPrimitiveBinaryFormatter<E1Framing>
            IPrimitiveBinaryFormatter<E1Framing> framingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E1Framing>();

            // Framing is read into the existing member; the valid-list wrapper is used for the
            // enum fields, while the boolean gets a plain data wrapper.
            IDbBinaryFormatter framingFormatter = new DbDataValidListBinaryFormatter<E1Framing>(m_primitiveFormatterFactory, framingPrimitiveFormatter);
            framingFormatter.Deserialize(binObj.Framing, reader, serializationConfiguration, polymorphicFormatter);

            //Deserialize FractionalStatus: IPrimitiveBinaryFormatter<bool>
            IPrimitiveBinaryFormatter<bool> bitPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter bitFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, bitPrimitiveFormatter);
            // FractionalStatus follows Framing directly; reordering these calls would shift every
            // later field.
            bitFormatter.Deserialize(binObj.FractionalStatus, reader, serializationConfiguration, polymorphicFormatter);

            //Deserialize Mode: IPrimitiveBinaryFormatter<E0Mode>
            IPrimitiveBinaryFormatter<E0Mode> modePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Mode>();

            IDbBinaryFormatter modeFormatter = new DbDataValidListBinaryFormatter<E0Mode>(m_primitiveFormatterFactory, modePrimitiveFormatter);
            // Mode is the last field, so after this call the reader sits just past this object's
            // data.
            modeFormatter.Deserialize(binObj.Mode, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1ConfigurationCoupled binObj = obj as DbE1ConfigurationCoupled;
            if (binObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationCoupled", obj.GetType())));

            //Serialize Parent: DbObject
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Serialize mirrors Deserialize step for step; any field added or moved must change in
            // both methods.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            //Serialize Framing: IPrimitiveBinaryFormatter<E1Framing>
            IPrimitiveBinaryFormatter<E1Framing> framingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E1Framing>();

            IDbBinaryFormatter framingFormatter = new DbDataValidListBinaryFormatter<E1Framing>(m_primitiveFormatterFactory, framingPrimitiveFormatter);
            framingFormatter.Serialize(binObj.Framing, writer, serializationConfiguration, polymorphicFormatter);

            //Serialize FractionalStatus: IPrimitiveBinaryFormatter<bool>
            IPrimitiveBinaryFormatter<bool> bitPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter bitFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, bitPrimitiveFormatter);
            bitFormatter.Serialize(binObj.FractionalStatus, writer, serializationConfiguration, polymorphicFormatter);

            //Serialize Mode: IPrimitiveBinaryFormatter<E0Mode>
            IPrimitiveBinaryFormatter<E0Mode> modePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Mode>();

            IDbBinaryFormatter modeFormatter = new DbDataValidListBinaryFormatter<E0Mode>(m_primitiveFormatterFactory, modePrimitiveFormatter);
            modeFormatter.Serialize(binObj.Mode, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbE1ConfigurationCoupledCommand


        public ISerializedCommand CreateFramingCommand(E1Framing framing)
        {
            // The command is bound to this formatter's object ID with the number 100, which
            // CreateFramingCommand alone uses.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 100 );
            // The enum is cast to byte so the payload is a single byte.
            writer.Write((byte) framing);
            return writer.Command;
        }

        public ISerializedCommand CreateFractionalStatusCommand(bool fractionalStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 101 );
            // The bool is passed without a cast, so the writer's bool overload chooses its
            // encoding.
            writer.Write( fractionalStatus);
            return writer.Command;
        }

        public ISerializedCommand CreateModeCommand(E0Mode mode)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 102 );
            // Same shape as the framing command: number 102 and the enum value cast to a single
            // byte.
            writer.Write((byte) mode);
            return writer.Command;
        }

        #endregion
    }
}
