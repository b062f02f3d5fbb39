/*
 * Converts a DbE4Injection to and from a binary stream, and builds commands that change a single
 * field. Deserialize and Serialize first hand the inherited injection data to
 * DbBaseInjectionBinaryFormatter. They then process AlarmType, ManualErrorType,
 * AutomatedErrorType, SpareBitG751 and SpareBitG751Mask in that fixed order, each through a list
 * or range wrapper around a byte-based primitive formatter. Both methods must keep the same order,
 * or a stream written by one will be misread by the other. The command methods tag the object ID
 * given at construction with a fixed field index from 0 to 3 and write one byte after it.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFLandslideTypes.Interop;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4InjectionBinaryFormatter : IDbObjectBinaryFormatter<DbE4Injection>, IDbE4InjectionCommand
    {
        /// <summary>
        /// Identifies the database object that the base formatter and every command built here
        /// refer to.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the primitive formatters for the enum and byte fields and is passed on to every
        /// wrapper formatter.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required, and a null value is rejected through Guard before any field
        /// is set.
        /// </summary>
        public DbE4InjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The three creation entry points each return a new default DbE4Injection, which
        /// Deserialize then fills.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4Injection();
        }

        DbE4Injection IDbObjectFormatter<DbE4Injection>.CreateDbObject()
        {
            return new DbE4Injection();
        }

        /// <summary>
        /// The reader is not consulted, so nothing is consumed from the stream here and all reading
        /// happens in Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE4Injection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Rejects any object that is not a DbE4Injection before anything is read from the
            // stream.
            DbE4Injection dbObj = obj as DbE4Injection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE4Injection", obj.GetType())));
            }

            {
                // The base part is read first because Serialize writes it first, so the stream is
                // positioned at AlarmType afterwards.
                IDbBinaryFormatter formatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            }


            // AlarmType (E4AlarmType)
            {
                // Deserialize returns nothing, so each field formatter writes what it reads into
                // the member object passed to it rather than replacing that member.
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4AlarmType>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<E4AlarmType>(m_primitiveFormatterFactory, primitiveFormatter);
                formatter.Deserialize(dbObj.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
            }


            // ManualErrorType (E4ErrorType)
            // AutomatedErrorType (E4ErrorType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4ErrorType>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<E4ErrorType>(m_primitiveFormatterFactory, primitiveFormatter);
                // One formatter instance serves both error-type fields, and they are read back to
                // back in the order Serialize writes them.
                formatter.Deserialize(dbObj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
                formatter.Deserialize(dbObj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
            }


            // SpareBitG751 (byte)
            // SpareBitG751Mask (byte)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
                // The spare bit and its mask use a range wrapper rather than a list wrapper, each
                // around a plain byte formatter.
                IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, primitiveFormatter);
                formatter.Deserialize(dbObj.SpareBitG751, reader, serializationConfiguration, polymorphicFormatter);
                formatter.Deserialize(dbObj.SpareBitG751Mask, reader, serializationConfiguration, polymorphicFormatter);
            }

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4Injection dbObj = obj as DbE4Injection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE4Injection", obj.GetType())));
            }

            {
                // Writing the base part first gives the layout base data, AlarmType,
                // ManualErrorType, AutomatedErrorType, SpareBitG751, SpareBitG751Mask, which
                // Deserialize relies on.
                IDbBinaryFormatter formatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            }


            // AlarmType (E4AlarmType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4AlarmType>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<E4AlarmType>(m_primitiveFormatterFactory, primitiveFormatter);
                formatter.Serialize(dbObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            }


            // ManualErrorType (E4ErrorType)
            // AutomatedErrorType (E4ErrorType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4ErrorType>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<E4ErrorType>(m_primitiveFormatterFactory, primitiveFormatter);
                // Swapping these two calls, or the matching pair in Deserialize, would exchange
                // the manual and automated values on load without any error.
                formatter.Serialize(dbObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
                formatter.Serialize(dbObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            }


            // SpareBitG751 (byte)
            // SpareBitG751Mask (byte)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
                IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, primitiveFormatter);
                formatter.Serialize(dbObj.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
                formatter.Serialize(dbObj.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
            }

        }

        #region IDbE4InjectionCommand Implementation

        public ISerializedCommand CreateAlarmTypeCommand(E4AlarmType alarmType)
        {
            // The second argument is the field index: 0 for AlarmType, 1 for ManualErrorType, 2
            // for AutomatedErrorType and 3 for SpareBitG751.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 0);

            // The enum goes out as its numeric value narrowed to a byte, so a value of 2 is sent
            // as the single byte 0x02.
            writer.Write((byte)alarmType);
            return writer.Command;
       }

        public ISerializedCommand CreateManualErrorTypeCommand(E4ErrorType manualErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 1);

            writer.Write((byte)manualErrorType);
            return writer.Command;
       }

        public ISerializedCommand CreateAutomatedErrorTypeCommand(E4ErrorType automatedErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 2);

            writer.Write((byte)automatedErrorType);
            return writer.Command;
       }

        public ISerializedCommand CreateSpareBitG751Command(byte spareBitG751)
        {
            // SpareBitG751 is already a byte, so it is written as it is under index 3.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 3);

            writer.Write((byte)spareBitG751);
            return writer.Command;
       }

        #endregion
    }

}
