/*
 * Saves, loads and drives one path overhead injection object. The binary formatter writes the
 * object's base database-object part and then four parts in a fixed order: valid-range values per
 * byte id, plain default bytes per byte id, DbData-wrapped intrusive flags per byte id, and a path
 * signal label with its valid list. The same class builds small command payloads addressed to its
 * object id. The controller owns one such formatter as its command factory and turns each setter
 * into one command sent through an IDbCommander. The text formatter stores the same parts, but it
 * wraps each part, including the base part, in a named header and footer so that reading can look
 * sections up by name.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Plays two roles over one object id. As the binary formatter it must read parts in exactly
    /// the order it writes them. As the command factory it packs each command as a numeric id
    /// followed by raw bytes.
    /// </summary>
    public class DbBasePathOhInjectionBinaryFormatter:
        IDbObjectBinaryFormatter<TFSonetSdhTypes.DbBasePathOhInjection>,
        IDbBasePathOhInjectionCommand
    {
        /// <summary>
        /// Passed to the base-part formatter on every serialize and deserialize call, and used as
        /// the target of every command built here. It is fixed for the formatter's lifetime.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the primitive byte, bool and enum formatters. The part formatters are rebuilt
        /// from these primitives on every call rather than kept in fields.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbBasePathOhInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments go through Guard before either is stored, so the checks run before
            // any field is set.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter interface
        /// <summary>
        /// Both CreateDbObject members return a new empty instance. C# needs two separate explicit
        /// implementations here because the generic and non-generic interfaces declare the same
        /// method with different return types.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }

        TFSonetSdhTypes.DbBasePathOhInjection IDbObjectFormatter<TFSonetSdhTypes.DbBasePathOhInjection>.CreateDbObject()
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }
        #endregion

        #region IDbBinaryFormatter interface
        /// <summary>
        /// The reader is ignored. Creation yields an empty object, and a separate Deserialize call
        /// fills it, so the caller must make both calls.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong object type is turned into an InvalidCastException that names the actual
            // type, before any bytes are read.
            TFSonetSdhTypes.DbBasePathOhInjection typedObj = obj as TFSonetSdhTypes.DbBasePathOhInjection;
            if (null == typedObj)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhInjection", obj.GetType())));
            }

            // The base part comes first in the stream, so it has to be read before the type's own
            // parts or every later read would start at the wrong position.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // The valid-range formatter wraps the plain byte formatter. The same byte formatter
            // also serves the plain default dictionary further down.
            IDbBinaryFormatter validRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
        
            // Byte ids are stored as enum bytes. This one key formatter is shared by all three
            // dictionaries.
            IPrimitiveBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId> pathOverheadByteIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId>();
            IDbBinaryFormatter dictByteIdToValidRangeByteFormatter = new DictionaryContainerBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, validRangeByteFormatter);
            // Reads into the dictionary the object already holds. The property is never
            // reassigned, so the object must already carry that container when this runs.
            dictByteIdToValidRangeByteFormatter.Deserialize(typedObj.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);

            // Defaults use the plain dictionary formatter with bare byte values. The dictionaries
            // before and after it use container formatters whose values are DbData wrappers.
            IDbBinaryFormatter byteDictOverheadByteIdbyteFormatter = new DictionaryBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, byte>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, byteFormatter);
            byteDictOverheadByteIdbyteFormatter.Deserialize(typedObj.OverheadByteDefaultValues, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbBooleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbBinaryFormatter dictOverheadByteIfIntrusiveFlag = new DictionaryContainerBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, dbBooleanFormatter);
            // Intrusive flags are DbData<bool> values keyed by the same byte ids. They are read
            // third, matching the Serialize order.
            dictOverheadByteIfIntrusiveFlag.Deserialize(typedObj.OverheadByteIntrusiveStatuses, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFSonetSdhTypes.PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFSonetSdhTypes.PathSignalLabel>();
            IDbBinaryFormatter validPathSignalLabelFormatter = new DbDataValidListBinaryFormatter<TFSonetSdhTypes.PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            // The label is the last part. The binary stream carries no section names, so any
            // change to this order must be made in Serialize as well.
            validPathSignalLabelFormatter.Deserialize(typedObj.PathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFSonetSdhTypes.DbBasePathOhInjection typedObj = obj as TFSonetSdhTypes.DbBasePathOhInjection;
            if (null == typedObj)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhInjection", obj.GetType())));
            }

            // Write order is the base part, OverheadByteValues, OverheadByteDefaultValues,
            // OverheadByteIntrusiveStatuses, then PathSignalLabel. Deserialize reads in exactly
            // this order.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter validRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            
            IPrimitiveBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId> pathOverheadByteIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId>();
            IDbBinaryFormatter dictByteIdToValidRangeByteFormatter = new DictionaryContainerBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, validRangeByteFormatter);
            dictByteIdToValidRangeByteFormatter.Serialize(typedObj.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter byteDictOverheadByteIdByteFormatter = new DictionaryBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, byte>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, byteFormatter);
            byteDictOverheadByteIdByteFormatter.Serialize(typedObj.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbBooleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbBinaryFormatter dictOverheadByteIfIntrusiveFlag = new DictionaryContainerBinaryFormatter<TFSonetSdhTypes.PathOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, dbBooleanFormatter);
            dictOverheadByteIfIntrusiveFlag.Serialize(typedObj.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TFSonetSdhTypes.PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TFSonetSdhTypes.PathSignalLabel>();
            IDbBinaryFormatter validPathSignalLabelFormatter = new DbDataValidListBinaryFormatter<TFSonetSdhTypes.PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            validPathSignalLabelFormatter.Serialize(typedObj.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        #region IDbBasePathOhInjectionCommand interface
        /// <summary>
        /// The payload after command id 200 is the label narrowed to one byte. In an unchecked
        /// context the cast keeps only the low byte of the enum value.
        /// </summary>
        public ISerializedCommand CreatePathSignalLabelCommand(TFSonetSdhTypes.PathSignalLabel pathSignalLabel)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            binaryWriter.Write((byte) pathSignalLabel);
            return binaryWriter.Command;
        }

        /// <summary>
        /// The layout after command id 201 is one byte for the byte id, then the raw value. For
        /// example, a byte id whose enum value is 3 and a value of 0x7F give the payload bytes 03
        /// 7F.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteValueCommand(TFSonetSdhTypes.PathOverheadByteId byteId, byte byteValue)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            binaryWriter.Write((byte) byteId);
            binaryWriter.Write(byteValue);
            return binaryWriter.Command;
        }

        /// <summary>
        /// Command id 202 carries the byte id and then the flag. The byte form of the bool is
        /// decided by DbCommandBinaryWriter.Write.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(TFSonetSdhTypes.PathOverheadByteId byteId, bool byteValue)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 202u);
            binaryWriter.Write((byte)byteId);
            binaryWriter.Write(byteValue);
            return binaryWriter.Command;
        }

        /// <summary>
        /// Command id 203 carries only the byte id. No value is included, so the command names the
        /// byte and nothing else.
        /// </summary>
        public ISerializedCommand CreateRestoreOhByteDefaultValueCommand(TFSonetSdhTypes.PathOverheadByteId byteId)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 203u);
            binaryWriter.Write((byte)byteId);
            return binaryWriter.Command;
        }
        #endregion
    }

    /// <summary>
    /// A write-only front end. Each interface member turns its arguments into one command and sends
    /// it at once. Nothing is cached, so no field here reflects the values the commands set.
    /// </summary>
    public class DbBasePathOhInjectionCtrl :
        ActivatableCtrlBase,
        TFSonetSdhTypes.IDbBasePathOhInjectionCtrl,
        IDbObjectController
    {
        /// <summary>
        /// Protected, so derived controllers can send their own commands through the same
        /// commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbBasePathOhInjectionCommand m_commandFactory;

        /// <summary>
        /// Builds its own command factory over a new PrimitiveBinaryFormatterFactory, tied to the
        /// same object id. As a result, every command sent here addresses this controller's
        /// ObjectID.
        /// </summary>
        public DbBasePathOhInjectionCtrl(
            IDbCommander dbCommander,
            IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbBasePathOhInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController interface
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
        #endregion

        #region IDbBasePathOhInjectionCtrl interface
        /// <summary>
        /// Set-only. Each assignment sends one label command, even when the same value is assigned
        /// again, and there is no getter on this path.
        /// </summary>
        TFSonetSdhTypes.PathSignalLabel TFSonetSdhTypes.IDbBasePathOhInjectionCtrl.PathSignalLabel
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreatePathSignalLabelCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Sends command 201 with the byte id and value. No range check is made here.
        /// </summary>
        void TFSonetSdhTypes.IDbBasePathOhInjectionCtrl.SetOverheadByteValue(TFSonetSdhTypes.PathOverheadByteId byteId, byte byteValue)
        {
            ISerializedCommand command = m_commandFactory.CreateSetOverheadByteValueCommand(byteId, byteValue);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sends command 202, which sets the intrusive flag for a single byte id.
        /// </summary>
        void TFSonetSdhTypes.IDbBasePathOhInjectionCtrl.SetOverheadByteIntrusiveStatus(TFSonetSdhTypes.PathOverheadByteId byteId, bool byteValue)
        {
            ISerializedCommand command = m_commandFactory.CreateSetOverheadByteIntrusiveStatusCommand(byteId, byteValue);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sends command 203 for a single byte id.
        /// </summary>
        void TFSonetSdhTypes.IDbBasePathOhInjectionCtrl.RestoreOhByteDefaultValue(TFSonetSdhTypes.PathOverheadByteId byteId)
        {
            ISerializedCommand command = m_commandFactory.CreateRestoreOhByteDefaultValueCommand(byteId);
            m_dbCommander.SendCommand(command);
        }
        #endregion
    }

    /// <summary>
    /// Text counterpart of the binary formatter. Sections are found by name instead of by position
    /// in a stream.
    /// </summary>
    public class DbBasePathOhInjectionTextFormatter :
        IDbObjectTextFormatter<TFSonetSdhTypes.DbBasePathOhInjection>
    {
        /// <summary>
        /// Used to build fresh part formatters on every call. It is never null after construction.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbBasePathOhInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter interface
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }

        TFSonetSdhTypes.DbBasePathOhInjection IDbObjectFormatter<TFSonetSdhTypes.DbBasePathOhInjection>.CreateDbObject()
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }
        #endregion

        #region IDbTextFormatter interface
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new TFSonetSdhTypes.DbBasePathOhInjection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for every section lookup. Each FindSerializer call overwrites it with the
            // section found under serializerInfo.
            AttributeReader.SerializerInfo info;
            TFSonetSdhTypes.DbBasePathOhInjection typedObj = obj as TFSonetSdhTypes.DbBasePathOhInjection;
            if (null == typedObj)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhInjection", obj.GetType())));
            }

            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section, including the base part under Parent, is read only if its header is
            // found. A missing section leaves that part of the object as it was created.
            if (reader.FindSerializer("Parent", serializerInfo, out info))
            {
                dbObjectFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter validRangeByteFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            
            IPrimitiveTextFormatter<TFSonetSdhTypes.PathOverheadByteId> pathOverheadByteIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFSonetSdhTypes.PathOverheadByteId>();
            IDbTextFormatter byteIdValidRangeByteDictFormatter = new DictionaryContainerTextFormatter<TFSonetSdhTypes.PathOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, validRangeByteFormatter);
            if (reader.FindSerializer("OverheadByteValues", serializerInfo, out info))
            {
                byteIdValidRangeByteDictFormatter.Deserialize(typedObj.OverheadByteValues, reader, info, serializationConfiguration, polymorphicFormatter);
            }
            // Default values use the plain dictionary text formatter with bare bytes, as in the
            // binary form.
            IDbTextFormatter byteIdByteDictFormatter = new DictionaryTextFormatter<TFSonetSdhTypes.PathOverheadByteId, byte>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, byteFormatter);
            if (reader.FindSerializer("OverheadByteDefaultValues", serializerInfo, out info))
            {
                byteIdByteDictFormatter.Deserialize(typedObj.OverheadByteDefaultValues, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dbBooleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbTextFormatter dictOverheadByteIfIntrusiveFlag = new DictionaryContainerTextFormatter<TFSonetSdhTypes.PathOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, dbBooleanFormatter);
            // An absent OverheadByteIntrusiveStatuses section leaves that dictionary untouched
            // rather than failing the load.
            if (reader.FindSerializer("OverheadByteIntrusiveStatuses", serializerInfo, out info))
            {
                dictOverheadByteIfIntrusiveFlag.Deserialize(typedObj.OverheadByteIntrusiveStatuses, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TFSonetSdhTypes.PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFSonetSdhTypes.PathSignalLabel>();
            IDbTextFormatter validPathSignalLabelFormatter = new DbDataValidListTextFormatter<TFSonetSdhTypes.PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            // PathSignalLabel is looked up by the same name Serialize writes. A renamed header
            // would be silently skipped here.
            if (reader.FindSerializer("PathSignalLabel", serializerInfo, out info))
            {
                validPathSignalLabelFormatter.Deserialize(typedObj.PathSignalLabel, reader, info, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFSonetSdhTypes.DbBasePathOhInjection typedObj = obj as TFSonetSdhTypes.DbBasePathOhInjection;
            if (null == typedObj)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhInjection", obj.GetType())));
            }

            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each part is wrapped in a header that names it and records that part formatter's
            // Version, and is closed by a footer. The names must match the strings Deserialize
            // looks up.
            writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter validRangeByteFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            
            IPrimitiveTextFormatter<TFSonetSdhTypes.PathOverheadByteId> pathOverheadByteIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFSonetSdhTypes.PathOverheadByteId>();
            IDbTextFormatter byteIdValidRangeByteDictFormatter = new DictionaryContainerTextFormatter<TFSonetSdhTypes.PathOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, validRangeByteFormatter);
            // Ranged values are written under OverheadByteValues, using the container dictionary
            // with the shared byte-id key formatter.
            writer.AddSerializerHeader("OverheadByteValues", byteIdValidRangeByteDictFormatter.Version);
            byteIdValidRangeByteDictFormatter.Serialize(typedObj.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter byteIdByteDictFormatter = new DictionaryTextFormatter<TFSonetSdhTypes.PathOverheadByteId, byte>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, byteFormatter);
            writer.AddSerializerHeader("OverheadByteDefaultValues", byteIdByteDictFormatter.Version);
            byteIdByteDictFormatter.Serialize(typedObj.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dbBooleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbTextFormatter dictOverheadByteIfIntrusiveFlag = new DictionaryContainerTextFormatter<TFSonetSdhTypes.PathOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, pathOverheadByteIdFormatter, dbBooleanFormatter);
            // Intrusive flags are written as DbData<bool> values under their own header, third
            // after the base part.
            writer.AddSerializerHeader("OverheadByteIntrusiveStatuses", dictOverheadByteIfIntrusiveFlag.Version);
            dictOverheadByteIfIntrusiveFlag.Serialize(typedObj.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<TFSonetSdhTypes.PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFSonetSdhTypes.PathSignalLabel>();
            IDbTextFormatter validPathSignalLabelFormatter = new DbDataValidListTextFormatter<TFSonetSdhTypes.PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            writer.AddSerializerHeader("PathSignalLabel", validPathSignalLabelFormatter.Version);
            // The label is written last, with its valid list, through the valid-list text
            // formatter.
            validPathSignalLabelFormatter.Serialize(typedObj.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Always reports 1 for this formatter as a whole. The version of each part is written
        /// separately in that part's header by Serialize.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }
}
