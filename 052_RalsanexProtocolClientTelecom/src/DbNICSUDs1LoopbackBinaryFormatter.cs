/*
 * Converts a DbNICSUDs1Loopback to and from a binary stream. The base DbObject part is handled
 * first, and then the eight fields follow in a fixed sequence, each through a wrapper formatter
 * built on a primitive formatter from the injected factory. Nothing in the stream labels the
 * fields, so Deserialize has to read them in exactly the order that Serialize writes them. Both
 * methods build their formatters afresh on each call and keep no state except the factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements the typed and untyped formatter interfaces explicitly, so callers reach it only
    /// through those interfaces.
    /// </summary>
    public class DbNICSUDs1LoopbackBinaryFormatter : IDbObjectBinaryFormatter<DbNICSUDs1Loopback>
    {
        /// <summary>
        /// This factory is the only state the formatter keeps. It supplies every primitive and
        /// wrapper formatter used below.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #region constructor

        public DbNICSUDs1LoopbackBinaryFormatter
            (
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory
            )
        {
            // The null check runs at construction, so later calls can use the factory without
            // checking it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion constructor

        #region IDbObjectFormatter

        /// <summary>
        /// All three creation methods return an empty instance whose containers come from its
        /// constructor. Deserialize then fills that instance.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbNICSUDs1Loopback();
        }

        DbNICSUDs1Loopback IDbObjectFormatter<DbNICSUDs1Loopback>.CreateDbObject()
        {
            return new DbNICSUDs1Loopback();
        }

        /// <summary>
        /// The reader goes unused here, so creating the object consumes no bytes from the stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new DbNICSUDs1Loopback();
        }

        void IDbBinaryFormatter.Deserialize(object obj, Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader, Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            // Only a DbNICSUDs1Loopback is accepted. Any other type is reported as an
            // InvalidCastException through Guard.Throw.
            DbNICSUDs1Loopback instance = obj as DbNICSUDs1Loopback;
            if (instance == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbNICSUDs1Loopback", obj.GetType())));
            }

            // The inherited DbObject data comes first in the stream, ahead of every field of this
            // class.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Mode, type and loopcode id each use the factory's enum-byte primitive formatter
            // inside a DbDataValidList formatter.
            IPrimitiveBinaryFormatter<Ds1LoopbackMode> ds1LoopbackModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1LoopbackMode>();
            IDbBinaryFormatter ds1LoopbackModeListFormatter = new DbDataValidListBinaryFormatter<Ds1LoopbackMode>(m_primitiveFormatterFactory, ds1LoopbackModeFormatter);
            ds1LoopbackModeListFormatter.Deserialize(instance.Ds1LoopbackMode, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1LoopbackType> ds1LoopbackTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1LoopbackType>();
            IDbBinaryFormatter ds1LoopbackTypeListFormatter = new DbDataValidListBinaryFormatter<Ds1LoopbackType>(m_primitiveFormatterFactory, ds1LoopbackTypeFormatter);
            ds1LoopbackTypeListFormatter.Deserialize(instance.Ds1LoopbackType, reader, serializationConfiguration, polymorphicFormatter);

            // This bool primitive formatter is kept for the two status flags further down.
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolListFormatter = new DbDataValidListBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolListFormatter.Deserialize(instance.LoopbackActive, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LoopcodeId> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
            IDbBinaryFormatter loopcodeIdDownTimerListFormatter = new DbDataValidListBinaryFormatter<LoopcodeId>(m_primitiveFormatterFactory, loopcodeIdFormatter);
            loopcodeIdDownTimerListFormatter.Deserialize(instance.Ds1LoopcodeId, reader, serializationConfiguration, polymorphicFormatter);

            // One string formatter serves both code fields. The stream holds the down code first
            // and the up code right after it.
            IPrimitiveBinaryFormatter<string> ds1DownCodeFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter ds1DownCodeDataFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, ds1DownCodeFormatter);
            ds1DownCodeDataFormatter.Deserialize(instance.Ds1DownCode, reader, serializationConfiguration, polymorphicFormatter);

            ds1DownCodeDataFormatter.Deserialize(instance.Ds1UpCode, reader, serializationConfiguration, polymorphicFormatter);

            // Reuses the bool primitive formatter from the LoopbackActive step, this time wrapped
            // for single DbData values rather than valid lists.
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolDataFormatter.Deserialize(instance.LoopbackActiveStatus, reader, serializationConfiguration, polymorphicFormatter);

            // The received-status flag is the final field. Anything added after it must be added
            // at the same position in Serialize.
            boolDataFormatter.Deserialize(instance.LoopcodeReceivedStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the same sequence that Deserialize reads: base object, mode, type, active,
        /// loopcode id, down code, up code, active status, received status.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, Protocol.Instrument.DatabaseTypes.IDbBinaryWriter writer, Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            DbNICSUDs1Loopback instance = obj as DbNICSUDs1Loopback;
            if (instance == null)
            {
                // The same type check as in Deserialize, applied before any bytes are written.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbNICSUDs1Loopback", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base part is written first so that the reader's base step lines up with it.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);


            IPrimitiveBinaryFormatter<Ds1LoopbackMode> ds1LoopbackModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1LoopbackMode>();
            IDbBinaryFormatter ds1LoopbackModeListFormatter = new DbDataValidListBinaryFormatter<Ds1LoopbackMode>(m_primitiveFormatterFactory, ds1LoopbackModeFormatter);
            ds1LoopbackModeListFormatter.Serialize(instance.Ds1LoopbackMode, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1LoopbackType> ds1LoopbackTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1LoopbackType>();
            IDbBinaryFormatter ds1LoopbackTypeListFormatter = new DbDataValidListBinaryFormatter<Ds1LoopbackType>(m_primitiveFormatterFactory, ds1LoopbackTypeFormatter);
            ds1LoopbackTypeListFormatter.Serialize(instance.Ds1LoopbackType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolListFormatter = new DbDataValidListBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolListFormatter.Serialize(instance.LoopbackActive, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LoopcodeId> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
            IDbBinaryFormatter loopcodeIdDownTimerListFormatter = new DbDataValidListBinaryFormatter<LoopcodeId>(m_primitiveFormatterFactory, loopcodeIdFormatter);
            loopcodeIdDownTimerListFormatter.Serialize(instance.Ds1LoopcodeId, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> ds1DownCodeFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter ds1DownCodeDataFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, ds1DownCodeFormatter);
            ds1DownCodeDataFormatter.Serialize(instance.Ds1DownCode, writer, serializationConfiguration, polymorphicFormatter);

            // The up code is written with the down-code formatter, just after the down code,
            // matching the read order.
            ds1DownCodeDataFormatter.Serialize(instance.Ds1UpCode, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolDataFormatter.Serialize(instance.LoopbackActiveStatus, writer, serializationConfiguration, polymorphicFormatter);

            // Closes the object. No end marker is written, so the reader depends on the field
            // count alone.
            boolDataFormatter.Serialize(instance.LoopcodeReceivedStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
