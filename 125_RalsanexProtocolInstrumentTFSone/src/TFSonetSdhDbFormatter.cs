/*
 * Reads and writes DbLpOhStatisticRx objects in binary and attribute-text form, and
 * DbLpStatisticRx objects in binary form. Each Serialize or Deserialize first hands the whole
 * object to a general formatter for the part it shares with other database objects. It then
 * handles the type's own members one after another, building a fresh chain of formatters for each:
 * a primitive formatter from the factory, wrapped in a DbData formatter, and for keyed members
 * wrapped again in a dictionary formatter. Deserialize fills the members of an object that already
 * exists instead of replacing them. The binary formatters rely on Deserialize taking the same
 * steps in the same order as Serialize, while the text formatter finds each part by its section
 * name.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter for DbLpOhStatisticRx. Its only state is the factory and the object ID,
    /// both fixed in the constructor and never changed, so one instance can serve repeated calls.
    /// Every nested formatter is rebuilt on each Serialize or Deserialize call.
    /// </summary>
    public class DbLpOhStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbLpOhStatisticRx>
    {
        /// <summary>
        /// Passed unchanged to the DbObjectBinaryFormatter that reads and writes the shared part;
        /// this class does not use it in any other way.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of every primitive formatter this class uses, and also handed to each nested
        /// container formatter it builds.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbLpOhStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, and neither field is assigned unless both checks pass.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns a new, empty object for callers using the non-generic interface; it matches
            // the typed version below.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        DbLpOhStatisticRx IDbObjectFormatter<DbLpOhStatisticRx>.CreateDbObject()
        {
            // Typed counterpart of the method above, so callers of the generic interface need no
            // cast.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default object
        /// 
        ///  Parameters: reader - a binary reader storing the object
        /// 
        ///  Returns:    Default object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not consulted here; the object's content comes only from a later
            // Deserialize call that fills this instance.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Deserializes the object
        /// 
        ///  Parameters: obj                    - the object to de-serialize the object into
        ///              reader                 - a binary reader storing the object
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Objects of any other type are rejected with an InvalidCastException, passed to
            // Guard.Throw, whose message names the actual type.
            DbLpOhStatisticRx dbStatisticRx = obj as DbLpOhStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpOhStatisticRx", obj.GetType())));
            }

            // The shared part is read first because Serialize writes it first; the object ID held
            // by this instance goes to the nested formatter.
            IDbBinaryFormatter flgRx                  = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            flgRx.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Each dictionary value is a DbData<byte>, so the byte formatter is wrapped in a
            // DbData formatter that handles the DbData layer around the byte.
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter dataContainerFormatter     = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

            // Keys are LowPathOverheadByteId values from the factory's enum-byte formatter;
            // Serialize builds the same kind of key formatter, and the two must stay the same or
            // stored keys would be read with a different encoding.
            IPrimitiveBinaryFormatter<LowPathOverheadByteId> keyFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LowPathOverheadByteId>();
            IDbBinaryFormatter dictionaryFormatter                           = new DictionaryContainerBinaryFormatter<LowPathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, keyFormatter, dataContainerFormatter);
            // The object's own OverheadByteValues dictionary is passed in, so entries are added to
            // it in place. The dictionary is read last, which matches where Serialize writes it.
            dictionaryFormatter.Deserialize(dbStatisticRx.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);

        }

        /// <summary>
        ///  Purpose:    Serializes the DB object
        /// 
        ///  Parameters: obj                    - the object to serialize
        ///              writer                 - a writer to store the object
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as in Deserialize, so an object of the wrong type is rejected before
            // anything is written.
            DbLpOhStatisticRx dbStatisticRx = obj as DbLpOhStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpOhStatisticRx", obj.GetType())));
            }

            // The shared part goes out first; Deserialize reads it back from this same position.
            IDbBinaryFormatter lpOhStatisticRxFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            lpOhStatisticRxFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // This chain matches the one built in Deserialize step for step, so change both
            // together.
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter dataContainerFormatter     = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

            IPrimitiveBinaryFormatter<LowPathOverheadByteId> keyFormatter          = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LowPathOverheadByteId>();
            IDbBinaryFormatter       dictionaryFormatter                           = new DictionaryContainerBinaryFormatter<LowPathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, keyFormatter, dataContainerFormatter);
            // Nothing in this method marks where the shared part ends and the dictionary begins,
            // so Deserialize depends only on position.
            dictionaryFormatter.Serialize(dbStatisticRx.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
        }
    }

    /// <summary>
    /// Text formatter for DbLpOhStatisticRx. Unlike the binary formatter, it takes no object ID,
    /// and it wraps each part in a named section, so reading looks parts up by name rather than by
    /// position.
    /// </summary>
    public class DbLpOhStatisticRxTextFormatter : IDbObjectTextFormatter<DbLpOhStatisticRx>
    {
        /// <summary>
        /// Source of every primitive text formatter; also handed to the nested object, data and
        /// dictionary formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLpOhStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a missing factory before it is stored, so every later call can rely on the
            // field.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns a new, empty object for callers using the non-generic interface.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        DbLpOhStatisticRx IDbObjectFormatter<DbLpOhStatisticRx>.CreateDbObject()
        {
            // Typed counterpart of the method above.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default object
        /// 
        ///  Parameters: reader           - the attribute reader
        ///              serializerInfo   - the serializer info object  
        /// 
        ///  Returns:    Default object of the type DbLpOhStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Neither the reader nor serializerInfo is consulted; the new object's values come
            // from a later Deserialize call.
            return new DbLpOhStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Deserializes the object
        /// 
        ///  Parameters: obj                    - the object to de-serialize the object into
        ///              reader                 - the attribute reader
        ///              serializerInfo         - the serializer info object
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Objects of any other type are rejected with an InvalidCastException, passed to
            // Guard.Throw, whose message names the actual type.
            DbLpOhStatisticRx dbStatisticRx = obj as DbLpOhStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpOhStatisticRx", obj.GetType())));
            }

            // Built every time, but used only if a "Parent" section is found below.
            IDbTextFormatter flgRx = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            AttributeReader.SerializerInfo childSerializerInfo;
            // Looks for a child section named "Parent" inside the current section. If it is
            // absent, the shared members keep the values the object already had, such as the
            // defaults from CreateObject. The name must match the one written in Serialize.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                flgRx.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The dictionary chain is built whether or not the "OverheadByteValues" section
            // exists.
            IPrimitiveTextFormatter<byte>       byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter                    dataFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

            IPrimitiveTextFormatter<LowPathOverheadByteId>       keyFormatter  = m_primitiveFormatterFactory.CreateEnumTextFormatter<LowPathOverheadByteId>();
            IDbTextFormatter                                     dictFormatter = new DictionaryContainerTextFormatter<LowPathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, keyFormatter, dataFormatter);

            // Reuses childSerializerInfo for the second lookup. A missing section leaves
            // OverheadByteValues unchanged; a section that is found is read into the existing
            // dictionary. The name must match the header written in Serialize.
            if(reader.FindSerializer("OverheadByteValues", serializerInfo, out childSerializerInfo))
            {
                dictFormatter.Deserialize(dbStatisticRx.OverheadByteValues, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        ///  Purpose:    Serializes the DB object
        /// 
        ///  Parameters: obj                    - the object to serialize
        ///              writer                 - the attribute writer
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as in Deserialize, so an object of the wrong type is rejected before
            // any section is written.
            DbLpOhStatisticRx dbStatisticRx = obj as DbLpOhStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpOhStatisticRx", obj.GetType())));
            }

            IDbTextFormatter lpOhStatisticRxFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header records a section name together with the nested formatter's Version, and
            // each is closed before the next opens. The output is a "Parent" section with
            // DbObjectTextFormatter's version and the shared members, then an "OverheadByteValues"
            // section with the dictionary formatter's version and its entries.
            writer.AddSerializerHeader("Parent", lpOhStatisticRxFormatter.Version);
            lpOhStatisticRxFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the "Parent" section opened above, so the dictionary section that follows
            // stands beside it rather than inside it.
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter             dataFormatter  = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);

            IPrimitiveTextFormatter<LowPathOverheadByteId> keyFormatter   = m_primitiveFormatterFactory.CreateEnumTextFormatter<LowPathOverheadByteId>();
            IDbTextFormatter                              dictFormatter  = new DictionaryContainerTextFormatter<LowPathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, keyFormatter, dataFormatter);

            // Second section; its name is the one Deserialize searches for, and its header carries
            // the dictionary formatter's Version.
            writer.AddSerializerHeader("OverheadByteValues", dictFormatter.Version);
            dictFormatter.Serialize(dbStatisticRx.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the "OverheadByteValues" section, matching the header opened just above.
            writer.AddSerializerFooter();

        }

        /// <summary>
        ///  Purpose:    Version of this serialization format
        ///
        ///  Notes:      none
        /// </summary>
        public uint Version
        {
            // Fixed at 1. A caller that nests this formatter can record this value in its own
            // section header, the same way Serialize records the nested formatters' versions.
            get
            {
                return 1;
            }
        }
        
    }

    /// <summary>
    /// Binary formatter for DbLpStatisticRx. The shared part is handled by
    /// DbBaseStatisticBinaryFormatter rather than DbObjectBinaryFormatter, and six members follow
    /// in a fixed order. Nested formatters are built again on every call.
    /// </summary>
    public class DbLpStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbLpStatisticRx>
    {
        /// <summary>
        /// Passed unchanged to DbBaseStatisticBinaryFormatter; this class does not use it in any
        /// other way.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of every primitive formatter used below, and also handed to each nested container
        /// formatter.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbLpStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, and neither field is assigned unless both checks pass.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns a new, empty object for callers using the non-generic interface.
            return new DbLpStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default DB object
        /// 
        ///  Parameters:
        /// 
        ///  Returns:    DB object of the type DbLpStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        DbLpStatisticRx IDbObjectFormatter<DbLpStatisticRx>.CreateDbObject()
        {
            // Typed counterpart of the method above.
            return new DbLpStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Creates a default object
        /// 
        ///  Parameters: reader - a binary reader storing the object
        /// 
        ///  Returns:    Default object of the type DbLpStatisticRx
        /// 
        ///  Notes:      none
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not consulted; the object is filled by a later Deserialize call.
            return new DbLpStatisticRx();
        }

        /// <summary>
        ///  Purpose:    Deserializes the object
        /// 
        ///  Parameters: obj                    - the object to de-serialize the object into
        ///              reader                 - a binary reader storing the object
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Objects of any other type are rejected with an InvalidCastException, passed to
            // Guard.Throw, whose message names the actual type.
            DbLpStatisticRx dbStatisticRx = obj as DbLpStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpStatisticRx", obj.GetType())));
            }

            // The shared statistic part is read first, matching Serialize; this formatter receives
            // the object ID held by this instance.
            IDbBinaryFormatter dbBaseStatisticBinaryFormatter                       = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbBaseStatisticBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Alarm values are AlarmContainer objects, so their formatter is wrapped by
            // DbDataContainerBinaryFormatter; the primitive members further down use
            // DbDataBinaryFormatter instead.
            IDbBinaryFormatter alarmContainerFormatter                              = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter alarmDataContainerFormatter                          = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);

            // Alarm keys use the factory's enum-UInt32 formatter, a different kind from the
            // enum-byte formatters used for the TraceFormat and PathSignalLabel values.
            IPrimitiveBinaryFormatter<SdhLowPathAlarmType> alarmKeyFormatter        = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhLowPathAlarmType>();

            IDbBinaryFormatter alarmFormatter                                       = new DictionaryContainerBinaryFormatter<SdhLowPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmKeyFormatter, alarmDataContainerFormatter);

            // Fills the object's existing Alarms dictionary in place, second in the order.
            alarmFormatter.Deserialize(dbStatisticRx.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Errors follow the same three-layer pattern as Alarms, with SdhLowPathErrorType keys
            // and ErrorContainer values.
            IDbBinaryFormatter    errorContainerFormatter                           = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter    errorDataContainerFormatter                       = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);

            IPrimitiveBinaryFormatter<SdhLowPathErrorType> errorKeyFormatter        = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhLowPathErrorType>();

            IDbBinaryFormatter errorFormatter                                       = new DictionaryContainerBinaryFormatter<SdhLowPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorKeyFormatter, errorDataContainerFormatter);

            // Fills the existing Errors dictionary in place, third in the order.
            errorFormatter.Deserialize(dbStatisticRx.Errors, reader, serializationConfiguration, polymorphicFormatter);

            // TraceMessage is a single DbData of StringContainerT50 with no dictionary, so only
            // the container and DbData layers are built.
            IDbBinaryFormatter    stringContainerFormatter                          = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter    stringDataContainerFormatter                      = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);

            // Read directly into the object's existing TraceMessage member.
            stringDataContainerFormatter.Deserialize(dbStatisticRx.TraceMessage, reader, serializationConfiguration, polymorphicFormatter);

            // TraceFormat is one enum value from the factory's enum-byte formatter, wrapped in
            // DbData.
            IPrimitiveBinaryFormatter<TraceFormat> traceFormatter                   = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();

            IDbBinaryFormatter          traceDataFormatter                          = new DbDataBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatter);

            traceDataFormatter.Deserialize(dbStatisticRx.TraceFormat, reader, serializationConfiguration, polymorphicFormatter);

            // TraceValidityStatus is one bool wrapped in DbData.
            IPrimitiveBinaryFormatter<bool> boolFormatter                           = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter          boolDataFormatter                           = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

            boolDataFormatter.Deserialize(dbStatisticRx.TraceValidityStatus, reader, serializationConfiguration, polymorphicFormatter);

            // PathSignalLabel is read last, matching its position at the end of Serialize.
            IPrimitiveBinaryFormatter<VtSignalLabel> signalLabelFormatter           = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();

            IDbBinaryFormatter          signalLabelDataFormatter                    = new DbDataBinaryFormatter<VtSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);

            signalLabelDataFormatter.Deserialize(dbStatisticRx.PathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);

        }

        /// <summary>
        ///  Purpose:    Serializes the DB object
        /// 
        ///  Parameters: obj                    - the object to serialize
        ///              writer                 - a writer to store the object
        ///              serializationConfiguration - serialization configuration
        ///              polymorphicFormatter   - the polymorphic formatter
        /// 
        ///  Returns:    none
        /// 
        ///  Notes:      none
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as in Deserialize, so an object of the wrong type is rejected before
            // anything is written.
            DbLpStatisticRx dbStatisticRx = obj as DbLpStatisticRx;
            if (null == dbStatisticRx)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpStatisticRx", obj.GetType())));
            }

            // Write order is the shared part, Alarms, Errors, TraceMessage, TraceFormat,
            // TraceValidityStatus, then PathSignalLabel. Deserialize reads in exactly this order,
            // so moving, adding or removing a step here needs the same change there.
            IDbBinaryFormatter dbBaseStatisticBinaryFormatter                       = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbBaseStatisticBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Same alarm chain as in Deserialize: container formatter, DbData container wrapper,
            // enum-UInt32 key formatter, then dictionary.
            IDbBinaryFormatter alarmContainerFormatter                              = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter alarmDataContainerFormatter                          = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);

            IPrimitiveBinaryFormatter<SdhLowPathAlarmType> alarmKeyFormatter        = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhLowPathAlarmType>();

            IDbBinaryFormatter alarmFormatter                                       = new DictionaryContainerBinaryFormatter<SdhLowPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmKeyFormatter, alarmDataContainerFormatter);

            // Alarms are written immediately after the shared part.
            alarmFormatter.Serialize(dbStatisticRx.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            // Same error chain as in Deserialize.
            IDbBinaryFormatter    errorContainerFormatter                           = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter    errorDataContainerFormatter                       = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);

            IPrimitiveBinaryFormatter<SdhLowPathErrorType> errorKeyFormatter        = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhLowPathErrorType>();

            IDbBinaryFormatter errorFormatter                                       = new DictionaryContainerBinaryFormatter<SdhLowPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorKeyFormatter, errorDataContainerFormatter);

            // Errors are written after Alarms.
            errorFormatter.Serialize(dbStatisticRx.Errors, writer, serializationConfiguration, polymorphicFormatter);

            // Trace message chain, matching Deserialize.
            IDbBinaryFormatter    stringContainerFormatter                          = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter    stringDataContainerFormatter                      = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);

            // TraceMessage is written after the two dictionaries.
            stringDataContainerFormatter.Serialize(dbStatisticRx.TraceMessage, writer, serializationConfiguration, polymorphicFormatter);

            // The TraceFormat formatter must be the same enum kind as in Deserialize, or the
            // stored value would be read back differently.
            IPrimitiveBinaryFormatter<TraceFormat> traceFormatter                   = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();

            IDbBinaryFormatter          traceDataFormatter                          = new DbDataBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatter);

            // TraceFormat is written after TraceMessage.
            traceDataFormatter.Serialize(dbStatisticRx.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter                           = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter          boolDataFormatter                           = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

            // TraceValidityStatus is written after TraceFormat.
            boolDataFormatter.Serialize(dbStatisticRx.TraceValidityStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<VtSignalLabel> signalLabelFormatter           = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();

            IDbBinaryFormatter          signalLabelDataFormatter                    = new DbDataBinaryFormatter<VtSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);

            // PathSignalLabel is written last and closes the record for this type.
            signalLabelDataFormatter.Serialize(dbStatisticRx.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
        }
    }

}
