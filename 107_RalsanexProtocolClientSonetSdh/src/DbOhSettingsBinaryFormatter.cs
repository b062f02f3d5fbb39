/*
 * Defines DbOhSettings, a serializable database object that holds an SDH direction, transmit and
 * receive timeslots with valid ranges, and a viewed byte detail index. It also defines the binary
 * formatter that reads and writes that object. The formatter first hands the common DbObject part
 * to DbObjectBinaryFormatter. It then handles the four fields in a fixed order, each through a
 * DbData or DbDataValidRange formatter built from the injected primitive formatter factory.
 * Serialize and Deserialize must keep the same order, because each value is read back in the
 * sequence it was written.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    [Serializable]
    public class DbOhSettings : DbObject, IDbOhSettings
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so every property below always
        /// returns the same instance.
        /// </summary>
        private DbData<Direction> m_sdhDirection;
        private DbDataValidRange<Int32> m_txTimeslot;
        private DbDataValidRange<Int32> m_rxTimeslot;
        private DbData<Int32> m_viewedByteDetailIndex;
        
        /// <summary>
        /// Every field gets an empty instance here, so the properties never return null and
        /// Deserialize can fill them in place.
        /// </summary>
        public DbOhSettings()
        {
            m_sdhDirection = new DbData<Direction>();
            m_txTimeslot = new DbDataValidRange<Int32>();
            m_rxTimeslot = new DbDataValidRange<Int32>();
            m_viewedByteDetailIndex = new DbData<Int32> ();
        }

        public DbData<Direction> SdhDirection
        {
            get { return m_sdhDirection; }
        }

        public DbDataValidRange<Int32> TxTimeslot
        {
            get { return m_txTimeslot; }
        }

        public DbDataValidRange<Int32> RxTimeslot
        {
            get { return m_rxTimeslot; }
        }

        public DbData<Int32> ViewedByteDetailIndex
        {
            get { return m_viewedByteDetailIndex; }
        }

        /// <summary>
        /// The explicit interface members return the same instances as the public properties, typed
        /// by their interfaces instead of the concrete classes.
        /// </summary>
        IDbData<Direction> IDbOhSettings.SdhDirection
        {
            get { return m_sdhDirection; }
        }

        IDbDataValidRange<Int32> IDbOhSettings.TxTimeslot
        {
            get { return m_txTimeslot; }
        }

        IDbDataValidRange<Int32> IDbOhSettings.RxTimeslot
        {
            get { return m_rxTimeslot; }
        }

        IDbData<Int32> IDbOhSettings.ViewedByteDetailIndex
        {
            get { return m_viewedByteDetailIndex; }
        }
    }

    /// <summary>
    /// Holds no state besides the factory; the sub-formatters are rebuilt on every Serialize and
    /// Deserialize call.
    /// </summary>
    public class DbOhSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbOhSettings>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOhSettingsBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory
            )
        {
            // A null factory is rejected at construction rather than at the first formatting call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject implementations return a fresh, empty DbOhSettings.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOhSettings();
        }

        DbOhSettings IDbObjectFormatter<DbOhSettings>.CreateDbObject()
        {
            return new DbOhSettings();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the empty object returned here is filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOhSettings();
        }

        void IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter
            )
        {
            // Any object that is not a DbOhSettings is rejected with an InvalidCastException that
            // names its actual type.
            DbOhSettings lDbObj = obj as DbOhSettings;
            if (lDbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhSettings", obj.GetType())));
            }

            // The base DbObject part is read first, ahead of the four fields, matching Serialize.
            IDbBinaryFormatter lBaseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            lBaseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // The direction is read through an enum-as-byte primitive formatter, the same kind
            // Serialize uses to write it.
            IPrimitiveBinaryFormatter<Direction> lEnumByteBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Direction>();
            IDbBinaryFormatter lSdhDirection = new DbDataBinaryFormatter<Direction>(
                m_primitiveFormatterFactory,
                lEnumByteBinaryFormatter);
            lSdhDirection.Deserialize(lDbObj.SdhDirection, reader, serializationConfiguration, polymorphicFormatter);
            
            // One Int32 primitive formatter serves both range fields and the plain index. Tx is
            // read before Rx, the same order Serialize writes them.
            IPrimitiveBinaryFormatter<Int32> lIntBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter lDbDataRangeInt32Formatter = new DbDataValidRangeBinaryFormatter<Int32>(
                m_primitiveFormatterFactory,
                lIntBinaryFormatter);
            lDbDataRangeInt32Formatter.Deserialize(lDbObj.TxTimeslot, reader, serializationConfiguration, polymorphicFormatter);
            lDbDataRangeInt32Formatter.Deserialize(lDbObj.RxTimeslot, reader, serializationConfiguration, polymorphicFormatter);

            // The viewed byte detail index is a plain DbData without a valid range, so it uses
            // DbDataBinaryFormatter instead of the range formatter.
            IDbBinaryFormatter lDbDataFormatter = new DbDataBinaryFormatter<Int32>(m_primitiveFormatterFactory, lIntBinaryFormatter);
            lDbDataFormatter.Deserialize(lDbObj.ViewedByteDetailIndex, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize: base part, direction, Tx range, Rx range, then the index. Adding
        /// or reordering a field here needs the same change there, or existing data will be read
        /// into the wrong fields.
        /// </summary>
        void IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter
            )
        {
            DbOhSettings lDbObj = obj as DbOhSettings;
            if (lDbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhSettings", obj.GetType())));
            }

            IDbBinaryFormatter lBaseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            lBaseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // The direction is written through an enum-as-byte formatter, so Deserialize must read
            // it the same way.
            IPrimitiveBinaryFormatter<Direction> lEnumByteBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Direction>();
            IDbBinaryFormatter lSdhDirection = new DbDataBinaryFormatter<Direction>(
                m_primitiveFormatterFactory,
                lEnumByteBinaryFormatter);
            lSdhDirection.Serialize(lDbObj.SdhDirection, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Int32> lIntBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter lDbDataRangeInt32Formatter = new DbDataValidRangeBinaryFormatter<Int32>(
                m_primitiveFormatterFactory,
                lIntBinaryFormatter);
            // Tx is written before Rx, and both share one range formatter.
            lDbDataRangeInt32Formatter.Serialize(lDbObj.TxTimeslot, writer, serializationConfiguration, polymorphicFormatter);
            lDbDataRangeInt32Formatter.Serialize(lDbObj.RxTimeslot, writer, serializationConfiguration, polymorphicFormatter);

            // The index is written last, so it must also be read last.
            IDbBinaryFormatter lDbDataFormatter = new DbDataBinaryFormatter<Int32>(m_primitiveFormatterFactory, lIntBinaryFormatter);
            lDbDataFormatter.Serialize(lDbObj.ViewedByteDetailIndex, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
