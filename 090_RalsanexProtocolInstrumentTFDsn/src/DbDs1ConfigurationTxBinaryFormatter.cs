/*
 * Binary formatter and command factory for DbDs1ConfigurationTx. The binary layout is the coupled
 * DS1 configuration layout, delegated to DbDs1ConfigurationCoupledBinaryFormatter, followed by the
 * ZeroCodeSuppressionMethod valid-list, which DbDataValidListBinaryFormatter writes using a byte
 * enum primitive formatter. Serialize and Deserialize build their formatters on each call and take
 * the same two steps in the same order, so a written record reads back field for field.
 * CreateZeroCodeSuppressionMethodCommand builds the command that DbDs1ConfigurationTxCtrl sends
 * when the suppression method is set.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationTxBinaryFormatter
        : IDbObjectBinaryFormatter<DbDs1ConfigurationTx>, IDbDs1ConfigurationTxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs1ConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
                                                   IDbObjectID objectID)
        {
            // Both are required: the object ID goes into every command and every coupled
            // formatter, and the factory builds every primitive formatter.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1ConfigurationTx();
        }

        DbDs1ConfigurationTx IDbObjectFormatter<DbDs1ConfigurationTx>.CreateDbObject()
        {
            return new DbDs1ConfigurationTx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        #region Deserialize Functions

        /// <summary>
        /// Returns an empty object; its fields are read in by Deserialize, not here.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1ConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(Object obj, IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            var ds1ConfigurationTx = obj as DbDs1ConfigurationTx;
            // Objects of another type are rejected, by raising InvalidCastException through Guard,
            // before anything is read from the stream.
            if (ds1ConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationTx", obj.GetType())));
            }

            // The coupled fields come first in the stream, so the suppression method must be read
            // after them.
            IDbBinaryFormatter dataBinaryFormatter = new DbDs1ConfigurationCoupledBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            dataBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // A byte enum primitive formatter is wrapped in a valid-list formatter; the call below
            // passes in the object's existing ZeroCodeSuppressionMethod to be filled, and nothing
            // is assigned back.
            IPrimitiveBinaryFormatter<Ds0ZeroSuppressionMethod> datazeroCodeSuppressionMethodFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0ZeroSuppressionMethod>();
            IDbBinaryFormatter zeroCodeSuppressionMethodFormatter = new DbDataValidListBinaryFormatter
                <Ds0ZeroSuppressionMethod>(m_primitiveFormatterFactory, datazeroCodeSuppressionMethodFormatter);

            zeroCodeSuppressionMethodFormatter.Deserialize(ds1ConfigurationTx.ZeroCodeSuppressionMethod, reader,
                                                           serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        void IDbBinaryFormatter.Serialize(Object obj, IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            var ds1ConfigurationTx = obj as DbDs1ConfigurationTx;
            if (ds1ConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationTx", obj.GetType())));
            }

            // Writes in the order Deserialize reads: coupled fields first, then the suppression
            // method list. Changing one order without the other breaks reading back.
            IDbBinaryFormatter dataBinaryFormatter = new DbDs1ConfigurationCoupledBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            dataBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0ZeroSuppressionMethod> datazeroCodeSuppressionMethodFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0ZeroSuppressionMethod>();
            IDbBinaryFormatter zeroCodeSuppressionMethodFormatter = new DbDataValidListBinaryFormatter
                <Ds0ZeroSuppressionMethod>(m_primitiveFormatterFactory, datazeroCodeSuppressionMethodFormatter);

            zeroCodeSuppressionMethodFormatter.Serialize(ds1ConfigurationTx.ZeroCodeSuppressionMethod, writer,
                                                         serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbDs1ConfigurationTxCommand Members

        /// <summary>
        /// Builds a command that carries only the new method value, with this object's ID and the
        /// fixed constant 200u. The value is cast to a single byte, so an enum value of 1 gives a
        /// payload byte of 1.
        /// </summary>
        public ISerializedCommand CreateZeroCodeSuppressionMethodCommand(
            Ds0ZeroSuppressionMethod zeroCodeSuppressionMethod)
        {
            var command = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            command.Write((byte) zeroCodeSuppressionMethod);
            // Only the built command is returned; sending it is left to the caller, as
            // DbDs1ConfigurationTxCtrl does.
            return command.Command;
        }

        #endregion
    }
}
